using System;
using NativeShare;

namespace Pelravel.Share
{
    public static class Share
    {
        /// <summary>
        /// Opens the device share sheet; onDone runs when the player closes it.
        /// </summary>
        public static void ShareScreen(string title, string text, Action onDone)
        {
            ShareSheet.Open(title, text, onDone);
        }
    }
}
