using System.Linq;

namespace selroZo
{
    public static class StringExtensions
    {
        /// <summary>
        /// Drops the NUL padding and any other control characters, as found in the fixed-width
        /// names of the time-clock file.
        /// </summary>
        public static string Filter(this string sText)
        {
            return new string(sText.Where(c => !char.IsControl(c)).ToArray());
        }
    }
}
