// Stands in for the commercial toolbar and menu suite TD.SandBar: its bars (toolbars and menu bars on ToolStrip), the
// container bars (tool windows on Panel), the docks along the form's edges (Panel) and the manager that ties them to
// the form.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.Windows.Forms;

namespace TD.SandBar
{
    public enum ToolBarLayout
    {
        Normal,
        Horizontal,
        Vertical,
        Flow,
    }

    public enum ToolBarTextAlign
    {
        Right,
        Underneath,
    }

    /// <summary>A toolbar: a ToolStrip whose items are ToolbarItemBase items.</summary>
    public class ToolBar : ToolStrip
    {
        private IToolBarRenderer renderer;
        private ToolBarTextAlign textAlign = ToolBarTextAlign.Underneath;
        private bool movable = true;

        public ToolBar()
        {
            Dock = DockStyle.Top;
        }

        public Guid Guid { get; set; }

        /// <summary>The row of the dock the bar sits in.</summary>
        public int DockLine { get; set; }

        public int DockOffset { get; set; }

        public bool Closable { get; set; }

        public bool Tearable { get; set; }

        public bool Resizable { get; set; }

        public bool DrawActionsButton { get; set; }

        public bool AddRemoveButtonsVisible { get; set; }

        /// <summary>Whether the user may drag the bar: shows or hides its grip.</summary>
        public bool Movable
        {
            get { return movable; }
            set
            {
                movable = value;
                GripStyle = value ? ToolStripGripStyle.Visible : ToolStripGripStyle.Hidden;
            }
        }

        /// <summary>Where the items' text goes beside their images.</summary>
        public ToolBarTextAlign TextAlign
        {
            get { return textAlign; }
            set
            {
                textAlign = value;
                foreach (ToolStripItem item in Items)
                {
                    ApplyTextAlign(item);
                }
            }
        }

        public new IToolBarRenderer Renderer
        {
            get { return renderer; }
            set
            {
                renderer = value;
                var toolStripRenderer = value as ToolStripRenderer;
                if (toolStripRenderer != null)
                {
                    base.Renderer = toolStripRenderer;
                }
                else
                {
                    RenderMode = ToolStripRenderMode.ManagerRenderMode;
                }
            }
        }

        protected override void OnItemAdded(ToolStripItemEventArgs e)
        {
            base.OnItemAdded(e);
            ApplyTextAlign(e.Item);
            ToolbarItemBase.InsertGroupSeparator(Items, e.Item);
        }

        private void ApplyTextAlign(ToolStripItem item)
        {
            item.TextImageRelation = textAlign == ToolBarTextAlign.Right ? TextImageRelation.ImageBeforeText : TextImageRelation.ImageAboveText;
        }
    }

    /// <summary>A menu bar: a toolbar of MenuBarItems, and the context menus of other controls.</summary>
    public class MenuBar : ToolBar
    {
        private readonly Dictionary<Control, ContextMenuBarItem> contextMenus = new Dictionary<Control, ContextMenuBarItem>();

        public MenuBar()
        {
            GripStyle = ToolStripGripStyle.Hidden;
        }

        public Form OwnerForm { get; set; }

        /// <summary>Makes the menu the context menu of the control (null removes it).</summary>
        public void SetSandBarMenu(Control control, ContextMenuBarItem menu)
        {
            if (contextMenus.ContainsKey(control))
            {
                control.MouseUp -= OnContextControlMouseUp;
                contextMenus.Remove(control);
            }
            if (menu != null)
            {
                contextMenus[control] = menu;
                control.MouseUp += OnContextControlMouseUp;
            }
        }

        public ContextMenuBarItem GetSandBarMenu(Control control)
        {
            ContextMenuBarItem menu;
            return contextMenus.TryGetValue(control, out menu) ? menu : null;
        }

        private void OnContextControlMouseUp(object sender, MouseEventArgs e)
        {
            var control = (Control)sender;
            ContextMenuBarItem menu;
            if (e.Button == MouseButtons.Right && contextMenus.TryGetValue(control, out menu))
            {
                menu.Show(control, e.Location);
            }
        }
    }

    /// <summary>The client area of a container bar.</summary>
    public class ContainerBarClientPanel : Panel
    {
        public ContainerBarClientPanel()
        {
            Dock = DockStyle.Fill;
        }
    }

