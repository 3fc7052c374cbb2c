/*
 * Asks the server to submit a document only if it is new, naming the content GUID, the document
 * name and the target folder by both path and id.
 */
using System;
using WELSAVO.Interfaces;

namespace WELSAVO.HTTP.JSON
{
  public class SubmitIfNewRequest : BaseJsonMessage
  {
    public string documentGuid { get; set; }
    public string documentName { get; set; }
    public string folder { get; set; }
    public long? folderId { get; set;  }
    public DateTime? modifiedDate { get; set; }
    public bool? isSendMail { get; set; }
    private DeviceType m_DeviceType;
    public string deviceType
    {
      get
      {
        return m_DeviceType.ToString();
      }

      set
      {
        this.m_DeviceType = (DeviceType)System.Enum.Parse(typeof(DeviceType), value);
      }
    }

    public SubmitIfNewRequest(IUpdateToRoomInfo info, bool supportLastModified)
    {
      documentGuid = info.ContentGuid;
      documentName = info.DocumentName;
      folder = info.Folder;
      folderId = info.FolderId;
      m_DeviceType = info.DeviceType;

      // modifiedDate is sent only when the caller supports it and a write time is actually set; a
      // default DateTime leaves the field null.
      if (supportLastModified)
      {
        if (info.LastWriteTime != default(DateTime))
        {
          modifiedDate = info.LastWriteTime;
        }
      }
    }
  }
}
