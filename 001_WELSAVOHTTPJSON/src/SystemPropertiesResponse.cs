/*
 * Holds facts about the server: whether it is an appliance, plus its revision number and version
 * string.
 */
namespace WELSAVO.HTTP.JSON
{
    public class SystemPropertiesResponse
    {
        public bool isAppliance {get; set;}
        public int serverRevision {get; set;}
        public string serverVersion {get; set;}
    }
}
