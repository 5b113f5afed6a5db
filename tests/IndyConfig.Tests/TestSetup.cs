using System;
using System.IO;
using System.Reflection;
using System.Text;
using IndyConfig_v4;
using Xunit;

// The program keeps its lists in static classes, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace IndyConfig.Tests
{
    /// <summary>
    /// Puts the static lists into the state the program starts with when no saved XML exists, without
    /// the warning boxes that the XML loaders show.
    /// </summary>
    internal static class TestSetup
    {
        public static void DefaultLists()
        {
            Invoke(typeof(SensorsList), "LoadDefaultSensors");
            Invoke(typeof(SlotsList), "LoadDefaultSlots");
            EventsList.LoadEventsFile(WriteFile(""));
            RecordsList.LoadMessagesFile(WriteFile(""));
        }

        /// <summary>
        /// Writes text as the program's Save does (Encoding.Default) into a new temporary file.
        /// </summary>
        public static string WriteFile(string text)
        {
            string path = Path.GetTempFileName();
            File.WriteAllText(path, text, Encoding.Default);
            return path;
        }

        public static T Sensor<T>(string key) where T : Sensor
        {
            return (T)SensorsList.GetSensorByHumanName(LangManager.GetLocalString(key));
        }

        /// <summary>
        /// The Options that the program's GetOptions builds from the current port settings.
        /// </summary>
        public static IndyConfig_v4.Options.Options DeviceOptions()
        {
            return new IndyConfig_v4.Options.Options(IndyConfig_v4.Port.Port.PortName, IndyConfig_v4.Port.Port.PortTimeout, IndyConfig_v4.Port.Port.PortID);
        }

        private static void Invoke(Type type, string method)
        {
            type.GetMethod(method, BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
        }
    }
}
