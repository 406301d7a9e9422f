using System.Collections;
using System.Collections.Generic;
using Pelravel.Utility;
using UnityEngine;

namespace Pelravel.Inventory
{
    /// <summary>
    /// Item balances (the gem currency, owned items at 1); levels and balls are bought with gems.
    /// Loaded from the data file in Awake, saved on every change.
    /// </summary>
    public class Inventory : MonoBehaviour
    {
        [SerializeField] private AssetsStore storeAssets;

        private static Inventory self;
        private Dictionary<string, int> balances;

        private const string FILE_DIRECTORY = "/Resources/";
        private const string FILE_NAME = "inventory_data";

        public static AssetsStore StoreAssets => self.storeAssets;

        private void Awake()
        {
            // A live first instance is kept; a new one after it was destroyed reloads the file.
            if (self != null)
            {
                return;
            }

            self = this;
            if (!DataFile.Load(FILE_DIRECTORY, FILE_NAME, out balances))
            {
                balances = new Dictionary<string, int>();
            }
        }

        private void Start()
        {
            if (self == this)
            {
                StartCoroutine(RaiseInitialize());
            }
        }

        private IEnumerator RaiseInitialize()
        {
            // One frame later, so every Start (Ads subscribes in its own) has run.
            yield return null;
            InventoryEvents.OnInventoryInitialize();
        }

        /// <summary>
        /// A level or ball priced 0 is owned from the start.
        /// </summary>
        public static bool HasBought(string itemId)
        {
            AssetsItem item = FindItem(itemId);
            return GetItemBalance(itemId) > 0 || (item != null && item.ItemPrice <= 0);
        }

        public static int GetItemBalance(string itemId)
        {
            return self.balances.TryGetValue(itemId, out int balance) ? balance : 0;
        }

        public static void GiveItem(string itemId, int amount)
        {
            self.balances[itemId] = GetItemBalance(itemId) + amount;
            Save();
        }

        /// <summary>
        /// Buys a level or ball with gems at its price; raises OnItemPurchased either way.
        /// </summary>
        public static void BuyItem(string itemId)
        {
            AssetsItem item = FindItem(itemId);
            string currencyId = self.storeAssets.CurrencyId;
            int price = item == null ? 0 : (int)item.ItemPrice;
            bool success = item != null && !HasBought(itemId) && GetItemBalance(currencyId) >= price;
            if (success)
            {
                self.balances[currencyId] = GetItemBalance(currencyId) - price;
                self.balances[itemId] = 1;
                Save();
            }

            InventoryEvents.OnItemPurchased(success, itemId);
        }

        private static AssetsItem FindItem(string itemId)
        {
            foreach (AssetsItem[] items in new AssetsItem[][] { self.storeAssets.Levels, self.storeAssets.Balls })
            {
                AssetsItem item = items == null ? null : self.storeAssets.GetAssetsItem(items, itemId);
                if (item != null)
                {
                    return item;
                }
            }

            return null;
        }

        private static void Save()
        {
            DataFile.Save(FILE_DIRECTORY, FILE_NAME, self.balances);
        }
    }
}
