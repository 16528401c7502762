using Cognex.Designer.Implementation;
using Xunit;

namespace Tests.ComponentRegister
{
    public class AccessibilityRuleTests
    {
        // A component's zone is reached from its own zone, and from another only once a rule lets that zone in (the
        // web initialization registers such rules between the default zone and the web monitor's).
        [Fact]
        public void ARegisteredRuleLetsTheAccessingZoneIn()
        {
            var register = new Cognex.Designer.Implementation.ComponentRegister();
            Assert.True(register.IsAccessible("Vision", "vision"));
            Assert.False(register.IsAccessible("WebMonitor", "Main"));

            register.RegisterAccesibilityRule("WebMonitor", "Main");

            Assert.True(register.IsAccessible("webmonitor", "MAIN"));
            Assert.False(register.IsAccessible("Main", "WebMonitor"));
        }
    }
}
