using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using WELSAVO.Interfaces;

namespace DalmeDex.UI.Controls
{
    /// <summary>
    /// Recipients input: addresses typed in the input line become entries (on Enter, ';', ',' or
    /// leaving the box); each entry shows as a removable label. Only valid addresses are taken.
    /// </summary>
    public class RecipientsBox : UserControl
    {
        private static readonly Regex s_EmailRegex = new Regex(@"^[^@\s;,]+@[^@\s;,]+\.[^@\s;,]+$", RegexOptions.Compiled);

        private readonly FlowLayoutPanel m_Panel = new FlowLayoutPanel();
        private readonly TextBox m_Input = new TextBox();
        private readonly List<PermittedEntityImp> m_Entities = new List<PermittedEntityImp>();
        private readonly HashSet<string> m_ErrorAddresses = new HashSet<string>(StringComparer.InvariantCultureIgnoreCase);
        private string m_DefaultText = string.Empty;
        private bool m_InputEmailValid;

        public event PropertyChangedEventHandler OnInputEmailValidChanged;
        public event PropertyChangedEventHandler OnRecipientsChanged;

        public RecipientsBox()
        {
            EnabledEvents = true;
            m_Panel.Dock = DockStyle.Fill;
            m_Panel.AutoScroll = true;
            m_Panel.WrapContents = true;
            m_Panel.BackColor = Color.White;
            m_Input.BorderStyle = BorderStyle.None;
            m_Input.Width = 200;
            m_Input.Margin = new Padding(3, 4, 3, 0);
            m_Input.TextChanged += Input_TextChanged;
            m_Input.KeyDown += Input_KeyDown;
            m_Input.Leave += (s, e) => CommitInput();
            m_Input.Enter += (s, e) => ShowDefaultText(false);
            m_Panel.Controls.Add(m_Input);
            m_Panel.Click += (s, e) => m_Input.Focus();
            Controls.Add(m_Panel);
        }

        [DefaultValue("")]
        public string DefaultText
        {
            get { return m_DefaultText; }
            set
            {
                m_DefaultText = value ?? string.Empty;
                ShowDefaultText(!m_Input.Focused);
            }
        }

        public bool CanUseAutoComplete { get; set; }

        public bool ShowAdGroups { get; set; }

        /// <summary>
        /// While false, the box raises no events (set while its form closes).
        /// </summary>
        public bool EnabledEvents { get; set; }

        /// <summary>
        /// The typed address not yet taken as an entry (the hint text counts as empty).
        /// </summary>
        public string InputEmailText
        {
            get { return IsShowingDefaultText ? string.Empty : m_Input.Text.Trim(); }
        }

        public bool InputEmailValid
        {
            get { return m_InputEmailValid; }
        }

        public List<string> Recipients
        {
            get { return AddressesOf(EntityType.USER); }
        }

        public List<string> ADGroupIds
        {
            get { return AddressesOf(EntityType.ACTIVE_DIRECTORY_GROUP); }
        }

        public List<string> DistributionLists
        {
            get { return AddressesOf(EntityType.DISTRIBUTION_LIST); }
        }

        /// <summary>
        /// The entries, plus the typed address when it is valid.
        /// </summary>
        public List<IPermittedEntityBase> GetAllEntities()
        {
            var all = m_Entities.Cast<IPermittedEntityBase>().ToList();
            if (m_InputEmailValid && !Contains(InputEmailText))
            {
                all.Add(new PermittedEntityImp(InputEmailText, EntityType.USER, InputEmailText));
            }
            return all;
        }

        public int GetRecipientCount()
        {
            return GetAllEntities().Count;
        }

        public void AddRecipient(string address, EntityType type, string name)
        {
            if (string.IsNullOrEmpty(address) || Contains(address))
            {
                return;
            }
            m_Entities.Add(new PermittedEntityImp(address, type, name ?? address));
            RebuildLabels();
            RaiseRecipientsChanged();
        }

        /// <summary>
        /// Shows the addresses the server rejected in red.
        /// </summary>
        public void MarkErrorAddresses(List<IProblematicItem> problematicItems)
        {
            CommitInput();
            m_ErrorAddresses.Clear();
            foreach (var item in problematicItems)
            {
                m_ErrorAddresses.Add(item.ItemId);
            }
            RebuildLabels();
        }

