using IndyConfig_v4;
using Xunit;

namespace IndyConfig.Tests
{
    /// <summary>
    /// File → Save writes the lists' INI texts and File → Open reads them back through IniFile (the INI
    /// stand-in): what comes back must write the same text again.
    /// </summary>
    public class IniFilesTests
    {
        public IniFilesTests()
        {
            TestSetup.DefaultLists();
        }

        [Fact]
        public void SensorsAndDevconFilesReadBackEqual()
        {
            AnalogSensor a1 = TestSetup.Sensor<AnalogSensor>("SA1");
            a1.InUse = true; a1.DeviceName = "ADC"; a1.DataFuncName = "Exp"; a1.PhysFuncName = "LAproc";
            a1.BottomLevel = 0; a1.TopLevel = 100.5f; a1.TableSize = 2;
            a1.ScaleX = new float[] { 0, 10 }; a1.ScaleY = new float[] { 0.5f, 200 };
            ImpulseSensor i1 = TestSetup.Sensor<ImpulseSensor>("SI1");
            i1.InUse = true; i1.DeviceName = "TIM"; i1.DataFuncName = "Exp"; i1.PhysFuncName = "Kproc"; i1.CoeffA = 1.5f; i1.CoeffB = -2;
            DiscreteSensor d2 = TestSetup.Sensor<DiscreteSensor>("SD2");
            d2.InUse = true; d2.DeviceName = "DIN"; d2.DataFuncName = "BFunc"; d2.PhysFuncName = "Dproc"; d2.NumLowLevel = 3; d2.NumHighLevel = 4;
            VirtualSensor v1 = TestSetup.Sensor<VirtualSensor>("SV1");
            v1.InUse = true; v1.Expression = "A1+F1*2";
            CounterSensor c1 = TestSetup.Sensor<CounterSensor>("SC1");
            c1.InUse = true; c1.Event = "D1";
            CANSensor s3 = TestSetup.Sensor<CANSensor>("SCAN3");
            s3.InUse = true; s3.DeviceName = "CAN"; s3.DataFuncName = "Exp"; s3.PhysFuncName = "LAproc";
            s3.PGN = 0xFEF1; s3.Pos = 1; s3.Len = 2; s3.Coeff = 0.5f; s3.Offset = -40; s3.Tout = 1000;

            string sensors = SensorsList.GetSensorsFile();
            string devcon = SensorsList.GetDevconFile();
            Assert.Contains("3=0000FEF1;2;1;1000", devcon);

            TestSetup.DefaultLists();
            SensorsList.LoadSensorsFile(TestSetup.WriteFile(sensors));
            SensorsList.LoadDevconFile(TestSetup.WriteFile(devcon));

            Assert.Equal(sensors, SensorsList.GetSensorsFile());
            Assert.Equal(devcon, SensorsList.GetDevconFile());
            Assert.True(TestSetup.Sensor<DiscreteSensor>("SD2").IsButton);
        }

        /// <summary>
        /// Write refuses firmware older than 05.00 only when a CAN sensor is in use.
        /// </summary>
        [Fact]
        public void CANPresenceCountsOnlySensorsInUse()
        {
            Assert.False(SensorsList.IsCANPresence());
            CANSensor s1 = TestSetup.Sensor<CANSensor>("SCAN1");
            s1.InUse = true; s1.DeviceName = "CAN"; s1.DataFuncName = "Exp"; s1.PhysFuncName = "LAproc";
            s1.PGN = 0xFEEE; s1.Pos = 0; s1.Len = 1; s1.Coeff = 1; s1.Offset = -40; s1.Tout = 1000;
            Assert.True(SensorsList.IsCANPresence());
        }

        [Fact]
        public void SlotsFileReadsBackEqual()
        {
            Slot s0 = SlotsList.Slots[0];
            s0.InUse = true; s0.Type = SlotType.REGULAR; s0.Header = "Speed"; s0.Scale = "km/h"; s0.SlotIconNumber = 11;
            s0.SensorName1 = "A1"; s0.SensorName2 = "F2"; s0.SensorsOperation = "-";
            Slot s3 = SlotsList.Slots[3];
            s3.InUse = true; s3.Type = SlotType.REGULAR; s3.Header = "Fuel"; s3.Scale = "l"; s3.SlotIconNumber = 4;
            s3.SensorName1 = "S1"; s3.SensorName2 = ""; s3.SensorsOperation = "+";
            SlotsList.Slots[5].SetClock();
            string slots = SlotsList.GetSlotsFile();

            TestSetup.DefaultLists();
            SlotsList.LoadSlotsFile(TestSetup.WriteFile(slots));

            Assert.Equal(slots, SlotsList.GetSlotsFile());
            Assert.Equal(SlotType.CLOCK, SlotsList.Slots[5].Type);
            Assert.False(SlotsList.Slots[1].InUse);
        }

