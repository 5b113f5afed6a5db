using System;
using System.Windows.Forms;
using IndyConfig_v4.Properties;

namespace IndyConfig_v4
{
    /// <summary>
    /// Parameters dialog for every sensor type except CAN. One form serves all types: the constructor
    /// shows the panel of the given type and, for the analog, frequency and interface types, the
    /// calibration table.
    /// </summary>
    public partial class SensorConfig : Form
    {
        public SensorConfig(AnalogSensor s)
        {
            OldSensor = s;
            this.InitializeComponent();
            Init(pnLevels, true);
            if (!s.InUse) return;

            tbBottom.Text = s.BottomLevel.ToString();
            tbTop.Text = s.TopLevel.ToString();
            FillTable(s.ScaleX, s.ScaleY, s.TableSize);
        }

        public SensorConfig(FreqSensor s)
        {
            OldSensor = s;
            this.InitializeComponent();
            Init(pnLevels, true);
            if (!s.InUse) return;

            tbBottom.Text = s.BottomLevel.ToString();
            tbTop.Text = s.TopLevel.ToString();
            FillTable(s.ScaleX, s.ScaleY, s.TableSize);
        }

        public SensorConfig(InterfaceSensor s)
        {
            OldSensor = s;
            this.InitializeComponent();
            Init(pnOmni, true);
            if (!s.InUse) return;

            tbOmniID.Text = s.OmniID.ToString();
            FillTable(s.ScaleX, s.ScaleY, s.TableSize);
        }

        public SensorConfig(ImpulseSensor s)
        {
            OldSensor = s;
            this.InitializeComponent();
            Init(pnCoeff, false);
            if (!s.InUse) return;

            tbCoeffA.Text = s.CoeffA.ToString();
            tbCoeffB.Text = s.CoeffB.ToString();
        }

        public SensorConfig(DiscreteSensor s)
        {
            OldSensor = s;
            this.InitializeComponent();
            Init(pnDiscrete, false);
            if (!s.InUse) return;

            tbLow.Text = s.NumLowLevel.ToString();
            tbHigh.Text = s.NumHighLevel.ToString();
            cbButton.Checked = s.IsButton;
        }

        public SensorConfig(VirtualSensor s)
        {
            OldSensor = s;
            this.InitializeComponent();
            Init(pnExpression, false);
            if (!s.InUse) return;

            tbExpression.Text = s.Expression;
        }

        public SensorConfig(CounterSensor s)
        {
            OldSensor = s;
            this.InitializeComponent();
            Init(pnEvent, false);
            if (!s.InUse) return;

            tbEvent.Text = s.Event;
        }

        /// <summary>
        /// Конфигурация датчика
        /// </summary>
        public Sensor sensor;

        /// <summary>
        /// Конфигурация датчика заданная ранее
        /// </summary>
        private Sensor OldSensor;

        /// <summary>
        /// Sets the texts and shows only the panel of the sensor's type (called after InitializeComponent,
        /// which creates the panels); without the table the form is made shorter by the table's height
        /// (the buttons are anchored to the bottom).
        /// </summary>
        private void Init(Panel panel, bool table)
        {
            this.Text = LangManager.GetLocalString("SensConfigHeader");
            this.lbBottom.Text = LangManager.GetLocalString("SensBottom");
            this.lbTop.Text = LangManager.GetLocalString("SensTop");
            this.lbTable.Text = LangManager.GetLocalString("SensTable");
            this.lbOmniID.Text = LangManager.GetLocalString("SensOmniID");
            this.lbCoeffA.Text = LangManager.GetLocalString("SensCoeffA");
            this.lbCoeffB.Text = LangManager.GetLocalString("SensCoeffB");
            this.lbLow.Text = LangManager.GetLocalString("SensLow");
            this.lbHigh.Text = LangManager.GetLocalString("SensHigh");
            this.cbButton.Text = LangManager.GetLocalString("SensButton");
            this.lbExpression.Text = LangManager.GetLocalString("SensExpression");
            this.lbEvent.Text = LangManager.GetLocalString("SensEvent");
            this.btCancel.Text = LangManager.GetLocalString("CommCancel");

            foreach (Panel p in new Panel[] { pnLevels, pnOmni, pnCoeff, pnDiscrete, pnExpression, pnEvent })
                p.Visible = (p == panel);

            pnTable.Visible = table;
            if (!table)
                this.ClientSize = new System.Drawing.Size(this.ClientSize.Width, this.ClientSize.Height - pnTable.Height);
        }

        /// <summary>
        /// One row per calibration point, in the current culture's number format (the one that
        /// Single.Parse reads back).
        /// </summary>
        private void FillTable(Single[] x, Single[] y, Int32 size)
        {
            for (int i = 0; i < size; i++)
                dgvTable.Rows.Add(x[i].ToString(), y[i].ToString());
        }

