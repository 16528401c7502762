using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.VisionPro.Implementation;
using Xunit;

namespace Tests.Tags
{
    public class StandardTagTests
    {
        public class Settings : ApplicationComponent
        {
            public int? Limit { get; set; }
        }

        // A tag over a property of a nullable type takes a value of the underlying type.
        [Fact]
        public void ATagOverANullablePropertyTakesTheValueSet()
        {
            var settings = new Settings();
            var tag = new StandardTag(settings, nameof(Settings.Limit));

            tag.SetValue(5);

            Assert.Equal(5, settings.Limit);
        }
    }
}
