using System;
using Cognex.VisionPro;
using Cognex.VisionPro3D;
using Xunit;

namespace Tests.VisionPro3D
{
    // Part 370's managed rigid transform and 3D space tree, on which 219's robot pick and fixture and 267's cross-section
    // profiles rest: map, inverse, composition, angles; transforms between spaces of different branches.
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

        [Fact]
        public void TheSpaceTreeMapsBetweenBranchesThroughTheirCommonParentAndRefusesADuplicate()
        {
            var identity = new Cog3DTransformRotation();
            var tree = new Cog3DCoordinateSpaceTree();
            tree.AddSpace("@", "Sensor", new Cog3DTransformRigid(identity, new Cog3DVect3(5, 0, 0)), CogAddSpaceConstants.DuplicateIsError);
            tree.AddSpace("@", "Stage", new Cog3DTransformRigid(identity, new Cog3DVect3(0, 2, 0)), CogAddSpaceConstants.DuplicateIsError);
            tree.AddSpace("Sensor", "Tool", new Cog3DTransformRigid(identity, new Cog3DVect3(0, 0, 1)), CogAddSpaceConstants.DuplicateIsError);

            var stageFromTool = tree.GetTransform("@\\Stage", "@\\Sensor\\Tool").MapPoint(new Cog3DVect3(1, 1, 1));
            Assert.Equal(new[] { 6.0, -1.0, 2.0 }, new[] { Math.Round(stageFromTool.X, 9), Math.Round(stageFromTool.Y, 9), Math.Round(stageFromTool.Z, 9) });

            Assert.Throws<Cog3DException>(() => tree.AddSpace("@", "Stage", new Cog3DTransformRigid(), CogAddSpaceConstants.DuplicateIsError));
            Assert.Throws<Cog3DException>(() => tree.GetTransform("@", "NoSuchSpace"));
        }
    }
}
