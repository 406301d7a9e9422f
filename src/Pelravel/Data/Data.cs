using System;
using Pelravel.Utility;
using UnityEngine;

namespace Pelravel.Data
{
    /// <summary>
    /// Level scores and bonus claims: loaded from the data file in Awake, saved on every change.
    /// </summary>
    public class Data : MonoBehaviour
    {
        [SerializeField] private int levelCount = 3;

        private static Data self;
        private SaveData data;

        private const string FILE_DIRECTORY = "/Resources/";
        private const string FILE_NAME = "level_data";

        public static LevelsData Level => self.data.level;

        public static BonusesData Bonuses => self.data.bonuses;

        private void Awake()
        {
            // A live first instance is kept; a new one after it was destroyed reloads the file.
            if (self != null)
            {
                return;
            }

            self = this;
            if (!DataFile.Load(FILE_DIRECTORY, FILE_NAME, out data))
            {
                data = new SaveData();
            }

            data.level.Fit(levelCount);
        }

        internal static void Save()
        {
            DataFile.Save(FILE_DIRECTORY, FILE_NAME, self.data);
        }
    }

    [Serializable]
    internal class SaveData
    {
        public LevelsData level = new LevelsData();
        public BonusesData bonuses = new BonusesData();
    }
}
