using System;
using UnityEngine;

namespace Pelravel.GameCenter
{
    /// <summary>
    /// Holds per-platform identifiers; GetIdBasedOnPlatform returns the Android value on every
    /// platform.
    /// </summary>
    [Serializable]
    public class Id
    {
        [SerializeField] private string android;
        [SerializeField] private string ios;

        public string Android => android;

        public string Ios => ios;

        public string GetIdBasedOnPlatform => android;
    }
}
