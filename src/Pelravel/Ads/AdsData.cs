using System;
using UnityEngine;
using Pelravel.Singleton;
using Pelravel.Inventory;
namespace Pelravel.Ads
{
    /// <summary>
    /// Records when play starts. The value is static, so every instance shares it.
    /// </summary>
    public class AdsData : MonoBehaviour
    {
        private static AdType lastViewedAd;

        /// <summary>
        /// how much time we played game since we viewed an ad or continued playing game
        /// </summary>
        private static float gameplayTimeSinceLastInterstitialOrRevival = 0.0f;

        /// <summary>
        /// how many games we played since we viewed an ad or continued playing game
        /// </summary>
        private static int gameEndAmountSinceLastInterstitialOrRevival = 0;

        private static DateTime gameStartDateTime;

        /// <summary>
        /// time when game end or ad is showed or we continue playing the game
        /// </summary>
        private static DateTime gameEndOrShowInterstitialOrRevivalDateTime;

        public DateTime GameStartDateTime
        {
            get { return gameStartDateTime; }
        }

        private void Start()
        {
            // Subscribes in Start, so events raised before this component's Start runs are not
            // seen.
            Game.OnGameStateChange += OnGameStateChange;
            AdsEvents.OnShowAd += OnAdShowed;
            AdsEvents.OnCloseAd += OnAdClosed;

            AdsEvents.OnUserWatchedEntireVideo += OnUserWatchedEntireVideo;
        }

        private void OnGameStateChange(GameState gameState)
        {
            if (gameState == GameState.Play)
            {
                // Uses local time and is overwritten each time the state becomes Play, so it
                // always holds the latest round's start.
                gameStartDateTime = DateTime.Now;
            }
        }

        private void OnAdShowed(AdType adType)
        {
        }

        private void OnAdClosed(AdType adType)
        {
        }

        private void OnUserWatchedEntireVideo(bool obj)
        {
        }

        private static void CalculateGamePlayTimeSinceLastViewed()
        {
        }

        private void OnDestroy()
        {
            Game.OnGameStateChange -= OnGameStateChange;
            AdsEvents.OnShowAd -= OnAdShowed;
            AdsEvents.OnCloseAd -= OnAdClosed;

            AdsEvents.OnUserWatchedEntireVideo -= OnUserWatchedEntireVideo;
        }
    }
}
