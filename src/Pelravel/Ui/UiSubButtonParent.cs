/*
 * Expanding menu button: releasing it plays a sound and toggles a set of sub-buttons. They either
 * slide out from the parent to their designed positions or fold back into it and hide. All
 * instances share a static list, so opening one closes every other open one, and a static call can
 * close them all at once. Movement runs as coroutines on the parent, so stopping its coroutines
 * cancels any slide in progress.
 */
using System.Collections;
using System.Collections.Generic;
using Pelravel.Sounds;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Pelravel.Ui
{
    public class UiSubButtonParent : MonoBehaviour, IPointerUpHandler
    {
        /// <summary>
        /// The sub-buttons to animate; the positions they have in the scene are where they rest
        /// when open.
        /// </summary>
        [SerializeField] private RectTransform[] subButtonRect;
        /// <summary>
        /// Shared by every instance so opening one parent can close the others; entries are added
        /// in Awake and removed in OnDestroy.
        /// </summary>
        private static readonly List<UiSubButtonParent> subButtons = new List<UiSubButtonParent>();
        /// <summary>
        /// Open positions are copied in Awake, before any animation moves the buttons.
        /// </summary>
        private Vector2[] cashedButtonsRect;
        /// <summary>
        /// Set when CloseAllParentsSubButton runs and cleared by any OpenSubButton, so repeated
        /// close-all calls do nothing until something opens again.
        /// </summary>
        private static bool isAllSubButtonClosed;
        private static UiSubButtonParent lastClickedUiSubButtonParent;
        private bool isOpenSubBtn;

        private RectTransform parentRect;

        public bool IsOpenSubButton => isOpenSubBtn;

        private void Awake()
        {
            parentRect = gameObject.GetComponent<RectTransform>();
            cashedButtonsRect = new Vector2[subButtonRect.Length];
            for (var i = 0; i < subButtonRect.Length; i++)
            {
                cashedButtonsRect[i] = subButtonRect[i].anchoredPosition;
                // Sub-buttons start hidden, so the parent begins closed.
                subButtonRect[i].gameObject.SetActive(false);
            }
            
            subButtons.Add(this);
        }

        private void OnEnable()
        {
            isOpenSubBtn = false;
            for (var i = 0; i < subButtonRect.Length; i++)
            {
                var buttonRect = subButtonRect[i];
                var from = subButtonRect[i].anchoredPosition;
                var parentRectAnchoredPosition = parentRect.anchoredPosition;
                var duration = 0.15f;
                // Every enable folds the sub-buttons back to the parent over 0.15 s and hides
                // them, starting from wherever they currently are, and counts the parent as closed.
                StartCoroutine(MoveRect(buttonRect, from, parentRectAnchoredPosition, duration, obj => { obj.SetActive(false); }));
            }
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            Sound.Play(SoundType.Button);
            if (isOpenSubBtn)
                CloseSubButton();
            else
                OpenSubButton();
        }

        public void CloseSubButton()
        {
            // Closing a parent that is already closed does nothing, so its sub-buttons are not
            // animated again.
            if (!isOpenSubBtn)
                return;
            
            // The loop stops at the first null entry, so any sub-buttons after it are left as they
            // are.
            for (var i = 0; i < subButtonRect.Length && subButtonRect[i] != null; i++)
            {
                var buttonRect = subButtonRect[i];
                var from = subButtonRect[i].anchoredPosition;
                var parentRectAnchoredPosition = parentRect.anchoredPosition;
                var duration = 0.15f;
                StartCoroutine(MoveRect(buttonRect, from, parentRectAnchoredPosition, duration, obj => { obj.SetActive(false); }));
            }

            isOpenSubBtn = false;
        }

        public void OpenSubButton()
        {
            // Only one parent stays open: any other open instance folds first.
            for (var i = 0; i < subButtons.Count; i++)
            {
                if (subButtons[i] != this && subButtons[i].IsOpenSubButton)
                {
                    subButtons[i].CloseSubButton();
                }
            }

            // A fold still running would hide the sub-buttons again when it ends.
            StopAllCoroutines();
            for (var i = 0; i < subButtonRect.Length; i++)
            {
                subButtonRect[i].gameObject.SetActive(true);
                StartCoroutine(MoveRect(subButtonRect[i], parentRect.anchoredPosition, cashedButtonsRect[i], 0.15f));
            }

            isAllSubButtonClosed = false;
            isOpenSubBtn = true;
        }

        public static void CloseAllParentsSubButton()
        {
            // Nothing closes while the EventSystem has a selected object, or after a close-all
            // with no open since.
            if (isAllSubButtonClosed || EventSystem.current.currentSelectedGameObject)
                return;

            isAllSubButtonClosed = true;

            for (var i = 0; i < subButtons.Count; i++)
            {
                if (subButtons[i].isOpenSubBtn)
                {
                    subButtons[i].CloseSubButton();
                }
            }
        }

        private static IEnumerator MoveRect(RectTransform rect, Vector2 start, Vector2 destination, float duration, System.Action<GameObject> callback = null)
        {
            {
                // With 0.15 s at 60 fps, t rises by about 0.11 per frame, so a slide takes about
                // nine frames.
                for (var t = 0f; t < 1; t += Time.deltaTime / duration)
                {
                    rect.anchoredPosition = Vector2.Lerp(start, destination, t);
                    yield return null;
                }
            }

            // Snapping to the destination covers the gap left when the loop ends before t reaches
            // 1. The callback then runs, which hides the button after a fold.
            rect.anchoredPosition = destination;
            callback?.Invoke(rect.gameObject);
        }

        private void OnDestroy()
        {
            // Removing itself keeps the shared list from holding destroyed parents that
            // OpenSubButton and CloseAllParentsSubButton would call.
            subButtons.Remove(this);
        }
    }
}
