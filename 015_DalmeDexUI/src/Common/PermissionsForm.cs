using System;
using System.Data;
using DalmeDex.Engine.ServerInterop;
using DalmeDex.UI.Controls;
using GarriRex;
using SQLiteDal;
using WELSAVO.Interfaces;

namespace DalmeDex.UI.Common
{
    /// <summary>
    /// A BaseForm that sends or shares with permissions: it holds the permissions chosen so far,
    /// filled from the sync user's organization defaults (EXCHANGE_PERMISSIONS).
    /// </summary>
    public class PermissionsForm : BaseForm
    {
        protected Permission m_Permissions = new Permission();
        protected ForwardTypes m_WhoCanView = ForwardTypes.RECEIPIENTS_ONLY;
        protected bool m_EnableSendProtected = true;
        protected bool m_EnableDownloadOriginal = true;
        protected bool m_CanUseAutoComplete;
        protected bool m_EnableSimpleSharing;

        /// <summary>
        /// With no stored row, everything but spotlight, protected download, watermark and simple
        /// sharing is allowed and nothing expires.
        /// </summary>
        protected void PopulateDefaultPermissions()
        {
            DataRow row = null;
            try
            {
                using (DAL dal = new DAL(Sessions.Instance.DatabasePath))
                {
                    string email = SyncUtils.Instance.GetActiveSyncUserEmail();
                    if (!string.IsNullOrEmpty(email) && !string.IsNullOrEmpty(Sessions.Instance.SyncServer))
                    {
                        row = dal.ExchangePermissions.GetUserPermissions(email, Sessions.Instance.SyncServer);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log.ErrorException("Failed to read the default permissions", ex);
            }

            if (row == null)
            {
                m_Permissions = new Permission { Copy = true, Edit = true, Print = true, DownloadOriginal = true, ProgAccess = true, NeverExpires = true };
                m_WhoCanView = ForwardTypes.RECEIPIENTS_ONLY;
                m_CanUseAutoComplete = false;
                m_EnableSimpleSharing = false;
                return;
            }

            m_Permissions = new Permission(row);
            m_WhoCanView = (ForwardTypes)(int)row.Field<long>("WHO_CAN_VIEW");
            m_CanUseAutoComplete = row.Field<long>("CAN_AUTO_COMPLETE_WORKSPACE") == 1;
            m_EnableSimpleSharing = row.Field<long>("SIMPLE_SHARE_ENABLED") == 1;
        }

        /// <summary>
        /// The template that matches the current permissions.
        /// </summary>
        protected UIPermissionValue ChooseTemplate()
        {
            return UIPermissions.ChooseTemplate(m_Permissions.DownloadOriginal, m_Permissions.DownloadProtected, m_EnableSendProtected,
                m_Permissions.Print, m_Permissions.Edit, m_Permissions.Copy, m_Permissions.ProgAccess, m_Permissions.Spotlight);
        }
    }
}
