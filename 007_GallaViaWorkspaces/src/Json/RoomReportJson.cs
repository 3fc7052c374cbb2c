/*
 * One row of a rooms report: identity, owner, dates, flags and counts of members, admins, groups
 * and files, plus the total size of uploaded files. Every value is nullable, so a count the server
 * leaves out reads as null, not zero.
 */
namespace GallaVia.Workspaces.Json
{
    using System;
    using System.Collections.Generic;
    using System.Numerics;

    using GallaVia.Workspaces.Enums;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;

    public class RoomReportJson : BaseJson
    {
        /// <summary>
        /// The counts are separate fields, and the class does not require NumberOfMembers to equal
        /// the sum of the narrower counts.
        /// </summary>
        [JsonProperty(PropertyName = "numberOfMembers")]
    public int? NumberOfMembers
    {
        get;
        set;
    }

    [JsonProperty(PropertyName = "creationDate")]
    public DateTime? CreationDate
    {
        get;
        set;
    }

    [JsonProperty(PropertyName = "numberOfAdmins")]
    public int? NumberOfAdmins
    {
        get;
        set;
    }

    /// <summary>
    /// The room appears both as the numeric RoomId and as the string RoomUuid.
    /// </summary>
    [JsonProperty(PropertyName = "roomId")]
    public int? RoomId
    {
        get;
        set;
    }

    [JsonProperty(PropertyName = "numberOfDomainMembers")]
    public int? NumberOfDomainMembers
    {
        get;
        set;
    }

    [JsonProperty(PropertyName = "numberOfFiles")]
    public int? NumberOfFiles
    {
        get;
        set;
    }

    [JsonProperty(PropertyName = "roomDescription")]
    public string RoomDescription
    {
        get;
        set;
    }

    [JsonProperty(PropertyName = "ownerName")]
    public string OwnerName
    {
        get;
        set;
    }

    /// <summary>
    /// Admins is a set of strings, so an admin listed twice comes out once. Its size need not match
    /// NumberOfAdmins, which is sent on its own.
    /// </summary>
    [JsonProperty(PropertyName = "admins")]
    public HashSet<string> Admins
    {
        get;
        set;
    }

    [JsonProperty(PropertyName = "lastActivityDate")]
    public DateTime? LastActivityDate
    {
        get;
        set;
    }

    [JsonProperty(PropertyName = "numberOfDirectUserMembers")]
    public int? NumberOfDirectUserMembers
    {
        get;
        set;
    }

    [JsonProperty(PropertyName = "availableForRetention")]
    public bool? AvailableForRetention
    {
        get;
        set;
    }

    [JsonProperty(PropertyName = "name")]
    public string Name
    {
        get;
        set;
    }

    [JsonProperty(PropertyName = "externalIdentifier")]
    public ExternalRepositoryIdResultJson ExternalIdentifier
    {
        get;
        set;
    }

    [JsonProperty(PropertyName = "numberOfRoomGroups")]
    public int? NumberOfRoomGroups
    {
        get;
        set;
    }

    [JsonProperty(PropertyName = "roomUuid")]
    public string RoomUuid
    {
        get;
        set;
    }

    [JsonProperty(PropertyName = "ownerAddress")]
    public string OwnerAddress
    {
        get;
        set;
    }

    [JsonProperty(PropertyName = "forcePin")]
    public bool? ForcePin
    {
        get;
        set;
    }

    [JsonProperty(PropertyName = "numberOfActiveDirectoryGroups")]
    public int? NumberOfActiveDirectoryGroups
    {
        get;
        set;
    }

    /// <summary>
    /// BigInteger holds totals beyond the range of long, so a sum above 9,223,372,036,854,775,807
    /// still fits.
    /// </summary>
    [JsonProperty(PropertyName = "totalUploadedFilesSize")]
    public BigInteger? TotalUploadedFilesSize
    {
        get;
        set;
    }
    }
}
