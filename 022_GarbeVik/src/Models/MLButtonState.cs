/*
 * Two states for a more/less toggle. ClickForMore is 0 and therefore the default value.
 */
namespace GarbeVik.Models
{
    public enum MLButtonState
    {
        ClickForMore,
        ClickForLess,
    }
}
