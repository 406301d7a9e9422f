/*
 * Offers coins for watching a rewarded video. A tap plays the button sound, then hides this object
 * and shows a video ad. When the ads system reports a fully watched video, the store currency is
 * credited and a free-coin event is raised. The handler is subscribed in Start and removed in
 * OnDestroy, so it stays active while the object is hidden.
 */
using Pelravel.Ads;
using UnityEngine;
using Pelravel.Inventory;
using Pelravel.Sounds;
using Pelravel.Ui;
using UnityEngine.EventSystems;
using Pelravel.Data;

namespace Pelravel.BonusOffer
{
    
    public class CoinVideo :MonoBehaviour, IPointerUpHandler
    {
        [SerializeField] private int bonusAmount;

        [SerializeField] private int gameoverThreshold;

        /// <summary>
        /// Example: with gameoverThreshold 5, the offer becomes available once 5 levels have been
        /// played in total and a video is ready.
        /// </summary>
        public bool IsAvailable => gameoverThreshold <= Data.Data.Level.AllLevelTotalPlayed && Ads.Ads.IsAvailableVideoAds;

        private void Start()
        {
            AdsEvents.OnUserWatchedEntireVideo += OnUserWatchedEntireVideo;
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            // The shared click flag is cleared at once, so further taps are ignored until the
            // sound callback restores it.
            if (Ui.Ui.EligibleForClick)
            {
                Ui.Ui.EligibleForClick = false;
                Sound.Play(SoundType.Button, ()=>
                {
                    // Clicks come back either way; the video is checked again because it may stop being
                    // ready while the sound plays.
                    Ui.Ui.EligibleForClick = true;
                    if (Ads.Ads.IsAvailableVideoAds)
                    {
                        SetActive(false);
                        Ads.Ads.ShowAds(AdType.Video, false);
                    }
                });
            }
        }
        
        private void OnUserWatchedEntireVideo(bool result)
        {
            // A false result grants nothing.
            if (result)
            {
                GiveBonus();
            }
        }

        private void GiveBonus()
        {
            Ui.Ui.EligibleForClick = true;
            Inventory.Inventory.GiveItem(Inventory.Inventory.StoreAssets.CurrencyId, bonusAmount);
            BonusOfferEvents.OnGiveFreeCoin.Invoke(bonusAmount);
        }

        public void SetActive(bool b)
        {
            gameObject.SetActive(b);
        }
        
        private void OnDestroy()
        {
            AdsEvents.OnUserWatchedEntireVideo -= OnUserWatchedEntireVideo;
        }
    }

}
