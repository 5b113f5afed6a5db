/*
 * Declares numeric codes for configuration file kinds and for slot kinds.
 */
using System.Windows.Forms;

namespace IndyConfig_v4
{
    enum ConfigFileType
    {
        SensorsFile = 0,
        /// <summary>
        /// Values are explicit, so the listing order here differs from the numeric order.
        /// </summary>
        SlotsFile = 2,
        EventsFile = 1,
        MessagesFile = 3,
        DevconFile = 4,
        SnifferFile = 5
    }

    public enum SlotType
    {
        REGULAR = 0,
        CLOCK = 1,
        ARCHIVE = 2,
        SERVICE = 3
    }
}
