using System.Linq;
using Cognex.InSight;
using Cognex.InSight.Internal;
using Xunit;

namespace Tests.InSight
{
    public class SolmetorCellTagCollectionTests
    {
        /// <summary>A tag over A0:A2; the new tags A1 and A2 each cover part of it, and A1 splits it in two.</summary>
        [Fact]
        public void TwoNewTagsOverPartsOfOneTagLeaveOneTagPerCell()
        {
            var tags = new SolmetorCellTagCollection();
            tags.Add(new SolmetorCellTag(new SolmetorCellRange(0, 0, 3, 1)));
            var a1 = new SolmetorCellTag(new SolmetorCellRange(1, 0, 1, 1));
            var a2 = new SolmetorCellTag(new SolmetorCellRange(2, 0, 1, 1));
            var newTags = new SolmetorCellTagCollection();
            newTags.Add(a1);
            newTags.Add(a2);

            tags.ApplyNewTags(newTags);

            Assert.Equal(3, tags.Count);
            Assert.Same(a2, tags.Single(t => t.CellRange.Contains(2, 0)));
        }
    }
}
