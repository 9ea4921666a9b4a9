using SQLite;

namespace Survey.Adapters
{
    /// <summary>A question of a survey: a row of the local store (Adpters/Database.cs) and of the web service.</summary>
    [Table("Questions")]
    public class Questions
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }
        public int Question_No { get; set; }
        public string Question_Text { get; set; }
        public int Answer_Type { get; set; }
    }
}
