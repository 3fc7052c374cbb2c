/*
 * Pairs a UI label with its permission group and value.
 */
using GarbeVik.Forms;

namespace GarbeVik.Models
{
    public class PermissionItem
    {
        public UIPermissionGroups Group { get; set; }

        public string Display { get; set; }

        public UIPermissionValue Value { get; set; }
    }
}
