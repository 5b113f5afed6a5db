using System;
using System.Windows.Forms;
using Modbus;

namespace IndyConfig_v4.Options
{
    /// <summary>
    /// Диалог смены пароля: текущий пароль проверяется, затем записывается новый
    /// </summary>
    public partial class ChangePassForm : Form
    {
        string portName;
        int readTimeout;
        byte modbusID;

        public ChangePassForm(string port, int timeout, byte id)
        {
            InitializeComponent();
            this.Text = LangManager.GetLocalString("MOptionsPass");
            this.lbOldPass.Text = LangManager.GetLocalString("PassOld");
            this.lbNewPass.Text = LangManager.GetLocalString("PassNew");
            this.btCancel.Text = LangManager.GetLocalString("CommCancel");

            // The caller asks no password and does not check the port name first, so Options is
            // made on OK inside the try: an empty port name then shows its error message.
            portName = port;
            readTimeout = timeout;
            modbusID = id;

            // Cancel closes the form without DialogResult.OK. Close rather than Dispose: under Mono
            // a form disposed inside ShowDialog leaves the main window disabled.
            btCancel.Click += (s, e) => this.Close();
        }

        private void btOK_Click(object sender, EventArgs e)
        {
            try
            {
                // Both boxes are checked before anything is sent, so an empty new password does
                // not leave the current one checked for nothing.
                if (tbOldPass.Text == "" || tbNewPass.Text == "") throw new Exception(LangManager.GetLocalString("MesPass1"));
                ushort oldPass = ushort.Parse(tbOldPass.Text);
                ushort newPass = ushort.Parse(tbNewPass.Text);

                Options opt = new Options(portName, readTimeout, modbusID);
                opt.CheckPass(oldPass);
                opt.SetNewPass(newPass);
            }
            catch (SlaveException ex)
            {
                // As in PassForm: code 3, illegal data value, is a wrong password; every other
                // slave code shares one message.
                if (ex.SlaveExceptionCode == 3)
                    MessageBox.Show(LangManager.GetLocalString("MesPass4"),
                    LangManager.GetLocalString("CommPassErrHead"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                else
                    MessageBox.Show(LangManager.GetLocalString("MesPass5"),
                    LangManager.GetLocalString("CommPassErrHead"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            catch (Exception ex)//ошибка
            {
                // The form stays open so the user can retry.
                MessageBox.Show(ex.Message, LangManager.GetLocalString("CommPassErrHead"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            //всё ок
            MessageBox.Show(LangManager.GetLocalString("MesID3"), LangManager.GetLocalString("MOptionsPass"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            this.Close();
        }

        private void tbPass_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Digits only, as in PassForm; backspace stays allowed.
            if (!char.IsDigit(e.KeyChar) && e.KeyChar != '\b') { e.Handled = true; }
        }
    }
}
