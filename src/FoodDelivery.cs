namespace selroZo
{
    /// <summary>
    /// One line of food delivered to a customer.
    /// </summary>
    public class FoodDelivery
    {
        public string Date = "";
        public string Food = "";
        public string Batch = "";
        public string Customer = "";
        public string UseBy = "";
        public string Temp = "";
        public string Separation = "";
        public string Comments = "";
        public string Initial = "";
    }
}
