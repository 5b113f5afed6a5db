using System.Globalization;
using System.Threading;
using IndyConfig_v4;
using Xunit;

namespace IndyConfig.Tests
{
    /// <summary>
    /// The event dialog builds the Event that the Events tab adds: the condition typed as the grid shows
    /// it must reach the controller's file with "}", "{" and a dot.
    /// </summary>
    public class EventsTests
    {
        public EventsTests()
        {
            TestSetup.DefaultLists();
        }

        [Fact]
        public void AddedEventIsWrittenInStoredForm()
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            // A comma as the decimal separator, so the dot in the file comes from the dialog.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("ru-RU");
            try
            {
                RecordsList.AddMessage("Low fuel");
                RecordsList.AddMessage("Oil pressure");
                IndyConfig_v4.Record oil = RecordsList.GetMessages()[1];
                string error;

                Event log = EventConfig.MakeEvent("A1>=10,5", LangManager.GetLocalString("PEventsAddRecord"), 1, oil, out error);
                EventsList.AddEvent(log);
                // A reaction other than the archive record stores message 0, whatever is chosen.
                Event set = EventConfig.MakeEvent("D1<=0,25", LangManager.GetLocalString("PEventsSet1"), 0, oil, out error);
                EventsList.AddEvent(set);

                Assert.Equal("[Number]\r\nval=2\r\n" +
                    "[0]\r\nCon=A1}10.5\r\nE=WRITE_LOG\r\nMes=2\r\nM=1\r\n" +
                    "[1]\r\nCon=D1{0.25\r\nE=SetOut_1\r\nMes=0\r\nM=0\r\n", EventsList.GetEventsFile());
                Assert.Contains("2=Oil pressure\r\n", RecordsList.GetMessagesFile());
                Assert.Equal("A1>=10,5", EventsList.GetEventsDesc()[0].Expression);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void MissingValuesAreRefused()
        {
            string archive = LangManager.GetLocalString("PEventsAddRecord");
            RecordsList.AddMessage("Low fuel");
            string error;

            Assert.Null(EventConfig.MakeEvent(" ", archive, 0, RecordsList.GetMessages()[0], out error));
            Assert.Equal("PEventsErrCond", error);
            Assert.Null(EventConfig.MakeEvent("A1}5", null, 0, null, out error));
            Assert.Equal("PEventsErrReact", error);
            Assert.Null(EventConfig.MakeEvent("A1}5", archive, 0, null, out error));
            Assert.Equal("PEventsErrMes", error);
        }
    }
}
