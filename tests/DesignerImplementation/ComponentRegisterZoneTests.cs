using Cognex.Designer.Implementation;
using Xunit;

namespace Tests.DesignerImplementation
{
    /// <summary>200's register zones, as the camera IDE's runtime (042's ISRuntime) sets them up: a rule lets one zone reach
    /// another's components, in that direction only.</summary>
    public class ComponentRegisterZoneTests
    {
        [Fact]
        public void RuleLetsOneZoneReachAnotherOneWay()
        {
            var register = new ComponentRegister { DefaultZone = "Main" };
            Assert.False(register.IsAccessible("ZoneA", "Main"));
            register.RegisterAccesibilityRule(register.DefaultZone, "ZoneA");
            Assert.True(register.IsAccessible("ZoneA", "Main"));
            Assert.False(register.IsAccessible("Main", "ZoneA"));
            Assert.True(register.IsAccessible(null, "ZoneA"));
        }
    }
}
