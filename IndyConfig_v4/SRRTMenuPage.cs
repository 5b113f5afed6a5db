using System;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace IndyConfig_v4
{
    /// <summary>
    /// What the SRRT page keeps in SRRT.xml: whether SRRT is used and the internal name of the
    /// sensor that feeds it.
    /// </summary>
    public class SRRTInfo
    {
        public bool InUse = false;
        public string SensorName = "";
    }

    public partial class SRRTMenuPage : UserControl
    {
        private SRRTInfo srrt = new SRRTInfo();

        public SRRTMenuPage()
        {
            InitializeComponent();

            //мультиязычность
            chUse.Text = LangManager.GetLocalString("PSRRTUse");
            lbSensor.Text = LangManager.GetLocalString("PSRRTSensor");

            ShowSRRT();
        }

        /// <summary>
        /// Shows the stored state. The combo is rebuilt from the enabled sensors; a stored sensor
        /// that is not listed leaves the combo empty but stays stored, so CheckSRRT reports it.
        /// </summary>
        private void ShowSRRT()
        {
            // Detached so that Clear and the empty selection do not overwrite the stored sensor.
            cbSensor.SelectedIndexChanged -= cbSensor_SelectedIndexChanged;
            chUse.Checked = srrt.InUse;
            cbSensor.Items.Clear();
            cbSensor.Items.AddRange(SensorsList.GetEnabledSensors());
            string humanName = SensorsList.GetHumanNameByName(srrt.SensorName);
            if (humanName != null && cbSensor.Items.Contains(humanName))
                cbSensor.SelectedItem = humanName;
            else
                cbSensor.SelectedIndex = -1;
            cbSensor.SelectedIndexChanged += cbSensor_SelectedIndexChanged;
        }

        public void LoadSRRTInfo()
        {
            Stream stream = null;

            try
            {
                stream = File.OpenRead("SRRT.xml");

                XmlSerializer formatter = new XmlSerializer(typeof(SRRTInfo));
                srrt = (SRRTInfo)formatter.Deserialize(stream);
            }
            catch (Exception ex)
            {
                // A missing file on first run also lands here: SRRT starts unused.
                srrt = new SRRTInfo();
                MessageBox.Show(ex.Message, LangManager.GetLocalString("HeadSRRT1"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally { if (stream != null) stream.Close(); }

            ShowSRRT();
        }

        public void SaveSRRTInfo()
        {
            try
            {
                // OpenWrite does not truncate, so the old file is deleted first.
                if (File.Exists("SRRT.xml"))
                    File.Delete("SRRT.xml");

                XmlSerializer formatter = new XmlSerializer(typeof(SRRTInfo));
                using (Stream stream = File.OpenWrite("SRRT.xml"))
                    formatter.Serialize(stream, srrt);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, LangManager.GetLocalString("HeadMain2"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// A used SRRT must have its sensor enabled.
        /// </summary>
        public bool CheckSRRT()
        {
            if (srrt.InUse && !SensorsList.IsEnabled(srrt.SensorName, false))
            {
                MessageBox.Show(LangManager.GetLocalString("MesSRRT1"), LangManager.GetLocalString("HeadSRRT2"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }

        /// <summary>
        /// The SRRT section appended to the slots file; empty when SRRT is not used.
        /// </summary>
        public string GetSRRTFile()
        {
            if (!srrt.InUse)
                return "";

            return string.Format("[SRRT]\r\nSC={0}\r\n", srrt.SensorName);
        }

        /// <summary>
        /// Reads the SRRT section of a slots file; a missing or empty SC means SRRT is not used.
        /// </summary>
        public void LoadSRRTFile(string path)
        {
            IniFile file = new IniFile(path);
            string name = file.IniReadValue("SRRT", "SC");

            srrt = new SRRTInfo { InUse = name != "", SensorName = name };
            ShowSRRT();
        }

        public void RefreshSensorsInfo()
        {
            ShowSRRT();
        }

        private void chUse_CheckedChanged(object sender, EventArgs e)
        {
            srrt.InUse = chUse.Checked;
        }

        private void cbSensor_SelectedIndexChanged(object sender, EventArgs e)
        {
            srrt.SensorName = SensorsList.GetNameByHumanName(cbSensor.Text);
        }
    }
}
