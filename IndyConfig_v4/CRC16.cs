namespace CRC16
{
    /// <summary>
    /// CRC of the configuration files' header, the same CRC-16/Modbus that the controller computes.
    /// </summary>
    public static class CRC16
    {
        /// <summary>
        /// CRC-16/Modbus (reflected polynomial 0xA001) over the first length bytes of data, starting
        /// from init (0xFFFF for the standard check value).
        /// </summary>
        public static ushort GetCRC16(byte[] data, int length, ushort init)
        {
            ushort crc = init;
            for (int i = 0; i < length; i++)
            {
                crc ^= data[i];
                for (int bit = 0; bit < 8; bit++)
                {
                    if ((crc & 0x0001) != 0)
                        crc = (ushort)((crc >> 1) ^ 0xA001);
                    else
                        crc = (ushort)(crc >> 1);
                }
            }
            return crc;
        }
    }
}
