/*
 * Holds one record per level and the selected level number. Select, score changes and CompleteGame
 * each save through Data.Save. Score changes, ResetScore included, also raise
 * DataEvents.OnUpdateScore with the current record, after saving. Current indexes the list
 * directly, so Fit must have filled it before Current is read.
 */
using System;
using System.Collections.Generic;

namespace Pelravel.Data
{
    /// <summary>
    /// Every level's record and the selected level. Score changes raise DataEvents.OnUpdateScore.
    /// </summary>
    [Serializable]
    public class LevelsData
    {
        private List<LevelData> allLevels = new List<LevelData>();
        private int currentLevelNumber;

        public int CurrentLevelNumber => currentLevelNumber;

        public LevelData Current => allLevels[currentLevelNumber];

        public List<LevelData> AllLevels => allLevels;

        public LevelData this[int levelNo] => allLevels[levelNo];

        public int AllLevelTotalPlayed
        {
            get
            {
                int total = 0;
                foreach (LevelData level in allLevels)
                {
                    total += level.GamePlayed;
                }

                return total;
            }
        }

        public void Select(int levelNo)
        {
            currentLevelNumber = levelNo;
            Data.Save();
        }

        public void ResetScore()
        {
            SetScore(0);
        }

        public void AddScore(int amount)
        {
            // The amount is added to the current score: a score of 4 plus 1 saves and reports 5.
            SetScore(Current.Score.Current + amount);
        }

        /// <summary>
        /// Counts a game played on the current level and keeps its best score.
        /// </summary>
        public void CompleteGame()
        {
            Current.GamePlayed++;
            // Best never drops: with a best of 7, a finished score of 5 leaves it at 7.
            Current.Score.Best = Math.Max(Current.Score.Best, Current.Score.Current);
            Data.Save();
        }

        private void SetScore(int score)
        {
            Current.Score.Current = score;
            Data.Save();
            DataEvents.OnUpdateScore(Current);
        }

        /// <summary>
        /// Makes the list hold levelCount levels numbered 0..levelCount-1, keeping saved ones.
        /// </summary>
        internal void Fit(int levelCount)
        {
            if (allLevels.Count > levelCount)
            {
                // Records beyond the count are dropped: 5 saved records with a count of 3 lose
                // indexes 3 and 4.
                allLevels.RemoveRange(levelCount, allLevels.Count - levelCount);
            }

            while (allLevels.Count < levelCount)
            {
                // Each new record takes the next index as its LevelNo.
                allLevels.Add(new LevelData { LevelNo = allLevels.Count });
            }

            // With 3 levels, a saved selection of 5 becomes 2. With 0 levels the range is 0 to 0.
            currentLevelNumber = Math.Clamp(currentLevelNumber, 0, Math.Max(levelCount - 1, 0));
        }
    }
}
