/*
 * Fills and shows a Unity UI modal from an options object. Show reads a DefaultModalOptions, sets
 * the title, shows or hides the body text and icon, then makes the modal visible through
 * SetActive. Icons come from an inspector-assigned list of type-to-sprite pairs. Hiding the modal
 * also hides the icon image, so each Show decides icon visibility again.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Pelravel.Modals
{
    [System.Serializable]
    public class DefaultModal
    {
        [SerializeField] private GameObject modal;
        [SerializeField] private Text modalTitle;
        [SerializeField] private Text bodyText;
        [SerializeField] private Image iconImage;
        [SerializeField] private DefaultModalIcon[] icons;

        public void Show(ModalOptions modalOptions)
        {
            if (modalOptions != null)
            {
                // Any other ModalOptions subtype makes this cast throw; a null argument skips the
                // whole block and leaves the modal as it was.
                var defaultModalOptions = (DefaultModalOptions)modalOptions;

                // Null or empty body text hides the body element instead of showing a blank area.
                if(!string.IsNullOrEmpty(defaultModalOptions.bodyText))
                {
                    bodyText.gameObject.SetActive(true);
                    bodyText.text = defaultModalOptions.bodyText;
                }
                else
                {
                    bodyText.gameObject.SetActive(false);
                }

                modalTitle.text = defaultModalOptions.modalTitle;

                if (defaultModalOptions.icon != DefaultModalIconType.None)
                {
                    iconImage.gameObject.SetActive(true);
                    iconImage.sprite = GetIcon(defaultModalOptions.icon);
                }
                else
                {
                    iconImage.gameObject.SetActive(false);
                }

                SetActive(true);
            }
        }

        private Sprite GetIcon(DefaultModalIconType type)
        {
            // The first entry whose type matches wins, so later duplicates are ignored; with no
            // match the result is null.
            for(int i = 0; i < icons.Length; i++)
            {
                if(icons[i].IconType == type)
                {
                    return icons[i].Icon;
                }
            }

            return null;
        }

        public void SetActive(bool visibility)
        {
            modal.SetActive(visibility);
            // Showing leaves the icon alone because Show has already set its state.
            if (!visibility)
            {
                iconImage.gameObject.SetActive(false);
            }
        }
    }

    [System.Serializable]
    public class DefaultModalIcon
    {
        [SerializeField] private DefaultModalIconType iconType;
        [SerializeField] private Sprite sprite;

        public DefaultModalIcon()
        {
        }

        public DefaultModalIconType IconType
        {
            get { return iconType; }
        }

        public Sprite Icon
        {
            get { return sprite; }
        }
    }
}
