/*
 * Shop tile that listens to the static purchase and selection events, so one tile's purchase or
 * selection updates the lock and highlight of every tile. Clicks pass through the shared
 * Ui.EligibleForClick gate. The gate is cleared while a purchase is pending and set again when the
 * purchase result event arrives. Initialize must run before use to set the tile's id, price and
 * purchased state.
 */
using System;
using Pelravel.Inventory;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace Pelravel.Ui
{
	public class Item : MonoBehaviour, IPointerClickHandler
	{
		[SerializeField]
		private Image itemBg;
		[SerializeField]
		private GameObject selectBg;
		[SerializeField]
		private GameObject deselectBg;
		[SerializeField]
		private GameObject lockIconParent;
		[SerializeField]
		private GameObject priceParent;
		[SerializeField]
		private Text priceText;
		[SerializeField]
		private string itemId;
		[SerializeField]
		private bool purchased;
		[SerializeField]
		private int price;
		[SerializeField]
		private int index;
		private Item lastSelectItem;

		public int Index
		{
			get
			{
				return index;
			}
		}

		public string Id
		{
			get
			{
				return itemId;
			}
		}

		public int Price
		{
			get
			{
				return price;
			}
		}

		public bool Purchased
		{
			get
			{
				return purchased;
			}
		}

		private void Awake()
		{
			InventoryEvents.OnItemPurchased += OnItemPurchased;
			UiItemEvents.OnSelectUiItem += OnSelectUiItem;
		}

		/// <summary>
		/// Every tile receives each purchase result. Only the matching tile unlocks; the others
		/// refresh their lock from their own purchased flag.
		/// </summary>
		private void OnItemPurchased(bool isPurchased, string itemId)
		{
			Ui.EligibleForClick = true;
			if (isPurchased)
			{
				if (this.itemId.Equals(itemId))
				{
					Purchase();
				}
				else
				{
					Lock(!purchased, false);
				}
			}
		}

		private void OnSelectUiItem(Item item)
		{
			// lastSelectItem is only ever set to this tile, so the guard ignores a repeat of this
			// tile's own id. Any other id deselects it without raising the event again.
			if (lastSelectItem == null || !lastSelectItem.Id.Equals(item.Id))
			{
				if (item.Id.Equals(itemId))
				{
					lastSelectItem = item;
					Select(true, false);
				}
				else
				{
					Select(false, false);
				}
			}
		}

		public void OnPointerClick(PointerEventData eventData)
		{
			if (Ui.EligibleForClick)
			{
				Ui.EligibleForClick = false;
				if (!purchased)
				{
					int itemBalance = Inventory.Inventory.GetItemBalance(Inventory.Inventory.StoreAssets.CurrencyId);
					// A balance of 0 or less counts as insufficient regardless of price. Example:
					// price 150 with balance 120 also fails.
					if (itemBalance <= 0 || itemBalance < price)
					{
						Ui.EligibleForClick = true;
						UiItemEvents.OnBalanceInsufficient(this);
					}
					else
					{
						Inventory.Inventory.BuyItem(itemId);
					}
				}
				else
				{
					Select(true);
					Ui.EligibleForClick = true;
				}
			}
		}

		public void Select(bool b, bool raiseEvent = true)
		{
			if (deselectBg != null)
			{
				deselectBg.SetActive(!b);
			}
			if (selectBg != null)
			{
				selectBg.SetActive(b);
			}
			if (b && raiseEvent)
			{
				UiItemEvents.OnSelectUiItem(this);
			}
		}

		public void Lock(bool b, bool raiseEvent = true)
		{
			lockIconParent.SetActive(b);
			priceParent.SetActive(b);
			if (raiseEvent)
			{
				UiItemEvents.OnChangeLockState(this);
			}
		}

		/// <summary>
		/// Both calls raise events: Select(true) makes the other tiles deselect and lets the list
		/// save this id.
		/// </summary>
		public void Purchase()
		{
			purchased = true;
			Lock(false);
			Select(true);
		}

		public void Initialize(int index, string lastSelectedItemId, AssetsItem assetsItem, AssetsType assetsType)
		{
			this.index = index;
			itemId = assetsItem.ItemId;
			price = (int)assetsItem.ItemPrice;
			if (lastSelectedItemId.Equals(itemId))
			{
				Select(true, false);
			}
			else
			{
				Select(false, false);
			}
			if (priceText != null)
			{
				priceText.text = assetsItem.ItemPrice.ToString();
			}
			if (assetsType == AssetsType.Ball)
			{
				CharacterAssetsItem characterAssetsItem = (CharacterAssetsItem)assetsItem;
				if (itemBg != null)
				{
					itemBg.sprite = characterAssetsItem.ItemBg;
				}
			}
			// A purchased flag that is already true from serialized data stays true; otherwise the
			// inventory decides.
			purchased = !purchased ? Inventory.Inventory.HasBought(itemId) : purchased;
			Lock(!purchased, false);
		}

		private void OnDestroy()
		{
			InventoryEvents.OnItemPurchased -= OnItemPurchased;
			UiItemEvents.OnSelectUiItem -= OnSelectUiItem;
		}
	}
}
