namespace GarbeVik.Models
{
    /// <summary>
    /// Values of IAbilities.WhoGetsPermissions, the same scopes as WELSAVO.Interfaces.ForwardTypes.
    /// </summary>
    public static class WhoGetsPermissionsOptions
    {
        public const int EVERYONE = (int)WELSAVO.Interfaces.ForwardTypes.EVERYONE;
    }
}
