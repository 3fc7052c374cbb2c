/*
 * Shares a room with contributors and visitors and carries the invitation email's subject and
 * message.
 */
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

    public ShareRoomRequest(int room, List<IPermittedEntityBase> contributors, List<IPermittedEntityBase> visitors, string subject, string message)
    {
      roomId = room;
      // Each entity is reduced to its address and type, replacing the field initializer's list. A
      // null argument makes Select throw ArgumentNullException.
      this.contributors = new List<PermittedEntityJson>(contributors.Select(x => new PermittedEntityJson(x.Address, x.EntityType)));
      this.visitors = new List<PermittedEntityJson>(visitors.Select(x => new PermittedEntityJson(x.Address, x.EntityType)));
      emailSubject = subject;
      emailMessage = message;
    }
  }
}
