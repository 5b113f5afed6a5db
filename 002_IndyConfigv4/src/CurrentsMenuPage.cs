using System.Windows.Forms;

namespace IndyConfig_v4
{
    public partial class CurrentsMenuPage : UserControl
    {
        private CANMenuPage.CheckBusyDelegate CheckParentBusy;

        public CurrentsMenuPage(CANMenuPage.CheckBusyDelegate deleg)
        {
            CheckParentBusy = deleg;
        }

        public bool IsBusy()
        {
            return false;
        }
    }
}
