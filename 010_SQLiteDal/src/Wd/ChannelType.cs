namespace Wd.Types
{
    /// <summary>
    /// The channel a permission was granted through, stored in Permissions.ENTITY_TYPE, whose
    /// default -1 means "not yet set".
    /// </summary>
    public enum ChannelType
    {
        NONE = 0
    }
}
