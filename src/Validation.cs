using System.Linq;

namespace Media2DICOM
{
    static class Validation
    {
        /// <summary>
        /// An AE title holds 1 to 16 characters of printable ASCII without a backslash and is not
        /// only spaces; the port is a whole number from 1 to 65535.
        /// </summary>
        public static bool AETitle(string ae, string port)
        {
            int number;
            return !string.IsNullOrWhiteSpace(ae) && ae.Length <= 16 && ae.All(c => c >= ' ' && c <= '~' && c != '\\')
                && int.TryParse(port, out number) && number >= 1 && number <= 65535;
        }
    }
}
