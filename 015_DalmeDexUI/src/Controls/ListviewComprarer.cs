/*
 * Sorts list view rows either by room name or by whether the room has ADMIN access. A shared sign
 * factor, set through SortOrder, scales each ordinary comparison. Rows whose tag is a room with
 * the personal workspace flag are placed before other rows in either direction, because those
 * results skip the factor.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using WELSAVO.Interfaces;

namespace DalmeDex.UI.Controls
{
    abstract class ListviewComprarer : IComparer
    {
        /// <summary>
        /// Multiplier applied to each ordinary result: 1 keeps ascending order, -1 reverses it, and
        /// 0 makes all such rows compare equal.
        /// </summary>
        protected int modifier = 1;

        public SortOrder SortOrder 
        {
            set 
            { 
                // Any value outside the three cases leaves the current multiplier unchanged.
                switch(value)
                {
                    case SortOrder.Ascending:
                        this.modifier = 1;
                        break;
                    case SortOrder.Descending:
                        this.modifier = -1;
                        break;
                    case SortOrder.None:
                        this.modifier = 0;
                        break;
                    default:
                        break;
                }
            }
        }

        public abstract int Compare(object x, object y);
    }

    class RoomNameComparer : ListviewComprarer
    {
        public override int Compare(object x, object y)
        {
            ListViewItem xListItem = x as ListViewItem;
            ListViewItem yListItem = y as ListViewItem;

            var xRoom = xListItem.Tag as IVDR;
            var yRoom = yListItem.Tag as IVDR;
            
            // Two pinned rows tie at 0, and a pinned row against an unpinned one returns -1 or 1
            // without the multiplier, so pinned rows stay on top when descending.
            if (xRoom != null && xRoom.PersonalWorkspaceFlag)
            {
                return (yRoom != null && yRoom.PersonalWorkspaceFlag) ? 0 : -1;
            }
            if (yRoom != null && yRoom.PersonalWorkspaceFlag)
            {
                return 1;
            }
            // For example, "Alpha" against "Beta" gives a negative value, which becomes positive
            // with multiplier -1, so "Beta" sorts first when descending.
            return this.modifier * 
                   string.Compare(xListItem.SubItems[0].Text,
                                  yListItem.SubItems[0].Text);
        }
    }

    class RoleComparer : ListviewComprarer
    {
        public override int Compare(object x, object y)
        {
            ListViewItem xItem = x as ListViewItem;
            ListViewItem yItem = y as ListViewItem;

            var xRoom = xItem.Tag as IVDR;
            var yRoom = yItem.Tag as IVDR;

            if (xRoom != null && xRoom.PersonalWorkspaceFlag)
            {
                return (yRoom != null && yRoom.PersonalWorkspaceFlag) ? 0 : -1;
            }
            if (yRoom != null && yRoom.PersonalWorkspaceFlag)
            {
                return 1;
            }

            var xIsOwner = (
                                xRoom.AccessLevel == RoomAccessLevel.ADMIN
                           );
            var yIsOwner = (
                                yRoom.AccessLevel == RoomAccessLevel.ADMIN
                           );

            // bool.CompareTo orders false before true, so ascending lists non-admin rooms first
            // and descending lists ADMIN rooms first.
            return this.modifier * xIsOwner.CompareTo(yIsOwner);
        }
    }
}
