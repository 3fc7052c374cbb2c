/*
 * Builds a request that submits documents from an external repository into a room. The constructor
 * copies room, folder, repository name and device type from an IExternalSubmitInfo, then turns
 * each document entry into a creation record. Each record's runtime type is chosen per document,
 * so only the fields that exist for that document are carried, while the list itself is typed to
 * the shared root.
 */
using System;
using System.Collections.Generic;
using WELSAVO.Interfaces;
using System.Web.Script.Serialization;

namespace WELSAVO.HTTP.JSON
{
  public class ExternalSubmitToRoomRequest : BaseJsonMessage
  {
    public string externalRepository { get; set; }
    public int roomId { get; set; }
    public long? folderId { get; set; }
    /// <summary>
    /// Declared as the root type but holds DocCreationData or DocCreationDataSimple instances too,
    /// depending on which external ids each source entry has.
    /// </summary>
    public List<DocCreationDataSimpleRoot> documentsCreationData = new List<DocCreationDataSimpleRoot>();
    /// <summary>
    /// Only instances not built through the constructor below see this SharePointOnline default,
    /// because that constructor always overwrites it.
    /// </summary>
    private DeviceType m_DeviceType = DeviceType.SharePointOnline;
    public string deviceType
    {
      get
      {
        return m_DeviceType.ToString();
      }

      set
      {
        // Enum.Parse matches member names case-sensitively here and throws ArgumentException for
        // an unknown name; the getter returns the enum name.
        this.m_DeviceType = (DeviceType)System.Enum.Parse(typeof(DeviceType), value);
      }
    }

    public ExternalSubmitToRoomRequest(IExternalSubmitInfo info)
    {
      roomId = info.Room;
      folderId = info.FolderId;
      externalRepository = info.Repository.ToString();
      m_DeviceType = info.DeviceType;
      foreach (var docCreation in info.DocumentsData)
      {
        DocCreationDataSimpleRoot doc = new DocCreationDataSimpleRoot();
        // Picks the richest type the data supports. An entry with ExternalId gets externalId,
        // externalData and folderExternalId, and a null ExternalData stays null. One with only
        // FolderExternalId gets that field. One with neither stays a bare root record.
        if (docCreation.ExternalId != null)
        {
          doc = new DocCreationData()
          {
            externalId = docCreation.ExternalId,
            externalData = (docCreation.ExternalData == null)?null:new ExternalDataJson(docCreation.ExternalData).items,
            folderExternalId = docCreation.FolderExternalId,
          };
        }
        else if (docCreation.FolderExternalId != null)
        {
          doc = new DocCreationDataSimple()
          {
            folderExternalId = docCreation.FolderExternalId
          };
        }

        // The common fields are set after the branch so that every record, whatever its type,
        // carries name, modified date and size.
        doc.fileName = docCreation.Name;
        doc.modifiedDate = docCreation.ModifiedDate;
        doc.size = docCreation.Size;
        documentsCreationData.Add(doc);
      }
    }
  }

  public class DocCreationDataSimpleRoot : BaseJsonMessage
  {
    public string fileName { get; set; }
    public long size { get; set; }
    public string modifiedDate { get; set; }
  }

  public class DocCreationDataSimple : DocCreationDataSimpleRoot
  {
    public string folderExternalId { get; set; }
  }

  public class DocCreationData : DocCreationDataSimple
  {
    public string externalId { get; set; }
    public List<KeyValueJson> externalData { get; set; }
  }
}
