// Stands in for the commercial WinForms control suite Telerik.WinControls: the split container, a Panel that
// lays its SplitPanels side by side (or one above the other), each sized by its SizeInfo.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.UI.Docking;

namespace Telerik.WinControls.UI
{

    public class SplitPanelSizeInfo
    {
        internal Action Changed;
        SplitPanelSizeMode sizeMode;
        Size absoluteSize;
        SizeF autoSizeScale;
        public SplitPanelSizeMode SizeMode { get => sizeMode; set { sizeMode = value; Changed?.Invoke(); } }
        public Size AbsoluteSize { get => absoluteSize; set { absoluteSize = value; Changed?.Invoke(); } }
        public SizeF AutoSizeScale { get => autoSizeScale; set { autoSizeScale = value; Changed?.Invoke(); } }
        public SizeF RelativeRatio { get; set; }
        public Size SplitterCorrection { get; set; }
        public Size MinimumSize { get; set; }
        public int MeasuredLength { get; internal set; }
        public Size MaximumSize { get; set; }
    }

    /// <summary>One pane of a split container: a Panel.</summary>
    public class SplitPanel : Panel, System.ComponentModel.ISupportInitialize
    {
        // The designer brackets its settings with BeginInit/EndInit: the stand-in applies each setting at once.
        void System.ComponentModel.ISupportInitialize.BeginInit() { }
        void System.ComponentModel.ISupportInitialize.EndInit() { }
        bool collapsed;
        public SplitPanel() { SizeInfo.Changed = () => Parent?.PerformLayout(); }
        public SplitPanelSizeInfo SizeInfo { get; } = new SplitPanelSizeInfo();
        public string ThemeName { get; set; }
        public virtual string ThemeClassName { get; set; }
        public RootRadElement RootElement => ComponentThemableElementTree.For(this).RootElement;
        public bool Collapsed { get => collapsed; set { collapsed = value; Visible = !value; Parent?.PerformLayout(); } }
        public RadSplitContainer SplitContainer => Parent as RadSplitContainer;
        public SplitPanelElement SplitPanelElement { get; } = new SplitPanelElement();
    }

    public class SplitPanelElement : LightVisualElement
    {
        public Primitives.BorderPrimitive Border { get; } = new Primitives.BorderPrimitive();
    }

    /// <summary>Lays out its SplitPanels in a row (Vertical) or a column (Horizontal), with a splitter gap between them.</summary>
    public class RadSplitContainer : SplitPanel
    {
        Orientation orientation = Orientation.Vertical;
        int splitterWidth = 4;
        public Orientation Orientation { get => orientation; set { orientation = value; PerformLayout(); } }
        public int SplitterWidth { get => splitterWidth; set { splitterWidth = value; PerformLayout(); } }
        public IList<SplitPanel> SplitPanels => Controls.OfType<SplitPanel>().ToList();
        /// <summary>Whether the container may be removed once it holds no panels (kept as set).</summary>
        public bool IsCleanUpTarget { get; set; }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            var panels = Controls.OfType<SplitPanel>().Where(p => !p.Collapsed).ToList();
            if (panels.Count == 0) return;
            bool horizontalRow = orientation == Orientation.Vertical;
            var area = DisplayRectangle;
            int total = (horizontalRow ? area.Width : area.Height) - splitterWidth * (panels.Count - 1);
            int fixedSum = 0, autoCount = 0;
            foreach (var p in panels)
            {
                if (p.SizeInfo.SizeMode == SplitPanelSizeMode.Absolute) fixedSum += horizontalRow ? p.SizeInfo.AbsoluteSize.Width : p.SizeInfo.AbsoluteSize.Height;
                else autoCount++;
            }
            int autoSize = autoCount > 0 ? Math.Max(0, total - fixedSum) / autoCount : 0;
            int pos = horizontalRow ? area.Left : area.Top;
            foreach (var p in panels)
            {
                int size = p.SizeInfo.SizeMode == SplitPanelSizeMode.Absolute ? (horizontalRow ? p.SizeInfo.AbsoluteSize.Width : p.SizeInfo.AbsoluteSize.Height) : autoSize;
                p.SizeInfo.MeasuredLength = size;
                p.Bounds = horizontalRow ? new Rectangle(pos, area.Top, size, area.Height) : new Rectangle(area.Left, pos, area.Width, size);
                pos += size + splitterWidth;
            }
        }
    }
}
