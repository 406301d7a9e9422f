using System;
using UnityEngine;

namespace Pelravel.GameCenter
{
    /// <summary>
    /// Groups one level's achievements and leaderboard, as set in the inspector or restored from
    /// the saved file.
    /// </summary>
    [Serializable]
    public class Level
    {
        [SerializeField] private Achievement[] achievements;
        [SerializeField] private Leaderboard leaderboard;

        public Achievement[] Achievements => achievements;

        public Leaderboard Leaderboard => leaderboard;

        /// <summary>
        /// Linear search that returns the first achievement whose Exists accepts value. With no
        /// match it outputs null and returns false, so callers must check the result before using
        /// the achievement.
        /// </summary>
        public bool AchievementExists(int value, out Achievement achievement)
        {
            achievement = null;

            for (int i = 0; i < achievements.Length; i++)
            {
                if (achievements[i].Exists(value))
                {
                    achievement = achievements[i];
                    return true;
                }
            }

            return false;
        }
    }
}
