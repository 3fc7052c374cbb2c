/*
 * Applies one classification string to a list of document GUIDs, keeping the caller's list by
 * reference.
 */
using System.Collections.Generic;
using WELSAVO.Interfaces;

namespace WELSAVO.HTTP.JSON
{
  public class SetClassificationRequest : BaseJsonMessage
  {
    public List<string> documentGuids;
    public string classification;
    public SetClassificationRequest(List<string> docs, string classifics)
    {
      documentGuids = docs;
      classification = classifics;
    }
  }
}
