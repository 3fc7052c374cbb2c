using WELSAVO.Interfaces;
using System.Collections.Generic;
using System.Linq;

namespace WELSAVO.HTTP.JSON
{
  public class ShareRoomRequest : BaseJsonMessage
  {
    public int roomId;
    public List<PermittedEntityJson> contributors = new List<PermittedEntityJson>();
    public List<PermittedEntityJson> visitors = new List<PermittedEntityJson>();
    public string emailSubject;
    public string emailMessage;

    /// <summary>
    /// Only the address and entity type of each entity are sent. A null list throws on Select.
    /// </summary>
    public ShareRoomRequest(int room, List<IPermittedEntityBase> conts, List<IPermittedEntityBase> viss, string subject, string message)
    {
      roomId = room;
      contributors = new List<PermittedEntityJson>(conts.Select(x => new PermittedEntityJson(x.Address, x.EntityType)));
      visitors = new List<PermittedEntityJson>(viss.Select(x => new PermittedEntityJson(x.Address, x.EntityType)));
      emailSubject = subject;
      emailMessage = message;
    }
  }
}
