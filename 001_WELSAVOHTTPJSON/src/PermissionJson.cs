/*
 * Maps an IPermission onto the flat permission object sent with submit requests; the empty
 * constructor leaves every flag false and the date at its default.
 */
using System;
using WELSAVO.Interfaces;

namespace WELSAVO.HTTP.JSON
{
  public class PermissionJson : BaseJsonMessage
  {
    public bool downloadOriginal { get; set; }
    public bool download { get; set; }
    public bool copy { get; set; }
    public bool print { get; set; }
    public bool edit { get; set; }
    public bool spotlight { get; set; }
    public bool watermark { get; set; }
    public DateTime expirationDate { get; set; }
    public bool neverExpires { get; set; }
    public bool progAccess { get; set; }

    public PermissionJson()
    {
    }

    public PermissionJson(IPermission permissions)
    {
      this.downloadOriginal = permissions.DownloadOriginal;
      // The protected-download permission lands in the plain download field.
      this.download       = permissions.DownloadProtected;
      this.copy           = permissions.Copy;
      this.print          = permissions.Print;
      this.edit           = permissions.Edit;
      this.spotlight      = permissions.Spotlight;
      this.watermark      = permissions.Watermark;

      // When the permission never expires, the date is filled with the current local time instead
      // of being derived from the source, and neverExpires carries the meaning.
      if (permissions.NeverExpires)
      {
        this.expirationDate = DateTime.Now;
      }
      else
      {
        // ExpirationDate is read as seconds after the Unix epoch in UTC; for example, 86400 yields
        // midnight one day after the epoch.
        this.expirationDate = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(permissions.ExpirationDate);
      }

      this.neverExpires = permissions.NeverExpires;
      this.progAccess = permissions.ProgAccess;
    }
  }
}
