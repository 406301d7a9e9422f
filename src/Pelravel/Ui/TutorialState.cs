/*
 * Names two tutorial states, Tap and Arrow; an unset value means Tap.
 */
namespace Pelravel.Ui
{
    public enum TutorialState
    {
        Tap,

        Arrow
    }
}
