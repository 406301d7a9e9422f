using System;

namespace Pelravel.Inventory
{
    public class InventoryEvents
    {
        /// <summary>
        /// Raised one frame after Inventory starts, once the store is ready.
        /// </summary>
        public static Action OnInventoryInitialize = () => { };
        public static Action<bool, string> OnItemPurchased = (a, b) => { };
    }
}
