using SQLite;

namespace DBHelper
{
    /// <summary>
    /// Stars and score of one played level (Level is the player's level number, from 1).
    /// </summary>
    public class tblStar
    {
        [PrimaryKey]
        public string Level { get; set; }
        public string Star { get; set; }
        public string Score { get; set; }

        public tblStar()
        {
        }

        public tblStar(string level, string star, string score)
        {
            Level = level;
            Star = star;
            Score = score;
        }
    }
}
