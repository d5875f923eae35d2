namespace ValdaLor.Code
{
    /// <summary>
    /// The signature boxes and the note printed under one kind of page.
    /// </summary>
    public class SignDesc
    {
        public bool SignEnable { get; set; }
        public int SignCount { get; set; }
        public string Sign1 { get; set; }
        public string Sign2 { get; set; }
        public string Sign3 { get; set; }
        public string Sign4 { get; set; }
        public bool SignDigitalEnable { get; set; }
        public bool DescEnable { get; set; }
        public string Desc { get; set; }
    }
}