    /// <summary>A tool window docked at an edge of the form: a captioned Panel that shows one of its client panels.</summary>
    public class ContainerBar : Panel
    {
        private readonly Label caption = new Label { Dock = DockStyle.Top, AutoSize = false, Height = 18, TextAlign = ContentAlignment.MiddleLeft };
        private ContainerBarClientPanel selectedClientPanel;

        public ContainerBar()
        {
            Controls.Add(caption);
        }

        public Guid Guid { get; set; }

        public int DockLine { get; set; }

        public ToolBarLayout Flow { get; set; }

        public bool Closable { get; set; }

        public bool Movable { get; set; }

        public bool Tearable { get; set; }

        public bool Resizable { get; set; }

        public bool DrawActionsButton { get; set; }

        public bool AddRemoveButtonsVisible { get; set; }

        public override string Text
        {
            get { return base.Text; }
            set
            {
                base.Text = value;
                caption.Text = value;
            }
        }

        /// <summary>The client panel that is shown; the others are hidden.</summary>
        public ContainerBarClientPanel SelectedClientPanel
        {
            get { return selectedClientPanel; }
            set
            {
                selectedClientPanel = value;
                foreach (Control control in Controls)
                {
                    if (control is ContainerBarClientPanel)
                    {
                        control.Visible = control == value;
                    }
                }
                if (value != null)
                {
                    value.BringToFront();
                }
            }
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            var panel = e.Control as ContainerBarClientPanel;
            if (panel != null && selectedClientPanel == null)
            {
                SelectedClientPanel = panel;
            }
        }
    }

    /// <summary>The dock along one edge of the form that holds its bars.</summary>
    public class ToolBarContainer : Panel
    {
        public Guid Guid { get; set; }

        public SandBarManager Manager { get; set; }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
        }
    }

    /// <summary>
    /// Ties the bars to their form: hands its renderer to every toolbar of the form and saves and restores which bars
    /// are shown (GetLayout/SetLayout, one "guid=visible" line a bar).
    /// </summary>
    public class SandBarManager : Component
    {
        private IToolBarRenderer renderer;

        public SandBarManager()
        {
        }

        public SandBarManager(IContainer container)
        {
            if (container != null)
            {
                container.Add(this);
            }
        }

        public Form OwnerForm { get; set; }

        public IToolBarRenderer Renderer
        {
            get { return renderer; }
            set
            {
                renderer = value;
                foreach (Control control in Bars())
                {
                    var toolBar = control as ToolBar;
                    if (toolBar != null)
                    {
                        toolBar.Renderer = value;
                    }
                }
            }
        }

        public string GetLayout()
        {
            var layout = new StringBuilder();
            foreach (Control bar in Bars())
            {
                Guid guid = BarGuid(bar);
                if (guid != Guid.Empty)
                {
                    layout.Append(guid.ToString()).Append('=').Append(bar.Visible ? "1" : "0").Append('\n');
                }
            }
            return layout.ToString();
        }

        public void SetLayout(string layout)
        {
            if (string.IsNullOrEmpty(layout))
            {
                return;
            }
            var visible = new Dictionary<Guid, bool>();
            foreach (string line in layout.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] parts = line.Split('=');
                Guid guid;
                if (parts.Length == 2 && Guid.TryParse(parts[0], out guid))
                {
                    visible[guid] = parts[1].Trim() == "1";
                }
            }
            foreach (Control bar in Bars())
            {
                bool shown;
                if (visible.TryGetValue(BarGuid(bar), out shown))
                {
                    bar.Visible = shown;
                }
            }
        }

        private static Guid BarGuid(Control bar)
        {
            var toolBar = bar as ToolBar;
            if (toolBar != null)
            {
                return toolBar.Guid;
            }
            var containerBar = bar as ContainerBar;
            return containerBar != null ? containerBar.Guid : Guid.Empty;
        }

        private IEnumerable<Control> Bars()
        {
            if (OwnerForm == null)
            {
                yield break;
            }
            var pending = new Stack<Control>();
            pending.Push(OwnerForm);
            while (pending.Count > 0)
            {
                Control control = pending.Pop();
                if (control is ToolBar || control is ContainerBar)
                {
                    yield return control;
                }
                foreach (Control child in control.Controls)
                {
                    pending.Push(child);
                }
            }
        }
    }
}
