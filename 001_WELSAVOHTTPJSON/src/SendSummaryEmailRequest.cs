/*
 * Holds the subject, note, document GUIDs and immediate flag for a summary email; the GUID list is
 * kept by reference.
 */
using System.Collections.Generic;
using NLog;
using NLog.Fluent;

namespace WELSAVO.HTTP.JSON
{
  public class SendSummaryEmailRequest : BaseJsonMessage
  {
    public string subject;
    public string note;
    public List<string> guids;
    public bool immediate;
    public SendSummaryEmailRequest(string sub, string n, List<string> documents, bool isImmediate)
    {
      subject = sub;
      note = n;
      guids = documents;
      immediate = isImmediate;
    }
  }
}
