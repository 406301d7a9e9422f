// Stand-in for the OS share sheet: keeps what is shared; the host closes it as the player would.
using System;

namespace NativeShare
{
    public static class ShareSheet
    {
        private static Action onClosed;

        public static bool IsOpen { get; private set; }
        public static string Title { get; private set; }
        public static string Text { get; private set; }

        public static void Open(string title, string text, Action onClosed)
        {
            Title = title;
            Text = text;
            IsOpen = true;
            ShareSheet.onClosed = onClosed;
        }

        // Reports back once.
        public static void Close()
        {
            if (!IsOpen)
                return;
            IsOpen = false;
            var closed = onClosed;
            onClosed = null;
            closed?.Invoke();
        }
    }
}