        /// <summary>
        /// A slot whose SC holds one sensor has no second one, in a fresh slot and in one that had two.
        /// </summary>
        [Fact]
        public void SlotOfOneSensorHasNoSecond()
        {
            SensorsList.SetSensorState(LangManager.GetLocalString("SA1"), true);
            SensorsList.SetSensorState(LangManager.GetLocalString("SF2"), true);
            string one = "[ST0]\r\nHD=Speed\r\nMI=1\r\nSC=A1\r\nVL=km/h\r\n";
            SlotsList.LoadSlotsFile(TestSetup.WriteFile(one));
            SlotsList.Slots[0].CheckSlot();

            SlotsList.LoadSlotsFile(TestSetup.WriteFile(one.Replace("SC=A1", "SC=A1-F2")));
            SlotsList.LoadSlotsFile(TestSetup.WriteFile(one));
            Assert.Equal(one, SlotsList.Slots[0].GetSlotText());
        }

        [Fact]
        public void EventsAndMessagesFilesReadBackEqual()
        {
            RecordsList.AddMessage("Low fuel");
            RecordsList.AddMessage("Оil pressure");
            EventsList.AddEvent(new Event { Expression = "A1}10.5", Reaction = "WRITE_LOG", MessageNum = 2, Mult = 0 });
            EventsList.AddEvent(new Event { Expression = "D1{0", Reaction = "SetOut_1", MessageNum = 0, Mult = 1 });
            string events = EventsList.GetEventsFile();
            string messages = RecordsList.GetMessagesFile();

            TestSetup.DefaultLists();
            EventsList.LoadEventsFile(TestSetup.WriteFile(events));
            RecordsList.LoadMessagesFile(TestSetup.WriteFile(messages));

            Assert.Equal(events, EventsList.GetEventsFile());
            Assert.Equal(messages, RecordsList.GetMessagesFile());
        }

        [Fact]
        public void ReadersRejectBadValues()
        {
            // A calibration table of one point: the analog sensor is cleared, the next one still loads.
            SensorsList.LoadSensorsFile(TestSetup.WriteFile(
                "[A1]\r\nD=ADC\r\nDF=Exp\r\nPF=LAproc\r\nDd=1;0;\r\nPd=1;0;10;0;0;\r\nOD=1\r\n" +
                "[V1]\r\nDd=A2*2\r\nOD=1\r\n"));
            Assert.False(TestSetup.Sensor<AnalogSensor>("SA1").InUse);
            Assert.True(TestSetup.Sensor<VirtualSensor>("SV1").InUse);

            // A CAN line with three fields leaves that CAN sensor off; a CAN sensor of sensors.ini whose line is
            // missing stays on with what sensors.ini gave it.
            SensorsList.LoadSensorsFile(TestSetup.WriteFile("[S2]\r\nD=CAN\r\nDF=Exp\r\nPF=LAproc\r\nDd=1;1;\r\nPd=0;4294967295;0.5;-40;\r\nOD=1\r\n"));
            SensorsList.LoadDevconFile(TestSetup.WriteFile("[CAN]\r\nNum=1\r\nType=0\r\n1=0000FEF1;2;1\r\n"));
            Assert.False(TestSetup.Sensor<CANSensor>("SCAN1").InUse);
            CANSensor s2 = TestSetup.Sensor<CANSensor>("SCAN2");
            Assert.True(s2.InUse);
            Assert.Equal(-40f, s2.Offset);
            Assert.Equal("LAproc", s2.PhysFuncName);

            // A header longer than 12 characters: the slot is not used.
            SlotsList.LoadSlotsFile(TestSetup.WriteFile("[ST0]\r\nHD=A very long header\r\nMI=1\r\nSC=A0\r\nVL=x\r\n"));
            Assert.False(SlotsList.Slots[0].InUse);

            // An event without a condition is skipped.
            EventsList.LoadEventsFile(TestSetup.WriteFile(
                "[Number]\r\nval=2\r\n[0]\r\nCon=\r\nE=BL_on\r\nMes=0\r\nM=0\r\n[1]\r\nCon=A1}5\r\nE=BL_off\r\nMes=0\r\nM=1\r\n"));
            Assert.Equal(1, EventsList.GetEventsDesc().Length);

            // A count that is not a number leaves the messages empty.
            RecordsList.LoadMessagesFile(TestSetup.WriteFile("[NUMBER]\r\nval=x\r\n[MESSAGE]\r\n1=Low fuel\r\n"));
            Assert.Empty(RecordsList.GetMessages());
        }
    }
}
