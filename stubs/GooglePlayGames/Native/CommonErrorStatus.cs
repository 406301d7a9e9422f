// Stand-in for the Google Play Games native library's status codes.
namespace GooglePlayGames.Native.Cwrapper
{
    internal static class CommonErrorStatus
    {
        // Positive values succeed, negative ones are errors.
        internal enum ResponseStatus
        {
            Valid = 1,
            ValidButStale = 2,
            LicenseCheckFailed = -1,
            InternalError = -2,
            NotAuthorized = -3,
            VersionUpdateRequired = -4,
            Timeout = -5
        }
    }
}
