using Cognex.InSight;
using Cognex.InSight.Sensor;
using Xunit;

namespace Tests.InSight
{
    public class SolmetorUserCollectionTests
    {
        // Part 361: the admin user added again replaces the one held, as another user of the same name does.
        [Fact]
        public void AdminAddedAgainReplacesTheHeldOne()
        {
            var users = new SolmetorUserCollection();
            users.Add(new SolmetorUser("admin", "", SolmetorInSightSecurityAccess.Full, true, true, true));
            users.Add(new SolmetorUser("operator", "", SolmetorInSightSecurityAccess.Protected, true, false, true));
            users.Add(new SolmetorUser("admin", "new", SolmetorInSightSecurityAccess.Full, true, true, true));
            Assert.Equal(2, users.Count);
            Assert.Equal("new", users["admin"].Password);
        }
    }
}
