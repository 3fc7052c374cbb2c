/*
 * Query for the iapp log records of an organization, paged through PaginationInfo and narrowed by
 * the Before and After timestamps.
 */
namespace GallaVia.Workspaces.Json
{
    using System;

    using GallaVia.Workspaces.Enums;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;

    public class RetrieveIappLogRecordsJson : BaseJson
    {
        [JsonProperty(PropertyName = "organizationId")]
    public int? OrganizationId
    {
        get;
        set;
    }

    /// <summary>
    /// A null Before or After leaves that end of the time range unset in the request.
    /// </summary>
    [JsonProperty(PropertyName = "before")]
    public DateTime? Before
    {
        get;
        set;
    }

    [JsonProperty(PropertyName = "paginationInfo")]
    public PaginationJson PaginationInfo
    {
        get;
        set;
    }

    [JsonProperty(PropertyName = "after")]
    public DateTime? After
    {
        get;
        set;
    }
    }
}
