/*
 * Reads and adds permission rows for the one document id held in m_DocId. Each member opens its
 * own DAL on Sessions.Instance.DatabasePath and disposes it on return, so calls share no
 * connection. Items turns the document's permission rows into User objects. The Build methods read
 * the existing rows first and insert only names not yet present, compared without regard to case.
 * Recipient addresses are stored whole, domain entries keep only the part after '@', and the
 * all-users entry is the literal name everyone.
 */
using DalmeDex.Engine.ManagedInterfaces;

using WELSAVO.Interfaces;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

using SQLiteDal;
using CommonDal;
using DalmeDex.Engine.Email;
using DalmeDex.Engine.ServerInterop;
using System.Data;

namespace TelbeTro
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("1D902603-428D-47F2-A9B4-AF41228776C4")]
    public class Users : IUsers
    {
        /// <summary>
        /// Document id passed to every permission query and insert, and to each User built by
        /// Items.
        /// </summary>
        private string m_DocId;

        public Users(string docId)
        {
            m_DocId = docId;
        }

        #region IUsers Members

        /// <summary>
        /// Hidden from COM; each read queries the database again and returns a new list of new User
        /// objects.
        /// </summary>
        [ComVisible(false)]
        /// <summary>
        ///     Gets the items.
        /// </summary>
        /// <value>
        ///     The items.
        /// </value>
        /// <returns>List&lt;IUser&gt; The list including the users</returns>
        public List<IUser> Items
        {
            get
            {
                List<IUser> users = new List<IUser>();
                using (DAL dal = new DAL(Sessions.Instance.DatabasePath))
                {
                    // ToList copies the useremail column before the loop, one entry per permission
                    // row, so an address with several rows yields several User objects.
                    foreach (string email in dal.Permissions.GetDocumentPermissions(m_DocId).AsEnumerable().Select(dr => dr.Field<string>("useremail")).ToList())
                    {
                        string mail = email.ToLower();
                        IUser user = new User(m_DocId, mail);
                        users.Add(user);
                    }
                }
                return users;
            }
        }

		/// <summary>
		///     Adds the owner user.
		/// </summary>
		/// <param name="email">The email.</param>
		public void AddOwnerUser(string email)
        {
            using (var dal = new DAL(Sessions.Instance.DatabasePath))
            {
                // No duplicate check is made, so a repeated call inserts another owner row.
                dal.Permissions.InsertPermission(m_DocId, email, (int)PermissionType.Owner);
            }
        }

		/// <summary>
		///     Builds the recipients users.
		/// </summary>
		/// <param name="permset">The permset.</param>
		/// <param name="emails">The emails.</param>
		public void BuildRecipientsUsers(int permset,
            [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)] string[] emails)
        {
            // An empty array returns before any database connection is opened.
            if (emails.Length == 0) return;

            using (var dal = new DAL(Sessions.Instance.DatabasePath))
            {
                // Read once before the loop, so each address is checked only against rows that
                // existed when the call began.
                DataTable perms = dal.Permissions.GetDocumentPermissions(m_DocId);
                foreach (var email in emails)
                {
                    // Entries failing the address check are logged and skipped rather than
                    // inserted.
                    if (EmailUtils.IsEmailAddress(email))
                    {
                        // The duplicate test ignores case, but the stored value keeps the caller's
                        // case.
                        if (!perms.AsEnumerable().Any(x => string.Equals(x.Field<string>("useremail"), email, StringComparison.InvariantCultureIgnoreCase)))
                        {
                            dal.Permissions.InsertPermission(m_DocId, email, permset);
                        }
                    }
                    else
                    {
                        Logger.Log.Warn(string.Format("ignoring {0} because it's not a valid email", email));
                    }

                }
            }
        }

        /// <summary>
        ///     Builds the domains users.
        /// </summary>
        /// <param name="permset">The permset.</param>
        /// <param name="emails">The emails.</param>
        public void BuildDomainsUsers(int permset, [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)] string[] emails)
        {
            if (emails.Length == 0) return;

            using (var dal = new DAL(Sessions.Instance.DatabasePath))
            {
                var perms = dal.Permissions.GetDocumentPermissions(m_DocId);

                foreach (var email in emails)
                {   //emails are actually the domains

                    // Input entries are full addresses, but only their domain is stored.
                    if (EmailUtils.IsEmailAddress(email))
                    {
                        int index = email.IndexOf('@');
                        if (index == -1)
                            continue;

                        //get domain
                        var domain = email.Substring(index + 1);

                        // Compared against rows read before the loop, not against domains inserted
                        // earlier in this same call.
                        if (!perms.AsEnumerable().Any(x => string.Equals(x.Field<string>("useremail"), domain, StringComparison.InvariantCultureIgnoreCase)))
                        {
                            // This overload also records UserType.Domain, unlike recipient
                            // inserts, which pass only document, address and permission set.
                            dal.Permissions.InsertPermission(m_DocId, domain, permset, (int)UserType.Domain);
                        }
                    }
                    else
                    {
                        Logger.Log.Warn(string.Format("ignoring {0} because it's not a valid email", email));
                    }
                }
            }
        }

		/// <summary>
		///     Builds the authentifile all user.
		/// </summary>
		/// <param name="permset">The permset.</param>
		public void BuildAuthAllUser(int permset)
        {
            using (var dal = new DAL(Sessions.Instance.DatabasePath))
            {
                // Adds at most one everyone row; an existing one, whatever its letter case, keeps
                // its old permission set.
                if (!dal.Permissions.GetDocumentPermissions(m_DocId).AsEnumerable().Any(x => string.Equals(x.Field<string>("useremail"), "everyone", StringComparison.InvariantCultureIgnoreCase)))
                    dal.Permissions.InsertPermission(m_DocId, "everyone", permset);
            }
        }
        #endregion

    }
}
