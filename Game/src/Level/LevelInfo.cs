/*
 * Describes one level: its display name, its texture name and its first/last flags. It reads and
 * writes the level's completion flag and best time through QuickSave, under keys built from
 * LevelNumber.
 */
using VikingEngine;

namespace Game.Level
{
    public class LevelInfo
    {
        public string FullName => LevelNumber + " - " + Name;

        /// <summary>
        /// The keys include LevelNumber, so it must be set before IsCompleted or BestTime is used.
        /// With the default of -1, every unnumbered level shares one key.
        /// </summary>
        private string SaveKey => "level_completed_" + LevelNumber;

        private string BestTimeKey => "best_time_" + LevelNumber;

        public bool IsCompleted
        {
            get
            {
                return QuickSave.GetValue(SaveKey, false);
            }
            set
            {
                QuickSave.SetValue(SaveKey, value);
            }
        }

        public float BestTime
        {
            get
            {
                // NaN marks a level with no recorded time. Test for it with float.IsNaN, since NaN
                // never equals itself.
                return QuickSave.GetValue(BestTimeKey, float.NaN);
            }
            set
            {
                QuickSave.SetValue(BestTimeKey, value);
            }
        }

        public int LevelNumber { get; set; }

        public bool IsLastLevel { get; set; }

        public bool IsFirstLevel { get; set; }

        public string Name { get; private set; }

        public string TextureName { get; private set; }

        public LevelInfo(string name, string textureName)
        {
            IsLastLevel = false;
            IsFirstLevel = false;
            LevelNumber = -1;
            Name = name;
            TextureName = textureName;
        }
    }
}
