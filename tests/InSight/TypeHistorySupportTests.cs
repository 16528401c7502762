using System;
using Cognex.Designer.InSight.IDE.Exports;
using Xunit;

namespace Tests.InSight
{
    public class TypeHistorySupportTests
    {
        /// <summary>A type picked while the history is being listed moves to the front without breaking the listing.</summary>
        [Fact]
        public void TypesCanBeAddedWhileTheHistoryIsListed()
        {
            var support = new TypeHistorySupport();
            support.HistoryEnque(typeof(int));
            support.HistoryEnque(typeof(string));

            foreach (Type type in support.History)
            {
                support.HistoryEnque(typeof(double));
            }

            Assert.Equal(new[] { typeof(double), typeof(string), typeof(int) }, support.History);
        }
    }
}
