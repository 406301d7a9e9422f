// Stand-in for the Google Play Games plugin's platform: sign-in itself is UnityEngine.Social's stand-in.
namespace GooglePlayGames
{
    public class PlayGamesPlatform
    {
        public static bool Activated { get; private set; }

        public static void Activate()
        {
            Activated = true;
        }
    }
}
