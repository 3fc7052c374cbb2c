/*
 * Holds an account's Redemption index and its chosen address.
 */
namespace GarbeVik.Models
{
    public class AccountInfo
    {
        public int ID { get; set; }
        public string Address { get; set; }
    }
}
