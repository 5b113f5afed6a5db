/*
 * Sends single-register Modbus RTU writes to one device: password check and change, counter
 * resets, date and time, reboot and a new slave ID. Each method opens the shared port, writes, and
 * closes it, closing it and rethrowing on any exception. SetSniffMode instead reads the
 * configuration file through FilesRW, which uses the Port.Port settings, edits its Type entry and
 * writes it back.
 */
using System;
using System.Linq;
using System.Text;
using System.IO.Ports;
using Modbus.Device;

namespace IndyConfig_v4.Options
{
    class Options
    {
        /// <summary>
        /// Holding register addresses on the device, passed as-is to WriteSingleRegister.
        /// </summary>
        const ushort PASS = 0;
        const ushort NEW_PASS = 1;
        const ushort VERSION = 2;
        const ushort MBID = 3;
        const ushort CONF_FILE_SELECT = 4;
        const ushort RESET_IMP_CNT = 5;
        const ushort RESET_TIM_CNT = 6;
        const ushort TIME_SETUP = 7;
        const ushort CALIB_DIR = 8;
        const ushort CALIB_VAL = 9;
        const ushort VDD = 11;

        const ushort DATE_SEC = 13;
        const ushort DATE_MIN = 14;
        const ushort DATE_HOUR = 15;
        const ushort DATE_DOM = 16;
        const ushort DATE_MON = 17;
        const ushort DATE_YEAR = 18;

        const ushort BOOT = 19;
        const ushort REBOOT = 20;

        /// <summary>
        /// One port serves every call and each method opens and closes it, so calls on one instance
        /// must not overlap, since Open on an open port throws.
        /// </summary>
        SerialPort Port;
        public byte ID
        {
            set;
            get;
        }

        /// <summary>
        /// Only the read timeout comes from the caller; the write timeout keeps the SerialPort
        /// default.
        /// </summary>
        public Options(string portName, int timeout, byte id)
        {
            this.Port = new SerialPort();

            this.Port.PortName = portName;
            this.Port.BaudRate = 19200;
            this.Port.DataBits = 8;
            this.Port.Parity = Parity.None;
            this.Port.StopBits = StopBits.One;
            this.Port.ReadTimeout = timeout;

            this.ID = id;
        }

        public void CheckPass(ushort pass)
        {
            try
            {
                this.Port.Open();
                IModbusMaster master = ModbusSerialMaster.CreateRtu(this.Port);
                // Returns nothing; exceptions from opening the port or from the write reach the
                // caller.
                master.WriteSingleRegister(this.ID, PASS, pass);
                this.Port.Close();
            }
            catch
            {
                if(this.Port.IsOpen)
                    this.Port.Close();
                throw;
            }
        }

        public void SetNewPass(ushort pass)
        {
            try
            {
                this.Port.Open();
                IModbusMaster master = ModbusSerialMaster.CreateRtu(this.Port);
                master.WriteSingleRegister(this.ID, NEW_PASS, pass);
                this.Port.Close();
            }
            catch
            {
                if (this.Port.IsOpen)
                    this.Port.Close();
                throw;
            }
        }

        public void ClearImpCounters()
        {
            try
            {
                this.Port.Open();
                IModbusMaster master = ModbusSerialMaster.CreateRtu(this.Port);
                master.WriteSingleRegister(this.ID, RESET_IMP_CNT, 1);
                this.Port.Close();
            }
            catch
            {
                if (this.Port.IsOpen)
                    this.Port.Close();
                throw;
            }
        }

        public void ClearTimeCounters()
        {
            try
            {
                this.Port.Open();
                IModbusMaster master = ModbusSerialMaster.CreateRtu(this.Port);
                master.WriteSingleRegister(this.ID, RESET_TIM_CNT, 1);
                this.Port.Close();
            }
            catch
            {
                if (this.Port.IsOpen)
                    this.Port.Close();
                throw;
            }
        }

        public void SetDateTime(ushort sec, ushort min, ushort hour, ushort dom, ushort mon, ushort year)
        {
            try
            {
                this.Port.Open();
                IModbusMaster master = ModbusSerialMaster.CreateRtu(this.Port);
                // The six fields go to registers 13 to 18 first and TIME_SETUP gets 1 only after
                // all of them; a failure partway leaves earlier fields written and skips
                // TIME_SETUP.
                master.WriteSingleRegister(this.ID, DATE_SEC, sec);
                master.WriteSingleRegister(this.ID, DATE_MIN, min);
                master.WriteSingleRegister(this.ID, DATE_HOUR, hour);
                master.WriteSingleRegister(this.ID, DATE_DOM, dom);
                master.WriteSingleRegister(this.ID, DATE_MON, mon);
                master.WriteSingleRegister(this.ID, DATE_YEAR, year);
                master.WriteSingleRegister(this.ID, TIME_SETUP, 1);
                this.Port.Close();
            }
            catch
            {
                if (this.Port.IsOpen)
                    this.Port.Close();
                throw;
            }
        }

        public void RebootDevice()
        {
            try
            {
                // This 1000 ms read timeout stays on the port, so later calls through this
                // instance use it too.
                this.Port.ReadTimeout = 1000;
                this.Port.Open();
                IModbusMaster master = ModbusSerialMaster.CreateRtu(this.Port);
                master.WriteSingleRegister(this.ID, REBOOT, 1504);               
                this.Port.Close();
            }
            catch
            {
                if (this.Port.IsOpen)
                    this.Port.Close();
                throw;
            }
        }

        public void ChangeMBID(byte id)
        {
            try
            {
                this.Port.Open();
                IModbusMaster master = ModbusSerialMaster.CreateRtu(this.Port);
                // The write is addressed to the current ID and ID is not updated, so later calls
                // on this instance still use the old address.
                master.WriteSingleRegister(this.ID, MBID, id);
                this.Port.Close();
            }
            catch
            {
                if (this.Port.IsOpen)
                    this.Port.Close();
                throw;
            }
        }

        public void SetSniffMode(bool mode)
        {
            // A null worker disables progress reporting.
            FilesRW rw = new FilesRW(ConfigFileType.DevconFile, null);
            byte[] file = rw.ReadFile();
            string fileText = System.Text.Encoding.ASCII.GetString(file);

            // Every occurrence is replaced, so with mode true Type=0 becomes Type=1; if neither
            // text is present the file is written back unchanged.
            if (fileText.Contains("Type=0"))
                fileText = fileText.Replace("Type=0", "Type=" + (mode ? "1" : "0"));
            else if (fileText.Contains("Type=1"))
                fileText = fileText.Replace("Type=1", "Type=" + (mode ? "1" : "0"));

            // WriteFile pads an odd length with a space and rejects text over 1536 characters.
            rw.WriteFile(fileText);
        }
    }
}
