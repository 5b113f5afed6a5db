using System;
using System.ComponentModel;
using System.IO.Ports;
using System.Windows.Forms;
using Modbus.Device;

namespace IndyConfig_v4
{
    public partial class CurrentsMenuPage : UserControl
    {
        /// <summary>
        /// Sensor k's value is in input registers 100 + 2k and 101 + 2k, k being its place in
        /// SensorsList.GetHumanNames(): 39 sensors, 78 registers.
        /// </summary>
        private const ushort VALUES_ADDRESS = 100;
        private const ushort VALUES_COUNT = 78;

        /// <summary>
        /// deleg is called without a null check on every start, so it must not be null.
        /// </summary>
        public CurrentsMenuPage(CANMenuPage.CheckBusyDelegate deleg)
        {
            InitializeComponent();

            //мультиязычность
            btStartStop.Text = LangManager.GetLocalString("PCurrStart");
            SensorColumn.HeaderText = LangManager.GetLocalString("CommSensor");
            ValueColumn.HeaderText = LangManager.GetLocalString("PCurrValue");
            //заполняем делегат проверки занятости блоком
            CheckParentBusy = deleg;
        }

        private CANMenuPage.CheckBusyDelegate CheckParentBusy = null;

        /// <summary>
        /// Lets the parent see that reading is running.
        /// </summary>
        public bool IsBusy()
        {
            return currWorker.IsBusy;
        }

        /// <summary>
        /// Reads all sensor values once, each an IEEE-754 float with its high word first, in the order
        /// of SensorsList.GetHumanNames(). Opens its own port and closes it in finally; no answer
        /// gives the NoAnswerError message.
        /// </summary>
        internal static float[] ReadValues()
        {
            SerialPort port = null;
            try
            {
                string name = Port.Port.PortName;
                byte id = Port.Port.PortID;
                int timeout = Port.Port.PortTimeout;

                port = new SerialPort(name, 19200, Parity.None);
                port.WriteTimeout = port.ReadTimeout = timeout;
                port.Open();

                IModbusSerialMaster master = ModbusSerialMaster.CreateRtu(port);

                ushort[] regs = master.ReadInputRegisters(id, VALUES_ADDRESS, VALUES_COUNT);

                float[] values = new float[VALUES_COUNT / 2];
                for (int k = 0; k < values.Length; k++)
                {
                    uint bits = ((uint)regs[2 * k] << 16) | regs[2 * k + 1];
                    values[k] = BitConverter.ToSingle(BitConverter.GetBytes(bits), 0);
                }
                return values;
            }
            catch (TimeoutException)
            {
                throw new Exception(LangManager.GetLocalString("NoAnswerError"));
            }
            finally
            {
                try
                {
                    if (port != null)
                        port.Close();
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// While running, this only asks the worker to stop; the button turns back to Start in
        /// currWorker_RunWorkerCompleted.
        /// </summary>
        private void btStartStop_Click(object sender, EventArgs e)
        {
            if (currWorker.IsBusy)
            {
                currWorker.CancelAsync();
                return;
            }

            if (CheckParentBusy())
            {
                MessageBox.Show(LangManager.GetLocalString("HeadCurr1"), Properties.Resources.MyName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // The enabled sensors may have changed since the last start.
            dgvValues.Rows.Clear();
            foreach (string sensor in SensorsList.GetEnabledSensors())
                dgvValues.Rows.Add(new object[] { sensor, "" });

            currWorker.RunWorkerAsync();
            btStartStop.Text = LangManager.GetLocalString("PCurrStop");
        }

        private void currWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            while (!currWorker.CancellationPending)
            {
                try
                {
                    currWorker.ReportProgress(0, ReadValues());

                    // Values are read once a second; cancellation is seen only between reads.
                    System.Threading.Thread.Sleep(1000);
                }
                catch (Exception ex)
                {
                    // A read failure ends the loop and its message is shown when the worker
                    // completes.
                    e.Result = ex.Message;
                    break;
                }
            }
        }

        private void currWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Runs on the UI thread, so the grid can be changed here.
            float[] values = e.UserState as float[];
            string[] names = SensorsList.GetHumanNames();
            // Each row shows the value at its sensor's place in GetHumanNames(); A0 is place 0.
            foreach (DataGridViewRow row in dgvValues.Rows)
                row.Cells[1].Value = values[Array.IndexOf(names, row.Cells[0].Value as string)];
        }

        private void currWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Result != null)
                MessageBox.Show(e.Result as string, Properties.Resources.MyName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            btStartStop.Text = LangManager.GetLocalString("PCurrStart");
        }
    }
}