        public void RemoveRecipients(List<IProblematicItem> problematicItems)
        {
            var ids = new HashSet<string>(problematicItems.Select(p => p.ItemId), StringComparer.InvariantCultureIgnoreCase);
            m_Entities.RemoveAll(e => ids.Contains(e.Address));
            m_ErrorAddresses.ExceptWith(ids);
            RebuildLabels();
            RaiseRecipientsChanged();
        }

        public void ClearAll()
        {
            m_Entities.Clear();
            m_ErrorAddresses.Clear();
            m_Input.Text = string.Empty;
            RebuildLabels();
            RaiseRecipientsChanged();
        }

        private bool IsShowingDefaultText
        {
            get { return m_Input.ForeColor == SystemColors.GrayText; }
        }

        private void ShowDefaultText(bool show)
        {
            if (show && string.IsNullOrEmpty(m_Input.Text) && m_DefaultText.Length > 0)
            {
                m_Input.ForeColor = SystemColors.GrayText;
                m_Input.Text = m_DefaultText;
            }
            else if (!show && IsShowingDefaultText)
            {
                m_Input.ForeColor = SystemColors.WindowText;
                m_Input.Text = string.Empty;
            }
        }

        private List<string> AddressesOf(EntityType type)
        {
            return GetAllEntities().Where(e => e.EntityType == type).Select(e => e.Address).ToList();
        }

        private bool Contains(string address)
        {
            return m_Entities.Any(e => string.Equals(e.Address, address, StringComparison.InvariantCultureIgnoreCase));
        }

        private void Input_TextChanged(object sender, EventArgs e)
        {
            bool valid = s_EmailRegex.IsMatch(InputEmailText);
            if (valid != m_InputEmailValid)
            {
                m_InputEmailValid = valid;
                if (EnabledEvents && OnInputEmailValidChanged != null)
                {
                    OnInputEmailValidChanged(this, new PropertyChangedEventArgs("InputEmailValid"));
                }
            }
        }

        private void Input_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.OemSemicolon || e.KeyCode == Keys.Oemcomma)
            {
                e.SuppressKeyPress = true;
                CommitInput();
            }
            else if (e.KeyCode == Keys.Back && m_Input.Text.Length == 0 && m_Entities.Count > 0)
            {
                m_Entities.RemoveAt(m_Entities.Count - 1);
                RebuildLabels();
                RaiseRecipientsChanged();
            }
        }

        /// <summary>
        /// Takes the typed address as an entry when it is valid; an invalid one stays in the box.
        /// </summary>
        private void CommitInput()
        {
            if (!m_InputEmailValid)
            {
                ShowDefaultText(!m_Input.Focused);
                return;
            }
            string address = InputEmailText;
            m_Input.Text = string.Empty;
            AddRecipient(address, EntityType.USER, address);
        }

        private void RebuildLabels()
        {
            m_Panel.SuspendLayout();
            foreach (Control label in m_Panel.Controls.OfType<LinkLabel>().ToList())
            {
                m_Panel.Controls.Remove(label);
                label.Dispose();
            }
            int index = 0;
            foreach (var entity in m_Entities)
            {
                var label = new LinkLabel
                {
                    Text = entity.Name + " ×",
                    AutoSize = true,
                    Tag = entity,
                    LinkColor = m_ErrorAddresses.Contains(entity.Address) ? Color.Red : Color.FromArgb(2, 105, 200),
                    Margin = new Padding(3, 5, 3, 0)
                };
                label.LinkClicked += (s, e) =>
                {
                    m_Entities.Remove((PermittedEntityImp)((Control)s).Tag);
                    RebuildLabels();
                    RaiseRecipientsChanged();
                };
                m_Panel.Controls.Add(label);
                m_Panel.Controls.SetChildIndex(label, index++);
            }
            m_Panel.ResumeLayout();
        }

        private void RaiseRecipientsChanged()
        {
            if (EnabledEvents && OnRecipientsChanged != null)
            {
                OnRecipientsChanged(this, new PropertyChangedEventArgs("Recipients"));
            }
        }
    }
}
