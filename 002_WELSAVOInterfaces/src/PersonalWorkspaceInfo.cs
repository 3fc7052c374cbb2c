/*
 * Value type holding a myWorkspace flag and an owner string.
 */
namespace WELSAVO.Interfaces
{
    public struct PersonalWorkspaceInfo
    {
        public bool myWorkspace { get; set; }
        public string owner { get; set; }
    }
}
