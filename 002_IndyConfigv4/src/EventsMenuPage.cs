using System.Windows.Forms;

namespace IndyConfig_v4
{
    public partial class EventsMenuPage : UserControl
    {
        public EventsMenuPage()
        {
        }

        public void RefreshEventsInfo()
        {
        }
    }
}
