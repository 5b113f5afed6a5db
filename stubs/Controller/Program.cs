// Stand-in for the controller device (the on-board controller that the configurator talks to), which is
// not to be had here. It answers as a Modbus RTU slave on a serial port at 19200 8N1, with the input and
// holding registers and the file memory that the program uses, and prints one line to stdout for every
// command it carries out, with its values.
//   Input registers (function 4): 2 firmware version (bytes swapped), 22 sniffing allowed, 100-177 the
//     sensors' values as floats, high word first.
//   Holding registers (function 6): 0 password (or the service code), 1 new password, 3 new Modbus id,
//     4 type of the file that follows, 5 and 6 clear impulse and time counters, 13-18 the clock's fields
//     and 7 to set it, 20 reboot (1504), 21 CAN listening on or off.
//   File memory (functions 20 and 21, file 1, record number = byte address): a 4096-byte block per file
//     type (length, CRC, text), the devcon block's Type=1 allowing the sniffer after a reboot, then the
//     sniffer's 1024 bytes of 26-byte records "IIIIIIII DDDDDDDDDDDDDDDD\n".
//
// Options: --port PATH (/tmp/ttyV1), --id N (1), --password N (1111), --version HEX (0510),
//          --can FILE (CAN frames for the sniffer, lines "ID DATA" in hex),
//          --values FILE (sensor values, lines like "A1=12.5").
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Ports;
using System.Text;
using Modbus.Utility;

namespace Controller
{
    class Program
    {
        const int ServiceCode = 1987;
        const int BlockSize = 4096;
        const int DevconBase = 4 * BlockSize;
        const int SnifferBase = 5 * BlockSize;
        const int SnifferSize = 1024;
        const int RecordSize = 26;
        const int RecordsPerBlock = SnifferSize / RecordSize;
        // How long the rest of a started frame may take to come, in milliseconds.
        const int FrameTimeout = 100;

        // The order of SensorsList.GetHumanNames(): sensor k has input registers 100 + 2k and 101 + 2k.
        static readonly string[] SensorNames = {
            "A0", "A1", "A2", "A3", "A4", "F1", "F2", "F3", "F4", "I1", "I2", "I3", "I4",
            "D1", "D2", "D3", "D4", "V1", "V2", "V3", "V4", "C1", "C2", "C3", "C4",
            "If1", "If2", "If3", "If4", "S1", "S2", "S3", "S4", "S5", "S6", "S7", "S8", "S9", "S10" };

        static SerialPort port;
        static byte id = 1;
        static ushort password = 1111;
        static ushort version = 0x0510;
        static ushort fileType;
        static readonly ushort[] clock = new ushort[6]; // registers 13-18
        static bool sniffAllowed;
        static bool listening;
        static readonly byte[] memory = new byte[SnifferBase + SnifferSize];
        static readonly Dictionary<int, ushort> inputRegisters = new Dictionary<int, ushort>();
        static readonly List<string> canFrames = new List<string>();
        static int nextCanFrame;

        class ModbusError : Exception
        {
            public readonly byte Code;

            public ModbusError(byte code)
            {
                Code = code;
            }
        }

        static int Main(string[] args)
        {
            string portName = "/tmp/ttyV1";
            try
            {
                for (int i = 0; i < args.Length; i++)
                {
                    string value = i + 1 < args.Length ? args[i + 1] : null;
                    if (value == null)
                        throw new ArgumentException("missing value for " + args[i]);
                    switch (args[i])
                    {
                        case "--port": portName = value; break;
                        case "--id": id = byte.Parse(value); break;
                        case "--password": password = ushort.Parse(value); break;
                        case "--version": version = ushort.Parse(value, NumberStyles.HexNumber); break;
                        case "--can": LoadCan(value); break;
                        case "--values": LoadValues(value); break;
                        default: throw new ArgumentException("unknown option " + args[i]);
                    }
                    i++;
                }
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("Controller: " + ex.Message);
                Console.Error.WriteLine("usage: Controller.exe [--port PATH] [--id N] [--password N] [--version HEX] [--can FILE] [--values FILE]");
                return 2;
            }

            // The firmware version is kept with its two bytes swapped.
            inputRegisters[2] = (ushort)((version << 8) | (version >> 8));
            sniffAllowed = ReadSniffPermission();

            port = new SerialPort(portName, 19200, Parity.None, 8, StopBits.One);
            port.Open();
            Say("ready on {0} at id {1}", portName, id);

            while (true)
            {
                byte[] frame = ReadFrame();
                if (frame == null || frame[0] != id)
                    continue;
                byte function = frame[1];
                byte[] data = new byte[frame.Length - 4];
                Array.Copy(frame, 2, data, 0, data.Length);
                byte[] reply;
                byte newId = 0;
                try
                {
                    reply = Handle(function, data, ref newId);
                }
                catch (ModbusError error)
                {
                    // A refused password has been told already.
                    if (function != 6 || Word(data, 0) != 0)
                        Say("exception {0} to function {1}", error.Code, function);
                    reply = new byte[] { (byte)(function | 0x80), error.Code };
                }
                Send(reply);
                if (newId != 0)
                    id = newId;
            }
        }

