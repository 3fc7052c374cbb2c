using System.Collections.Generic;
using GarbeVik.Models;
using GarbeVik.Properties;

namespace GarbeVik.Forms
{
    /// <summary>
    /// The recipients' permission templates, grouped: full access (when original download is
    /// enabled), the protected templates (when protected sending is enabled), the online-only ones
    /// and, on request, the custom default.
    /// </summary>
    public class PermissionsTemplateComboBox : GroupedComboBox
    {
        public void Populate(bool singleUnsupportedFile, bool enableDownloadOriginal, bool enableSendProtected,
            UIPermissionValue selected, bool withDefault)
        {
            var items = new List<PermissionItem>();
            if (enableDownloadOriginal)
            {
                items.Add(Item(UIPermissionGroups.FullAccess, UIPermissionValue.FullAccess, Resources.PermissionFullAccess));
            }
            // An unsupported file can't be protected, so only online viewing is offered for it.
            if (enableSendProtected && !singleUnsupportedFile)
            {
                items.Add(Item(UIPermissionGroups.AdvancedRightsManagement, UIPermissionValue.ViewEditPrintCopy, Resources.PermissionViewEditPrintCopy));
                items.Add(Item(UIPermissionGroups.AdvancedRightsManagement, UIPermissionValue.ViewEditPrint, Resources.PermissionViewEditPrint));
                items.Add(Item(UIPermissionGroups.AdvancedRightsManagement, UIPermissionValue.ViewEdit, Resources.PermissionViewEdit));
                items.Add(Item(UIPermissionGroups.AdvancedRightsManagement, UIPermissionValue.ViewPrint, Resources.PermissionViewPrint));
                items.Add(Item(UIPermissionGroups.AdvancedRightsManagement, UIPermissionValue.View, Resources.PermissionView));
            }
            items.Add(Item(UIPermissionGroups.OnlineOnly, UIPermissionValue.OnlineViewPrint, Resources.PermissionViewPrintOnline));
            items.Add(Item(UIPermissionGroups.OnlineOnly, UIPermissionValue.OnlineView, Resources.PermissionViewOnline));
            items.Add(Item(UIPermissionGroups.OnlineOnly, UIPermissionValue.OnlineSpotlightView, Resources.PermissionSpotlightView));
            if (withDefault)
            {
                items.Add(Item(UIPermissionGroups.Custom, UIPermissionValue.Default, Resources.FieldCustomText));
            }

            GroupMember = "Group";
            DisplayMember = "Display";
            ValueMember = "Value";
            DataSource = items;
            if (items.Exists(i => i.Value == selected))
            {
                SelectedValue = selected;
            }
        }

        public string GetSelectedItemText()
        {
            var item = SelectedItem as PermissionItem;
            return item == null ? string.Empty : item.Display;
        }

        /// <summary>
        /// NoAccess when nothing is selected.
        /// </summary>
        public UIPermissionGroups GetSelectedItemGroup()
        {
            var group = GetSelectedGroup();
            return group == null ? UIPermissionGroups.NoAccess : (UIPermissionGroups)group;
        }

        private static PermissionItem Item(UIPermissionGroups group, UIPermissionValue value, string display)
        {
            return new PermissionItem { Group = group, Value = value, Display = display };
        }
    }
}
