using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro.ToolBlock;
using Cognex.VisionPro.ToolGroup;
using Xunit;

namespace Tests.ToolGroup
{
    // Part 115: a script asked for access to the tools only still gets the tools' adapter class.
    public class CogScriptGenTests
    {
        [Fact]
        public void ToolsAccessWithoutInputsAccessEmitsTheToolsAdapter()
        {
            var block = new CogToolBlock();
            block.Tools.Add(new CogToolGroup { Name = "Group1" });
            var desc = new CogToolBlockScriptDescrition
            {
                language = CogScriptLanguageConstants.CSharp,
                options = CogScriptGenOptionConstants.AddAccessToTools,
            };

            string script = CogScriptGen.CreateScript(block, desc);

            Assert.Contains("class CollectionAdapterTools", script);
        }
    }
}
