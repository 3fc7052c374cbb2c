/*
 * Parses a page of permitted entities with its total. The constructor lifts MaxJsonLength to
 * Int32.MaxValue; total defaults to "-1" and items to an empty list when their keys are absent.
 */
using System;
using System.Collections.Generic;
using System.Web.Script.Serialization;

namespace WELSAVO.HTTP.JSON
{
    public class PermittedEntityList
    {
        public string total = "-1";
        public List<FullPermittedEntityJson> items = new List<FullPermittedEntityJson>();
    }

    public class ListPermittedEntitiesResponse
    {
    	public PermittedEntityList PermittedEntityList;

        public ListPermittedEntitiesResponse(string json)
        { 
            var serializer = new JavaScriptSerializer();
            serializer.MaxJsonLength = Int32.MaxValue;
            PermittedEntityList =
                serializer.Deserialize<PermittedEntityList>(json);
        }
    }   
}
