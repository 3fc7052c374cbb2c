/*
 * Turns an IUploadToRoomInfo into the payload that submits one uploaded document into a room
 * folder, with recipients, tags, classification and device type. The request keeps that payload
 * private and exposes it only through ToString, which hands off to the payload's own ToString.
 */
using System;
using System.Collections.Generic;
using WELSAVO.Interfaces;

namespace WELSAVO.HTTP.JSON
{
  public class Recipients
  {
    public bool everyone = false;
    public List<string> groups = new List<string>();
    public List<string> domains = new List<string>();
    public List<string> activeDirectoryGroupsGuids = new List<string>();
  }

  public class SubmitDocumentToRoomInfo : BaseJsonMessage
  {
    public Recipients recipients = new Recipients();
    public List<string> documentGuids = new List<string>();
    /// <summary>
    /// The request constructor replaces this with the upload's tags.
    /// </summary>
    public ITags tagValueList = new Tags();
    public long? folderId = null;
    public string folder;
    private DeviceType m_DeviceType = DeviceType.Unknown;
    public bool openForAllRoom = false;
    public bool isSendMail = false;
    public bool sendToDefaultEntities = false;
    public string classification;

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
  }

  public class SubmitDocumentToRoomRequest
  {
    private SubmitDocumentToRoomInfo submitInfo = new SubmitDocumentToRoomInfo();
    public SubmitDocumentToRoomRequest(IUploadToRoomInfo uploadInfo)
    {
      submitInfo.classification = uploadInfo.DocumentType;

      // A restricted document copies the permitted groups, domains, everyone flag and
      // directory-group ids. An open document sets groups and domains to null and everyone to
      // false, while activeDirectoryGroupsGuids keeps its empty default.
      if (!uploadInfo.OpenForAllRoom)
      {
        submitInfo.recipients.groups = uploadInfo.PermittedGroups;
        submitInfo.recipients.domains = uploadInfo.PermittedDomains;
        submitInfo.recipients.everyone = uploadInfo.PermittedEveryone;
        submitInfo.recipients.activeDirectoryGroupsGuids = uploadInfo.PermittedADGroupIds;
      }
      else
      {
        submitInfo.openForAllRoom = true;
        submitInfo.recipients.groups = null;
        submitInfo.recipients.domains = null;
        submitInfo.recipients.everyone = false;
      }
      // True only when there are no domains, no groups and no everyone flag, and the document is
      // not open to the whole room. Directory-group ids are not part of this check.
      submitInfo.sendToDefaultEntities = !HasPermittedEntities(uploadInfo);

      submitInfo.documentGuids.Add(uploadInfo.GUID);
      submitInfo.folder = uploadInfo.FullPath;
      submitInfo.tagValueList = uploadInfo.UploadTags;
      // Goes through the string setter, so the enum name is parsed back into the same value.
      submitInfo.deviceType = uploadInfo.DeviceType.ToString();
    }
    private bool HasPermittedEntities(IUploadToRoomInfo info)
    {
      if ((info.PermittedDomains == null || info.PermittedDomains.Count == 0) &&
             (info.PermittedGroups == null || info.PermittedGroups.Count == 0) &&
             !info.PermittedEveryone && !info.OpenForAllRoom)
      {
        return false;
      }

      return true;
    }

    /// <summary>
    /// Makes construction without upload info impossible outside the class.
    /// </summary>
    private SubmitDocumentToRoomRequest()
    {
    }

    public override string ToString()
    {
      return submitInfo.ToString();
    }
  }
}
