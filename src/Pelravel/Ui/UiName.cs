/*
 * Names thirteen UI elements; None comes first, so zero or any unset value means None.
 */
namespace Pelravel.Ui
{
    public enum UiName
    {
        None,

        Menu,

        Hud,

        Stats,

        Locale,

        MoreGames,

        Level,

        Fader,

        GameOver,

        GamePlay,

        Tutorial,

        Gems,

        Ball,
    }
}
