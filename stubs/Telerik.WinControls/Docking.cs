// Stands in for the commercial WinForms control suite Telerik.WinControls: docking. A RadDock is a split
// container of tab strips; a DockWindow is a Panel shown as a tab page of the strip it is docked in.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace Telerik.WinControls.UI.Docking
{
    public enum SplitPanelSizeMode { Auto, Absolute, Relative, Fill }
    public enum DockState { Docked, TabbedDocument, Hidden, AutoHide, Floating }
    [Flags] public enum AllowedDockState { Docked = 1, TabbedDocument = 2, Hidden = 4, AutoHide = 8, Floating = 16, All = 31 }
    public enum DockPosition { None = 0, Left = 1, Top = 2, Right = 4, Bottom = 8, Fill = 16, All = 31 }
    [Flags] public enum AllowedDockPosition { None = 0, Left = 1, Top = 2, Right = 4, Bottom = 8, Fill = 16, All = 31 }
    [Flags] public enum ToolStripCaptionButtons { None = 0, Close = 1, AutoHide = 2, SystemMenu = 4, All = 7 }
    public enum DockType { ToolWindow, Document }

    /// <summary>A dockable window: a Panel that the dock shows as a tab of a strip.</summary>
    public class DockWindow : Panel
    {
        DockState dockState = DockState.Docked;
        public DockWindow() { }
        public string ThemeName { get; set; }
        public virtual string ThemeClassName { get; set; }
        public RootRadElement RootElement => ComponentThemableElementTree.For(this).RootElement;
        public RadDock DockManager { get; internal set; }
        public DockTabStrip DockTabStrip => TabPage?.Parent?.Parent as DockTabStrip;
        /// <summary>The strip the window is a tab of (a DocumentTabStrip for a document).</summary>
        public DockTabStrip TabStrip => DockTabStrip;
        internal TabPage TabPage => Parent as TabPage;
        public DockType DockType { get; protected set; }
        public DockState DockState { get => dockState; set { if (DockManager != null) DockManager.SetWindowState(this, value); else dockState = value; } }
        internal void SetState(DockState state) => dockState = state;
        public DockState PreviousDockState { get; set; } = DockState.Docked;
        public AllowedDockState AllowedDockState { get; set; } = AllowedDockState.All;
        public ToolStripCaptionButtons ToolCaptionButtons { get; set; } = ToolStripCaptionButtons.All;
        public string Caption { get => Text; set => Text = value; }
        public override string Text { get => base.Text; set { base.Text = value; if (TabPage != null) TabPage.Text = value; } }
        public Image Image { get; set; }
        public object DefaultSite { get; set; }
        public void Close() => DockManager?.CloseWindow(this);
        public void EnsureVisible() { if (TabPage?.Parent is TabControl t) t.SelectedTab = TabPage; }
        public void Show() { DockState = PreviousDockState == DockState.Hidden ? DockState.Docked : PreviousDockState; EnsureVisible(); }
        public new void Hide() => DockState = DockState.Hidden;
    }

    public class ToolWindow : DockWindow
    {
        public ToolWindow() { DockType = DockType.ToolWindow; }
        public ToolWindow(string text) : this() { Text = text; }
    }

    public class DocumentWindow : DockWindow
    {
        public DocumentWindow() { DockType = DockType.Document; }
        public DocumentWindow(string text) : this() { Text = text; }
        public bool CloseButtonVisible { get; set; }
    }

    /// <summary>A pane of the dock that shows its windows as tabs of a TabControl.</summary>
    public class DockTabStrip : SplitPanel
    {
        readonly TabControl tabs = new TabControl { Dock = DockStyle.Fill };
        public DockTabStrip()
        {
            base.Controls.Add(tabs);
            tabs.SelectedIndexChanged += (s, e) => { SelectedIndexChanged?.Invoke(this, e); var d = DockManager; if (d != null) { d.RaiseSelectedTabChanged(); if (ActiveWindow != null) d.ActiveWindow = ActiveWindow; } };
        }
        public event EventHandler SelectedIndexChanged;
        public int SelectedIndex { get => tabs.SelectedIndex; set => tabs.SelectedIndex = value; }
        public bool CanUpdateChildIndex { get; set; }
        public bool TabStripVisible { get; set; } = true;
        public bool ShowItemCloseButton { get; set; }
        public RadDock DockManager => FindDock(this);
        public DockWindow ActiveWindow => tabs.SelectedTab?.Controls.OfType<DockWindow>().FirstOrDefault();
        public IEnumerable<DockWindow> Windows => tabs.TabPages.Cast<TabPage>().SelectMany(p => p.Controls.OfType<DockWindow>());

        internal void AddWindow(DockWindow window)
        {
            var page = new TabPage(window.Text);
            window.Dock = DockStyle.Fill;
            page.Controls.Add(window);
            tabs.TabPages.Add(page);
            tabs.SelectedTab = page;
        }

        internal void RemoveWindow(DockWindow window)
        {
            var page = window.Parent as TabPage;
            page?.Controls.Remove(window);
            if (page != null) { tabs.TabPages.Remove(page); page.Dispose(); }
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control is DockWindow w) { base.Controls.Remove(w); AddWindow(w); var d = DockManager; if (d != null) d.Register(w); }
        }

        internal static RadDock FindDock(Control c)
        {
            for (var p = c.Parent; p != null; p = p.Parent) if (p is RadDock d) return d;
            return null;
        }
    }

    public enum AutoHideAnimateMode { None, AnimateShow, AnimateHide, Both }

    public static class PredefinedCommandNames
    {
        public const string NextDocument = "NextDocument";
        public const string PreviousDocument = "PreviousDocument";
        public const string CloseActiveDocument = "CloseActiveDocument";
        public const string DisplayQuickNavigator = "DisplayQuickNavigator";
    }

    /// <summary>The dock's keyboard commands, found by name.</summary>
    public class RadDockCommandManager
    {
        readonly List<RadDockCommand> commands = new List<RadDockCommand>
        {
            new RadDockCommand { Name = PredefinedCommandNames.NextDocument },
            new RadDockCommand { Name = PredefinedCommandNames.PreviousDocument },
            new RadDockCommand { Name = PredefinedCommandNames.CloseActiveDocument },
            new RadDockCommand { Name = PredefinedCommandNames.DisplayQuickNavigator },
        };
        public bool Enabled { get; set; } = true;
        public IList<RadDockCommand> Commands => commands;
        public RadDockCommand FindCommandByName(string name) => commands.FirstOrDefault(c => c.Name == name);
    }

    /// <summary>A dock window that shows a form or control (an MDI child in the document area).</summary>
    public class HostWindow : DockWindow
    {
        public HostWindow() { DockType = DockType.Document; }
        public HostWindow(Control content) : this() { LoadContent(content); }
        public HostWindow(Control content, DockType dockType) : this(content) { DockType = dockType; }
        public Control Content { get; private set; }
        public Form MdiChild => Content as Form;
        public void LoadContent(Control content)
        {
            Content = content;
            if (content is Form f) { f.TopLevel = false; f.FormBorderStyle = FormBorderStyle.None; f.Visible = true; }
            content.Dock = DockStyle.Fill;
            Controls.Add(content);
            Text = content.Text;
        }
    }

    public class ToolTabStrip : DockTabStrip { }
    public class DocumentTabStrip : DockTabStrip { }
    public class DocumentContainer : RadSplitContainer { }

    public class DockWindowEventArgs : EventArgs
    {
        public DockWindowEventArgs(DockWindow window) { DockWindow = window; }
        public DockWindow DockWindow { get; }
    }
    public delegate void DockWindowEventHandler(object sender, DockWindowEventArgs e);

    public class DockWindowCancelEventArgs : CancelEventArgs
    {
        public DockWindowCancelEventArgs(DockWindow window) { NewWindow = window; }
        public DockWindowCancelEventArgs(DockWindow oldWindow, DockWindow newWindow) { OldWindow = oldWindow; NewWindow = newWindow; }
        public DockWindow OldWindow { get; }
        public DockWindow NewWindow { get; }
    }
    public delegate void DockWindowCancelEventHandler(object sender, DockWindowCancelEventArgs e);

    public class DockStateChangingEventArgs : DockWindowCancelEventArgs
    {
        public DockStateChangingEventArgs(DockWindow window, DockState newDockState) : base(window) { NewDockState = newDockState; }
        public DockState NewDockState { get; }
    }
    public delegate void DockStateChangingEventHandler(object sender, DockStateChangingEventArgs e);

    /// <summary>All the windows of a dock.</summary>
    public class DockWindowCollection : IEnumerable<DockWindow>
    {
        readonly RadDock dock;
        internal DockWindowCollection(RadDock dock) { this.dock = dock; }
        public int Count => dock.Windows.Count;
        public DockWindow this[string name] => dock.Windows.FirstOrDefault(w => w.Name == name);
        public DockWindow this[int index] => dock.Windows[index];
        public IEnumerable<DockWindow> ToolWindows => dock.Windows.Where(w => w.DockType == DockType.ToolWindow);
        public IEnumerable<DockWindow> DocumentWindows => dock.Windows.Where(w => w.DockType == DockType.Document);
        public IEnumerable<DockWindow> GetWindows(DockState state) => dock.Windows.Where(w => w.DockState == state);
        public IEnumerator<DockWindow> GetEnumerator() => dock.Windows.ToList().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>The dock: a split container of tool strips and a document container.</summary>
    public partial class RadDock : RadSplitContainer
    {
        readonly List<DockWindow> windows = new List<DockWindow>();
        /// <summary>The registered windows, together with those placed in its strips by hand (the designer's layout).</summary>
        internal List<DockWindow> Windows
        {
            get
            {
                foreach (var w in Descendants(this).OfType<DockWindow>().ToList()) Register(w);
                return windows;
            }
        }
        int drawingSuspended;
        DockWindow activeWindow;

        public RadDock()
        {
            DockWindows = new DockWindowCollection(this);
            services.Add(new DragDropService { DockManager = this });
            services.Add(new ContextMenuService { DockManager = this });
        }

        readonly List<RadDockService> services = new List<RadDockService>();
        public T GetService<T>() where T : RadDockService => services.OfType<T>().FirstOrDefault();
        public RadDockCommandManager CommandManager { get; } = new RadDockCommandManager();
        public QuickNavigatorSettings QuickNavigatorSettings { get; } = new QuickNavigatorSettings();
        public bool ShowDocumentCloseButton { get; set; }
        public bool DocumentTabsVisible { get; set; } = true;
        public bool AutoDetectMdiChildren { get; set; }
        public DockType MdiChildrenDockType { get; set; } = DockType.Document;
        public bool MainDocumentContainerVisible { get => MainDocumentContainer?.Visible ?? true; set { if (MainDocumentContainer != null) MainDocumentContainer.Visible = value; } }
        public int AutoHideAnimationDuration { get; set; }
        public AutoHideAnimateMode AutoHideAnimation { get; set; }
        public AutoHideAnimateMode AutoHideAnimateMode { get; set; }

        public event DockWindowEventHandler AutoHideWindowDisplayed;
        public event DockWindowEventHandler AutoHideWindowHidden;
        public event EventHandler<AutoHideWindowDisplayingEventArgs> AutoHideWindowDisplaying;
        public event EventHandler FloatingWindowCreated;
        public event EventHandler SelectedTabChanged;
        public event EventHandler SplitterMoving;
        public event EventHandler SplitterMoved;
        public event EventHandler TransactionCommitted;
        public event EventHandler TransactionBlockEnded;

        protected virtual void OnActiveWindowChanging(DockWindowCancelEventArgs e) => ActiveWindowChanging?.Invoke(this, e);
        protected virtual void OnActiveWindowChanged(DockWindowEventArgs e) => ActiveWindowChanged?.Invoke(this, e);
        protected virtual void OnDockStateChanging(DockStateChangingEventArgs e) => DockStateChanging?.Invoke(this, e);
        protected virtual void OnAutoHideWindowDisplaying(AutoHideWindowDisplayingEventArgs e) => AutoHideWindowDisplaying?.Invoke(this, e);
        internal void RaiseSelectedTabChanged() => SelectedTabChanged?.Invoke(this, EventArgs.Empty);
        void Committed() { TransactionCommitted?.Invoke(this, EventArgs.Empty); TransactionBlockEnded?.Invoke(this, EventArgs.Empty); }

        /// <summary>Writes each window's name, kind and dock state.</summary>
        public void SaveToXml(string fileName) => LayoutXml().Save(fileName);

        /// <summary>Writes the same layout to a text writer.</summary>
        public void SaveToXml(System.IO.TextWriter writer) => LayoutXml().Save(writer);

        System.Xml.Linq.XElement LayoutXml()
        {
            return new System.Xml.Linq.XElement("RadDock", Windows.Select(w => new System.Xml.Linq.XElement(w.GetType().FullName,
                new System.Xml.Linq.XAttribute("Name", w.Name ?? ""), new System.Xml.Linq.XAttribute("Text", w.Text ?? ""),
                new System.Xml.Linq.XAttribute("DockState", w.DockState))));
        }

        /// <summary>Gives the windows named in the file the dock state written there.</summary>
        public void LoadFromXml(string fileName) => LoadLayoutXml(System.Xml.Linq.XElement.Load(fileName));

        /// <summary>Reads the same layout from a text reader.</summary>
        public void LoadFromXml(System.IO.TextReader reader) => LoadLayoutXml(System.Xml.Linq.XElement.Load(reader));

        void LoadLayoutXml(System.Xml.Linq.XElement doc)
        {
            foreach (var e in doc.Elements())
            {
                var w = DockWindows[(string)e.Attribute("Name")];
                if (w != null && Enum.TryParse((string)e.Attribute("DockState"), out DockState state)) w.DockState = state;
            }
        }

        public event DockWindowEventHandler ActiveWindowChanged;
        public event DockWindowCancelEventHandler ActiveWindowChanging;
        public event DockWindowEventHandler DockWindowAdded;
        public event DockWindowEventHandler DockWindowRemoved;
        public event DockWindowEventHandler DockWindowClosed;
        public event DockWindowCancelEventHandler DockWindowClosing;
        public event DockWindowEventHandler DockStateChanged;
        public event DockStateChangingEventHandler DockStateChanging;

        public DockWindowCollection DockWindows { get; }
        public DockWindow ActiveWindow
        {
            get => activeWindow;
            set
            {
                if (value == activeWindow) return;
                var changing = new DockWindowCancelEventArgs(activeWindow, value);
                OnActiveWindowChanging(changing);
                if (changing.Cancel) return;
                activeWindow = value;
                value?.EnsureVisible();
                OnActiveWindowChanged(new DockWindowEventArgs(value));
            }
        }
        public DocumentContainer MainDocumentContainer { get; set; }
        public bool IsDrawingSuspended => drawingSuspended > 0;
        public void SuspendDrawing() { drawingSuspended++; SuspendLayout(); }
        public void ResumeDrawing() { if (drawingSuspended > 0) drawingSuspended--; ResumeLayout(); }
        public DockWindow this[string name] => DockWindows[name];

        internal void Register(DockWindow window)
        {
            if (windows.Contains(window)) return;
            window.DockManager = this;
            windows.Add(window);
            DockWindowAdded?.Invoke(this, new DockWindowEventArgs(window));
        }

        /// <summary>Docks the window in a new tool strip on that side of the dock (Fill: with the documents).</summary>
        public void DockWindow(DockWindow window, DockPosition position) => DockWindow(window, (DockWindow)null, position);

        /// <summary>Docks the window in (Fill) or beside the strip.</summary>
        public void DockWindow(DockWindow window, DockTabStrip target, DockPosition position)
        {
            var inTarget = target?.Windows.FirstOrDefault();
            if (inTarget != null) DockWindow(window, inTarget, position);
            else DockWindow(window, position);
        }

        /// <summary>Docks the window beside the target window (Fill: in the target's strip).</summary>
        public void DockWindow(DockWindow window, DockWindow target, DockPosition position)
        {
            Detach(window);
            DockTabStrip strip;
            if (position == DockPosition.Fill && (target?.DockTabStrip ?? DocumentStrip(false)) is DockTabStrip existing) strip = existing;
            else
            {
                strip = new ToolTabStrip();
                var container = (Control)target?.DockTabStrip?.Parent ?? this;
                container.Controls.Add(strip);
                if (position == DockPosition.Left || position == DockPosition.Top) container.Controls.SetChildIndex(strip, target?.DockTabStrip == null ? 0 : container.Controls.GetChildIndex(target.DockTabStrip));
                if (container is RadSplitContainer split && position != DockPosition.Fill)
                    split.Orientation = position == DockPosition.Left || position == DockPosition.Right ? Orientation.Vertical : Orientation.Horizontal;
                if (position != DockPosition.Fill)
                {
                    strip.SizeInfo.SizeMode = SplitPanelSizeMode.Absolute;
                    strip.SizeInfo.AbsoluteSize = new Size(200, 200);
                }
            }
            strip.AddWindow(window);
            Register(window);
            SetState(window, DockState.Docked);
        }

        public void AddDocument(DockWindow window)
        {
            Detach(window);
            DocumentStrip(true).AddWindow(window);
            Register(window);
            SetState(window, DockState.TabbedDocument);
        }

        /// <summary>Adds the window as a document: Fill puts it in the document strip, a side in a new document strip on that side of it.</summary>
        public void AddDocument(DockWindow window, DockPosition position) => AddDocument(window, (DockWindow)null, position);

        /// <summary>Adds the window as a document in (Fill) or beside the strip.</summary>
        public void AddDocument(DockWindow window, DockTabStrip target, DockPosition position) => AddDocument(window, target?.Windows.FirstOrDefault(), position);

        /// <summary>Adds the window as a document in the target document's strip (Fill) or in a new document strip beside it.</summary>
        public void AddDocument(DockWindow window, DockWindow target, DockPosition position)
        {
            var targetStrip = target?.DockTabStrip as DocumentTabStrip ?? DocumentStrip(true);
            if (position == DockPosition.Fill)
            {
                if (targetStrip == window.DockTabStrip) return;
                Detach(window);
                targetStrip.AddWindow(window);
            }
            else
            {
                Detach(window);
                var orientation = position == DockPosition.Left || position == DockPosition.Right ? Orientation.Vertical : Orientation.Horizontal;
                var container = targetStrip.Parent;
                if (container is RadSplitContainer split && split.SplitPanels.Count > 1 && split.Orientation != orientation)
                {
                    // The other way than its row: the target and the new strip share a split of their own in the target's place.
                    var inner = new RadSplitContainer { Orientation = orientation };
                    int index = container.Controls.GetChildIndex(targetStrip);
                    container.Controls.Add(inner);
                    container.Controls.SetChildIndex(inner, index);
                    inner.Controls.Add(targetStrip);
                    container = inner;
                }
                else if (container is RadSplitContainer row) row.Orientation = orientation;
                var strip = new DocumentTabStrip();
                container.Controls.Add(strip);
                bool before = position == DockPosition.Left || position == DockPosition.Top;
                container.Controls.SetChildIndex(strip, container.Controls.GetChildIndex(targetStrip) + (before ? 0 : 1));
                strip.AddWindow(window);
            }
            Register(window);
            SetState(window, DockState.TabbedDocument);
        }

        public void AutoHideWindow(DockWindow window) => SetWindowState(window, DockState.AutoHide);
        public void FloatWindow(DockWindow window) => SetWindowState(window, DockState.Floating);
        public void RemoveWindow(DockWindow window) { Detach(window); windows.Remove(window); window.DockManager = null; DockWindowRemoved?.Invoke(this, new DockWindowEventArgs(window)); }

        public void CloseWindow(DockWindow window)
        {
            var closing = new DockWindowCancelEventArgs(window);
            DockWindowClosing?.Invoke(this, closing);
            if (closing.Cancel) return;
            SetWindowState(window, DockState.Hidden);
            DockWindowClosed?.Invoke(this, new DockWindowEventArgs(window));
        }

        internal void SetWindowState(DockWindow window, DockState state)
        {
            if (window.DockState == state) return;
            var changing = new DockStateChangingEventArgs(window, state);
            OnDockStateChanging(changing);
            if (changing.Cancel) return;
            if (state == DockState.Hidden) { if (window.TabPage != null) window.TabPage.Parent.Controls.Remove(window.TabPage); }
            else if (window.TabPage == null || window.TabPage.Parent == null) { if (state == DockState.TabbedDocument) AddDocument(window); else DockWindow(window, DockPosition.Right); return; }
            SetState(window, state);
        }

        void SetState(DockWindow window, DockState state)
        {
            var old = window.DockState;
            if (old == state) return;
            window.PreviousDockState = old;
            window.SetState(state);
            DockStateChanged?.Invoke(this, new DockWindowEventArgs(window));
            Committed();
        }

        void Detach(DockWindow window)
        {
            var strip = window.DockTabStrip;
            strip?.RemoveWindow(window);
            if (strip != null && !strip.Windows.Any() && (strip is ToolTabStrip || Descendants(this).OfType<DocumentTabStrip>().Count() > 1)) strip.Parent?.Controls.Remove(strip);
        }

        DockTabStrip DocumentStrip(bool create)
        {
            var found = Descendants(this).OfType<DocumentTabStrip>().FirstOrDefault();
            if (found != null || !create) return found;
            if (MainDocumentContainer == null) { MainDocumentContainer = new DocumentContainer(); Controls.Add(MainDocumentContainer); }
            found = new DocumentTabStrip();
            MainDocumentContainer.Controls.Add(found);
            return found;
        }

        static IEnumerable<Control> Descendants(Control c)
        {
            foreach (Control child in c.Controls) { yield return child; foreach (var d in Descendants(child)) yield return d; }
        }
    }
}
