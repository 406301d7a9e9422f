using System;
using UnityEngine;

namespace Pelravel.GameCenter
{
    /// <summary>
    /// Wraps a platform Id so that a leaderboard exposes a single string identifier.
    /// </summary>
    [Serializable]
    public class Leaderboard
    {
        [SerializeField] private Id id;

        public string Id => id.GetIdBasedOnPlatform;
    }
}
