/*
 * One level's saved record: its number, its scores and its game count.
 */
using System;

namespace Pelravel.Data
{
    [Serializable]
    public class LevelData
    {
        public int LevelNo { get; internal set; }

        public Score Score { get; } = new Score();

        public int GamePlayed { get; internal set; }
    }
}
