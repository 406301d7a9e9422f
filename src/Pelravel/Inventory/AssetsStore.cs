using System;
using UnityEngine;

namespace Pelravel.Inventory
{
    /// <summary>
    /// Serializable catalog of store entries: the remove-ad item, level, ball and currency-pack
    /// items, plus build and currency identifiers. All of it is set through serialized fields.
    /// </summary>
    [Serializable]
    public class AssetsStore
    {
        [SerializeField] private string buildId;
        [SerializeField] private string currencyId;
        [SerializeField] private AssetsItem removeAd;
        [SerializeField] private AssetsItem[] levels;
        [SerializeField] private CharacterAssetsItem[] balls;
        [SerializeField] private CurrencyAssetsItem[] currencyPacks;

        public string BuildId => buildId;

        public string CurrencyId => currencyId;

        public AssetsItem RemoveAd => removeAd;

        public AssetsItem[] Levels => levels;

        public CharacterAssetsItem[] Balls => balls;

        public CurrencyAssetsItem[] CurrencyPacks => currencyPacks;


        /// <summary>
        /// Compares ids with ordinal, case-sensitive Equals and returns the first match. It returns
        /// null when nothing matches or the array is empty, so callers must check for null.
        /// </summary>
        public AssetsItem GetAssetsItem(AssetsItem[] assetsItems, string itemId)
        {
            for (int i = 0; i < assetsItems.Length; i++)
            {
                if (assetsItems[i].ItemId.Equals(itemId))
                {
                    return assetsItems[i];
                }
            }

            return null;
        }
    }
}
