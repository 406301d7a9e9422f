/*
 * Chooses whether achievements are reported as the score changes or only once a level ends.
 */
namespace Pelravel.GameCenter
{
    public enum AchievementUnlockPeriod
    {
        OnUpdateScore = 1,
        AfterCompleteTheLevel = 0
    }
}
