/*
 * Fade in and fade out start and end hooks for the fader, each starting as an empty action, not
 * null.
 */
using System;

namespace Pelravel.Ui
{
    public class UiEvents
    {
        public static Action OnFaderFadeInStart = () => { };
        public static Action OnFaderFadeInComplete = () => { };
        public static Action OnFaderFadeOutStart = () => { };
        public static Action OnFaderFadeOutComplete = () => { };
    }
}
