namespace DalmeDex.Licenses
{
    /// <summary>
    /// The application a licence is bound for, as AuthEnv.appType carries it from the Office
    /// add-in and the PDF connector; same order as OfficeApplicationType.
    /// </summary>
    public enum AppType : uint
    {
        AppType_Unknown = 0,
        AppType_Word,
        AppType_Excel,
        AppType_PowerPoint,
        AppType_Outlook
    }
}
