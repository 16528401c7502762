using System;
using Cognex.VisionPro3D;
using Xunit;

namespace Tests.VisionPro3D
{
    // Part 370's managed rigid transform, on which 219's robot pick and fixture rest: map, inverse, composition, angles.
    public class RigidTransformTests
    {
        [Fact]
        public void ARigidTransformAfterItsInverseGivesThePointBackAndKeepsItsAngles()
        {
            var angles = new Cog3DEulerPELVILIA(0.3, -0.4, 1.2);
            var rigid = new Cog3DTransformRigid(new Cog3DTransformRotation(angles), new Cog3DVect3(5, -2, 7));
            var point = new Cog3DVect3(1, 2, 3);

            var mapped = rigid.MapPoint(point);
            Assert.NotEqual(point.X, mapped.X, 6);

            var back = rigid.Inverse().Compose(rigid).MapPoint(point);
            Assert.Equal(point.X, back.X, 9);
            Assert.Equal(point.Y, back.Y, 9);
            Assert.Equal(point.Z, back.Z, 9);

            var again = new Cog3DTransformRotation(angles).GetEulerPELVILIA();
            Assert.Equal(new[] { 0.3, -0.4, 1.2 }, new[] { Math.Round(again.X, 9), Math.Round(again.Y, 9), Math.Round(again.Z, 9) });
        }
    }
}
