/*
 * Holds one user's email and name, under lower-case member names.
 */
namespace WELSAVO.Interfaces
{
    public interface IUserDetails
    {
        string email { get; set; }
        string name { get; set; }
    }
}
