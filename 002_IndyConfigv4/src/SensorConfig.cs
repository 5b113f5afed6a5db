using System.Windows.Forms;

namespace IndyConfig_v4
{
    public partial class SensorConfig : Form
    {
        /// <summary>
        /// Конфигурация датчика
        /// </summary>
        public Sensor sensor;

        public SensorConfig(AnalogSensor s) { }
        public SensorConfig(FreqSensor s) { }
        public SensorConfig(InterfaceSensor s) { }
        public SensorConfig(ImpulseSensor s) { }
        public SensorConfig(DiscreteSensor s) { }
        public SensorConfig(VirtualSensor s) { }
        public SensorConfig(CounterSensor s) { }
    }
}
