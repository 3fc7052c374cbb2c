/*
 * A plain record of the permissions applied to protected content: a flag per action, an expiration
 * date value or a default day count, a never-expires flag, and whether access is open to anyone.
 */
using WELSAVO.Interfaces;

namespace GarbeVik.Models
{
    public class Permission : IPermission
    {
        public bool DownloadOriginal { get; set; }
        public bool DownloadProtected { get; set; }
        public bool Copy { get; set; }
        public bool Print { get; set; }
        public bool Edit { get; set; }
        public bool Spotlight { get; set; }
        public bool Watermark { get; set; }
        public long ExpirationDate { get; set; }
        public int DefaultExpirationDays { get; set; }
        public bool NeverExpires { get; set; }
        public bool ProgAccess { get; set; }
        public bool IsOpenForAnyone { get; set; }

        public Permission() {}
    }
}