        static void Say(string format, params object[] args)
        {
            Console.Out.WriteLine(format, args);
            Console.Out.Flush();
        }

        static void LoadCan(string path)
        {
            foreach (string line in File.ReadAllLines(path))
            {
                string[] parts = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length == 0)
                    continue;
                if (parts.Length != 2 || parts[1].Length > 16)
                    throw new FormatException("bad CAN line: " + line);
                uint canId = uint.Parse(parts[0], NumberStyles.HexNumber);
                ulong.Parse(parts[1], NumberStyles.HexNumber);
                canFrames.Add(canId.ToString("X8") + " " + parts[1].ToUpperInvariant().PadRight(16, '0') + "\n");
            }
        }

        static void LoadValues(string path)
        {
            foreach (string line in File.ReadAllLines(path))
            {
                if (line.Trim().Length == 0)
                    continue;
                int eq = line.IndexOf('=');
                string name = eq < 0 ? line.Trim() : line.Substring(0, eq).Trim();
                int k = Array.FindIndex(SensorNames, n => string.Equals(n, name, StringComparison.OrdinalIgnoreCase));
                if (eq < 0 || k < 0)
                    throw new FormatException("bad value line: " + line);
                float value = float.Parse(line.Substring(eq + 1).Trim(), CultureInfo.InvariantCulture);
                uint bits = BitConverter.ToUInt32(BitConverter.GetBytes(value), 0);
                inputRegisters[100 + 2 * k] = (ushort)(bits >> 16);
                inputRegisters[101 + 2 * k] = (ushort)(bits & 0xFFFF);
            }
        }

        /// <summary>
        /// The stored devcon file (type 4: length, CRC, text) holds Type=1.
        /// </summary>
        static bool ReadSniffPermission()
        {
            int length = Math.Min((int)BitConverter.ToUInt16(memory, DevconBase), BlockSize - 4);
            return Encoding.ASCII.GetString(memory, DevconBase + 4, length).Contains("Type=1");
        }

        /// <summary>
        /// Reads one RTU frame by its function's known length and checks its CRC. A broken or unknown
        /// frame is drained up to the next pause and gives null, except an unknown function in a frame
        /// whose CRC holds, which gives the frame (answered with exception 1).
        /// </summary>
        static byte[] ReadFrame()
        {
            List<byte> frame = new List<byte>();
            port.ReadTimeout = SerialPort.InfiniteTimeout;
            frame.Add(ReadByte());
            port.ReadTimeout = FrameTimeout;
            try
            {
                frame.Add(ReadByte());
                int rest;
                switch (frame[1])
                {
                    case 4:
                    case 6:
                        rest = 4 + 2;
                        break;
                    case 20:
                    case 21:
                        frame.Add(ReadByte());
                        rest = frame[2] + 2;
                        break;
                    default:
                        Drain(frame);
                        rest = 0;
                        break;
                }
                for (int i = 0; i < rest; i++)
                    frame.Add(ReadByte());
            }
            catch (TimeoutException)
            {
                return null;
            }
            byte[] bytes = frame.ToArray();
            if (bytes.Length < 4)
                return null;
            byte[] crc = ModbusUtility.CalculateCrc(bytes, bytes.Length - 2);
            if (crc[0] != bytes[bytes.Length - 2] || crc[1] != bytes[bytes.Length - 1])
            {
                Drain(frame);
                return null;
            }
            return bytes;
        }

        static byte ReadByte()
        {
            byte[] one = new byte[1];
            while (port.Read(one, 0, 1) != 1)
            {
            }
            return one[0];
        }

        static void Drain(List<byte> frame)
        {
            try
            {
                while (true)
                    frame.Add(ReadByte());
            }
            catch (TimeoutException)
            {
            }
        }

        static void Send(byte[] pdu)
        {
            byte[] frame = new byte[pdu.Length + 3];
            frame[0] = id;
            Array.Copy(pdu, 0, frame, 1, pdu.Length);
            byte[] crc = ModbusUtility.CalculateCrc(frame, frame.Length - 2);
            frame[frame.Length - 2] = crc[0];
            frame[frame.Length - 1] = crc[1];
            port.Write(frame, 0, frame.Length);
        }

        static ushort Word(byte[] data, int offset)
        {
            return (ushort)((data[offset] << 8) | data[offset + 1]);
        }

        /// <summary>
        /// Carries out one request (function code and the bytes between it and the CRC) and gives the
        /// reply's PDU. A new Modbus id is handed back in newId, to take effect after the reply.
        /// </summary>
        static byte[] Handle(byte function, byte[] data, ref byte newId)
        {
            switch (function)
            {
                case 4: return ReadInputRegisters(Word(data, 0), Word(data, 2));
                case 6: return WriteRegister(Word(data, 0), Word(data, 2), ref newId);
                case 20: return ReadFileRecord(data);
                case 21: return WriteFileRecord(data);
                default: throw new ModbusError(1);
            }
        }

