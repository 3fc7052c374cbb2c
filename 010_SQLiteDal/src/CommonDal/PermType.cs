namespace CommonDal
{
    /// <summary>
    /// Bits of Permissions.permission. The owner bit is 1; the permission set of a send uses the
    /// bits from 2 up.
    /// </summary>
    public enum PermType
    {
        ptOwn = 1
    }

    /// <summary>
    /// The same bits of Permissions.permission under the names the user list writes them with.
    /// </summary>
    public enum PermissionType
    {
        Owner = PermType.ptOwn
    }
}
