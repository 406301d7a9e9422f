using Pelravel.BonusOffer;
using Pelravel.Data;
using Pelravel.Inventory;
using Pelravel.Locale;
using Pelravel.Modals;
using Pelravel.Share;
using Pelravel.Sounds;
using UnityEngine;
using UnityEngine.UI;

namespace Pelravel.Ui
{
    /// <summary>
    /// The game-over panel; each bonus offer on it shows only while it is available.
    /// </summary>
    public class GameOverUi : UiScenePanel
    {
        [SerializeField] private FreeCoin freeCoin;
        [SerializeField] private CoinVideo coinVideo;

        public override void Show()
        {
            base.Show();
            if (freeCoin != null)
            {
                freeCoin.SetActive(freeCoin.IsAvailable);
            }

            if (coinVideo != null)
            {
                coinVideo.SetActive(coinVideo.IsAvailable);
            }
        }
    }
}
