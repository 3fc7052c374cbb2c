namespace WELSAVO.Interfaces
{
    /// <summary>
    /// Seal request for a version on behalf of a user email.
    /// </summary>
    public interface IProtectorSealRequest
    {
        string externalUUID { get; set; }//can be either room or document UUID
        string versionUuid { get; set; }
        string userEmailAddress { get; set; }
    }
}
