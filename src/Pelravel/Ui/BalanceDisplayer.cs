/*
 * Writes one currency's inventory balance into a text; Initialize stores the id and draws it at
 * once, and until then Update leaves the text untouched because the id is null.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Pelravel.Ui
{
    public class BalanceDisplayer : MonoBehaviour
    {
        [SerializeField] private Text balanceText;
        private string currencyId;

        public RectTransform Rect => transform as RectTransform;

        public void Initialize(string currencyId)
        {
            this.currencyId = currencyId;
            Update();
        }

        // Refreshed every frame, so gifts and purchases show at once.
        private void Update()
        {
            if (currencyId != null)
            {
                balanceText.text = Inventory.Inventory.GetItemBalance(currencyId).ToString();
            }
        }
    }
}
