/*
 * Share button that, on release, plays the button sound and then opens the screen share with
 * translated texts. Ui.EligibleForClick blocks further clicks until the share callback sets it
 * back.
 */
using Pelravel.Locale;
using Pelravel.Share;
using UnityEngine.EventSystems;
using Sound = Pelravel.Sounds.Sound;

namespace Pelravel.Ui
{
    public class UiShareButton : UnityEngine.MonoBehaviour, IPointerUpHandler
    {
        public void OnPointerUp(PointerEventData eventData)
        {
            if (!Ui.EligibleForClick)
                return;
            Ui.EligibleForClick = false;

            Sound.Play(Sounds.SoundType.Button, () =>
            {
                Share.Share.ShareScreen(Locale.Locale.Translate("shared_title"), Locale.Locale.Translate("download_this_amazing_game"), () => { Ui.EligibleForClick = true; });
            });
        }
    }
}
