namespace selroZo
{
    /// <summary>
    /// One hot-holding tray line, as kept in the status file and the tray log.
    /// </summary>
    public class FoodLog
    {
        public string Food = "";
        public string TimeIn = "";
        public string TimeLog = "";
        public string Temp = "";
        public string Comments = "";
        public string Initial = "";
    }
}
