using System.Collections.Generic;
using System.Linq;
using Cognex.Diff.UI;
using DiffMatchPatch;
using Xunit;
using Action = Cognex.Diff.UI.ReflectionRecord.ReflectionRecordDiffAction;

namespace Tests.ProjectDiff
{
    public class ProjectDiffTests
    {
        public class Block { public string Name { get; set; } public double Gain { get; set; } public List<int> Points { get; set; } }

        [Fact]
        public void DiffsFilesByLineAndBlocksByTheirPropertyTrees()
        {
            List<Diff> lines = new diff_match_patch().diff_lineMode("a\nb\nc\n", "a\nx\nc\n");
            Assert.Equal(new[] { "EQUAL a\n", "DELETE b\n", "INSERT x\n", "EQUAL c\n" }, lines.Select(d => d.operation + " " + d.text));

            var left = new ReflectionRecord("B", new Block { Name = "a", Gain = 1, Points = new List<int> { 1, 2 } }, true, null, true, null);
            var right = new ReflectionRecord("B", new Block { Name = "a", Gain = 2, Points = new List<int> { 1, 2, 3 } }, true, null, false, null);
            ReflectionRecord.Diff(left, right);
            Assert.True(left.ChangeBelow);
            Assert.Equal(new[] { "Gain = 1 ValueChanged", "Name = a Equal", "Points = System.Collections.Generic.List`1[System.Int32] Unequal" },
                left.Nodes.Select(n => n.Text + " " + n.DiffAction));
            Assert.Equal(Action.ItemAdded, right.Nodes[2].Nodes[2].DiffAction);
        }
    }
}
