/*
 * Tells a scene from a panel; an unset value defaults to Scene, numbered zero.
 */
namespace Pelravel.Ui
{
    public enum UiType
    {
        Scene,

        Panel,
    }
}
