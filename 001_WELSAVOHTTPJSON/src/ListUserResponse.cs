/*
 * Parses a page of suggested users or groups, each with a name, entity type and address, plus
 * total and offset, with MaxJsonLength lifted to Int32.MaxValue. PermittedEntityName implements
 * IPermittedEntityName, so items can be handed on as that interface.
 */
using System;
using System.Collections.Generic;
using System.Web.Script.Serialization;
using WELSAVO.Interfaces;

namespace WELSAVO.HTTP.JSON
{
    public class PermittedEntityName : IPermittedEntityName
    {
        public string Name { get; set; }
        public EntityType EntityType { get; set; }
        public string Address { get; set; }
    }

    public class ListUserResponse
    {
        public long Total { get; set; }
        public long Offset { get; set; }
        public List<PermittedEntityName> Items { get; set; }

        public static ListUserResponse CreateFromJson(string responseJson)
        {
            var serializer = new JavaScriptSerializer() { MaxJsonLength = Int32.MaxValue };
            return serializer.Deserialize<ListUserResponse>(responseJson);
        }
    }
}
