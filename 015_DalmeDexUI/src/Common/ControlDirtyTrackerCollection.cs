using System.Collections.Generic;
using System.Windows.Forms;

namespace DalmeDex.UI.Common
{
    /// <summary>
    /// Remembers the value of every input control under a parent (text boxes, check boxes, radio
    /// buttons, combo boxes) and reports the ones whose value differs from the remembered one.
    /// </summary>
    public class ControlDirtyTrackerCollection
    {
        private readonly Dictionary<Control, string> m_CleanValues = new Dictionary<Control, string>();

        public void AddControlsFromControl(Control parent)
        {
            foreach (Control control in parent.Controls)
            {
                if (IsTracked(control))
                {
                    m_CleanValues[control] = ValueOf(control);
                }

                if (control.HasChildren)
                {
                    AddControlsFromControl(control);
                }
            }
        }

        public void MarkAllControlsAsClean()
        {
            foreach (Control control in new List<Control>(m_CleanValues.Keys))
            {
                m_CleanValues[control] = ValueOf(control);
            }
        }

        public List<Control> GetListOfDirtyControls()
        {
            List<Control> dirty = new List<Control>();
            foreach (KeyValuePair<Control, string> pair in m_CleanValues)
            {
                if (ValueOf(pair.Key) != pair.Value)
                {
                    dirty.Add(pair.Key);
                }
            }
            return dirty;
        }

        private static bool IsTracked(Control control)
        {
            return control is TextBoxBase || control is CheckBox || control is RadioButton || control is ComboBox;
        }

        private static string ValueOf(Control control)
        {
            if (control is CheckBox)
            {
                return ((CheckBox)control).Checked.ToString();
            }
            if (control is RadioButton)
            {
                return ((RadioButton)control).Checked.ToString();
            }
            if (control is ComboBox)
            {
                return ((ComboBox)control).SelectedIndex + "|" + control.Text;
            }
            return control.Text;
        }
    }
}
