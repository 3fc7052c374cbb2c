/*
 * Edits the proxy choice (none, auto-detect, or an explicit host and port with optional
 * credentials) and the upload and download rate limits. On Load it reads the stored proxy and
 * bandwidth preferences into the controls, sets which fields are enabled, and registers every
 * child control with a dirty tracker that starts clean. Each control event is routed to one
 * handler that recomputes the enabled states and compares the current values with a snapshot of
 * the last loaded or applied values to set ChangesMade. Apply saves through SavePreferences, using
 * the session's email server for the connection test, and refreshes the snapshot only when the
 * save succeeds.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DalmeDex.UI.Common;

namespace DalmeDex.UI.Controls
{
    using DalmeDex.Engine.ServerInterop;

    public partial class NetworkPreferencesControl : BasePreferenceControl
    {
        private GarriRex.ProxyPreferences m_proxyPreferences = new GarriRex.ProxyPreferences();
        /// <summary>
        /// Records which controls were edited since the last MarkAllControlsAsClean.
        /// SavePreferences uses it to skip saving when nothing was edited, separately from the
        /// snapshot fields used for ChangesMade.
        /// </summary>
        private ControlDirtyTrackerCollection m_controlTracker;
        private GarriRex.BandwidthPreferences m_bandwidth = new GarriRex.BandwidthPreferences();

        /// <summary>
        /// False while LoadPreferences fills the controls, so that the events those assignments
        /// raise do not make CheckConfig compare against a half-filled snapshot.
        /// </summary>
        private bool m_Loaded = false;
        /// <summary>
        /// These fields hold the values as last loaded or applied. CheckConfig compares them with
        /// the live controls, and UpdateConfigValues replaces them after a successful Apply.
        /// </summary>
        private bool m_NoProxy;
        private bool m_DefaultProxy;
        private bool m_CustomProxy;
        private bool m_AuthenticationRequired;
        private string m_Address;
        private string m_Port;
        private string m_User;
        private string m_Password;
        private bool m_DownloadLimited;
        private bool m_UploadLimited;
        private string m_DownloadRate;
        private string m_UploadRate;


        public NetworkPreferencesControl()
        {
            InitializeComponent();
            lblTitle.Text = Properties.Resources.FieldConfigureProxyTilte;
            rd_ExplicitProxy.Text = Properties.Resources.FieldUseFollowingProxySettingsText;
            rd_AutoProxy.Text = Properties.Resources.FieldProxyAutoDetect;
            rd_NoProxy.Text = Properties.Resources.FieldProxyNoConfiguration;
            labelAddress.Text = Properties.Resources.FieldAddressText;
            labelPort.Text = Properties.Resources.FieldPortText;
            // Moves the label so that its right edge meets the port box, using the label's current
            // Width after the text change. With the designer width of 32 and the box at X 392, the
            // label goes to X 360.
            labelPort.Location = new Point(textBox_Port.Location.X - labelPort.Width, labelPort.Location.Y);                        
            AuthenticationCheckBox.Text = Properties.Resources.FieldProxyRequiresAuthenticationText;
            m_controlTracker = new ControlDirtyTrackerCollection();
            chbox_download.Text = Properties.Resources.DownloadLimitText;
            chbox_upload.Text = Properties.Resources.UploadLimitText;
            lblKB1.Text = Properties.Resources.BandwidthRateUnits;
            lblKB2.Text = Properties.Resources.BandwidthRateUnits;
            lblBandwidthTitle.Text = Properties.Resources.BandwidthConfigureTitle;
        }

        /// <summary>
        /// Writes the preferences
        /// </summary>
        public bool SavePreferences(string server)
        {
 
            // Returns true without writing anything when no tracked control was edited, so an
            // Apply with no changes never tests the connection.
            if (m_controlTracker.GetListOfDirtyControls().Count == 0)
            {
                Logger.Log.Debug("There was no change in the window -- not trying to test connection or save preferences.");
                return true;
            }


            int bandwidthDownloadInBps;
            // A box that is checked but whose text does not parse leaves the limiter off and keeps
            // the previously stored rate. A parsed 0 also turns the limiter off.
            if (chbox_download.Checked && int.TryParse(txbox_download.Text, out bandwidthDownloadInBps))
            {
                m_bandwidth.downloadLimiterEnabled = bandwidthDownloadInBps > 0;
                // The box holds KB/s and the stored rate is in bytes per second, for example 500
                // becomes 512000. The designer caps both boxes at MaxValue 2097151, and 2097151 ×
                // 1024 = 2,147,482,624, which stays below int.MaxValue.
                m_bandwidth.downloadRate = bandwidthDownloadInBps * 1024;
            }
            else
            {
                m_bandwidth.downloadLimiterEnabled = false;
            }

            int bandwidthUploadInBps;
            if (chbox_upload.Checked && int.TryParse(txbox_upload.Text, out bandwidthUploadInBps))
            {
                m_bandwidth.uploadLimiterEnabled = bandwidthUploadInBps > 0;
                m_bandwidth.uploadRate = bandwidthUploadInBps * 1024;
            }
            else
            {
                m_bandwidth.uploadLimiterEnabled = false;
            }
            
            // Bandwidth is saved and applied before any proxy check, so a later false return from
            // this method still leaves the new limits stored.
            m_bandwidth.SavePreferences();
            m_bandwidth.ApplyPreferences();

            // UpdateFieldsState disables the checkbox when "No proxy" is selected, so that choice
            // always clears the stored name and password even if the box was left ticked.
            m_proxyPreferences.UseCredentials = AuthenticationCheckBox.Checked && AuthenticationCheckBox.Enabled;
            if(m_proxyPreferences.UseCredentials)
            {
                m_proxyPreferences.Name = proxyCredentialsControl.Username;
                m_proxyPreferences.Pass = proxyCredentialsControl.Password;
            }
            else                // set both name and pass to empty strings
            {
                m_proxyPreferences.Name = String.Empty;
                m_proxyPreferences.Pass = String.Empty;
            }

            bool needToTestConnection = false;
			int port;

            if (rd_ExplicitProxy.Checked)
            {
                // Port 0 passes this check. An empty, non-numeric or negative port stops the save
                // before any proxy setting is written.
                if (!int.TryParse(textBox_Port.Text, out port) || port < 0)
                {
                    ShowError(WELSAVO.Interfaces.ConnectionError.BAD_PROXY);
                    return false;
                }

                m_proxyPreferences.SetExplicitProxy(textBox_Address.Text, port);

                needToTestConnection = true;
            }
            else if (rd_AutoProxy.Checked)
            {
                m_proxyPreferences.SetAutoProxy();

                needToTestConnection = true;
            }
            else if (rd_NoProxy.Checked)
            {
                m_proxyPreferences.SetNoProxy();
                needToTestConnection = false;
            }


          
            if(needToTestConnection)
            {
                // When no server is set yet, the proxy is accepted untested so that it can be
                // configured before the first connection.
                if (!String.IsNullOrEmpty(server))
                {
                    WELSAVO.Interfaces.ConnectionError connErr = m_proxyPreferences.TestConnection(server);
                    if (connErr != WELSAVO.Interfaces.ConnectionError.CONNECTION_SUCCESS)
                    {
                        ShowError(connErr);
                        return false;
                    }
                }
                else
                {
                    Logger.Log.Debug("Allowing the user to configure proxy although server is not yet set.");
                }

            }

            // The proxy settings are applied before they are persisted. If persisting fails, the
            // error is shown, but the tracker stays dirty, so the next Apply tries again.
            m_proxyPreferences.ApplyPreferences();


            if (!m_proxyPreferences.SavePreferences())
            {
                ShowError(WELSAVO.Interfaces.ConnectionError.BAD_PROXY);
                return false;
            }

            // After this, a later SavePreferences with no new edits takes the early return.
            m_controlTracker.MarkAllControlsAsClean();

            return true;
        }

        /// <summary>
        /// Chooses a message for the known failure codes, with every other code getting the generic
        /// message, then appends a second resource paragraph after a blank line. The default
        /// argument BAD_PROXY has no case of its own, so it shows the generic text.
        /// </summary>
        private void ShowError(WELSAVO.Interfaces.ConnectionError error =  WELSAVO.Interfaces.ConnectionError.BAD_PROXY)
        {
            string caption = Properties.Resources.SyncProductName;
            string message;
            WDMBIcon icon = WDMBIcon.Error;
            switch (error)
            {
                case WELSAVO.Interfaces.ConnectionError.BAD_URI:
                    message = Properties.Resources.WrongProxySettingsURIError;
                    break;
                
                case WELSAVO.Interfaces.ConnectionError.NO_SERVER3:
                    message = Properties.Resources.WrongProxySettingsServerNotFound;
                    break;

                case WELSAVO.Interfaces.ConnectionError.UNAUTHORIZED:
                    message = Properties.Resources.WrongProxySettingsAuthFailed;
                    break;

                case WELSAVO.Interfaces.ConnectionError.NEED_AUTH:
                    message = Properties.Resources.WrongProxySettingsAuthRequired;
                    break;

                default:
                    message = Properties.Resources.WrongProxySettingsWarningMessage1;
                    break;
            }
            message = message + "\n\n" + Properties.Resources.WrongProxySettingsWarningMessage2;
            WDMessageBox.Show(message, caption, WDMBButton.OK, icon);
        }


        /// <summary>
        /// Reads the preferences
        /// </summary>
        public bool LoadPreferences()
        {
            
            // If the proxy preferences cannot be read, the controls are left as they are and the
            // method returns false.
            if( !m_proxyPreferences.LoadPreferences())
            {
                ShowError();
                return false;
            }
            m_bandwidth.LoadPreferences();
            // Blocks CheckConfig while the assignments below raise CheckedChanged and TextChanged
            // through the shared handler.
            m_Loaded = false;
            if (m_proxyPreferences.Type == WELSAVO.Interfaces.ProxyType.PROXY_MANUAL)
	        {
	            // Each branch sets the radio button and its baseline flag together, and only one
	            // branch runs. A type outside the three cases leaves the radio buttons unchanged.
	            m_CustomProxy = rd_ExplicitProxy.Checked = true;
	        }
            else if (m_proxyPreferences.Type == WELSAVO.Interfaces.ProxyType.PROXY_AUTO_DETECT)
	        {
	             m_DefaultProxy = rd_AutoProxy.Checked = true;
	        }
            else if (m_proxyPreferences.Type == WELSAVO.Interfaces.ProxyType.PROXY_NONE)
	        {            
	             m_NoProxy = rd_NoProxy.Checked = true;
	        }

            if (string.IsNullOrEmpty(m_proxyPreferences.ProxyHost))
            {
                this.textBox_Address.Text = System.Uri.UriSchemeHttp + System.Uri.SchemeDelimiter;
            }
            else
            {
                this.textBox_Address.Text = m_proxyPreferences.ProxyHost;
            }   
            m_Address = this.textBox_Address.Text;
            if (m_proxyPreferences.ProxyPort > 0)
            {
                this.textBox_Port.Text = m_proxyPreferences.ProxyPort.ToString();
            }
            else
            {
                // A stored port of 0 or less is shown as 80.
                this.textBox_Port.Text = ((int)80).ToString();
            }
            m_Port = this.textBox_Port.Text;

            // The checkbox is ticked only when credentials are stored and the type is not
            // PROXY_NONE. The name and password below are still filled whenever UseCredentials is
            // set.
            this.AuthenticationCheckBox.Checked =
                m_proxyPreferences.UseCredentials && m_proxyPreferences.Type != WELSAVO.Interfaces.ProxyType.PROXY_NONE;
            m_AuthenticationRequired = AuthenticationCheckBox.Checked;
            if( m_proxyPreferences.UseCredentials)
            {
                proxyCredentialsControl.Username = m_proxyPreferences.Name.ToString();
                proxyCredentialsControl.Password = m_proxyPreferences.Pass.ToString();
            }
            else
            {
                proxyCredentialsControl.Username = string.Empty;
                proxyCredentialsControl.Password = string.Empty;
            }
            m_User = proxyCredentialsControl.Username;
            m_Password = proxyCredentialsControl.Password;

            // The chained assignment sets the checkbox, the enabled state of the rate box and the
            // baseline flag from the same stored value.
            m_DownloadLimited = chbox_download.Checked = txbox_download.Enabled = m_bandwidth.downloadLimiterEnabled;
            m_UploadLimited = chbox_upload.Checked = txbox_upload.Enabled = m_bandwidth.uploadLimiterEnabled;
            // The stored rate is converted back to KB/s by integer division, so 1500 bytes per
            // second shows as 1. A rate of 0 or less shows an empty box.
            txbox_download.Text = m_bandwidth.downloadRate > 0 ? (m_bandwidth.downloadRate / 1024).ToString() : string.Empty;
            txbox_upload.Text = m_bandwidth.uploadRate > 0 ? (m_bandwidth.uploadRate / 1024).ToString() : string.Empty;
            m_DownloadRate = txbox_download.Text;
            m_UploadRate = txbox_upload.Text;
            CheckConfig();
            m_Loaded = true;
            return true;
        }
        
        /// <summary>
        /// Configures fields to be enabled/disabled depending on the state of the other fields
        /// </summary>
        private void UpdateFieldsState()
        {
            // The address and port are editable only in explicit mode. The credentials control is
            // editable only when the authentication box is both enabled and checked, so "No proxy"
            // disables it whatever the tick state.
            this.textBox_Address.Enabled = this.rd_ExplicitProxy.Checked;
            this.textBox_Port.Enabled = this.rd_ExplicitProxy.Checked;

            this.AuthenticationCheckBox.Enabled = !this.rd_NoProxy.Checked;

            this.proxyCredentialsControl.Enabled =
                this.AuthenticationCheckBox.Enabled && this.AuthenticationCheckBox.Checked;

            this.txbox_upload.Enabled = chbox_upload.Checked;
            this.txbox_download.Enabled = chbox_download.Checked;
        }

        private void ConfigureProxyControl_Load(object sender, EventArgs e)
        {
            LoadPreferences();
            UpdateFieldsState();

            // Controls are registered only after loading, then marked clean, so the values set by
            // LoadPreferences do not count as edits.
            m_controlTracker.AddControlsFromControl(this);
            m_controlTracker.MarkAllControlsAsClean();
        }

        /// <summary>
        /// Makes the current control values the new baseline after a successful save and clears
        /// ChangesMade.
        /// </summary>
        private void UpdateConfigValues()
        {
            this.m_NoProxy = rd_NoProxy.Checked;
            this.m_DefaultProxy = rd_AutoProxy.Checked;
            this.m_CustomProxy = rd_ExplicitProxy.Checked;
            this.m_AuthenticationRequired = AuthenticationCheckBox.Checked;
            this.m_Address = textBox_Address.Text;
            this.m_Port = textBox_Port.Text;
            this.m_User = proxyCredentialsControl.Username;
            this.m_Password = proxyCredentialsControl.Password;
            this.m_DownloadLimited = chbox_download.Checked;
            this.m_UploadLimited = chbox_upload.Checked;
            this.m_DownloadRate = txbox_download.Text;
            this.m_UploadRate = txbox_upload.Text;
            this.ChangesMade = false;
        }
        /// <summary>
        /// ChangesMade is true when any control differs from the baseline. The address, port, user
        /// name and rate texts are compared ignoring case, so changing only "Proxy" to "proxy" is
        /// not a change. The password is compared ordinally, so any difference in case counts.
        /// </summary>
        private void CheckConfig()
        {
            if (!this.m_Loaded)
                return;
            bool result = false;
            result = !(this.rd_NoProxy.Checked == this.m_NoProxy);
            result = result || !(this.m_DefaultProxy == this.rd_AutoProxy.Checked);
            result = result || !(this.m_CustomProxy == this.rd_ExplicitProxy.Checked);
            result = result || !(this.m_AuthenticationRequired == this.AuthenticationCheckBox.Checked);
            result = result || String.Compare(this.m_Address, this.textBox_Address.Text, StringComparison.InvariantCultureIgnoreCase) != 0;
            result = result || String.Compare(this.m_Port, this.textBox_Port.Text, StringComparison.InvariantCultureIgnoreCase) != 0;
            result = result || String.Compare(this.m_User, this.proxyCredentialsControl.Username, StringComparison.InvariantCultureIgnoreCase) != 0;
            result = result || String.Compare(this.m_Password, this.proxyCredentialsControl.Password, StringComparison.Ordinal) != 0;
            result = result || this.m_DownloadLimited != this.chbox_download.Checked;
            result = result || this.m_UploadLimited != this.chbox_upload.Checked;
            result = result || String.Compare(this.m_DownloadRate, this.txbox_download.Text, StringComparison.InvariantCultureIgnoreCase) != 0;
            result = result || String.Compare(this.m_UploadRate, this.txbox_upload.Text, StringComparison.InvariantCultureIgnoreCase) != 0;
            ChangesMade = result;
        }

        /// <summary>
        /// Every control event in the designer, including the rate boxes and the credential text
        /// events, is wired to this handler, not only the authentication checkbox.
        /// </summary>
        private void AuthenticationCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            UpdateFieldsState();
            CheckConfig();
        }
        public override bool Apply()
        {
            // The baseline is refreshed only on success. After a failure, ChangesMade keeps
            // reporting the pending edits.
            if (SavePreferences(Sessions.Instance.EmailServer))
            {
                UpdateConfigValues();
                return true;
            }
            else
                return false;
        }

    }
}
