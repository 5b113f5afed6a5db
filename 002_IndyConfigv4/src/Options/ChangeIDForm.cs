using System.Windows.Forms;

namespace IndyConfig_v4.Options
{
    public partial class ChangeIDForm : Form
    {
        public ChangeIDForm(string port, int timeout, byte id)
        {
        }
    }
}
