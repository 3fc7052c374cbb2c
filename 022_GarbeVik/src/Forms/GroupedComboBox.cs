using System.ComponentModel;
using System.Windows.Forms;

namespace GarbeVik.Forms
{
    /// <summary>
    /// Combo box whose items belong to groups; GroupMember names the item property that holds an
    /// item's group.
    /// </summary>
    public class GroupedComboBox : ComboBox
    {
        [DefaultValue("")]
        public string GroupMember { get; set; } = string.Empty;

        /// <summary>
        /// The group of the selected item, read through GroupMember; null when nothing is selected.
        /// </summary>
        protected object GetSelectedGroup()
        {
            if (SelectedItem == null || string.IsNullOrEmpty(GroupMember))
            {
                return null;
            }
            return TypeDescriptor.GetProperties(SelectedItem)[GroupMember]?.GetValue(SelectedItem);
        }

        /// <summary>
        /// The template whose rights equal the given ones (the rights each template sets in
        /// RecipientPermissionsControl), or Default when none does or when it is a protected
        /// template while protected sending is off.
        /// </summary>
        public static UIPermissionValue ChooseTemplate(bool downloadOriginal, bool downloadProtected, bool enableSendProtected,
            bool canPrint, bool canEdit, bool canCopy, bool programmaticAccess, bool spotlight)
        {
            UIPermissionValue template = UIPermissionValue.Default;
            if (downloadOriginal)
            {
                if (downloadProtected && canCopy && canEdit && canPrint && !spotlight && programmaticAccess)
                {
                    template = UIPermissionValue.FullAccess;
                }
            }
            else if (!programmaticAccess)
            {
                if (downloadProtected && !spotlight)
                {
                    if (canEdit && canPrint && canCopy) template = UIPermissionValue.ViewEditPrintCopy;
                    else if (canEdit && canPrint) template = UIPermissionValue.ViewEditPrint;
                    else if (canEdit && !canCopy) template = UIPermissionValue.ViewEdit;
                    else if (canPrint && !canCopy) template = UIPermissionValue.ViewPrint;
                    else if (!canCopy) template = UIPermissionValue.View;
                    if (!enableSendProtected)
                    {
                        template = UIPermissionValue.Default;
                    }
                }
                else if (!downloadProtected && !canCopy && !canEdit)
                {
                    if (spotlight && !canPrint) template = UIPermissionValue.OnlineSpotlightView;
                    else if (!spotlight && canPrint) template = UIPermissionValue.OnlineViewPrint;
                    else if (!spotlight) template = UIPermissionValue.OnlineView;
                }
            }
            return template;
        }
    }
}
