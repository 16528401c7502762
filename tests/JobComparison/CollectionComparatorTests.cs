using System.Collections;
using Cognex.InSight.Job.Comparison.Common;
using Xunit;

namespace Tests.JobComparison
{
    public class CollectionComparatorTests
    {
        /// <summary>Two collections of the same count, one holding a null where the other holds another element.</summary>
        [Fact]
        public void ANullElementMakesCollectionsUnequal()
        {
            Assert.False(CollectionComparator.AreEqual(new ArrayList { null, 1 }, new ArrayList { 1, 2 }));
            Assert.True(CollectionComparator.AreEqual(new ArrayList { null, 1 }, new ArrayList { null, 1 }));
        }
    }
}
