using System;
using DalmeDex.Engine.ManagedInterfaces;
using DalmeDex.Engine.ServerInterop;
using SQLiteDal;
using WELSAVO.SrvCalls.Logic;

namespace GarriRex
{
    /// <summary>
    /// The user's sync bandwidth limits, kept in the local database next to the proxy settings
    /// (PublicSysParams LimitDownload/DownloadRate/LimitUpload/UploadRate). Rates are bytes per
    /// second; a disabled limiter applies no user limit (only the plan's limit remains).
    /// </summary>
    public class BandwidthPreferences : IPreferences
    {
        public bool downloadLimiterEnabled;
        public bool uploadLimiterEnabled;
        public int downloadRate;
        public int uploadRate;

        public bool LoadPreferences()
        {
            try
            {
                using (DAL dal = new DAL(Sessions.Instance.DatabasePath))
                {
                    downloadLimiterEnabled = dal.Settings.GetIntSysParam(PublicSysParams.LIMIT_DOWNLOAD) > 0;
                    downloadRate = (int)dal.Settings.GetIntSysParam(PublicSysParams.DOWNLOAD_RATE);
                    uploadLimiterEnabled = dal.Settings.GetIntSysParam(PublicSysParams.LIMIT_UPLOAD) > 0;
                    uploadRate = (int)dal.Settings.GetIntSysParam(PublicSysParams.UPLOAD_RATE);
                }
                return true;
            }
            catch (Exception ex)
            {
                Logger.Log.ErrorException("Failed to load the bandwidth preferences", ex);
                return false;
            }
        }

        public bool SavePreferences()
        {
            try
            {
                using (DAL dal = new DAL(Sessions.Instance.DatabasePath))
                {
                    dal.Settings.SetSysParam(PublicSysParams.LIMIT_DOWNLOAD, downloadLimiterEnabled ? 1 : 0);
                    dal.Settings.SetSysParam(PublicSysParams.DOWNLOAD_RATE, downloadRate);
                    dal.Settings.SetSysParam(PublicSysParams.LIMIT_UPLOAD, uploadLimiterEnabled ? 1 : 0);
                    dal.Settings.SetSysParam(PublicSysParams.UPLOAD_RATE, uploadRate);
                }
                return true;
            }
            catch (Exception ex)
            {
                Logger.Log.ErrorException("Failed to save the bandwidth preferences", ex);
                return false;
            }
        }

        /// <summary>
        /// Hands the limits to every open session.
        /// </summary>
        public void ApplyPreferences()
        {
            int? download = downloadLimiterEnabled && downloadRate > 0 ? downloadRate : (int?)null;
            int? upload = uploadLimiterEnabled && uploadRate > 0 ? uploadRate : (int?)null;

            foreach (ApiSession session in Sessions.Instance.GetAllOpenSessions())
            {
                session.SetNetworkBandwidthLimit(download, upload);
            }
        }
    }
}
