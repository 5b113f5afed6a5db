using System.Windows.Forms;

namespace IndyConfig_v4
{
    public partial class SRRTMenuPage : UserControl
    {
        public SRRTMenuPage()
        {
        }

        public void LoadSRRTInfo()
        {
        }

        public void SaveSRRTInfo()
        {
        }

        public bool CkeckSRRT()
        {
            return true;
        }

        public string GetSRRTFile()
        {
            return "";
        }

        public void LoadSRRTFile(string path)
        {
        }

        public void RefreshSensorsInfo()
        {
        }
    }
}
