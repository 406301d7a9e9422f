using System;

namespace Pelravel.Inventory
{
    /// <summary>
    /// A gem pack.
    /// </summary>
    [Serializable]
    public class CurrencyAssetsItem : AssetsItem
    {
    }
}
