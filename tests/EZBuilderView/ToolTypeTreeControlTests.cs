using System;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.EZBuilderView;
using Cognex.InSight.EZBuilderView.Palette;
using Cognex.InSight.EZBuilderView.Tools;
using Telerik.WinControls.UI;
using Xunit;

namespace Tests.EZBuilderView
{
    public class ToolTypeTreeControlTests
    {
        /// <summary>A subscriber of SelectedToolChanged reads the manager of the node just selected.</summary>
        [Fact]
        public void SelectedManagerIsTheNewOneWhenSelectedToolChangedFires()
        {
            var tree = (IToolTypeTreeControl)Activator.CreateInstance(typeof(ToolTypeTreeControl), true);
            var manager = new InspectEdgeLineFit();
            IEasyBuilderToolMgr seen = null;
            tree.SelectedToolChanged += (s, e) => seen = tree.SelectedManager;

            typeof(ToolTypeTreeControl).GetMethod("treeView_SelectedNodeChanged", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .Invoke(tree, new object[] { null, new RadTreeViewEventArgs(new RadTreeNode { Tag = manager }) });

            Assert.Same(manager, seen);
        }
    }
}
