/*
 * Chooses whether a data tree lists Folders (0) or Documents (1).
 */
namespace WELSAVO.Interfaces
{
	public enum ListDataTreeType
	{
		Folders,
		Documents
	}
}
