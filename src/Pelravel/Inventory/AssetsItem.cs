using System;
using UnityEngine;

namespace Pelravel.Inventory
{
    /// <summary>
    /// Serializable store entry that pairs an item identifier with its price, exposed through
    /// read-only properties.
    /// </summary>
    [Serializable]
    public class AssetsItem
    {
        [SerializeField] private string itemId;
        [SerializeField] private float itemPrice;

        public string ItemId => itemId;

        public float ItemPrice => itemPrice;
    }
}
