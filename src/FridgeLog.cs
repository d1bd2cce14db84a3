namespace selroZo
{
    /// <summary>
    /// One fridge, freezer or chill display check.
    /// </summary>
    public class FridgeLog
    {
        public string Desc = "";
        public string Time = "";
        public string LastTime = "";
        public string Temp = "";
        public string LastTemp = "";
        public string Comments = "";
        public string Initial = "";
    }
}
