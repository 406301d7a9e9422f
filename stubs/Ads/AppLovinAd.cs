// Stand-in for the AppLovin SDK (interstitials and videos only): no ads are fetched; the state is kept for the host.
using System;

namespace Pelravel.Ads
{
    [Serializable]
    public class AppLovinAd : StandInAd
    {
    }
}
