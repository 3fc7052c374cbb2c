using WELSAVO.Interfaces;

using SQLiteDal;
using DalmeDex.Engine.ServerInterop;

using System.Runtime.InteropServices;

namespace TelbeTro
{
      /// <summary>
      /// A user's view of one document: its permissions are looked up by docId plus email.
      /// </summary>
      [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("59330115-B5FC-4E9D-A4C5-351877A036B9")]
    public class User : IUser
    {
        private string m_DocId;
        private string m_Email;

        public User(string docId, string email)
        {
            m_DocId = docId;
            m_Email = email;
        }

		/// <summary>
		///     Sets the name of the email and username.
		/// </summary>
		/// <param name="email">The email.</param>
		/// <param name="userName">Name of the user.</param>
		public void SetEmailAndUsername(string email, string userName)
        {
            using (var dal = new DAL(Sessions.Instance.DatabasePath))
            {
                // Inserts the user first if needed, so the name update always has a row to act on.
                if (!dal.Users.UserEmailExists(email))
                    dal.Users.InsertNewUser(email);
                dal.Users.UpdateUserNameByEMail(email, userName);
            }
        }

		/// <summary>
		///     Gets the user email.
		/// </summary>
		/// <value>
		///     The user email.
		/// </value>
		public string UserEmail
        {
            get { return m_Email; }
        }

		/// <summary>
		///     Sets the name.
		/// </summary>
		/// <value>
		///     The name.
		/// </value>
		public string Name
        {
            set
            {
                using (var dal = new DAL(Sessions.Instance.DatabasePath))
                {
                    // Unlike SetEmailAndUsername, an unknown email is left alone and no row is
                    // created.
                    if (dal.Users.UserEmailExists(m_Email))
                        dal.Users.UpdateUserNameByEMail(m_Email, value);
                }
            }
        }

		/// <summary>
		///     Users the perm set.
		/// </summary>
		/// <value>
		///     The user perm set.
		/// </value>
		/// <returns>The user permission set</returns>
		/// <exception cref="System.ArgumentException">Unknown PermissionType or docId is empty</exception>
		public int UserPermSet
        {
            get
            {
                // An empty docId throws ArgumentException instead of querying with it.
                if (string.IsNullOrEmpty(m_DocId))
                {
                    System.Exception exc = new System.ArgumentException();
                    Logger.Log.ErrorException("DocId empty or null.", exc);
                    throw exc;
                }

                using (var dal = new DAL(Sessions.Instance.DatabasePath))
                {
                    int userpermissions = dal.Permissions.GetDocumentPermissionsForUser(m_DocId, m_Email);
                    return userpermissions;
                }
            }
        }

    }
}
