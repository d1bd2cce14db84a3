namespace selroZo
{
    /// <summary>
    /// One weekly or daily schedule task; Date is set once the task is done.
    /// </summary>
    public class TaskRecord
    {
        public string Task = "";
        public string Date = "";
        public string Comment = "";
        public string Initial = "";
    }
}
