/*
 * Shop panel for gems. On wake it sets the translated title and points the balance display at the
 * gem currency item, and from Start until it is destroyed it listens for purchase results. Each
 * result reuses one pair of button and modal option objects, resetting them and filling them with
 * a success or failure message before showing the default modal.
 */
using Pelravel.Data;
using Pelravel.Inventory;
using Pelravel.Locale;
using Pelravel.Modals;
using Pelravel.TitleBar;

namespace Pelravel.Ui
{
    public class GemsUi : UiScenePanel
    {
        [UnityEngine.SerializeField] private TitleBar.TitleBar titleBar;
        [UnityEngine.SerializeField] private BalanceDisplayer balanceDisplayer;

        private void Awake()
        {
            titleBar.SetTitle(Locale.Locale.Translate("buy_gems"));
            balanceDisplayer.Initialize("gems_currency_item_id");
        }

        private ButtonOptions buttonOptions;
        private DefaultModalOptions modalOptions;

        private void Start()
        {
            // The handler is removed again in OnDestroy, so a destroyed panel is not called by
            // later purchases.
            InventoryEvents.OnItemPurchased += OnItemPurchased;

            // Created once and reused for every result; Reset clears whatever the previous modal
            // set.
            buttonOptions = new ButtonOptions();
            modalOptions = new DefaultModalOptions();
        }

        private void OnItemPurchased(bool isPurchased, string itemId)
        {
            if (isPurchased)
            {
                buttonOptions.Reset();
                buttonOptions.positiveButtonText = Locale.Locale.Translate("ok");
                
                modalOptions.Reset();
                modalOptions.icon = DefaultModalIconType.Success;
                modalOptions.modalTitle = Locale.Locale.Translate("congratulation");
                modalOptions.animateModalBox = true;
                modalOptions.bodyText = Locale.Locale.Translate("successfully_purchased");
                modalOptions.buttonOptions = buttonOptions;
                Modal.ShowModal(ModalType.DefaultModal, modalOptions);
            }
            else
            {
                // A false result shows the failure icon and the restore-purchase problem text,
                // whatever the item id.
                buttonOptions.Reset();
                buttonOptions.positiveButtonText = Locale.Locale.Translate("ok");
                
                modalOptions.Reset();
                modalOptions.modalTitle = Locale.Locale.Translate("oops");
                modalOptions.animateModalBox = true;
                modalOptions.bodyText = Locale.Locale.Translate("there_was_a_problem_during_restore_purchase");
                modalOptions.buttonOptions = buttonOptions;
                modalOptions.icon = DefaultModalIconType.Failed;
                Modal.ShowModal(ModalType.DefaultModal, modalOptions);
            }
        }

        private void OnDestroy()
        {
            InventoryEvents.OnItemPurchased -= OnItemPurchased;
        }
    }
}
