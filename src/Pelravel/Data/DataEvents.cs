/*
 * Score event with the level's record; its empty default allows raising unsubscribed.
 */
using System;

namespace Pelravel.Data
{
    public class DataEvents
    {
        public static Action<LevelData> OnUpdateScore = (a) => { };
    }
}
