using System.Runtime.InteropServices;

using DalmeDex.Engine.ManagedInterfaces;

namespace TelbeTro
{
    /// <summary>
    /// Immutable value object; all its values are fixed at construction.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("B220CF20-FDC6-442D-8E8E-D3EC51A49723")]
    public class UserID : IUserID
    {
        private string m_email;
        private string m_server;
        private DalmeDex.Engine.ManagedInterfaces.UserType m_type;

        public UserID(string email, string server, DalmeDex.Engine.ManagedInterfaces.UserType userType)
        {
            m_email = email;
            m_server = server;
            m_type = userType;
        }

		/// <summary>
		///     Gets the user email.
		/// </summary>
		/// <value>
		///     The user email.
		/// </value>
		public string UserEmail
        {
            get { return m_email; }
        }

		/// <summary>
		///     Gets the user server.
		/// </summary>
		/// <value>
		///     The user server.
		/// </value>
		public string UserServer
        {
            get { return m_server; }
        }

		/// <summary>
		///     Gets the type.
		/// </summary>
		/// <value>
		///     The type.
		/// </value>
		public int Type
        {
            get
            {
                // Exposes the UserType enum as its raw int for COM callers.
                return (int)m_type;
            }
        }
    }
}
