using System.Collections.Generic;
using Cognex.VisionPro;
using Cognex.VisionPro.Exceptions;
using Cognex.VisionPro3D;
using Xunit;

namespace Tests.VisionPro3D
{
    // Part 368's 3D label graphic on part 267's vectors: which changes it reports, and which space names it takes.
    public class LabelGraphicTests
    {
        [Fact]
        public void MovingTheLabelReportsThePositionOnlyForARealMove()
        {
            var label = new Cog3DLabelGraphic { Position = new Cog3DVect3(1, 2, 3) };
            var changes = new List<long>();
            var geometryChanges = new List<long>();
            label.Changed += (s, e) => changes.Add(e.StateFlags);
            label.GeometryChanged += (s, e) => geometryChanges.Add(e.StateFlags);

            label.Position = new Cog3DVect3(1, 2, 3 + 1e-12);
            Assert.Empty(changes);

            label.Position = new Cog3DVect3(1, 2, 3) + new Cog3DVect3(0.5, 0, 0);
            Assert.Equal(new[] { Cog3DLabelGraphic.SfPosition }, changes);
            Assert.Equal(new[] { Cog3DLabelGraphic.SfPosition }, geometryChanges);
            Assert.Equal(1.5, label.Position.X);
        }

        [Fact]
        public void TheSelectedSpaceMustBeTheWorldOrAFullName()
        {
            var label = new Cog3DLabelGraphic();
            Assert.Equal(".", label.SelectedSpaceName3D);

            label.SelectedSpaceName3D = @"@\Fixture";
            Assert.Equal(@"@\Fixture", label.SelectedSpaceName3D);

            Assert.Throws<CogSpaceTreeInvalidNameSyntaxException>(() => label.SelectedSpaceName3D = "Fixture");
            Assert.Throws<CogSpaceTreeInvalidNameSyntaxException>(() => label.SelectedSpaceName3D = @"@\\Fixture");
            Assert.Equal(@"@\Fixture", label.SelectedSpaceName3D);
        }
    }
}
