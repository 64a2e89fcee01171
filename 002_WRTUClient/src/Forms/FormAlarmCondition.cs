using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GalroRa.WRTUDevice;

namespace WRTUClient.Forms
{
    /// <summary>
    /// Small dialog for one alarm condition of a tag: either picks the contacts alerted (at most
    /// Limits.WRTU_MAX_CONTACTS_PER_ALARM of the configuration's contacts) or takes the message text.
    /// </summary>
    public class FormAlarmCondition : Form
    {
        private List<ContactInfo> _Contacts;
        private CheckedListBox _ctrlContacts;
        private TextBox _ctrlMessage;

        /// <summary>
        /// Picks contacts; Selected holds the ids set so far (or null).
        /// </summary>
        public FormAlarmCondition(List<ContactInfo> Contacts, List<int> Selected)
            : this("Alarm Contacts (up to " + Limits.WRTU_MAX_CONTACTS_PER_ALARM + ")", new CheckedListBox { CheckOnClick = true })
        {
            this._Contacts = Contacts;
            this._ctrlContacts = (CheckedListBox)this.Controls[0];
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
            : this("Alarm Message", new TextBox { Multiline = true, MaxLength = Limits.WRTU_MESSAGE_LEN, Text = MessageText })
        {
            this._ctrlMessage = (TextBox)this.Controls[0];
        }

        private FormAlarmCondition(string Title, Control Body)
        {
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Bounds = new Rectangle(192, 204, 75, 23) };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Bounds = new Rectangle(273, 204, 75, 23) };
            Body.Bounds = new Rectangle(12, 12, 336, 180);
            this.Controls.AddRange(new Control[] { Body, ok, cancel });
            this.Text = Title;
            this.ClientSize = new Size(360, 239);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.AcceptButton = ok;
            this.CancelButton = cancel;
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
