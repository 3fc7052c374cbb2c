namespace DalmeDex.UI.Controls
{
    /// <summary>
    /// Permission groups offered in the user interface.
    /// </summary>
    public enum UIPermissionGroups
    {
        FullAccess,
        AdvancedRightsManagement,
        OnlineOnly,
        Custom,
        NoAccess
    }

    /// <summary>
    /// Individual permission levels; Default and Empty come last, after the concrete levels.
    /// </summary>
    public enum UIPermissionValue
    {
        FullAccess,
        ViewEditPrintCopy,
        ViewEditPrint,
        ViewEdit,
        ViewPrint,
        View,
        OnlineViewPrint,
        OnlineView,
        OnlineSpotlightView,
        Default,
        Empty
    }
}
