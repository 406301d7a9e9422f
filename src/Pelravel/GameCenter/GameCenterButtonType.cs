namespace Pelravel.GameCenter
{
    /// <summary>
    /// Picks which platform screen a GameCenterButton opens when tapped.
    /// </summary>
    public enum GameCenterButtonType
    {
        Leaderboard,
        Achievement
    }
}
