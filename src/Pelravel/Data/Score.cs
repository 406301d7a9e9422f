/*
 * A level's score in the current round and its best.
 */
using System;

namespace Pelravel.Data
{
    [Serializable]
    public class Score
    {
        public int Current { get; internal set; }

        public int Best { get; internal set; }
    }
}
