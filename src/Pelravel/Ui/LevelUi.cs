/*
 * Level picker built on Items from the store's level assets, with a translated title. Choosing a
 * level selects it in level data and, unless a lock-state change was just reported, plays the
 * button sound and opens the gameplay scene.
 */
using Pelravel.Data;
using Pelravel.Inventory;
using Pelravel.Locale;
using Pelravel.Sounds;
using Pelravel.TitleBar;
using UnityEngine;

namespace Pelravel.Ui
{
    public class LevelUi : Items
    {
        [SerializeField] private TitleBar.TitleBar titleBar;
        private bool changeLockState;

        private void Awake()
        {
            Initialize(Inventory.Inventory.StoreAssets.Levels, AssetsType.Level, "last_level");
            titleBar.SetTitle(Locale.Locale.Translate("choose_level"));
            UiItemEvents.OnSelectUiItem += OnSelectUiItem;
            UiItemEvents.OnChangeLockState += OnChangeLockState;
        }

        private void OnChangeLockState(Item item)
        {
            // This holds for one selection only: the next OnSelectUiItem skips navigation and then
            // clears it.
            changeLockState = true;
        }

        private void OnSelectUiItem(Item item)
        {
            Data.Data.Level.Select(item.Index);

            if (!changeLockState)
            {
                Sound.Play(SoundType.Button, null);
                Ui.Show(UiName.GamePlay, UiType.Scene);
            }

            changeLockState = false;
        }

        private void OnDestroy()
        {
            OnDestroyItems();
            UiItemEvents.OnSelectUiItem -= OnSelectUiItem;
            UiItemEvents.OnChangeLockState -= OnChangeLockState;
        }
    }
}
