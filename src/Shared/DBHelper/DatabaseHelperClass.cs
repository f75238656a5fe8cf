using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SQLite;

namespace DBHelper
{
    /// <summary>
    /// The saved game data in SQLite. tblScore has four rows:
    /// 1: Level = highest level reached; Sound, Music, Review, Launch, Language = settings ("0" = on).
    /// 2: TotalCoin = coins; Language, Launch, Music, Review, Sound = counts of the in-game tools 0..4.
    /// 3: Language, Launch, Music = counts of the level-page boosters 0..2; Review, Sound, TotalCoin =
    ///    their active flags ("0"/"1").
    /// 4: Language, Launch, Music, Review, Sound = active flags of the in-game tools 0..4.
    /// tblStar has one row per played level. Each call opens the database, does its work and closes it.
    /// </summary>
    public class DatabaseHelperClass
    {
        /// <summary>The database file, in the user's home folder (on Android, the app's personal folder).</summary>
        public static string DatabasePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "database.db3");

        /// <summary>
        /// Creates the tables and, on the first run only, the four tblScore rows: level 1, sound
        /// and music on, no coins, no power-ups and none of them active.
        /// </summary>
        public void CreateDatabase()
        {
            using (SQLiteConnection db = new SQLiteConnection(DatabasePath))
            {
                db.CreateTable<tblScore>();
                db.CreateTable<tblStar>();
                if (db.Table<tblScore>().Count() == 0)
                {
                    for (int id = 1; id <= 4; id++)
                    {
                        db.Insert(new tblScore()
                        {
                            Id = id,
                            Level = "1",
                            Sound = "0",
                            Music = "0",
                            Review = "0",
                            Launch = "0",
                            Language = id == 1 ? "" : "0",   // row 1: no language chosen
                            TotalCoin = "0"
                        });
                    }
                }
            }
        }

        /// <summary>The four tblScore rows, in row order.</summary>
        public IList<tblScore> ReadModeInformation()
        {
            using (SQLiteConnection db = new SQLiteConnection(DatabasePath))
            {
                return db.Table<tblScore>().OrderBy(row => row.Id).ToList();
            }
        }

        /// <summary>The stars and score of every played level.</summary>
        public IList<tblStar> ReadLevelInformation()
        {
            using (SQLiteConnection db = new SQLiteConnection(DatabasePath))
            {
                return db.Table<tblStar>().ToList();
            }
        }

        /// <summary>The stars and score of a level, or null if it was never won.</summary>
        public tblStar ReadLevelInfo(int level)
        {
            using (SQLiteConnection db = new SQLiteConnection(DatabasePath))
            {
                return db.Find<tblStar>("" + level);
            }
        }

        /// <summary>Sets a setting in row 1: 0 Sound, 1 Music, 2 Review, 3 Launch, 4 Language.</summary>
        public void UpdateInfo(int info, string value)
        {
            UpdateRow(1, row =>
            {
                switch (info)
                {
                    case 0: row.Sound = value; break;
                    case 1: row.Music = value; break;
                    case 2: row.Review = value; break;
                    case 3: row.Launch = value; break;
                    case 4: row.Language = value; break;
                }
            });
        }

        /// <summary>
        /// Sets column power (0 Language, 1 Launch, 2 Music, 3 Review, 4 Sound, 5 TotalCoin) of row id.
        /// Row 2 also gets the coins, which are kept there; row 3 keeps a flag in TotalCoin, so the
        /// coins passed with rows 3 and 4 (callers pass 0) are not written.
        /// </summary>
        public void UpdatePowerInfo(int power, int id, string value, string coins)
        {
            UpdateRow(id, row =>
            {
                if (id == 2)
                {
                    row.TotalCoin = coins;
                }
                switch (power)
                {
                    case 0: row.Language = value; break;
                    case 1: row.Launch = value; break;
                    case 2: row.Music = value; break;
                    case 3: row.Review = value; break;
                    case 4: row.Sound = value; break;
                    case 5: row.TotalCoin = value; break;
                }
            });
        }

        /// <summary>Sets Level of row id (row 1 holds the highest level reached).</summary>
        public void UpdateMainLevel(string level, int id)
        {
            UpdateRow(id, row => row.Level = level);
        }

        /// <summary>Sets Level of row id and the coins, which row 2 holds.</summary>
        public void UpdateMainLevel(string level, int id, string coins)
        {
            UpdateMainLevel(level, id);
            UpdateRow(2, row => row.TotalCoin = coins);
        }

        /// <summary>Reads row id of tblScore, lets change set its columns and writes it back.</summary>
        private void UpdateRow(int id, Action<tblScore> change)
        {
            using (SQLiteConnection db = new SQLiteConnection(DatabasePath))
            {
                tblScore row = db.Get<tblScore>(id);
                change(row);
                db.Update(row);
            }
        }

        /// <summary>Stores the stars and score of a level won for the first time.</summary>
        public void Insert(tblStar star)
        {
            using (SQLiteConnection db = new SQLiteConnection(DatabasePath))
            {
                db.InsertOrReplace(star);
            }
        }

        /// <summary>
        /// Stores the stars and score of a level already won.
        /// </summary>
        public void UpdateLevelInfo(string level, string star, string score)
        {
            using (SQLiteConnection db = new SQLiteConnection(DatabasePath))
            {
                tblStar row = db.Get<tblStar>(level);
                row.Star = star;
                row.Score = score;
                db.Update(row);
            }
        }
    }
}
