using System;
using UnityEngine;

namespace Pelravel.Inventory
{
    /// <summary>
    /// A ball: a store item with the sprite its picker tile shows.
    /// </summary>
    [Serializable]
    public class CharacterAssetsItem : AssetsItem
    {
        [SerializeField] private Sprite itemBg;

        public Sprite ItemBg => itemBg;
    }
}
