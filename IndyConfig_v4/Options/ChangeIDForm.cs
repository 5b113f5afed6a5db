using System;
using System.Windows.Forms;

namespace IndyConfig_v4.Options
{
    /// <summary>
    /// Диалог смены Modbus ID устройства
    /// </summary>
    public partial class ChangeIDForm : Form
    {
        Options opt = null;

        public ChangeIDForm(string port, int timeout, byte id)
        {
            InitializeComponent();
            this.Text = LangManager.GetLocalString("MOptionsID");
            this.lbNewID.Text = LangManager.GetLocalString("IDNew");
            this.btCancel.Text = LangManager.GetLocalString("CommCancel");

            opt = new Options(port, timeout, id);

            // Cancel closes the form without DialogResult.OK. Close rather than Dispose: under Mono
            // a form disposed inside ShowDialog leaves the main window disabled.
            btCancel.Click += (s, e) => this.Close();
        }

        private void btOK_Click(object sender, EventArgs e)
        {
            byte id;
            // 1 to 247 is the range of Modbus slave addresses.
            if (!byte.TryParse(tbNewID.Text, out id) || id < 1 || id > 247)
            {
                MessageBox.Show(LangManager.GetLocalString("IDValError"), LangManager.GetLocalString("HeadID1"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            try
            {
                // Port.Port.PortID is not changed here: the caller does not refresh the status
                // line after this dialog.
                opt.ChangeMBID(id);
            }
            catch (Exception ex)//ошибка
            {
                // The form stays open so the user can retry.
                MessageBox.Show(ex.Message, LangManager.GetLocalString("HeadID1"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            //всё ок
            MessageBox.Show(LangManager.GetLocalString("MesID3"), LangManager.GetLocalString("MOptionsID"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            this.Close();
        }
    }
}
