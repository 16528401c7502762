using Cognex.InSight.Controls.Display.Protocols;
using Xunit;

namespace Tests.DisplayProtocols
{
    public class ProfinetStationNameTests
    {
        /// <summary>The station name rule of the PROFINET settings (part 332): dotted labels are taken,
        /// a name in the form of an IP address is refused.</summary>
        [Fact]
        public void StationNameRefusesAnIpAddress()
        {
            var controller = new ProfinetSettingsController(null);
            Assert.True(controller.ValidateStationName("cam-1.line2"));
            Assert.False(controller.ValidateStationName("192.168.0.1"));
            Assert.True(controller.ValidateStationName("192.168.0.x1"));
            Assert.False(controller.ValidateStationName("port-123"));
            Assert.True(controller.ValidateStationName("port-12a"));
            Assert.False(controller.ValidateStationName("port-1_2"));
        }

        /// <summary>The dialog's own controller: a "port-" label takes only lower-case letters, digits
        /// and hyphens.</summary>
        [Fact]
        public void PortLabelTakesOnlyLowerCaseLettersAndDigits()
        {
            var controller = new SolmetorProfinetSettingsController(null);
            Assert.True(controller.ValidateStationName("port-12a"));
            Assert.False(controller.ValidateStationName("port-AB"));
        }
    }
}
