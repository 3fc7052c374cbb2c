/*
 * Holds the requests that share uploaded documents with Exchange-style recipients, plus the
 * response that reads a submit's document status. BaseExchangeSubmitRequest gathers recipients,
 * permissions, view policy, device type and mail text from an IUploadDocumentInfo. SubmitRequest
 * adds a GUID list and the caller's send-email choice, and CopyToExchangeRequest adds a single
 * GUID with mail always on. SubmitDocumentResponse decodes a list response and runs
 * ServerDocStatus.Parse on its first item.
 */
using System;
using System.Collections.Generic;
using WELSAVO.Interfaces;
using System.Web.Script.Serialization;

namespace WELSAVO.HTTP.JSON
{
  public class MailInfo
  {
    public bool SendMail { get; set; }
    public string MailSubject { get; set; }
    public string MailBody { get; set; }
  }

  public class ServerDocStatusArray
  {
    public int total;
    public List<Dictionary<string, object>> items = new List<Dictionary<string, object>>();
  }

  public class SubmitDocumentResponse : ServerDocStatus
  {
    private ServerDocStatusArray docArray = new ServerDocStatusArray();
    public SubmitDocumentResponse(string json)
    {
      // Any exception, such as bad JSON, an empty items list or a missing key, is swallowed.
      // Fields not filled before the exception stay null, so a failure before the status block
      // leaves Status at Unknown.
      try 
      {
        JavaScriptSerializer serializer = new JavaScriptSerializer();
        docArray = serializer.Deserialize<ServerDocStatusArray>(json);
        Parse(docArray.items[0]);
      }
      catch { }
    }
  }

  public class BaseExchangeSubmitRequest : BaseJsonMessage
  {
    public List<string> userRecipients { get; set; }
    public List<string> listRecipients { get; set; }
    public List<string> activeDirectoryGroupsRecipients { get; set; }
    public PermissionJson permission { get; set; }
    public string mailSubject { get; set; }
    public string mailMessage { get; set; }
    public bool isSendEmail { get; set; }
    public bool? isOpenToAnyone { get; set; }
    private ForwardTypes m_ForwarPossibility;
    public string whoCanView
    {
      get
      {
        return m_ForwarPossibility.ToString();
      }

      set
      {
        // Case-sensitive parse into ForwardTypes; an unknown name throws ArgumentException.
        this.m_ForwarPossibility = (ForwardTypes)System.Enum.Parse(typeof(ForwardTypes), value);
      }
    }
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

    public BaseExchangeSubmitRequest(IUploadDocumentInfo info)
    {
      userRecipients = info.Recipients;
      listRecipients = info.DistriutionLists;
      activeDirectoryGroupsRecipients = info.ADGroupIds;
      permission = new PermissionJson(info.Permissions);
      // isOpenToAnyone is only ever set to true or left null, never false.
      if (info.Permissions.IsOpenForAnyone)
      {
        isOpenToAnyone = true;
      }

      m_ForwarPossibility = info.WhoCanView;
      m_DeviceType = info.DeviceType;
      mailSubject = info.MailSubject;
      mailMessage = info.MailMessage;
    }
  }

  public class SubmitRequest : BaseExchangeSubmitRequest
  {
    public List<string> documentGuids { get; set; }

    public SubmitRequest(IUploadDocumentInfo info) : base(info)
    {
      documentGuids = new List<string>() { info.DocId };
      isSendEmail = info.SendEmail;
    }
  }

  public class CopyToExchangeRequest : BaseExchangeSubmitRequest
  {
    public string documentGuid { get; set; }

    public CopyToExchangeRequest(IUploadDocumentInfo info) : base(info)
    {
      documentGuid = info.DocId;
      isSendEmail = true;
    }
  }
}
