namespace selroZo
{
    /// <summary>
    /// The point-of-sale time-clock file (TCDB.drt): its header and up to 256 employees.
    /// </summary>
    public class CTCDB
    {
        public float version;
        public byte count;
        public byte nextID;
        public byte FDOW;
        public byte RegHours;
        public Employee[] Emp = new Employee[256];
    }
}
