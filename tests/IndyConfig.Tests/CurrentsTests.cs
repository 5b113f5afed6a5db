/*
 * Starts the device with a values file and checks that ReadValues returns those values at the
 * positions of the matching sensor names.
 */
using System;
using IndyConfig_v4;
using Xunit;

namespace IndyConfig.Tests
{
    /// <summary>
    /// The current values page's register reading against the controller stand-in.
    /// </summary>
    public class CurrentsTests : IDisposable
    {
        /// <summary>
        /// Only A1, F2 and S10 are given, and every other value is expected to read back as 0.
        /// </summary>
        private readonly ControllerStandIn device = new ControllerStandIn("--values", TestSetup.WriteFile("A1=12.5\nF2=50\nS10=-0.25\n"));

        public void Dispose()
        {
            device.Dispose();
        }

        private static float ValueOf(float[] values, string key)
        {
            // Finds a value by the position of the localized name in GetHumanNames, so the values
            // array must follow that name order. A name not in the list gives index -1, and the
            // indexing throws.
            return values[Array.IndexOf(SensorsList.GetHumanNames(), LangManager.GetLocalString(key))];
        }

        [Fact]
        public void ValuesAreThoseTheControllerWasStartedWith()
        {
            float[] values = CurrentsMenuPage.ReadValues();
            Assert.Equal(39, values.Length);
            Assert.Equal(12.5f, ValueOf(values, "SA1"));
            Assert.Equal(50f, ValueOf(values, "SF2"));
            Assert.Equal(-0.25f, ValueOf(values, "SCAN10"));
            Assert.Equal(0f, ValueOf(values, "SA0"));
            Assert.Equal(0f, ValueOf(values, "SA2"));
        }

        [Fact]
        public void NoAnswerAtAnotherId()
        {
            IndyConfig_v4.Port.Port.PortID = 7;
            Exception noAnswer = Assert.Throws<Exception>(() => CurrentsMenuPage.ReadValues());
            Assert.Equal(LangManager.GetLocalString("NoAnswerError"), noAnswer.Message);
        }
    }
}
