/*
 * Setup and event hookup shared by every ad network.
 */
namespace Pelravel.Ads
{
    public interface IAds
    {
        void Initialize();
        void RegisterEvents();
        void DeregisterEvents();
    }
}
