using System;

namespace Pelravel.GameCenter
{
    /// <summary>
    /// Static hooks start as no-op delegates, so they can be invoked before anything subscribes.
    /// </summary>
    public class GameCenterEvents
    {
        public static Action<bool> OnAuthentication = (a) => { };
        public static Action<bool, Achievement> OnAchievementComplete = (a, b) => { };
    }
}
