/*
 * Runs the program's file read/write, version and Options calls against a device object started
 * with password 1111 and version 0510, and checks its answers and what it prints. xUnit builds a
 * new test object, and so a new device, for each test, and calls Dispose after it. Port.PortID is
 * static, so a test that changes it changes where every later request in that test goes.
 */
using System;
using System.IO;
using System.Text;
using IndyConfig_v4;
using IndyConfig_v4.Options;
using Modbus;
using Xunit;

namespace IndyConfig.Tests
{
    /// <summary>
    /// Read, Write and the Options commands against the controller stand-in on a pseudo-terminal pair.
    /// </summary>
    public class ControllerTests : IDisposable
    {
        private readonly ControllerStandIn device = new ControllerStandIn("--password 1111", "--version 0510");

        public void Dispose()
        {
            device.Dispose();
        }

        [Fact]
        public void WrittenConfigurationReadsBackEqualWithNonAsciiText()
        {
            // The messages hold Cyrillic text, so the round trip through the device's file bytes
            // has to keep non-ASCII characters intact.
            TestSetup.DefaultLists();
            RecordsList.AddMessage("Низкий уровень топлива");
            RecordsList.AddMessage("Low oil pressure");
            string messages = RecordsList.GetMessagesFile();

            new FilesRW(ConfigFileType.MessagesFile, null).WriteFile(messages);
            byte[] read = new FilesRW(ConfigFileType.MessagesFile, null).ReadFile();
            string path = Path.GetTempFileName();
            File.WriteAllBytes(path, read);

            // The lists are reset before loading, so the equality below compares the written text
            // with what the bytes read from the device give back.
            TestSetup.DefaultLists();
            RecordsList.LoadMessagesFile(path);
            Assert.Equal(messages, RecordsList.GetMessagesFile());
        }

        [Fact]
        public void VersionIsReadWithItsBytesSwappedBack()
        {
            Assert.Equal(0x0510, FilesRW.GetVersion());
        }

        [Fact]
        public void WrongPasswordIsRefusedWithCode3()
        {
            Options options = TestSetup.DeviceOptions();
            // A refused password comes back as SlaveException code 3. The next call uses the
            // password the device was started with and must return without throwing.
            SlaveException refused = Assert.Throws<SlaveException>(() => options.CheckPass(1234));
            Assert.Equal(3, refused.SlaveExceptionCode);
            options.CheckPass(1111);
        }

        [Fact]
        public void ClockAndCounterCommandsReachTheDevice()
        {
            Options options = TestSetup.DeviceOptions();
            // Worked example: the arguments 5, 4, 3, 14, 12, 26 reach the device as 2026-12-14
            // 03:04:05. The order is seconds, minutes, hours, day, month and two-digit year.
            options.SetDateTime(5, 4, 3, 14, 12, 26);
            Assert.True(device.Printed("clock set 2026-12-14 03:04:05"));
            options.ClearImpCounters();
            Assert.True(device.Printed("clear impulse counters"));
            options.ClearTimeCounters();
            Assert.True(device.Printed("clear time counters"));
        }

        [Fact]
        public void NewPasswordReplacesTheOldOne()
        {
            Options options = TestSetup.DeviceOptions();
            options.CheckPass(1111);
            options.SetNewPass(2468);
            // After SetNewPass, the old 1111 gets the same code 3 as any wrong password.
            Assert.Equal(3, Assert.Throws<SlaveException>(() => options.CheckPass(1111)).SlaveExceptionCode);
            options.CheckPass(2468);
        }

        [Fact]
        public void DeviceAnswersAtItsNewId()
        {
            // After the ID changes to 5, requests still go to the old PortID and get no answer.
            // Setting the static PortID to 5 redirects every later request.
            TestSetup.DeviceOptions().ChangeMBID(5);
            Assert.Throws<Exception>(() => FilesRW.GetVersion());
            IndyConfig_v4.Port.Port.PortID = 5;
            Assert.Equal(0x0510, FilesRW.GetVersion());
        }

        /// <summary>
        /// Options → CAN sniffer on / off change the devcon file's Type, which the device takes up at its next reboot.
        /// </summary>
        [Fact]
        public void SniffStateFollowsTheDevconTypeAfterReboot()
        {
            TestSetup.DefaultLists();
            new FilesRW(ConfigFileType.DevconFile, null).WriteFile(SensorsList.GetDevconFile());
            Options options = TestSetup.DeviceOptions();
            Assert.False(FilesRW.GetSniffState());

            // SetSniffMode changes the stored devcon file at once (Type=1), but GetSniffState
            // keeps the old state until RebootDevice.
            options.SetSniffMode(true);
            Assert.Contains("Type=1", Encoding.ASCII.GetString(new FilesRW(ConfigFileType.DevconFile, null).ReadFile()));
            options.RebootDevice();
            Assert.True(FilesRW.GetSniffState());

            options.SetSniffMode(false);
            options.RebootDevice();
            Assert.False(FilesRW.GetSniffState());
        }

        [Fact]
        public void NoAnswerAtAnotherId()
        {
            // No device answers at ID 7, so the call fails with a plain Exception whose message is
            // the localized NoAnswerError text.
            IndyConfig_v4.Port.Port.PortID = 7;
            Exception noAnswer = Assert.Throws<Exception>(() => FilesRW.GetVersion());
            Assert.Equal(LangManager.GetLocalString("NoAnswerError"), noAnswer.Message);
        }
    }
}
