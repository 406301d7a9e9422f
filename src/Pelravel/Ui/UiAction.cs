/*
 * Names two UI actions, Show and Hide; an unset value means Show.
 */
namespace Pelravel.Ui
{
    public enum UiAction
    {
        Show,

        Hide,
    }
}
