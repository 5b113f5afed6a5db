using System;
using System.Windows.Forms;

namespace IndyConfig_v4.Port
{
    /// <summary>
    /// Диалог параметров порта: имя порта, таймаут чтения и Modbus ID
    /// </summary>
    public partial class PortForm : Form
    {
        // Read by Port.SetupPort after ShowDialog returns OK.
        public string PortName;
        public int ReadTimeOut;
        public byte ModbusID;

        public PortForm(string portName, int timeout, byte id)
        {
            InitializeComponent();
            this.Text = LangManager.GetLocalString("PortCapt");
            this.lbPortName.Text = LangManager.GetLocalString("PortName");
            this.lbTimeout.Text = LangManager.GetLocalString("PortTimeout");
            this.lbID.Text = LangManager.GetLocalString("PortID");
            this.btCancel.Text = LangManager.GetLocalString("CommCancel");

            PortName = portName;
            ReadTimeOut = timeout;
            ModbusID = id;

            // The list only offers the ports found; any other name, such as /tmp/ttyV0, can be
            // typed in.
            cbPortName.Items.AddRange(System.IO.Ports.SerialPort.GetPortNames());
            cbPortName.Text = portName;
            tbTimeout.Text = timeout.ToString();
            tbID.Text = id.ToString();

            // Cancel closes the form without DialogResult.OK. Close rather than Dispose: under Mono
            // a form disposed inside ShowDialog leaves the main window disabled.
            btCancel.Click += (s, e) => this.Close();
        }

        private void btOK_Click(object sender, EventArgs e)
        {
            int timeout;
            byte id;
            // On bad numbers the dialog stays open and the fields keep their old values.
            if (!int.TryParse(tbTimeout.Text, out timeout) || timeout <= 0 ||
                !byte.TryParse(tbID.Text, out id) || id < 1 || id > 247)
            {
                MessageBox.Show(LangManager.GetLocalString("PortValError"), Properties.Resources.MyName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            PortName = cbPortName.Text;
            ReadTimeOut = timeout;
            ModbusID = id;

            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
