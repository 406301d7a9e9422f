/*
 * Drives a full-screen colour overlay that fades between transparent and opaque in fadeColor, and
 * runs as a coroutine around screen transitions. Fade shows the panel and brings it to the front,
 * then steps the alpha each frame. At the end it snaps the alpha to the exact end value, raises
 * the matching UiEvents completion event and runs the optional callback; fading out also hides the
 * panel.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace Pelravel.Ui
{
    public class FaderUi : UiScenePanel
    {
        [SerializeField] private Image fadeImage;
        [SerializeField] private Color fadeColor;
        [SerializeField] private float fadeDuration = .5f;
        [SerializeField] private float waitDuration = 0.1f;
        public float FadeDuration => fadeDuration;
        public float WaitDuration => waitDuration;

        public enum FadeType
        {
            In,
            Out
        }

        private void Awake()
        {
            // Starts fully transparent, so the overlay covers nothing until a fade runs.
            fadeImage.color = new Color(fadeColor.r, fadeColor.g, fadeColor.b, 0);
        }

        public override void Show()
        {
            base.Show();
            // Moving to the last sibling draws the overlay above every other panel under the same
            // parent.
            transform.SetAsLastSibling();
        }

        public IEnumerator Fade(FadeType fadeType, System.Action callback = null)
        {
            Show();
            if (fadeType == FadeType.In)
            {
                UiEvents.OnFaderFadeInStart();
                // t grows by frame time divided by fadeDuration; with 0.5 s at 60 fps each step
                // adds about 0.033, so the ramp takes about 30 frames.
                for (var t = 0f; t < 1; t += Time.deltaTime / fadeDuration)
                {
                    fadeImage.color = new Color(fadeColor.r, fadeColor.g, fadeColor.b, t);
                    yield return null;
                }

                // The loop exits with its last alpha still below 1, so the exact final value is
                // set here before the completion event.
                fadeImage.color = new Color(fadeColor.r, fadeColor.g, fadeColor.b, 1);
                UiEvents.OnFaderFadeInComplete();
                callback?.Invoke();
                // Only the fade-in path turns clicks back on in Ui.
                Ui.EligibleForClick = true;
            }
            else if (fadeType == FadeType.Out)
            {
                UiEvents.OnFaderFadeOutStart();
                for (var t = 1f; t > 0; t -= Time.deltaTime / fadeDuration)
                {
                    fadeImage.color = new Color(fadeColor.r, fadeColor.g, fadeColor.b, t);
                    yield return null;
                }

                fadeImage.color = new Color(fadeColor.r, fadeColor.g, fadeColor.b, 0);
                Hide();
                UiEvents.OnFaderFadeOutComplete();
                callback?.Invoke();
            }
        }
    }
}
