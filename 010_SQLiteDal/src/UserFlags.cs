/*
 * Holds string keys for two user flags as public compile-time constants.
 */
namespace SQLiteDal
{
	public class UserFlags
	{
		public const string CREATED_DESKTOP_SHORTCUT = "CreatedDesktopShortcut";
		public const string WS_DELETION_DO_NOT_DISPLAY = "WSDeletionDoNotDisplay";
	}
}
