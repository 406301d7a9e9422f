using System;
using UnityEngine;

namespace Pelravel.GameCenter
{
    /// <summary>
    /// One achievement of a level: unlocked when the score reaches its milestone exactly.
    /// </summary>
    [Serializable]
    public class Achievement
    {
        [SerializeField] private Id id;
        [SerializeField] private int milestone;
        [SerializeField] private bool completed;

        public string Id => id.GetIdBasedOnPlatform;

        public int Milestone => milestone;

        public bool Completed => completed;

        public void Complete(bool value)
        {
            completed = value;
        }

        public bool Exists(int value)
        {
            return value == milestone;
        }
    }
}
