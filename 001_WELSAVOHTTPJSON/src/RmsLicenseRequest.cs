/*
 * Requests an RMS license for a document, sending the same id as both guid and documentGuid.
 */
namespace WELSAVO.HTTP.JSON
{
  public class RmsLicenseRequest : BaseJsonMessage
  {
    public string guid { get; set; }
    public string documentGuid { get; set; }
    public RmsLicenseRequest(string docId)
    {
      this.guid = docId;
      this.documentGuid = docId;
    }
  }
}
