/*
 * Names a tap and four swipe directions; an unset value means Tap.
 */
namespace Pelravel.Utility
{
    public enum SwipeDirection
    {
        Tap,
        Left,
        Right,
        Up,
        Down,
    }
}
