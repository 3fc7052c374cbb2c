/*
 * Asks to move one document, by GUID, to a target given as a path string; the GUID list holds that
 * single entry.
 */
using System.Collections.Generic;
using WELSAVO.Interfaces;

namespace WELSAVO.HTTP.JSON
{
  public class MoveDocumentRequest : BaseJsonMessage
  {
    public List<string> documentGuids = new List<string>();
    public string targetPath { get; set; }
    public MoveDocumentRequest(string guid, string newPath)
    {
      this.documentGuids.Add(guid);
      this.targetPath = newPath;
    }
  }
}
