namespace selroZo
{
    /// <summary>
    /// One food's cooking, cooling and reheating steps.
    /// </summary>
    public class CookRecord
    {
        public string Date = "";
        public string Food = "";
        public string CookTime = "";
        public string CookTemp = "";
        public string CookSign = "";
        public string CoolTime = "";
        public string CoolSign = "";
        public string ReheatTemp = "";
        public string ReheatSign = "";
        public string Comments = "";
    }
}
