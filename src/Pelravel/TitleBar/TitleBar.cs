/*
 * Holds one text label and sets the shown title to the string it is given.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Pelravel.TitleBar
{
    public class TitleBar : MonoBehaviour
    {
        [SerializeField] private Text titleText;

        public void SetTitle(string title)
        {
            titleText.text = title;
        }
    }
}
