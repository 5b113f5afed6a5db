// Stand-in for the Modbus library that the program uses (namespaces Modbus, Modbus.Device and
// Modbus.Utility); no such package is served. Only the members that the program calls are here:
// an RTU master on a SerialPort with functions 4 (read input registers), 6 (write single register),
// 20 (read file record) and 21 (write file record), and the exception that a slave's exception
// reply raises. Frames carry a CRC-16/Modbus, low byte first.
using System;
using System.IO;
using System.IO.Ports;

namespace Modbus
{
    /// <summary>
    /// A slave answered with an exception reply (function code with bit 7 set).
    /// </summary>
    public class SlaveException : Exception
    {
        public SlaveException(byte functionCode, byte slaveExceptionCode)
            : base(String.Format("Function code: {0}. Exception code: {1}.", functionCode, slaveExceptionCode))
        {
            FunctionCode = functionCode;
            SlaveExceptionCode = slaveExceptionCode;
        }

        public byte FunctionCode { get; private set; }

        public byte SlaveExceptionCode { get; private set; }
    }
}

namespace Modbus.Utility
{
    public static class ModbusUtility
    {
        /// <summary>
        /// CRC-16/Modbus (poly 0xA001 reflected, init 0xFFFF), returned low byte first as it is sent.
        /// </summary>
        public static byte[] CalculateCrc(byte[] data, int length)
        {
            ushort crc = 0xFFFF;
            for (int i = 0; i < length; i++)
            {
                crc ^= data[i];
                for (int bit = 0; bit < 8; bit++)
                    crc = (crc & 1) != 0 ? (ushort)((crc >> 1) ^ 0xA001) : (ushort)(crc >> 1);
            }
            return new byte[] { (byte)(crc & 0xFF), (byte)(crc >> 8) };
        }

        public static byte[] CalculateCrc(byte[] data)
        {
            return CalculateCrc(data, data.Length);
        }
    }
}

namespace Modbus.Device
{
    using Modbus.Utility;

    public interface IModbusMaster : IDisposable
    {
        void WriteSingleRegister(byte slaveAddress, ushort registerAddress, ushort value);

        ushort[] ReadInputRegisters(byte slaveAddress, ushort startAddress, ushort numberOfPoints);
    }

    public interface IModbusSerialMaster : IModbusMaster
    {
        /// <summary>
        /// Reads byteCount bytes of file 1 from byte address 'address' (function 20, reference type 6).
        /// </summary>
        byte[] ReadFile(byte slaveAddress, ushort address, ushort byteCount);

        /// <summary>
        /// Writes byteCount bytes of data to file 1 at byte address 'address' (function 21); an odd count
        /// is padded with a zero byte to whole registers.
        /// </summary>
        void WriteFile(byte slaveAddress, ushort address, ushort byteCount, byte[] data);
    }

    public class ModbusSerialMaster : IModbusSerialMaster
    {
        private const byte ReadInputRegistersFunction = 4;
        private const byte WriteSingleRegisterFunction = 6;
        private const byte ReadFileRecordFunction = 20;
        private const byte WriteFileRecordFunction = 21;
        private const byte ReferenceType = 6;
        private const ushort FileNumber = 1;

        private readonly SerialPort port;

        private ModbusSerialMaster(SerialPort port)
        {
            this.port = port;
        }

        public static ModbusSerialMaster CreateRtu(SerialPort serialPort)
        {
            if (serialPort == null)
                throw new ArgumentNullException("serialPort");
            return new ModbusSerialMaster(serialPort);
        }

        public void WriteSingleRegister(byte slaveAddress, ushort registerAddress, ushort value)
        {
            byte[] pdu = { WriteSingleRegisterFunction, Hi(registerAddress), Lo(registerAddress), Hi(value), Lo(value) };
            byte[] reply = Transact(slaveAddress, pdu);
            if (reply.Length != 5 || reply[1] != pdu[1] || reply[2] != pdu[2] || reply[3] != pdu[3] || reply[4] != pdu[4])
                throw new IOException("Response to write single register does not echo the request.");
        }

        public ushort[] ReadInputRegisters(byte slaveAddress, ushort startAddress, ushort numberOfPoints)
        {
            byte[] pdu = { ReadInputRegistersFunction, Hi(startAddress), Lo(startAddress), Hi(numberOfPoints), Lo(numberOfPoints) };
            byte[] reply = Transact(slaveAddress, pdu);
            if (reply.Length < 2 || reply[1] != numberOfPoints * 2 || reply.Length != 2 + numberOfPoints * 2)
                throw new IOException("Unexpected register count in response.");
            ushort[] registers = new ushort[numberOfPoints];
            for (int i = 0; i < numberOfPoints; i++)
                registers[i] = (ushort)((reply[2 + i * 2] << 8) | reply[3 + i * 2]);
            return registers;
        }

