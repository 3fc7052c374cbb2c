using System.Windows.Forms;

namespace DalmeDex.UI.Controls
{
    /// <summary>
    /// This class is a base for a control with options that should (or can) be stored in the configuration file.
    /// </summary>
    public partial class BasePreferenceControl : UserControl
    {
        public event System.Action CancelEvent;

        /// <summary>
        /// Fires the cancel event.
        /// </summary>
        protected void OnCancel()
        {
            // With no subscribers, cancelling does nothing.
            if (CancelEvent != null)
            {
                CancelEvent.Invoke();
            }
        }

        public BasePreferenceControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Override this method and save what needs to be saved in the configuration file.
        /// Pass the parameters you got from the control to the startup form.
        /// </summary>
        /// <returns>False if Apply() should not execute (will happen automatically), else returns true.</returns>
        public virtual bool Apply()
        {
            return true;
        }

        /// <summary>
        /// Indicates whether any changes were made to the preferences.
        /// </summary>
        public bool ChangesMade
        {
            get { return m_ChangesMade; }
            protected set
            {
                // The event fires only on a real change, so repeated assignments of the same value
                // stay silent.
                if (m_ChangesMade != value)
                {
                    m_ChangesMade = value;
                    // The field is set first, so handlers reading ChangesMade see the new value.
                    OnChangesMade();
                }
            }
        }
        private bool m_ChangesMade;

        public event System.Action<bool> ChangesMadeEvent;

        protected virtual void OnChangesMade()
        {
            if (ChangesMadeEvent != null)
                ChangesMadeEvent.Invoke(m_ChangesMade);
        }

        /// <summary>
        /// Performs save on the current control, if needed.
        /// </summary>
        public bool Save()
        {
            // Apply runs only when changes are pending; with none, this returns true. ChangesMade
            // is not cleared here.
            return (ChangesMade ? Apply() : true);
        }
    }
}
