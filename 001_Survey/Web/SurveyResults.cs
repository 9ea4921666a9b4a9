namespace Survey
{
    /// <summary>
    /// One respondent's answers. It is registered scoped, so the pages of one circuit share it and
    /// the answers survive Back and Next.
    /// </summary>
    public class SurveyResults
    {
        public decimal Question4 { get; set; }
        public decimal Question5 { get; set; }
        public decimal Question6 { get; set; }
        public decimal Question7 { get; set; }
        public decimal Question8 { get; set; }
        public decimal Question9 { get; set; }
        public decimal Question10 { get; set; }
        public decimal Question11 { get; set; }
        public decimal Question12 { get; set; }
        public decimal Question13 { get; set; }
        public decimal Question14 { get; set; }
        public decimal Question15 { get; set; }
        public decimal Question16 { get; set; }
    }
}
