namespace GarbeVik.Actions
{
    /// <summary>
    /// Opens the sharing-permission dialog.
    /// </summary>
    public interface IShowEmailSecurityDialog
    {
        void Show();
    }
}