        /// <summary>
        /// Reads the calibration table: every row but the new-row line must hold two numbers, and
        /// there must be 2 to 32 rows. Throws otherwise.
        /// </summary>
        private Int32 ReadTable(out Single[] x, out Single[] y)
        {
            // Commits a cell that is still being edited.
            dgvTable.EndEdit();

            Int32 size = 0;
            foreach (DataGridViewRow row in dgvTable.Rows)
                if (!row.IsNewRow) size++;
            if (size < 2 || size > 32) throw new Exception();

            x = new Single[size];
            y = new Single[size];
            Int32 i = 0;
            foreach (DataGridViewRow row in dgvTable.Rows)
            {
                if (row.IsNewRow) continue;
                // An empty cell gives "", which Single.Parse refuses.
                x[i] = Single.Parse(Convert.ToString(row.Cells[0].Value));
                y[i] = Single.Parse(Convert.ToString(row.Cells[1].Value));
                i++;
            }
            return size;
        }

        /// <summary>
        /// The OK path without the error message: builds a new sensor of the old one's type from the
        /// controls, sets sensor and closes the dialog with OK. On bad input it throws before sensor
        /// is set, and the dialog stays open.
        /// </summary>
        internal void Accept()
        {
            Sensor sens = null;

            if (OldSensor is AnalogSensor)
            {
                AnalogSensor old = OldSensor as AnalogSensor;
                AnalogSensor s = new AnalogSensor();
                s.DeviceName = "ADC";
                s.DataFuncName = "Exp";
                s.PhysFuncName = "LAproc";
                s.Channel = old.Channel;
                s.Alpha = old.Alpha;
                s.BottomLevel = Single.Parse(tbBottom.Text);
                s.TopLevel = Single.Parse(tbTop.Text);
                Single[] x, y;
                s.TableSize = ReadTable(out x, out y);
                s.ScaleX = x;
                s.ScaleY = y;
                sens = s;
            }
            else if (OldSensor is FreqSensor)
            {
                FreqSensor old = OldSensor as FreqSensor;
                FreqSensor s = new FreqSensor();
                s.DeviceName = "FREQ";
                s.DataFuncName = "Exp";
                s.PhysFuncName = "LAproc";
                s.Channel = old.Channel;
                s.Alpha = old.Alpha;
                s.BottomLevel = Single.Parse(tbBottom.Text);
                s.TopLevel = Single.Parse(tbTop.Text);
                Single[] x, y;
                s.TableSize = ReadTable(out x, out y);
                s.ScaleX = x;
                s.ScaleY = y;
                sens = s;
            }
            else if (OldSensor is InterfaceSensor)
            {
                InterfaceSensor s = new InterfaceSensor();
                s.DeviceName = "OMNI";
                s.DataFuncName = "Exp";
                s.PhysFuncName = "LAproc";
                Int32 id = Int32.Parse(tbOmniID.Text);
                if (id < 0 || id > 125) throw new Exception();
                s.OmniID = (Byte)id;
                Single[] x, y;
                s.TableSize = ReadTable(out x, out y);
                s.ScaleX = x;
                s.ScaleY = y;
                sens = s;
            }
            else if (OldSensor is ImpulseSensor)
            {
                ImpulseSensor s = new ImpulseSensor();
                s.DeviceName = "TIM";
                s.DataFuncName = "Exp";
                s.PhysFuncName = "Kproc";
                s.Channel = (OldSensor as ImpulseSensor).Channel;
                s.CoeffA = Single.Parse(tbCoeffA.Text);
                s.CoeffB = Single.Parse(tbCoeffB.Text);
                sens = s;
            }
            else if (OldSensor is DiscreteSensor)
            {
                DiscreteSensor s = new DiscreteSensor();
                s.DeviceName = "DIN";
                // DiscreteSensor.ParseText reads IsButton back from this name.
                s.DataFuncName = cbButton.Checked ? "BFunc" : "DFunc";
                s.PhysFuncName = "Dproc";
                s.Channel = (OldSensor as DiscreteSensor).Channel;
                s.NumLowLevel = Int32.Parse(tbLow.Text);
                s.NumHighLevel = Int32.Parse(tbHigh.Text);
                if (s.NumLowLevel <= 0 || s.NumHighLevel <= 0) throw new Exception();
                s.IsButton = cbButton.Checked;
                sens = s;
            }
            else if (OldSensor is VirtualSensor)
            {
                VirtualSensor s = new VirtualSensor();
                s.Expression = tbExpression.Text.Trim();
                if (s.Expression == "") throw new Exception();
                sens = s;
            }
            else if (OldSensor is CounterSensor)
            {
                CounterSensor s = new CounterSensor();
                s.Channel = (OldSensor as CounterSensor).Channel;
                s.Event = tbEvent.Text.Trim();
                if (s.Event == "") throw new Exception();
                sens = s;
            }

            sens.SensorName = OldSensor.SensorName;

            // sensor is set only here, just before DialogResult.OK.
            sensor = sens;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btOK_Click(object sender, EventArgs e)
        {
            try
            {
                Accept();
            }
            catch (Exception)
            {
                MessageBox.Show(LangManager.GetLocalString("SensValError"), Properties.Resources.MyName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
