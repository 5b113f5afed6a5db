using System;
using System.Globalization;
using System.Windows.Forms;

namespace IndyConfig_v4
{
    public partial class EventConfig : Form
    {
        /// <summary>
        /// e and desc are the event being edited and its line of GetEventsDesc; both null for a new
        /// event.
        /// </summary>
        public EventConfig(Event e, HumanEvent desc)
        {
            this.InitializeComponent();
            this.Text = LangManager.GetLocalString("PEventsHeader");
            this.lbCondition.Text = LangManager.GetLocalString("PEventsCondition");
            this.lbReaction.Text = LangManager.GetLocalString("PEventsReaction");
            this.lbMult.Text = LangManager.GetLocalString("PEventsMult");
            this.lbMessage.Text = LangManager.GetLocalString("PEventsMessage");
            this.lbNewMes.Text = LangManager.GetLocalString("PEventsNewMes");
            this.btAddMes.Text = LangManager.GetLocalString("PEventsAddMes");
            this.btDelMes.Text = LangManager.GetLocalString("PEventsDelMes");
            this.btCancel.Text = LangManager.GetLocalString("CommCancel");

            cbReaction.Items.AddRange(EventsList.GetReactions());
            // The index is the stored Mult: 0 once, 1 repeated.
            cbMult.Items.AddRange(new object[] { LangManager.GetLocalString("PEventsMultOnce"), LangManager.GetLocalString("PEventsMultMult") });
            cbMult.SelectedIndex = 0;
            FillMessages();

            if (e != null)
            {
                tbCondition.Text = desc.Expression;
                if (desc.Reaction != null)
                    cbReaction.SelectedItem = desc.Reaction;
                cbMult.SelectedIndex = e.Mult == 0 ? 0 : 1;
                for (int i = 0; i < Messages.Length; i++)
                    if (Messages[i].Number == e.MessageNum)
                        cbMessage.SelectedIndex = i;
            }

            cbReaction_SelectedIndexChanged(null, null);
        }

        /// <summary>
        /// Событие, заданное в окне; set only when OK closes the dialog.
        /// </summary>
        public Event NewEvent;

        /// <summary>
        /// The records shown in cbMessage, in the same order.
        /// </summary>
        private Record[] Messages;

        /// <summary>
        /// Builds the event from the dialog's values: the condition as typed (">=", "<=", the local
        /// decimal separator) is stored with "}", "{" and ".", the reverse of GetEventsDesc. Returns
        /// null and the language key of the error when a value is missing.
        /// </summary>
        internal static Event MakeEvent(string condition, string reaction, int mult, Record message, out string error)
        {
            error = null;
            string expression = condition.Trim();
            string reactionName = reaction == null ? null : EventsList.GetReactionNameByHumanName(reaction);
            bool archive = EventsList.IsArchiveRecordEvent(reaction);
            if (expression == "")
                error = "PEventsErrCond";
            else if (reactionName == null)
                error = "PEventsErrReact";
            else if (archive && message == null)
                error = "PEventsErrMes";
            if (error != null)
                return null;

            Event ev = new Event();
            ev.Expression = expression.Replace(">=", "}").Replace("<=", "{").Replace(CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator, ".");
            ev.Reaction = reactionName;
            // Only a record to the archive names a message.
            ev.MessageNum = archive ? message.Number : 0;
            ev.Mult = mult;
            return ev;
        }

        private void FillMessages()
        {
            Messages = RecordsList.GetMessages();
            cbMessage.Items.Clear();
            foreach (Record r in Messages)
                cbMessage.Items.Add(r.Message);
        }

        private void btOK_Click(object sender, EventArgs e)
        {
            string error;
            Record message = cbMessage.SelectedIndex >= 0 ? Messages[cbMessage.SelectedIndex] : null;
            Event ev = MakeEvent(tbCondition.Text, cbReaction.SelectedItem as string, cbMult.SelectedIndex, message, out error);
            if (ev == null)
            {
                MessageBox.Show(LangManager.GetLocalString(error), LangManager.GetLocalString("HeadEvents1"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            NewEvent = ev;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void cbReaction_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The message controls matter only for a record to the archive.
            bool archive = EventsList.IsArchiveRecordEvent(cbReaction.SelectedItem as string);
            lbMessage.Enabled = cbMessage.Enabled = btDelMes.Enabled = archive;
            lbNewMes.Enabled = tbNewMes.Enabled = btAddMes.Enabled = archive;
        }

        private void btAddMes_Click(object sender, EventArgs e)
        {
            if (tbNewMes.Text.Trim() == "")
                return;

            Record[] old = Messages;
            RecordsList.AddMessage(tbNewMes.Text.Trim());
            FillMessages();
            // The new record is the one the old array does not hold.
            for (int i = 0; i < Messages.Length; i++)
                if (Array.IndexOf(old, Messages[i]) < 0)
                    cbMessage.SelectedIndex = i;
            tbNewMes.Text = "";
        }

        private void btDelMes_Click(object sender, EventArgs e)
        {
            if (cbMessage.SelectedIndex < 0)
            {
                MessageBox.Show(LangManager.GetLocalString("PEventsErrMes"), LangManager.GetLocalString("HeadEvents1"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            RecordsList.DeleteMessage(Messages[cbMessage.SelectedIndex].Number);
            FillMessages();
        }
    }
}
