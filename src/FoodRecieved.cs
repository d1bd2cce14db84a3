namespace selroZo
{
    /// <summary>
    /// One line of goods received.
    /// </summary>
    public class FoodRecieved
    {
        public string Date = "";
        public string Food = "";
        public string Batch = "";
        public string Supplied = "";
        public string UseBy = "";
        public string Temp = "";
        public string Vehicle = "";
        public string Comments = "";
        public string Initial = "";
    }
}
