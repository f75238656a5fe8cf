using SQLite;

namespace DBHelper
{
    /// <summary>
    /// One of the four rows of saved game data (see DatabaseHelperClass); what each column holds
    /// depends on the row.
    /// </summary>
    public class tblScore
    {
        [PrimaryKey]
        public int Id { get; set; }
        public string Level { get; set; }
        public string Sound { get; set; }
        public string Music { get; set; }
        public string Review { get; set; }
        public string Launch { get; set; }
        public string Language { get; set; }
        public string TotalCoin { get; set; }
    }
}
