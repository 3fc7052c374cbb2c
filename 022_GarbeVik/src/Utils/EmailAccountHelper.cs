using System.Text.RegularExpressions;

namespace GarbeVik.Utils
{
    public static class EmailAccountHelper
    {
        private static readonly Regex EmailPattern = new Regex(@"^[^@\s]+@[^@\s]+\.[^@\s]+$", RegexOptions.Compiled);

        /// <summary>
        /// True for a single address of the form local@domain.tld.
        /// </summary>
        public static bool IsValidEmail(string address)
        {
            return !string.IsNullOrEmpty(address) && EmailPattern.IsMatch(address.Trim());
        }
    }
}
