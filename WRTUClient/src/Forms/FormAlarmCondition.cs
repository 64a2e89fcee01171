using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GalroRa.WRTUDevice;

namespace WRTUClient.Forms
{
    /// <summary>
    /// Small dialog for one alarm condition of a tag: either picks the contacts alerted (at most
    /// Limits.WRTU_MAX_CONTACTS_PER_ALARM of the configuration's contacts) or takes the message text.
    /// </summary>
    public partial class FormAlarmCondition : Form
    {
        private List<ContactInfo> _Contacts;

        /// <summary>
        /// Picks contacts; Selected holds the ids set so far (or null).
        /// </summary>
        public FormAlarmCondition(List<ContactInfo> Contacts, List<int> Selected)
        {
            this.InitializeComponent();
            this.Controls.Remove(this._ctrlMessage);
            this._ctrlMessage.Dispose();
            this.Text = "Alarm Contacts (up to " + Limits.WRTU_MAX_CONTACTS_PER_ALARM + ")";
            this._Contacts = Contacts;
            foreach (var c in Contacts)
            {
                this._ctrlContacts.Items.Add(c.FirstName + " " + c.LastName, Selected != null && Selected.Contains(c.Id));
            }
            this._ctrlContacts.ItemCheck += this.OnItemCheck;
        }

        /// <summary>
        /// Takes the message text.
        /// </summary>
        public FormAlarmCondition(string MessageText)
        {
            this.InitializeComponent();
            this.Controls.Remove(this._ctrlContacts);
            this._ctrlContacts.Dispose();
            this.Text = "Alarm Message";
            this._ctrlMessage.Text = MessageText;
        }

        public List<int> ContactIds
        {
            get { return this._ctrlContacts.CheckedIndices.Cast<int>().Select(i => this._Contacts[i].Id).ToList(); }
        }

        public string MessageText
        {
            get { return this._ctrlMessage.Text; }
        }

        internal void OnItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (e.NewValue == CheckState.Checked && this._ctrlContacts.CheckedIndices.Count >= Limits.WRTU_MAX_CONTACTS_PER_ALARM)
            {
                e.NewValue = CheckState.Unchecked;
            }
        }
    }
}
