/*
 * Asks to move one document, identified by GUID, into a folder given by a numeric id, tagged with
 * the device type.
 */
using System.Collections.Generic;
using WELSAVO.Interfaces;

namespace WELSAVO.HTTP.JSON
{
  public class MoveDocumentByIdRequest : BaseJsonMessage
  {
    public List<string> documentGuids = new List<string>();
    public long? targetId { get; set; }

    public string deviceType
    {
      get
      {
        return m_DeviceType.ToString();
      }

      set
      {
        // Case-sensitive Enum.Parse: an unknown name throws ArgumentException, and the getter
        // returns the enum name.
        this.m_DeviceType = (DeviceType)System.Enum.Parse(typeof(DeviceType), value);
      }
    }

    private DeviceType m_DeviceType;

    public MoveDocumentByIdRequest(string guid, long? targetFolderId, DeviceType dt)
    {
      this.documentGuids.Add(guid);
      this.targetId = targetFolderId;
      this.m_DeviceType = dt;
    }
  }
}
