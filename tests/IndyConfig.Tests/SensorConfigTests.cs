/*
 * Fills the Parameters and CAN dialogs' controls by name and runs their OK path. It checks the
 * sensor they build, its INI text, and that text after a write, reload and second write.
 * SensorConfig is driven through Accept, and CANConfig through its private btOK_Click via
 * reflection. A refused Accept must leave form.sensor null and DialogResult not OK.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using IndyConfig_v4;
using Xunit;

namespace IndyConfig.Tests
{
    /// <summary>
    /// The Sensors tab's Parameters dialog: its OK path without the error box (SensorConfig.Accept) builds the
    /// sensor that btParams_Click puts into the list, and File → Save writes it.
    /// </summary>
    public class SensorConfigTests
    {
        public SensorConfigTests()
        {
            TestSetup.DefaultLists();
        }

        private static T Find<T>(Form form, string name) where T : Control
        {
            // Searches nested controls too and takes the first match. A missing name throws on the
            // [0] index.
            return (T)form.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// What btParams_Click does with the dialog's result, then the sensors file written, read back and
        /// written again.
        /// </summary>
        private static Sensor ApplyAndReload(Sensor old, SensorConfig form)
        {
            form.Accept();
            Sensor result = form.sensor;
            result.InUse = true;
            SensorsList.ReplaceSensor(old, result);
            Assert.True(result.IsConfigured());

            string sensors = SensorsList.GetSensorsFile();
            // Resets, loads the written text and writes it again. Equal text means every value the
            // dialog set survives the sensors file.
            TestSetup.DefaultLists();
            SensorsList.LoadSensorsFile(TestSetup.WriteFile(sensors));
            Assert.Equal(sensors, SensorsList.GetSensorsFile());
            return result;
        }

        [Fact]
        public void AnalogTableIsWrittenAndReadBack()
        {
            AnalogSensor a1 = TestSetup.Sensor<AnalogSensor>("SA1");
            // Alpha is set on the sensor, not in the dialog, yet it appears as Dd=1;0.25;, so the
            // dialog keeps it from the sensor it was opened with.
            a1.Alpha = 0.25f;
            SensorConfig form = new SensorConfig(a1);
            Find<TextBox>(form, "tbBottom").Text = "0";
            // The top value and the 0.5 below are formatted with the current culture, as a user
            // would type them.
            Find<TextBox>(form, "tbTop").Text = 100.5f.ToString();
            DataGridView table = Find<DataGridView>(form, "dgvTable");
            table.Rows.Add("0", 0.5f.ToString());
            table.Rows.Add("10", "200");
            table.Rows.Add("50", "400");

            Sensor result = ApplyAndReload(a1, form);
            Assert.Equal(DialogResult.OK, form.DialogResult);
            // Worked example: Pd=3;0;100.5; is three table rows, bottom 0 and top 100.5, then the
            // pairs 0;0.5, 10;200 and 50;400 in row order.
            Assert.Equal("[A1]\r\nD=ADC\r\nDF=Exp\r\nPF=LAproc\r\nDd=1;0.25;\r\nPd=3;0;100.5;0;0.5;10;200;50;400;\r\nOD=1\r\n",
                result.GetText());

            // The sensor in use opens with its values: OK without changes builds the same text.
            AnalogSensor loaded = TestSetup.Sensor<AnalogSensor>("SA1");
            SensorConfig again = new SensorConfig(loaded);
            again.Accept();
            Assert.Equal(result.GetText(), again.sensor.GetText());
        }

        [Fact]
        public void DiscreteButtonIsWrittenAndReadBack()
        {
            DiscreteSensor d2 = TestSetup.Sensor<DiscreteSensor>("SD2");
            SensorConfig form = new SensorConfig(d2);
            Find<TextBox>(form, "tbLow").Text = "3";
            Find<TextBox>(form, "tbHigh").Text = "4";
            Find<CheckBox>(form, "cbButton").Checked = true;

            Sensor result = ApplyAndReload(d2, form);
            // Low 3 and high 4 become Dd=1;3;4;. The button flag is checked on the sensor after
            // the reload, not in this text.
            Assert.Equal("[D2]\r\nD=DIN\r\nDF=BFunc\r\nPF=Dproc\r\nDd=1;3;4;\r\nPd=0;\r\nOD=1\r\n", result.GetText());

            DiscreteSensor loaded = TestSetup.Sensor<DiscreteSensor>("SD2");
            Assert.True(loaded.IsButton);
            SensorConfig again = new SensorConfig(loaded);
            again.Accept();
            Assert.Equal(result.GetText(), again.sensor.GetText());
        }

        /// <summary>
        /// The CAN sensor's dialog as btParams_Click opens it, then its OK button.
        /// </summary>
        private static CANSensor CANDialog(Action<CANConfig> change)
        {
            CANSensor s1 = TestSetup.Sensor<CANSensor>("SCAN1");
            s1.InUse = true; s1.DeviceName = "CAN"; s1.DataFuncName = "Exp"; s1.PhysFuncName = "LAproc";
            s1.PGN = 0x1234; s1.Pos = 6; s1.Len = 2; s1.Coeff = 0.5f; s1.Offset = -40; s1.Tout = 1000;
            CANConfig form = new CANConfig(s1);
            change(form);
            // btOK_Click is private, so it is called through reflection with a null sender and
            // null event arguments.
            typeof(CANConfig).GetMethod("btOK_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, null });
            Assert.Equal(DialogResult.OK, form.DialogResult);
            return (CANSensor)form.sensor;
        }

        [Fact]
        public void CANSensorOfNoStandardParameterKeepsItsValues()
        {
            // "001234" is hex, and no entry of j1939_params.xml has these values.
            CANSensor result = CANDialog(form => { });
            // Worked example: index 1, then the PGN as the eight hex digits 00001234, then Len 2,
            // Pos 6 and Tout 1000. These are the values the dialog opened with.
            Assert.Equal("1=00001234;2;6;1000", result.GetCANDesc());
            Assert.Equal(0.5f, result.Coeff);
            Assert.Equal(-40f, result.Offset);
        }

        [Fact]
        public void StandardParameterSetsItsLengthAtALowerPosition()
        {
            CANSensor result = CANDialog(form =>
            {
                Find<ComboBox>(form, "cbPos").Text = "6";
                // The position is set to 6 first. Picking a parameter of length 4 at position 0
                // then gives Pos 0 and Len 4, and that parameter's PGN replaces 0x1234.
                Find<ComboBox>(form, "cbParams").SelectedIndex = J1939ParametersList.ParamsList.FindIndex(p => p.Length == 4 && p.Position == 0);
            });
            Assert.Equal("1=0000FEE5;4;0;1000", result.GetCANDesc());
        }

        [Fact]
        public void BadInputLeavesSensorUnset()
        {
            // A calibration table of one point.
            SensorConfig form = new SensorConfig(TestSetup.Sensor<FreqSensor>("SF1"));
            Find<TextBox>(form, "tbBottom").Text = "0";
            Find<TextBox>(form, "tbTop").Text = "10";
            Find<DataGridView>(form, "dgvTable").Rows.Add("0", "0");
            // This input is refused: Accept throws, form.sensor stays null and the dialog result
            // is not OK.
            Assert.ThrowsAny<Exception>(() => form.Accept());
            Assert.Null(form.sensor);
            Assert.NotEqual(DialogResult.OK, form.DialogResult);

            // A letter in a number.
            form = new SensorConfig(TestSetup.Sensor<DiscreteSensor>("SD1"));
            Find<TextBox>(form, "tbLow").Text = "3";
            Find<TextBox>(form, "tbHigh").Text = "4x";
            Assert.ThrowsAny<Exception>(() => form.Accept());
            Assert.Null(form.sensor);

            // Cycle counts must be above 0.
            Find<TextBox>(form, "tbHigh").Text = "0";
            // The same form is reused, so form.sensor is still null from the refused Accept above
            // and stays null after this one.
            Assert.ThrowsAny<Exception>(() => form.Accept());
            Assert.Null(form.sensor);
        }
    }
}
