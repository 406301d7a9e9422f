/*
 * Base behaviour for a shop list. Initialize subscribes to the purchase and item events, restores
 * the last selected id from PlayerPrefs, and initializes each child Item with the asset at the
 * same index. It then answers purchase results and an insufficient balance with a modal, and saves
 * each new selection under the PlayerPrefs key. OnDestroyItems must be called to remove the static
 * event subscriptions; otherwise they keep pointing at this destroyed component.
 */
using Pelravel.Modals;
using Pelravel.Inventory;
using Pelravel.Locale;
using UnityEngine;

namespace Pelravel.Ui
{
	public class Items : MonoBehaviour
	{
		[SerializeField]
		private BalanceDisplayer balanceDisplayer;
		[SerializeField]
		private GameObject itemParent;
		[SerializeField]
		private string lastItemString;
		private Item[] items;
		private string lastSelectedItemId;
		private string currentSelectedItemId;
		private string lastSelectedItemString;
		private ButtonOptions buttonOptions;
		private DefaultModalOptions modalOptions;

		protected void Initialize(AssetsItem[] assetsItem, AssetsType assetsType, string lastSelectedItemString)
		{
			InventoryEvents.OnItemPurchased += OnItemPurchased;
			UiItemEvents.OnBalanceInsufficient += OnBalanceInsufficient;
			UiItemEvents.OnSelectUiItem += OnSelectUiItem;
			this.lastSelectedItemString = lastSelectedItemString;
			lastSelectedItemId = PlayerPrefs.GetString(lastSelectedItemString);
			// With no saved id, the first asset becomes the selection, so assetsItem must be
			// non-empty.
			lastSelectedItemId = !string.IsNullOrEmpty(lastSelectedItemId) ? lastSelectedItemId : assetsItem[0].ItemId;
			currentSelectedItemId = lastSelectedItemId;
			// Child Items are paired with assetsItem by position, so there must be at least as
			// many assets as child Items or the loop throws IndexOutOfRangeException.
			items = itemParent.GetComponentsInChildren<Item>();
			balanceDisplayer.Initialize(Inventory.Inventory.StoreAssets.CurrencyId);
			for (int i = 0; i < items.Length; i++)
			{
				items[i].Initialize(i, lastSelectedItemId, assetsItem[i], assetsType);
			}
			buttonOptions = default(ButtonOptions);
			modalOptions = new DefaultModalOptions();
		}

		private void OnItemPurchased(bool isPurchased, string itemId)
		{
			if (isPurchased)
			{
				// The same option objects are reused for every modal, so Reset clears values left
				// by the previous one.
				buttonOptions.Reset();
				buttonOptions.positiveButtonText = Locale.Locale.Translate("ok");
				modalOptions.Reset();
				modalOptions.modalTitle = Locale.Locale.Translate("congratulation");
				modalOptions.animateModalBox = true;
				modalOptions.bodyText = Locale.Locale.Translate("successfully_purchased");
				modalOptions.buttonOptions = buttonOptions;
				modalOptions.icon = DefaultModalIconType.Success;
				Modal.ShowModal(ModalType.DefaultModal, modalOptions);
			}
			else
			{
				buttonOptions.Reset();
				buttonOptions.positiveButtonText = Locale.Locale.Translate("ok");
				modalOptions.Reset();
				modalOptions.modalTitle = Locale.Locale.Translate("oops");
				modalOptions.animateModalBox = true;
				modalOptions.bodyText = Locale.Locale.Translate("there_was_a_problem_during_purchase");
				modalOptions.buttonOptions = buttonOptions;
				modalOptions.icon = DefaultModalIconType.Failed;
				Modal.ShowModal(ModalType.DefaultModal, modalOptions);
			}
		}

		private void OnBalanceInsufficient(Item item)
		{
			if (balanceDisplayer != null)
			{
				StartCoroutine(Extensions.RectTransformExtensions.ShakeRect(balanceDisplayer.Rect, new Vector2(20f, 0f), 20f, 4));
			}
			int itemBalance = Inventory.Inventory.GetItemBalance(Inventory.Inventory.StoreAssets.CurrencyId);
			buttonOptions.Reset();
			buttonOptions.positiveButtonText = Locale.Locale.Translate("buy_gems");
			// The Gems scene opens only when the player presses the positive button.
			buttonOptions.positiveButtonAction = delegate
			{
				Ui.Show(UiName.Gems, UiType.Scene);
			};
			buttonOptions.negativeButtonText = Locale.Locale.Translate("cancel");
			modalOptions.Reset();
			modalOptions.animateModalBox = true;
			// The shortfall is price minus balance. Example: price 150 and balance 40 give 110
			// more gems needed.
			modalOptions.bodyText = Locale.Locale.Translate("you_have") + " " + itemBalance + " " + Locale.Locale.Translate("gems") + ". " + Locale.Locale.Translate("you_need") + " " + (item.Price - itemBalance) + " " + Locale.Locale.Translate("more_gems_to_unlock_this_item");
			modalOptions.icon = DefaultModalIconType.Warning;
			modalOptions.modalTitle = Locale.Locale.Translate("buy_gems");
			modalOptions.buttonOptions = buttonOptions;
			Modal.ShowModal(ModalType.DefaultModal, modalOptions);
		}

		private void OnSelectUiItem(Item item)
		{
			// Only a changed id is written to PlayerPrefs, so repeated selections of the same item
			// are skipped.
			if (!currentSelectedItemId.Equals(item.Id))
			{
				currentSelectedItemId = item.Id;
				PlayerPrefs.SetString(lastSelectedItemString, item.Id);
			}
		}

		protected void OnDestroyItems()
		{
			InventoryEvents.OnItemPurchased -= OnItemPurchased;
			UiItemEvents.OnBalanceInsufficient -= OnBalanceInsufficient;
			UiItemEvents.OnSelectUiItem -= OnSelectUiItem;
		}
	}
}
