/*
 * Moves configuration files between this program and a device over Modbus RTU at 19200 baud, using
 * the port name, slave ID and timeout from Port.Port. Each file type owns a 4096-address block
 * holding a two-byte length, a two-byte CRC16 and then the data, except the sniffer file, whose
 * data starts at the block base with no header. Transfers go in 32-byte portions with optional
 * BackgroundWorker progress, and the static GetVersion and GetSniffState each open a port just
 * long enough to read one input register.
 */
using System;
using System.Linq;
using System.Text;
using System.IO.Ports;
using Modbus.Device;
using CRC16;
using System.ComponentModel;

namespace IndyConfig_v4
{
    class FilesRW
    {
        /// <summary>
        /// Limit in characters for WriteFile and in bytes for the stored length ReadFile accepts.
        /// </summary>
        private const int MAX_SIZE_CONFIG_FILE = 1536;
        /// <summary>
        /// Bytes moved per Modbus file transfer; the last portion may be shorter.
        /// </summary>
        private const int PORTION_LENGTH = 32;

        private ConfigFileType configFileType;

        private ushort LenAddr;
        private ushort CRCAddr;
        private ushort FileAddr;
        private ushort FileType;

        private BackgroundWorker BGWorker;

        public static ushort GetVersion()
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

                ushort[] ver = master.ReadInputRegisters(id, 2, 1);

                // Swaps the register's two bytes: on a little-endian machine 0x0102 gives {02,01},
                // reversed {01,02}, so the result is 0x0201.
                byte[] verB = BitConverter.GetBytes(ver[0]);
                Array.Reverse(verB);

                return BitConverter.ToUInt16(verB, 0);
            }
            catch (TimeoutException)
            {
                // Only a timeout is turned into the localized no-answer message; other errors
                // propagate unchanged.
                throw new Exception(LangManager.GetLocalString("NoAnswerError"));
            }
            finally
            {
                // Errors from Close are swallowed so they cannot replace the returned value or the
                // exception in flight.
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

        public static bool GetSniffState()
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

                ushort[] mode = master.ReadInputRegisters(id, 22, 1);

                // Any non-zero value in input register 22 counts as on.
                return mode[0] > 0;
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

        public FilesRW(ConfigFileType fileType, BackgroundWorker bgWorker)
        {
            this.configFileType = fileType;
            this.BGWorker = bgWorker;
            this.FileType = (ushort)fileType;
            // Example: a file type with value 2 gives LenAddr 8192, CRCAddr 8194 and FileAddr
            // 8196; values of 16 or more wrap past 65535 in the ushort cast.
            this.LenAddr = (ushort)(((ushort)fileType) * 4096);
            this.CRCAddr = (ushort)(this.LenAddr + 2);
            if (fileType != ConfigFileType.SnifferFile)
                this.FileAddr = (ushort)(this.CRCAddr + 2);
            else
                this.FileAddr = this.LenAddr;
        }

        public void WriteFile(string file)
        {
            // An odd-length text gets one trailing space, so 7 characters become 8; the size limit
            // is checked after this padding.
            if (file.Length % 2 != 0)
                file += ' ';

            if (file.Length > MAX_SIZE_CONFIG_FILE)
                throw new Exception(LangManager.GetLocalString("MesRW1"));

            // Encoding.Default may use several bytes for a character (UTF-8 under Mono), so
            // fileB.Length can exceed file.Length; the header and the loop below count in bytes.
            byte[] fileB = System.Text.Encoding.Default.GetBytes(file);
            // The length header is the byte count, stored in the machine's byte order.
            byte[] status = System.BitConverter.GetBytes((ushort)fileB.Length);
            byte[] crc = System.BitConverter.GetBytes(CRC16.CRC16.GetCRC16(fileB, fileB.Length, 0xFFFF));

            SerialPort port = new SerialPort();

            port.PortName = Port.Port.PortName;
            port.BaudRate = 19200;
            port.DataBits = 8;
            port.Parity = Parity.None;
            port.StopBits = StopBits.One;
            port.ReadTimeout = Port.Port.PortTimeout;
            byte id = Port.Port.PortID;

            try
            {
                port.Open();
                IModbusSerialMaster master = ModbusSerialMaster.CreateRtu(port);

                // The file type goes to holding register 4 before the header and data writes.
                master.WriteSingleRegister(id, 4, this.FileType);

                master.WriteFile(id, this.LenAddr, 2, status);
                master.WriteFile(id, this.CRCAddr, 2, crc);
                // Example: 70 bytes go out as 32, 32 and 6 bytes at FileAddr, FileAddr+32 and
                // FileAddr+64, reporting 45, 91 and 100 percent.
                int i = 0;
                int j = fileB.Length;
                while (i < j)
                {
                    int len = PORTION_LENGTH;
                    if (i + PORTION_LENGTH > j)
                        len = j - i;
                    byte[] portion = new byte[len];
                    Array.Copy(fileB, i, portion, 0, len);
                    master.WriteFile(id, (ushort)(this.FileAddr + i), (ushort)len, portion);
                    i += len;
                    if (this.BGWorker != null)
                    {
                        float per = ((float)i / j) * 100;
                        BGWorker.ReportProgress((int)per);
                    }
                }
                master.Dispose();
                port.Close();
            }
            catch
            {
                // On failure the port is closed and the original exception rethrown to the caller.
                if (port.IsOpen)
                    port.Close();
                throw;
            }
        }

        public byte[] ReadFile()
        {
            SerialPort port = new SerialPort();

            port.PortName = Port.Port.PortName;
            port.BaudRate = 19200;
            port.DataBits = 8;
            port.Parity = Parity.None;
            port.StopBits = StopBits.One;
            port.ReadTimeout = Port.Port.PortTimeout;
            byte id = Port.Port.PortID;

            ushort len = 0;
            int i = 0;
            int j = 0;
            int len1 = 0;

            try
            {
                port.Open();
                IModbusSerialMaster master = ModbusSerialMaster.CreateRtu(port);
                // Other file types read their length header first; the sniffer file has none and
                // is always read as 1024 bytes.
                if (this.configFileType != ConfigFileType.SnifferFile)
                {
                    byte[] lenM = master.ReadFile(id, this.LenAddr, 2);
                    byte[] crcM = master.ReadFile(id, this.CRCAddr, 2);

                    len = BitConverter.ToUInt16(lenM, 0);
                    BitConverter.ToUInt16(crcM, 0);
                    // A stored length above 1536 is rejected before any data is read; a length of
                    // 0 returns an empty array.
                    if (len > MAX_SIZE_CONFIG_FILE)
                        throw new Exception(LangManager.GetLocalString("MesRW1"));
                }
                else
                    len = 1024;

                byte[] file = new byte[len];
                j = file.Length;
                while (i < j)
                {
                    len1 = PORTION_LENGTH;
                    if (i + PORTION_LENGTH > j)
                        len1 = j - i;

                    byte[] portion = master.ReadFile(id, (ushort)(this.FileAddr + i), (ushort)len1);
                    // Expects at least len1 bytes back; a shorter reply makes Array.Copy throw,
                    // which reaches the catch below.
                    Array.Copy(portion, 0, file, i, len1);
                    i += len1;
                    if (this.BGWorker != null)
                    {
                        float per = ((float)i / j)*100;
                        BGWorker.ReportProgress((int)per);
                    }
                }

                master.Dispose();
                port.Close();
                return file;
            }
            catch(Exception)
            {
                if (port.IsOpen)
                    port.Close();
                throw;
            }
        }
    }
}
