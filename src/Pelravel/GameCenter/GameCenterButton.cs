/*
 * Opens the leaderboard or achievements screen when tapped, signing the player in first if needed.
 * Taps are gated by the shared Ui.Ui.EligibleForClick flag. The flag is cleared on press and set
 * again either here or by GameCenter's authentication handler.
 */
using Pelravel.Sounds;
using Pelravel.Ui;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Pelravel.GameCenter
{
    using Social = UnityEngine.Social;

    public class GameCenterButton : MonoBehaviour, IPointerUpHandler
    {
        [SerializeField] private GameCenterButtonType buttonType;

        public virtual void OnPointerUp(PointerEventData data)
        {
            if (Ui.Ui.EligibleForClick)
            {
                Ui.Ui.EligibleForClick = false;
                // The action runs only through Sound.Play's callback, and clicks stay disabled
                // until that path resets the flag.
                Sound.Play(SoundType.Button, () => { ChooseButtonAction(buttonType); });
            }
        }

        private void ChooseButtonAction(GameCenterButtonType buttonType)
        {
            switch (buttonType)
            {
                case GameCenterButtonType.Leaderboard:
                    ShowLeaderboardUi();
                    break;
                case GameCenterButtonType.Achievement:
                    ShowAchievementsUi();
                    break;
                // Any unlisted type falls back to the leaderboard.
                default:
                    ShowLeaderboardUi();
                    break;
            }
        }

        private void ShowLeaderboardUi()
        {
            if (Social.localUser.authenticated)
            {
                Ui.Ui.EligibleForClick = true;
                Social.ShowLeaderboardUI();
            }
            else
            {
                // Clicks are not re-enabled here; GameCenter's OnAuthentication handler does that,
                // and the screen opens only if sign-in succeeds.
                GameCenter.Authenticate(() => { Social.ShowLeaderboardUI(); }, null);
            }
        }

        private void ShowAchievementsUi()
        {
            if (Social.localUser.authenticated)
            {
                Ui.Ui.EligibleForClick = true;
                Social.ShowAchievementsUI();
            }
            else
            {
                GameCenter.Authenticate(() => { Social.ShowAchievementsUI(); }, null);
            }
        }
    }
}
