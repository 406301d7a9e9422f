using Pelravel.Data;
using Pelravel.Inventory;
using Pelravel.Locale;
using Pelravel.Modals;
using Pelravel.Share;
using Pelravel.Sounds;
using UnityEngine;
using UnityEngine.UI;

namespace Pelravel.Ui
{
    /// <summary>
    /// Keeps only the shared panel behavior; no extra fields or methods.
    /// </summary>
    public class GameOverUi : UiScenePanel
    {
    }
}
