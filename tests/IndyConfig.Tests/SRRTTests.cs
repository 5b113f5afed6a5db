/*
 * Checks that the SRRT sensor chosen on an SRRTMenuPage is written as an [SRRT] section, read back
 * from a file that also holds the slots, and kept in SRRT.xml in the working folder. The section
 * stores the sensor's short name: SF2 becomes SC=F2, SA0 becomes SC=A0 and SCAN3 becomes SC=S3.
 */
using System.IO;
using System.Windows.Forms;
using IndyConfig_v4;
using Xunit;

namespace IndyConfig.Tests
{
    /// <summary>
    /// The SRRT choice travels at the end of slots.ini (File → Save / Open) and in SRRT.xml across a restart.
    /// </summary>
    public class SRRTTests
    {
        public SRRTTests()
        {
            TestSetup.DefaultLists();
        }

        // Checks Use and picks the sensor in the page's own controls, as the user does.
        private static SRRTMenuPage PageUsing(string sensorKey)
        {
            SRRTMenuPage page = new SRRTMenuPage();
            // RefreshSensorsInfo runs first, before Use is checked and the sensor is picked.
            page.RefreshSensorsInfo();
            ((CheckBox)page.Controls["chUse"]).Checked = true;
            ((ComboBox)page.Controls["cbSensor"]).SelectedItem = LangManager.GetLocalString(sensorKey);
            return page;
        }

        [Fact]
        public void SRRTAfterSlotsReadsBackAndSlotsStillLoad()
        {
            // F2 is put in use here and again after the reset, before the file is loaded.
            TestSetup.Sensor<FreqSensor>("SF2").InUse = true;
            Slot s0 = SlotsList.Slots[0];
            s0.InUse = true; s0.Type = SlotType.REGULAR; s0.Header = "Speed"; s0.Scale = "km/h"; s0.SlotIconNumber = 11;
            s0.SensorName1 = "F2"; s0.SensorName2 = ""; s0.SensorsOperation = "+";
            SlotsList.Slots[7].SetClock();
            SRRTMenuPage page = PageUsing("SF2");
            string slots = SlotsList.GetSlotsFile();
            string srrt = page.GetSRRTFile();
            Assert.Equal("[SRRT]\r\nSC=F2\r\n", srrt);
            // The SRRT section follows the slots text in one file, and both loaders below read
            // that same file.
            string path = TestSetup.WriteFile(slots + srrt);

            TestSetup.DefaultLists();
            TestSetup.Sensor<FreqSensor>("SF2").InUse = true;
            SlotsList.LoadSlotsFile(path);
            SRRTMenuPage loaded = new SRRTMenuPage();
            loaded.LoadSRRTFile(path);

            Assert.Equal(srrt, loaded.GetSRRTFile());
            Assert.Equal(LangManager.GetLocalString("SF2"), loaded.Controls["cbSensor"].Text);
            // The slots must come back unchanged even with the [SRRT] section after them.
            Assert.Equal(slots, SlotsList.GetSlotsFile());
            Assert.True(loaded.CheckSRRT());
        }

        [Fact]
        public void SlotsFileWithoutSRRTMeansNotUsed()
        {
            SRRTMenuPage page = PageUsing("SA0");
            Assert.Equal("[SRRT]\r\nSC=A0\r\n", page.GetSRRTFile());
            SlotsList.Slots[2].SetClock();

            // A file of slots alone clears the choice made above: GetSRRTFile gives no text and
            // Use is unchecked.
            page.LoadSRRTFile(TestSetup.WriteFile(SlotsList.GetSlotsFile()));

            Assert.Equal("", page.GetSRRTFile());
            Assert.False(((CheckBox)page.Controls["chUse"]).Checked);
        }

        [Fact]
        public void ChoiceIsKeptInSRRTXmlAcrossRestart()
        {
            TestSetup.Sensor<CANSensor>("SCAN3").InUse = true;
            try
            {
                PageUsing("SCAN3").SaveSRRTInfo();
                // LoadSRRTInfo shows a message box when the file is missing.
                Assert.True(File.Exists("SRRT.xml"));

                SRRTMenuPage restarted = new SRRTMenuPage();
                restarted.LoadSRRTInfo();

                Assert.Equal("[SRRT]\r\nSC=S3\r\n", restarted.GetSRRTFile());
                Assert.Equal(LangManager.GetLocalString("SCAN3"), restarted.Controls["cbSensor"].Text);
            }
            finally
            {
                // SRRT.xml sits in the working folder, so it is removed even when an assertion
                // fails.
                File.Delete("SRRT.xml");
            }
        }
    }
}
