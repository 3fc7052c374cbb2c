/*
 * The values are distinct powers of two, so several modes can be combined bitwise into one
 * integer.
 */
namespace GallaVia.Workspaces
{
    public enum SecureTransferModes
    {
        AllFiles = 1,
        Office = 2,
        Pdf = 4,
        Images = 8,
        Other = 16
    }
}
