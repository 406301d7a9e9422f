/*
 * Pointer-up handler for a sub-button; releasing it does nothing.
 */
using UnityEngine.EventSystems;

namespace Pelravel.Ui
{
    public class UiSubButton : UnityEngine.MonoBehaviour, IPointerUpHandler
    {
        public void OnPointerUp(PointerEventData data)
        {
        }
    }
}
