using Cognex.InSight.Sensor;
using Xunit;

namespace Tests.InSight
{
    // Part 361: the core's internal IsBasedOn7000Series (read by the display's I/O module names) counts the 7000 G2
    // series as a 7000 series, as the public extension of the same name does.
    public class SolmetorHostExtensionsTests
    {
        [Fact]
        public void G2SeriesIsBasedOn7000Series()
        {
            var isBasedOn7000Series = typeof(SolmetorHostSubtypeExtensions).Assembly
                .GetType("Cognex.InSight.Sensor.SolmetorHostExtensions", true)
                .GetMethod("IsBasedOn7000Series");

            Assert.True(SolmetorHostSubtypeExtensions.IsBasedOn7000Series(SolmetorHostSubtype.InSight7000G2Series));
            Assert.True((bool)isBasedOn7000Series.Invoke(null, new object[] { SolmetorHostSubtype.InSight7000G2Series }));
        }
    }
}
