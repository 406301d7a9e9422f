/*
 * Offers a clickable free-coin bonus once enough levels have been played, then again each time the
 * configured number of hours has passed since the last claim. Releasing a pointer while clicks are
 * allowed plays a sound, records the claim time, adds coins to the inventory, raises an event
 * carrying the amount and hides the object.
 */
using UnityEngine;
using UnityEngine.EventSystems;

using Pelravel.Sounds;
using Pelravel.Inventory;
using Pelravel.Ui;

using System;

namespace Pelravel.BonusOffer
{
    public class FreeCoin : MonoBehaviour, IPointerUpHandler
    {
        [SerializeField] int bonusAmount;
        [SerializeField] int gameoverThreshold;
        [Header("Time to offer free coin. (Time in hours)"), SerializeField] float time;




        public bool IsAvailable
        {
            get
            {
                // The bonus stays locked until the total levels played reaches gameoverThreshold.
                if(gameoverThreshold>Data.Data.Level.AllLevelTotalPlayed){

                    return false;
                }
                if (Data.Data.Bonuses.TotalFreeCoinAquire == 0)
                {
                    return true;
                }
                var span = DateTime.Now.Subtract(Data.Data.Bonuses.LastFreeCoinAquire);
                // Compare returns 1 or 0 when the elapsed time is at least `time` hours; with time
                // 24, a gap of 25 hours gives 1 and the bonus is available.
                if (TimeSpan.Compare(span, TimeSpan.FromHours(time)) is 1 or 0)
                {
                    return true;
                }
                return false;
            }
        }



        public void OnPointerUp(PointerEventData eventData)
        {
            if (Ui.Ui.EligibleForClick)
            {
                // Clicks are turned off while the bonus is handled, so the UI ignores other clicks
                // during the grant.
                Ui.Ui.EligibleForClick = false;
                Sound.Play(SoundType.Button);
                GiveBonus();
                SetActive(false);
                Ui.Ui.EligibleForClick = true;
            }
        }

        void GiveBonus()
        {
            Ui.Ui.EligibleForClick = true;
            // Storing the current time here restarts the wait that IsAvailable measures.
            Data.Data.Bonuses.AquireFreeCoin(DateTime.Now);
            Inventory.Inventory.GiveItem(Inventory.Inventory.StoreAssets.CurrencyId, bonusAmount);
            BonusOfferEvents.OnGiveFreeCoin.Invoke(bonusAmount);
        }

        public void SetActive(bool b)
        {
            gameObject.SetActive(b);
        }
    }
}
