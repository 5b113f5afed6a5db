using System.Windows.Forms;

namespace IndyConfig_v4.Port
{
    public partial class PortForm : Form
    {
        public string PortName;
        public int ReadTimeOut;
        public byte ModbusID;

        public PortForm(string portName, int timeout, byte id)
        {
            PortName = portName;
            ReadTimeOut = timeout;
            ModbusID = id;
        }
    }
}
