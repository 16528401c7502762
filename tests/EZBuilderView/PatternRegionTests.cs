using Cognex.InSight;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.EZBuilderView.Tools;
using Cognex.InSight.Graphic;
using Xunit;

namespace Tests.EZBuilderView
{
    public class PatternRegionTests
    {
        private static SolmetorDisplayableRegion Region(double row, double column, float height, float width)
        {
            return new SolmetorDisplayableRegion(new SolmetorGraphicRegion(SolmetorCellLocation.Invalid, new SolmetorImageLocation(row, column), height, width, 0, 0, string.Empty));
        }

        /// <summary>A model edited to be wider than the search region, overhanging it on both sides, ends inside the search region.</summary>
        [Fact]
        public void SearchRegionCoversAModelOverhangingBothSides()
        {
            var search = Region(100, 100, 50, 50);
            var model = Region(110, 90, 20, 80);

            PatMaxPatternLocation.AdjustSearchAndModelRegions(search, model, model);

            Assert.True(search.BoundingBox.Left <= model.BoundingBox.Left, "left: search " + search.BoundingBox + ", model " + model.BoundingBox);
            Assert.True(search.BoundingBox.Right >= model.BoundingBox.Right, "right: search " + search.BoundingBox + ", model " + model.BoundingBox);
        }
    }
}
