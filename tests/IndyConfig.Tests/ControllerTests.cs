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
            TestSetup.DefaultLists();
            RecordsList.AddMessage("Низкий уровень топлива");
            RecordsList.AddMessage("Low oil pressure");
            string messages = RecordsList.GetMessagesFile();

            new FilesRW(ConfigFileType.MessagesFile, null).WriteFile(messages);
            byte[] read = new FilesRW(ConfigFileType.MessagesFile, null).ReadFile();
            string path = Path.GetTempFileName();
            File.WriteAllBytes(path, read);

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
            Options options = new Options(IndyConfig_v4.Port.Port.PortName, 1000, 1);
            SlaveException refused = Assert.Throws<SlaveException>(() => options.CkeckPass(1234));
            Assert.Equal(3, refused.SlaveExceptionCode);
            options.CkeckPass(1111);
        }

        [Fact]
        public void NoAnswerAtAnotherId()
        {
            IndyConfig_v4.Port.Port.PortID = 7;
            Exception noAnswer = Assert.Throws<Exception>(() => FilesRW.GetVersion());
            Assert.Equal(LangManager.GetLocalString("NoAnswerError"), noAnswer.Message);
        }
    }
}
