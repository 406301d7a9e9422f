using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Pelravel.Ui
{
    public class Ui : MonoBehaviour
    {
        [SerializeField] private FaderUi fader;
        private static Ui self;

        /// <summary>
        /// Shared click gate: a handler clears it while its action runs.
        /// </summary>
        public static bool EligibleForClick = true;

        private void Awake()
        {
            if (self == null)
            {
                self = this;
            }
        }

        public static void Show(UiName uiName, UiType uiType)
        {
            if (uiType == UiType.Scene)
            {
                EligibleForClick = false;
                // Runs on this kept object: the fader hides itself, which would stop its own coroutines.
                self.StartCoroutine(self.LoadScene(uiName.ToString()));
                return;
            }

            foreach (var panel in FindObjectsOfType<UiScenePanel>(true))
            {
                if (panel.Name == uiName)
                {
                    panel.Show();
                }
            }
        }

        private IEnumerator LoadScene(string sceneName)
        {
            yield return fader.Fade(FaderUi.FadeType.In, () => SceneManager.LoadScene(sceneName));
            yield return new WaitForSeconds(fader.WaitDuration);
            yield return fader.Fade(FaderUi.FadeType.Out);
        }
    }
}
