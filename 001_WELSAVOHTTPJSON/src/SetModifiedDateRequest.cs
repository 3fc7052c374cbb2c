/*
 * Builds requests that update stored metadata for one document. SetModifiedDateRequest sends a
 * required modification time; SetUpdateDataRequest sends an optional time and size plus the device
 * type. Both wrap their single entry in a one-item list.
 */
using System;
using System.Collections.Generic;
using WELSAVO.Interfaces;

namespace WELSAVO.HTTP.JSON
{
  public class SetModifiedDateRequest : BaseJsonMessage
  {
    public List<DocumentModifiedDate> documentsModifiedDates { get; set; }
    public SetModifiedDateRequest(string doc, DateTime lastModified)
    {
      DocumentModifiedDate modifiedDate = new DocumentModifiedDate();
      modifiedDate.guid = doc;
      modifiedDate.modifiedDate = lastModified;
      this.documentsModifiedDates = new List<DocumentModifiedDate>();
      this.documentsModifiedDates.Add(modifiedDate);
    }
  }

  public class DocumentModifiedDate : BaseJsonMessage
  {
    public string guid { get; set; }
    public DateTime modifiedDate { get; set; }
  }

  public class DocumentUpdateData : BaseJsonMessage {
    public string guid { get; set; }
    /// <summary>
    /// Nullable so that an update can leave the date or the size unset; a size-only update, for
    /// instance, passes null for the date.
    /// </summary>
    public DateTime? modifiedDate { get; set; }
    public long? size { get; set; }
  }

  public class SetUpdateDataRequest : BaseJsonMessage {
    public List<DocumentUpdateData> documentsUpdateDatas { get; set; }
    public string deviceType { get; set; }

    public SetUpdateDataRequest(string doc, DateTime? lastModified, long? size, DeviceType dt) {
      var updateData = new DocumentUpdateData();
      updateData.guid = doc;
      updateData.modifiedDate = lastModified;
      updateData.size = size;
      this.documentsUpdateDatas = new List<DocumentUpdateData>();
      this.documentsUpdateDatas.Add(updateData);
      // Unlike the other requests, the device type is stored directly as the enum name with no
      // parse on set, so any string assigned later is kept as it is.
      this.deviceType = dt.ToString();
    }
  }
}
