using Cognex.Telvaren.Data;
using Cognex.Telvaren.Data.Implementation;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Drawing.Implementation;
using Cognex.Telvaren.Geometry;
using Xunit;

namespace Tests.Telvaren
{
    public class TelvarenDataDrawingTests
    {
        [Fact]
        public void OneTimeBindingCopiesTheSourceOnce()
        {
            var target = new TelvarenDynamicValue<int>("Target", 0);
            var source = new TelvarenDynamicValue<int>("Source", 1);
            new TelvarenBinding(target, source, TelvarenBindingMode.OneTime);
            Assert.Equal(1, target.Value);

            source.Value = 2;
            Assert.Equal(1, target.Value);
        }

        [Fact]
        public void OneWayBindingFollowsTheSource()
        {
            var target = new TelvarenDynamicValue<int>("Target", 0);
            var source = new TelvarenDynamicValue<int>("Source", 1);
            new TelvarenBinding(target, source, TelvarenBindingMode.OneWay);

            source.Value = 2;
            Assert.Equal(2, target.Value);
        }

        [Fact]
        public void CollectionWithACrossReportsAndMovesItsLocation()
        {
            var cross = new TelvarenGraphicCross(null, null, new TelvarenVector2F(100, 50), 10, 20);
            var collection = new TelvarenGraphicCollection(null, null);
            ((ITelvarenGraphicCollection)collection).Add(cross);
            Assert.Equal(new TelvarenVector2F(100, 50), collection.Location);

            collection.Location = new TelvarenVector2F(110, 60);
            Assert.Equal(new TelvarenVector2F(110, 60), cross.Location);
        }
    }
}
