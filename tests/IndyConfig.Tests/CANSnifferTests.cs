using System;
using System.Threading;
using System.Windows.Forms;
using IndyConfig_v4;
using IndyConfig_v4.Options;
using Xunit;

namespace IndyConfig.Tests
{
    /// <summary>
    /// The CAN tab's Start and Stop against the controller stand-in, which replays a few CAN frames while listening.
    /// </summary>
    public class CANSnifferTests : IDisposable
    {
        /// <summary>
        /// Three frames with full 8-byte data, fewer than a sniffer block's 39 records, so one file
        /// read can return them all.
        /// </summary>
        private readonly ControllerStandIn device = new ControllerStandIn("--can", TestSetup.WriteFile(
            "0CF00400 F07D7D1027FFFFFF\n18FEEE00 7DFFFFFFFFFFFFFF\n18FF0000 0102030405060708\n"));

        public void Dispose()
        {
            device.Dispose();
        }

        /// <summary>
        /// Keeps the message loop turning so the page's events run; after ten seconds it returns
        /// without failing, leaving the asserts to report.
        /// </summary>
        private static void PumpUntil(Func<bool> done)
        {
            DateTime end = DateTime.Now.AddSeconds(10);
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        [Fact]
        public void StartListsTheFramesWithTheirJ1939Names()
        {
            // Options → CAN sniffer on, then reboot, as the program asks the user to do.
            TestSetup.DefaultLists();
            new FilesRW(ConfigFileType.DevconFile, null).WriteFile(SensorsList.GetDevconFile());
            Options options = TestSetup.DeviceOptions();
            options.SetSniffMode(true);
            options.RebootDevice();

            CANMenuPage page = new CANMenuPage(() => false);
            Form host = new Form();
            host.Controls.Add(page);
            host.Show();
            try
            {
                Button start = (Button)page.Controls.Find("btStartStop", true)[0];
                DataGridView grid = (DataGridView)page.Controls.Find("dgvPackets", true)[0];
                start.PerformClick();
                PumpUntil(() => grid.Rows.Count >= 3);
                start.PerformClick();
                // Stop has finished once the page is idle and the button reads Start again; only
                // then is the listening-off line checked.
                PumpUntil(() => !page.isBusy && start.Text == LangManager.GetLocalString("PCurrStart"));
                Assert.True(device.Printed("can listening off"));

                Assert.Equal(3, grid.Rows.Count);
                // The second column is id bits 8–23: 0x0CF00400 gives 0xF004.
                Assert.Equal(new object[] { 0x0CF00400u, (ushort)0xF004, (byte)8, "F07D7D1027FFFFFF", "Engine speed" }, Row(grid, 0));
                Assert.Equal(new object[] { 0x18FEEE00u, (ushort)0xFEEE, (byte)8, "7DFFFFFFFFFFFFFF", "Engine coolant temperature" }, Row(grid, 1));
                Assert.Equal(new object[] { 0x18FF0000u, (ushort)0xFF00, (byte)8, "0102030405060708", "" }, Row(grid, 2));
            }
            finally
            {
                host.Close();
            }
        }

        private static object[] Row(DataGridView grid, int index)
        {
            object[] cells = new object[5];
            for (int i = 0; i < 5; i++)
                cells[i] = grid.Rows[index].Cells[i].Value;
            return cells;
        }
    }
}
