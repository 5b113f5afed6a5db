using System.Windows.Forms;

namespace IndyConfig_v4.Options
{
    public partial class ChangePassForm : Form
    {
        public ChangePassForm(string port, int timeout, byte id)
        {
        }
    }
}
