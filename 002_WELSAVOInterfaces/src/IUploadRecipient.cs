namespace WELSAVO.Interfaces
{
    /// <summary>
    /// A recipient and the rights granted to them.
    /// </summary>
    public interface IUploadRecipient
    {
        string User { get; set; }
        IPermissionInfo PermissionsSet { get; set; }
    }
}
