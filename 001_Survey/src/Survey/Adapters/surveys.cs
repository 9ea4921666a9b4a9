namespace Survey.Adapters
{
    /// <summary>A survey or an advertisement as the web service lists it; StudyType tells which.</summary>
    public class surveys
    {
        public int S_OR_AID { get; set; }
        public string StudyType { get; set; }
        public string ProductName { get; set; }
        public string S_A_UniqueID { get; set; }
    }
}
