using System.Linq;
using Cognex.Designer.Remote.Editor.Javascript;
using Xunit;

namespace Tests.RemoteEditor
{
    public class JavaScriptTypeProviderTests
    {
        [Fact]
        public void HistoryCanBeWalkedWhileATypeIsUsed()
        {
            var provider = new JavaScriptTypeProvider();
            provider.HistoryEnque(typeof(int));
            provider.HistoryEnque(typeof(string));

            foreach (var type in provider.History)
            {
                provider.HistoryEnque(typeof(double));
            }

            Assert.Equal(new[] { typeof(double), typeof(string), typeof(int) }, provider.History.ToArray());
        }
    }
}
