namespace Pelravel.GameCenter
{
    /// <summary>
    /// Whether sign-in runs automatically on game start; stored as an int in PlayerPrefs.
    /// </summary>
    public enum RememberStatus
    {
        Remember,
        Forget
    }
}
