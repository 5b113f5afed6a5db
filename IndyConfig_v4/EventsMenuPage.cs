/*
 * Lists the stored events in a three-column grid and lets the user add, edit or delete them
 * through EventConfig dialogs. Each change is made in EventsList, then RefreshEventsInfo rebuilds
 * the grid from EventsList.GetEventsDesc. Because of that rebuild, a grid row's index is used as
 * an index into EventsList. Edit and delete need a selected row; otherwise a localized notice is
 * shown.
 */
using System;
using System.Windows.Forms;

namespace IndyConfig_v4
{
    public partial class EventsMenuPage : UserControl
    {
        public EventsMenuPage()
        {
            InitializeComponent();

            //мультиязычность
            tableEvents.Columns[0].HeaderText = LangManager.GetLocalString("PEventsCondition");
            tableEvents.Columns[1].HeaderText = LangManager.GetLocalString("PEventsReaction");
            tableEvents.Columns[2].HeaderText = LangManager.GetLocalString("PEventsMult");
            btAdd.Text = LangManager.GetLocalString("PEventsAdd");
            btEdit.Text = LangManager.GetLocalString("PEventsEdit");
            btDelete.Text = LangManager.GetLocalString("PEventsDelete");

            // The events loaded from Events.xml before the page was created.
            RefreshEventsInfo();
        }

        /// <summary>
        /// Row i shows event i of EventsList, so the grid is never sorted.
        /// </summary>
        public void RefreshEventsInfo()
        {
            // Clearing first means each refresh rebuilds all rows in EventsList order, so no stale
            // row survives a delete.
            tableEvents.Rows.Clear();
            foreach (HumanEvent h in EventsList.GetEventsDesc())
                tableEvents.Rows.Add(new object[] { h.Expression, h.Reaction, h.Mult });
        }

        private void btAdd_Click(object sender, EventArgs e)
        {
            // Unlike btEdit_Click, both arguments are null here, so the dialog gets no existing
            // event.
            EventConfig config = new EventConfig(null, null);
            if (config.ShowDialog() == DialogResult.OK)
            {
                EventsList.AddEvent(config.NewEvent);
                RefreshEventsInfo();
            }
            // Disposed whether or not the user pressed OK; EventsList changes only on OK.
            config.Dispose();
        }

        private void btEdit_Click(object sender, EventArgs e)
        {
            if (tableEvents.SelectedRows.Count == 0)
            {
                MessageBox.Show(LangManager.GetLocalString("PEventsSelect"), Properties.Resources.MyName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // Only the first selected row counts; its index picks the same position in EventsList
            // and GetEventsDesc.
            int index = tableEvents.SelectedRows[0].Index;
            Event selected = EventsList.GetEvent(index);
            EventConfig config = new EventConfig(selected, EventsList.GetEventsDesc()[index]);
            if (config.ShowDialog() == DialogResult.OK)
            {
                // The old event is passed by object, not by index.
                EventsList.ReplaceEvent(selected, config.NewEvent);
                RefreshEventsInfo();
            }
            config.Dispose();
        }

        private void btDelete_Click(object sender, EventArgs e)
        {
            if (tableEvents.SelectedRows.Count == 0)
            {
                MessageBox.Show(LangManager.GetLocalString("PEventsSelect"), Properties.Resources.MyName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // Deletes at once, with no confirmation dialog.
            EventsList.DeleteEvent(EventsList.GetEvent(tableEvents.SelectedRows[0].Index));
            RefreshEventsInfo();
        }
    }
}
