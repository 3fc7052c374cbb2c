/*
 * Request body that grants access to documents: a list of permitted entities paired with a list of
 * document GUIDs, serialized through BaseJsonMessage.ToString. One constructor stores both lists
 * as passed; the other wraps each plain address as a USER entity and targets a single document.
 */
using System.Collections.Generic;
using WELSAVO.Interfaces;

namespace WELSAVO.HTTP.JSON
{
    public class AddPermissionRequest : BaseJsonMessage
    {
        public List<PermittedEntityJson> permittedEntities;

        public List<string> documentGuids;

        public AddPermissionRequest(List<PermittedEntityJson> entities, List<string> docs)
        {
            permittedEntities = entities;
            documentGuids = docs;
        }

        public AddPermissionRequest(List<string> entities, string doc)
        {
            permittedEntities = new List<PermittedEntityJson>();
            foreach (string entity in entities)
                permittedEntities.Add(new PermittedEntityJson(entity, EntityType.USER));

            documentGuids = new List<string> { doc };
        }
    }
}
