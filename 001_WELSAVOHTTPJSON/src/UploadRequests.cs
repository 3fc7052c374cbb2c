/*
 * Shares the fields of room submissions between two request kinds: a conflicted copy that carries
 * its own name, and a new version that carries its version GUID. The abstract base copies the room
 * id, content and document GUIDs and device type, and adds the modification time only when asked.
 */
using System;
using WELSAVO.Interfaces;

namespace WELSAVO.HTTP.JSON
{
  public abstract class BaseSubmitRequest : BaseJsonMessage
  {
    public int roomId { get; set; }
    public string contentGuid { get; set; }
    public string docGuid { get; set; }
    public DateTime? modifiedDate { get; set; }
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

    public BaseSubmitRequest(ISubmitToRoomInfo info, bool supportLastModified)
    {
      this.roomId = info.DataRoomID;
      this.contentGuid = info.ContentGuid;
      this.docGuid = info.DocumentGuid;
      this.m_DeviceType = info.DeviceType;
      // Both checks must pass: with the flag off or LastWriteTime equal to default(DateTime),
      // modifiedDate stays null.
      if (supportLastModified)
      {
        if (info.LastWriteTime != default(DateTime))
        {
          this.modifiedDate = info.LastWriteTime;
        }
      }
    }
  }

  public class SubmitConflictedRequest : BaseSubmitRequest
  {
    public string documentName { get; set; }
    public SubmitConflictedRequest(ISubmitConflictedInfo info, bool supportLastModified) : base(info, supportLastModified)
    {
      this.documentName = info.DocumentName;
    }
  }

  public class SubmitVersionRequest : BaseSubmitRequest
  {
    public string versionGuid { get; set; }
    public SubmitVersionRequest(ISubmitVersionInfo info, bool supportLastModified) : base (info, supportLastModified)
    {
      this.versionGuid = info.VersionGuid;
    }
  }
}