        public byte[] ReadFile(byte slaveAddress, ushort address, ushort byteCount)
        {
            ushort recordLength = (ushort)((byteCount + 1) / 2);
            byte[] pdu = { ReadFileRecordFunction, 7, ReferenceType, Hi(FileNumber), Lo(FileNumber),
                           Hi(address), Lo(address), Hi(recordLength), Lo(recordLength) };
            byte[] reply = Transact(slaveAddress, pdu);
            // function, response length, sub-response length, reference type, data
            if (reply.Length != 4 + recordLength * 2 || reply[3] != ReferenceType)
                throw new IOException("Unexpected file record response length.");
            byte[] data = new byte[byteCount];
            Array.Copy(reply, 4, data, 0, byteCount);
            return data;
        }

        public void WriteFile(byte slaveAddress, ushort address, ushort byteCount, byte[] data)
        {
            ushort recordLength = (ushort)((byteCount + 1) / 2);
            byte[] pdu = new byte[9 + recordLength * 2];
            pdu[0] = WriteFileRecordFunction;
            pdu[1] = (byte)(7 + recordLength * 2);
            pdu[2] = ReferenceType;
            pdu[3] = Hi(FileNumber);
            pdu[4] = Lo(FileNumber);
            pdu[5] = Hi(address);
            pdu[6] = Lo(address);
            pdu[7] = Hi(recordLength);
            pdu[8] = Lo(recordLength);
            Array.Copy(data, 0, pdu, 9, Math.Min(byteCount, data.Length));
            byte[] reply = Transact(slaveAddress, pdu);
            if (reply.Length != pdu.Length)
                throw new IOException("Response to write file record does not echo the request.");
            for (int i = 0; i < pdu.Length; i++)
                if (reply[i] != pdu[i])
                    throw new IOException("Response to write file record does not echo the request.");
        }

        public void Dispose()
        {
            // The port belongs to the caller, who closes it.
        }

        /// <summary>
        /// Sends one RTU frame (slave address, PDU, CRC) and returns the reply's PDU. An exception reply
        /// throws SlaveException; a port that does not answer throws its TimeoutException.
        /// </summary>
        private byte[] Transact(byte slaveAddress, byte[] pdu)
        {
            byte[] frame = new byte[pdu.Length + 3];
            frame[0] = slaveAddress;
            Array.Copy(pdu, 0, frame, 1, pdu.Length);
            byte[] crc = ModbusUtility.CalculateCrc(frame, pdu.Length + 1);
            frame[frame.Length - 2] = crc[0];
            frame[frame.Length - 1] = crc[1];

            port.DiscardInBuffer();
            port.Write(frame, 0, frame.Length);

            byte[] head = ReadExactly(2);
            byte function = head[1];
            int rest;
            byte[] lengthByte = null;
            if ((function & 0x80) != 0)
                rest = 1;
            else if (function == WriteSingleRegisterFunction)
                rest = 4;
            else
            {
                lengthByte = ReadExactly(1);
                rest = lengthByte[0];
            }
            byte[] body = ReadExactly(rest);
            byte[] crcIn = ReadExactly(2);

            int headerLength = lengthByte == null ? 2 : 3;
            byte[] reply = new byte[headerLength + rest];
            Array.Copy(head, reply, 2);
            if (lengthByte != null)
                reply[2] = lengthByte[0];
            Array.Copy(body, 0, reply, headerLength, rest);

            byte[] expected = ModbusUtility.CalculateCrc(reply);
            if (expected[0] != crcIn[0] || expected[1] != crcIn[1])
                throw new IOException("Checksum of the response is wrong.");
            if (reply[0] != slaveAddress)
                throw new IOException("Response from another slave.");
            if ((function & 0x80) != 0)
                throw new SlaveException((byte)(function & 0x7F), body[0]);
            if (function != pdu[0])
                throw new IOException("Response to another function.");

            byte[] result = new byte[reply.Length - 1];
            Array.Copy(reply, 1, result, 0, result.Length);
            return result;
        }

        private byte[] ReadExactly(int count)
        {
            byte[] buffer = new byte[count];
            int read = 0;
            while (read < count)
                read += port.Read(buffer, read, count - read);
            return buffer;
        }

        private static byte Hi(ushort value)
        {
            return (byte)(value >> 8);
        }

        private static byte Lo(ushort value)
        {
            return (byte)(value & 0xFF);
        }
    }
}
