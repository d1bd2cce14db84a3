namespace selroZo
{
    /// <summary>
    /// One employee record of the time-clock file, field by field in file order.
    /// </summary>
    public class Employee
    {
        public bool inout;
        public byte ID;
        public byte Level;
        public byte JobIDX;
        public byte[] JobID = new byte[4];
        public byte[] Status = new byte[4];
        public byte[] Freq = new byte[4];
        public float[] wages = new float[4];
        public float[] wageOT = new float[4];
        public uint LogIDX;
        public byte[] time;
        public byte[] HireDate;
        public byte[] FireDate;
        public byte[] BirthDate;
        public byte[] ReveiwDate;
        public byte[] PWChangeDate;
        public byte[] BadLoginTime;
        public char[] PWHistory1;
        public char[] PWHistory2;
        public char[] PWHistory3;
        public char[] PWHistory4;
        public char[] CardID;
        public char[] UserName;
        public char[] Pict;
        public char[] Info1;
        public char[] Info2;
        public char[] Message;
        public char[] PayrollID;
        public char[] EmployeeID;
        public char[] TaxID;
        public char[] Email;
        public char[] Phone1;
        public char[] Phone2;
        public char[] Phone3;
        public char[] Phone4;
        public char[] First;
        public char[] MI;
        public char[] Last;
        public char[] Address1;
        public char[] Address2;
        public char[] Address3;
        public char[] Address4;
        public char[] Address5;
        public byte[] un1;
        public byte BadLoginAtmpts;
    }
}