        static byte[] ReadInputRegisters(ushort start, ushort count)
        {
            if (count < 1 || count > 125)
                throw new ModbusError(3);
            if (start + count > 0x10000)
                throw new ModbusError(2);
            Say("read input registers {0} {1}", start, count);
            byte[] reply = new byte[2 + 2 * count];
            reply[0] = 4;
            reply[1] = (byte)(2 * count);
            for (int i = 0; i < count; i++)
            {
                ushort value;
                inputRegisters.TryGetValue(start + i, out value);
                if (start + i == 22)
                    value = (ushort)(sniffAllowed ? 1 : 0);
                reply[2 + 2 * i] = (byte)(value >> 8);
                reply[3 + 2 * i] = (byte)value;
            }
            return reply;
        }

        static byte[] WriteRegister(ushort register, ushort value, ref byte newId)
        {
            switch (register)
            {
                case 0:
                    if (value != password && value != ServiceCode)
                    {
                        Say("password refused {0}", value);
                        throw new ModbusError(3);
                    }
                    Say("password ok {0}", value);
                    break;
                case 1:
                    password = value;
                    Say("new password {0}", value);
                    break;
                case 3:
                    if (value < 1 || value > 247)
                        throw new ModbusError(3);
                    newId = (byte)value;
                    Say("new id {0}", value);
                    break;
                case 4:
                    fileType = value;
                    Say("file type {0}", value);
                    break;
                case 5:
                    Say("clear impulse counters");
                    break;
                case 6:
                    Say("clear time counters");
                    break;
                case 7:
                    Say("clock set {0:D4}-{1:D2}-{2:D2} {3:D2}:{4:D2}:{5:D2}",
                        clock[5] + 2000, clock[4], clock[3], clock[2], clock[1], clock[0]);
                    break;
                case 13: case 14: case 15: case 16: case 17: case 18:
                    clock[register - 13] = value;
                    Say("clock {0} {1}", new[] { "seconds", "minutes", "hours", "day", "month", "year" }[register - 13], value);
                    break;
                case 20:
                    if (value != 1504)
                        throw new ModbusError(3);
                    sniffAllowed = ReadSniffPermission();
                    listening = false;
                    Say("reboot (sniffing allowed: {0})", sniffAllowed ? "yes" : "no");
                    break;
                case 21:
                    if (value > 1)
                        throw new ModbusError(3);
                    listening = value == 1;
                    Say("can listening {0}", listening ? "on" : "off");
                    break;
                default:
                    throw new ModbusError(2);
            }
            return new byte[] { 6, (byte)(register >> 8), (byte)register, (byte)(value >> 8), (byte)value };
        }

        /// <summary>
        /// Checks the one sub-request (reference type 6, file 1, record number = byte address, record
        /// length in registers) and gives its byte address; byteCount is its length in bytes.
        /// </summary>
        static int FileAddress(byte[] data, out int byteCount)
        {
            if (data[1] != 6 || Word(data, 2) != 1)
                throw new ModbusError(2);
            int address = Word(data, 4);
            byteCount = 2 * Word(data, 6);
            if (address + byteCount > memory.Length)
                throw new ModbusError(2);
            return address;
        }

        static byte[] ReadFileRecord(byte[] data)
        {
            if (data[0] != 7)
                throw new ModbusError(3);
            int count;
            int address = FileAddress(data, out count);
            if (count < 2 || count > 2 * 124)
                throw new ModbusError(3);
            string frames = "";
            if (address == SnifferBase)
                frames = FillSniffer();
            Say("file read {0} {1} bytes{2}", address, count, frames);
            byte[] reply = new byte[4 + count];
            reply[0] = 20;
            reply[1] = (byte)(2 + count);
            reply[2] = (byte)(1 + count);
            reply[3] = 6;
            Array.Copy(memory, address, reply, 4, count);
            return reply;
        }

        static byte[] WriteFileRecord(byte[] data)
        {
            if (data[0] < 9)
                throw new ModbusError(3);
            int count;
            int address = FileAddress(data, out count);
            if (data[0] != 7 + count || count < 2)
                throw new ModbusError(3);
            Array.Copy(data, 8, memory, address, count);
            Say("file write {0} {1} bytes", address, count);
            byte[] reply = new byte[1 + data.Length];
            reply[0] = 21;
            Array.Copy(data, 0, reply, 1, data.Length);
            return reply;
        }

        /// <summary>
        /// Fills the sniffer block with the next CAN frames while listening, zeros after them; all
        /// zeros when not listening or when the --can file is used up.
        /// </summary>
        static string FillSniffer()
        {
            Array.Clear(memory, SnifferBase, SnifferSize);
            if (!listening)
                return "";
            int n = 0;
            for (; n < RecordsPerBlock && nextCanFrame < canFrames.Count; n++, nextCanFrame++)
                Encoding.ASCII.GetBytes(canFrames[nextCanFrame], 0, RecordSize, memory, SnifferBase + n * RecordSize);
            return String.Format(" ({0} can frames)", n);
        }
    }
}
