/*
 * Hosts the injected settings panel in a dialog with Save and Close buttons. On load it fills the
 * panel, grows the form and moves its own controls down to make room, then listens for edits so
 * Save is enabled only after a change. Save stores the settings and closes, while Close closes
 * without saving.
 */
using System;
using System.Reactive.Linq;
using System.Windows.Forms;
using Unity;

namespace GarbeVik.Forms.SettingPanel
{
    public partial class SettingPanelForm : Form, ISettingPanelForm
    {
        /// <summary>
        /// IDisposable object representing the observation over
        /// settings page controls.
        /// </summary>
        private IDisposable streamDisposable;

        [Dependency]
        public ISettingPanelControls SettingPanelControls{ get; set; }

        public SettingPanelForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// This hides the base method rather than overriding it, so the log entry is written only
        /// when the call goes through a SettingPanelForm reference.
        /// </summary>
        public new DialogResult ShowDialog()
        {
            Logger.Log.Info("Show settings form");
            return base.ShowDialog();
        }

        private void InitializeControls()
        {
            Height += SettingPanelControls.Height();

            // This runs before the panel is added so the panel itself is not shifted; with the
            // designed 222-pixel panel, Save moves from y 38 to y 260.
            for (int i = 0; i < Controls.Count; i++)
            {
                Controls[i].Location = new System.Drawing.Point(Controls[i].Location.X,
                                                                Controls[i].Location.Y +
                                                                SettingPanelControls.Height());
            }

            Controls.Add(SettingPanelControls as UserControl);
        }

        private IDisposable RegisterControlEvents()
        {
            return SettingPanelControls.Listen()
                                       .Do(_ =>
                                           {
                                           // Save starts disabled, so the first edit turns it on
                                           // and it stays on for later edits.
                                           saveButton.Enabled = true;
                                           })
                                       .Subscribe();
        }

        private void SettingPanelForm_Load(object sender, EventArgs e)
        {
            // Populating before subscribing keeps the check states loaded from settings from
            // counting as edits.
            SettingPanelControls.PopulateComponents();

            InitializeControls();

            streamDisposable = RegisterControlEvents();
        }

        private void SaveButton_Click(object sender, EventArgs e)
        {
            Logger.Log.Info("Settings Form - Save button clicked, save user settings and close form");
            SettingPanelControls.Save();
            Close();
        }

        private void CloseButton_Click(object sender, EventArgs e)
        {
            Logger.Log.Info("Settings Form - Close button clicked, close form");
            Close();
        }
    }
}
