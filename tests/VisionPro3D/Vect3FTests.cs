using Cognex.VisionPro3D;
using Xunit;

namespace Tests.VisionPro3D
{
    // Part 370's single-precision 3D vector: its products, distance and tolerant equality.
    public class Vect3FTests
    {
        [Fact]
        public void ProductsAndDistanceFollowTheRightHandedAxes()
        {
            var x = new Cog3DVect3F(1, 0, 0);
            var y = new Cog3DVect3F(0, 1, 0);
            Assert.True(x.ComputeCrossProduct(y) == new Cog3DVect3F(0, 0, 1));
            Assert.True(y.ComputeCrossProduct(x) == new Cog3DVect3F(0, 0, -1));
            Assert.Equal(32f, new Cog3DVect3F(1, 2, 3).ComputeDotProduct(new Cog3DVect3F(4, 5, 6)));
            Assert.Equal(5f, new Cog3DVect3F(3, 4, 0).ComputeDistance(new Cog3DVect3F(0, 0, 0)));
            Assert.True(new Cog3DVect3F(1, 2, 3) == new Cog3DVect3F(1, 2, 3.000001f));
            Assert.False(new Cog3DVect3F(1, 2, 3) == new Cog3DVect3F(1, 2, 3.001f));
        }
    }
}
