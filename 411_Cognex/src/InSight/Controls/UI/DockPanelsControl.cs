/*
 * Extends RadDock so it can be switched once into either MDI or TDI mode through SetupForMDI or
 * SetupForTDI; asking for the other mode afterwards throws. In MDI mode, ClampMdiClient undocks
 * the host form's MdiClient and lays it exactly over the main document window whenever any of the
 * many layout, focus, paint or docking events wired in the constructor fires. MDI mode also
 * restricts drag-and-drop targets and hides some context menu entries. In TDI mode, docking-window
 * events raise TdiChildChanged with the hosted MDI child. Static helpers wrap the dock layout XML
 * in a versioned root, and unwrap it with duplicate floating windows removed.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;

using Telerik.WinControls.Localization;
using Telerik.WinControls.UI.Docking;
using Telerik.WinControls.UI.Localization;

using Cognex.InSight.Controls.UI.Accessibility;

namespace Cognex.InSight.Controls.UI
{
    public class DockPanelsControl : RadDock, ICognexControl
    {
        /// <summary>
        /// Default means neither setup method has run yet; Dispose returns the control to it.
        /// </summary>
        private enum DockPanelMode
        {
            Default = 0,
            MDI,
            TDI
        }


        #region Members
        private RadDockPaneAccessibleObject mAccessibleObject;
        private DockPanelMode mMode;
        private DocumentWindow mMainDocumentWindow;
        private Form mMdiForm;  // MDI form
        private string mCaption;
        private DockWindow mWindow;
        /// <summary>
        /// A public delegate field rather than an event; FireTDChildChanged invokes it only in TDI
        /// mode and only for HostWindow windows.
        /// </summary>
        public TdiChildChangeEventHandler TdiChildChanged;
        #endregion //Members

        /// <summary>
        /// Maps RadDock string ids to application resources, and any other id falls back to the
        /// base provider. ContextMenuAutoHide and ToolTabStripUnpinButton share the same text.
        /// </summary>
        class DockPanelLocalizationProvider : RadDockLocalizationProvider
        {
            public override string GetLocalizedString(string id)
            {
                switch (id)
                {
                case "ContextMenuFloating":
                    return UI.Resources.UIControls.DockFloating;
                case "ContextMenuDockable":
                    return UI.Resources.UIControls.DockDockable;
                case "ContextMenuAutoHide":
                    return UI.Resources.UIControls.DockAutoHide;
                case "ContextMenuHide":
                    return UI.Resources.UIControls.DockHide;
                case "ContextMenuClose":
                    return UI.Resources.UIControls.DockClose;
                case "ToolTabStripCloseButton":
                    return UI.Resources.UIControls.DockCloseWindow;
                case "ToolTabStripDockStateButton":
                    return UI.Resources.UIControls.DockWindowState;
                case "ToolTabStripUnpinButton":
                    return UI.Resources.UIControls.DockAutoHide;
                case "ToolTabStripPinButton":
                    return UI.Resources.UIControls.DockDocked;
                default:
                    return base.GetLocalizedString(id);
                }
            }
        }

        /// <summary>
        /// CurrentProvider is a static setting, so it is assigned once before the first instance
        /// and applies to RadDock strings in general, not just to this class.
        /// </summary>
        static DockPanelsControl()
        {
            // localize RadDock
            LocalizationProvider<RadDockLocalizationProvider>.CurrentProvider = new DockPanelLocalizationProvider();
        }

        /// <summary>
        /// Reports RadDock's own theme class name so the RadDock theme styles this subclass;
        /// assignments are ignored.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override string ThemeClassName
        {
            get { return typeof(RadDock).FullName; }
            set { }
        }

        public DockPanelsControl()
            : base()
        {
            DoubleBuffered = true;

            // disable MDI shortcuts so they don't conflict with Inspection Shortcuts.
            RadDockCommand command = this.CommandManager.FindCommandByName(PredefinedCommandNames.NextDocument);
            // Clearing the shortcut collections leaves the commands available but removes their
            // key bindings.
            command.Shortcuts.Clear();
            command = this.CommandManager.FindCommandByName(PredefinedCommandNames.PreviousDocument);
            command.Shortcuts.Clear();
            command = this.CommandManager.FindCommandByName(PredefinedCommandNames.DisplayQuickNavigator);
            command.Shortcuts.Clear();
            command = this.CommandManager.FindCommandByName(PredefinedCommandNames.CloseActiveDocument);
            command.Shortcuts.Clear();

            // disabled Quick Navigator (Alt+N);
            // The MainController will handle all shortcut key handling
            QuickNavigatorSettings settings = this.QuickNavigatorSettings;
            if (settings != null)
            {
                settings.Enabled = false;
            }
            WireEvents();
        }
        #region "ICognexControl"

        /// <summary>
        /// In Default mode only the auto-hide and splitter settings below are applied.
        /// </summary>
        public void ResetProperties()
        {
            if (mMode == DockPanelMode.MDI)
            {
                DocumentTabsVisible = false;
                AutoDetectMdiChildren = false;
                MainDocumentContainerVisible = true;
                ShowDocumentCloseButton = false;
            }
            else if (mMode == DockPanelMode.TDI)
            {
                DocumentTabsVisible = true;
                AutoDetectMdiChildren = true;
                ShowDocumentCloseButton = false;
                MdiChildrenDockType = DockType.Document;
            }

            // Together with the next line, this makes auto-hidden panes appear and disappear
            // immediately.
            AutoHideAnimationDuration = 0; // no delay
            AutoHideAnimation = AutoHideAnimateMode.None; // no animation;
            this.SplitterWidth = 6;
        }

        /// <summary>
        /// Every subscription here has a matching removal in UnwireEvents, and the two lists must
        /// stay in step. The WithTdi handler is used for the events whose arguments are
        /// DockWindowEventArgs, because FireTDChildChanged needs the window.
        /// </summary>
        private void WireEvents()
        {
            this.ActiveWindowChanged += clampMdiClientNeededWithTdi;
            this.AutoHideWindowDisplayed += clampMdiClientNeeded;
            this.AutoHideWindowHidden += clampMdiClientNeeded;
            this.ClientSizeChanged += clampMdiClientNeeded;
            this.ControlAdded += clampMdiClientNeeded;
            this.ControlRemoved += clampMdiClientNeeded;
            this.DockChanged += clampMdiClientNeeded;
            this.DockStateChanged += clampMdiClientNeededWithTdi;
            this.DockWindowAdded += clampMdiClientNeededWithTdi;
            this.DockWindowClosed += clampMdiClientNeededWithTdi;
            this.DockWindowRemoved += clampMdiClientNeededWithTdi;
            this.FloatingWindowCreated += clampMdiClientNeeded;
            this.GotFocus += clampMdiClientNeeded;
            this.Invalidated += clampMdiClientNeeded;
            this.Layout += clampMdiClientNeeded;
            this.LostFocus += clampMdiClientNeeded;
            this.MarginChanged += clampMdiClientNeeded;
            this.Paint += clampMdiClientNeeded;
            this.Resize += clampMdiClientNeeded;
            this.SelectedTabChanged += clampMdiClientNeeded;
            this.SizeChanged += clampMdiClientNeeded;
            this.SplitterMoved += clampMdiClientNeeded;
            this.SplitterMoving += clampMdiClientNeeded;
            this.TransactionBlockEnded += clampMdiClientNeeded;
            this.TransactionCommitted += clampMdiClientNeeded;
            this.VisibleChanged += clampMdiClientNeeded;
        }
        private void UnwireEvents()
        {
            this.ActiveWindowChanged -= clampMdiClientNeededWithTdi;
            this.AutoHideWindowDisplayed -= clampMdiClientNeeded;
            this.AutoHideWindowHidden -= clampMdiClientNeeded;
            this.ClientSizeChanged -= clampMdiClientNeeded;
            this.ControlAdded -= clampMdiClientNeeded;
            this.ControlRemoved -= clampMdiClientNeeded;
            this.DockChanged -= clampMdiClientNeeded;
            this.DockStateChanged -= clampMdiClientNeededWithTdi;
            this.DockWindowAdded -= clampMdiClientNeededWithTdi;
            this.DockWindowClosed -= clampMdiClientNeededWithTdi;
            this.DockWindowRemoved -= clampMdiClientNeededWithTdi;
            this.FloatingWindowCreated -= clampMdiClientNeeded;
            this.GotFocus -= clampMdiClientNeeded;
            this.Invalidated -= clampMdiClientNeeded;
            this.Layout -= clampMdiClientNeeded;
            this.LostFocus -= clampMdiClientNeeded;
            this.MarginChanged -= clampMdiClientNeeded;
            this.Paint -= clampMdiClientNeeded;
            this.Resize -= clampMdiClientNeeded;
            this.SelectedTabChanged -= clampMdiClientNeeded;
            this.SizeChanged -= clampMdiClientNeeded;
            this.SplitterMoved -= clampMdiClientNeeded;
            this.SplitterMoving -= clampMdiClientNeeded;
            this.TransactionBlockEnded -= clampMdiClientNeeded;
            this.TransactionCommitted -= clampMdiClientNeeded;
            this.VisibleChanged -= clampMdiClientNeeded;
        }

        private void clampMdiClientNeeded(object sender, EventArgs e)
        {
            ClampMdiClient();
        }
        private void clampMdiClientNeededWithTdi(object sender, DockWindowEventArgs e)
        {
            ClampMdiClient();
            FireTDChildChanged(e);
        }

        /// <summary>
        /// A repeat call while already in MDI does nothing, so the first form and document window
        /// are kept and the service handlers are attached only once. ClampMdiClient runs at the end
        /// so the MdiClient is positioned immediately, not at the next event.
        /// </summary>
        public void SetupForMDI(Form form, DocumentWindow documentWindow)
        {
            if (mMode == DockPanelMode.TDI)
                throw new InvalidOperationException("The Dock is already set to TDI so it can't be set to MDI");

            if (mMode != DockPanelMode.MDI)
            {
                mMainDocumentWindow = documentWindow;
                mMode = DockPanelMode.MDI;
                ResetProperties();

                mMdiForm = form;

                var dragDropService = GetService<DragDropService>();
                dragDropService.PreviewDockPosition += service_PreviewDockPosition;

                var contextMenuService = GetService<ContextMenuService>();
                contextMenuService.ContextMenuDisplaying += contextMenuService_ContextMenuDisplaying;

                ClampMdiClient();
            }
        }

        /// <summary>
        /// The withinClamped flag makes nested calls return at once. Docking, moving and resizing
        /// the MdiClient may raise the layout and paint events that lead back here.
        /// </summary>
        private void ClampMdiClient()
        {
            if (withinClamped)
            {
                return;
            }
            withinClamped = true;
            // The clamp needs the document window to have a parent, because its bounds are
            // converted through that parent.
            if (mMode == DockPanelMode.MDI && mMdiForm != null && mMainDocumentWindow != null && mMainDocumentWindow.Parent != null)
            {
                // Picks the form's single MdiClient child from its Controls collection.
                var mdiClient = (MdiClient)mMdiForm.Controls.Cast<Control>().SingleOrDefault(c =>
                {
                    return c is MdiClient;
                });
                // An undocked control is not resized by the form's layout, so the Location and
                // Size set below stay in effect.
                mdiClient.Dock = DockStyle.None;
                mdiClient.BringToFront();
                var bounds = mMainDocumentWindow.Bounds;
                // The bounds are in the parent's coordinates and are converted to the MDI form's
                // client coordinates through screen coordinates. For example, a window at (10,20)
                // in a parent whose client origin is at screen (300,200) gives screen (310,220);
                // with the form's client origin at screen (100,50), the MdiClient goes to
                // (210,170).
                var tl = mMainDocumentWindow.Parent.PointToScreen(new System.Drawing.Point(bounds.Left, bounds.Top));
                tl = mMdiForm.PointToClient(tl);
                mdiClient.Location = tl;
                mdiClient.Size = bounds.Size;
            }
            withinClamped = false;
        }

        /// <summary>
        /// True only when the dragged context is a floating or document window and some control in
        /// the result of Expand on its Controls implements IMdiChildForm.
        /// </summary>
        private bool IsValidServiceContext(DragDropService service)
        {
            //document or floating windows that can contain project controls
            if ((service.Context as FloatingWindow == null) && (service.Context as DocumentWindow == null))
            {
                return false;
            }
            Control control = (Control)service.Context;
            return control.Controls.Expand().Any(c => c is Behavior.IMdiChildForm);
        }
        /// <summary>
        /// With an MDI child context, the only choice is Fill on the main document container, and
        /// no other target or dock-manager edge is allowed. For any other context, the dock-manager
        /// edges are all allowed and every target except the main document container accepts all
        /// positions.
        /// </summary>
        private void service_PreviewDockPosition(object sender, DragDropDockPositionEventArgs e)
        {
            DragDropService service = sender as DragDropService;
            if (IsValidServiceContext(service))   // mdi children form - non mdi children form are not affected
            {
                if (e.DropTarget == this.MainDocumentContainer)
                {
                    e.AllowedDockPosition = AllowedDockPosition.Fill;
                    service.AllowedDockManagerEdges = AllowedDockPosition.None;
                }
                else
                {
                    e.AllowedDockPosition = AllowedDockPosition.None;
                }
            }
            else // other MdiForms, new forms, floating windows, ...
            {
                if (e.DropTarget == this.MainDocumentContainer)
                {
                    service.AllowedDockManagerEdges = AllowedDockPosition.All;
                    e.AllowedDockPosition = AllowedDockPosition.None;
                }
                else
                {
                    service.AllowedDockManagerEdges = AllowedDockPosition.All;
                    e.AllowedDockPosition = AllowedDockPosition.All;
                }
            }

        }

        /// <summary>
        /// Entries are matched by their displayed text against the current provider's strings for
        /// the tabbed-document and floating commands, so these strings must match the menu text for
        /// the hiding to work. Items are only hidden, never removed.
        /// </summary>
        private void contextMenuService_ContextMenuDisplaying(object sender, ContextMenuDisplayingEventArgs e)
        {
            var items = e.MenuItems;
            var hideTdi = LocalizationProvider<RadDockLocalizationProvider>.CurrentProvider.GetLocalizedString("ContextMenuTabbedDocument");
            var hideFloating = LocalizationProvider<RadDockLocalizationProvider>.CurrentProvider.GetLocalizedString("ContextMenuFloating");
            for (var i = items.Count - 1; i > -1; i--)
            {
                var item = items[i];
                if (item.Text.Equals(hideTdi))
                {
                    item.SetVisible(false);
                }
                if (item.Text.Equals(hideFloating))
                {
                    item.SetVisible(false);
                }
            }
        }

        public void SetupForTDI(Form form)
        {
            if (mMode == DockPanelMode.MDI)
                throw new InvalidOperationException("The Dock is already set to MDI so it can't be set to TDI");

            // A repeat call while already in TDI does nothing.
            if (mMode != DockPanelMode.TDI)
            {
                mMode = DockPanelMode.TDI;
                ResetProperties(); 
            }
        }

        //refresh the mdiform if either the AutoHideWindow, ActiveWindow, or mdichild is the tdi child
        void FireTDChildChanged(DockWindowEventArgs e)
        {
            // Only a HostWindow carries an MdiChild, so other window types raise nothing.
            if (mMode == DockPanelMode.TDI)
            {
                HostWindow host = e.DockWindow as HostWindow;
                if (host != null && TdiChildChanged != null)
                {
                    TdiChildChanged(this, new TdiChildChangeEventArgs(host.MdiChild));
                }
            }
        }

        /// <summary>
        /// Runs for both values of disposing. It detaches all handlers first and drops the
        /// references to the form and the document window.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            UnwireEvents();
            mMode = DockPanelMode.Default; // reset mode
            mMdiForm = null;
            mMainDocumentWindow = null;
            base.Dispose(disposing);
        }


        #endregion // ICognexControl

        #region Changing autohidden tab names.

        /// <summary>
        /// Puts back the caption that OnAutoHideWindowDisplaying saved, then clears the saved state
        /// so the caption is restored only once.
        /// </summary>
        protected override void OnActiveWindowChanged(DockWindowEventArgs e)
        {
            base.OnActiveWindowChanged(e);

            if (mWindow != null)
            {
                mWindow.Text = mCaption;
                mWindow = null;
                mCaption = string.Empty;
            }
        }
        /// <summary>
        /// When the new window lives in an auto-hide strip, that strip's currently active window is
        /// given the new window's caption.
        /// </summary>
        protected override void OnActiveWindowChanging(DockWindowCancelEventArgs e)
        {
            base.OnActiveWindowChanging(e);

            AutoHideTabStrip strip = e.NewWindow.DockTabStrip as AutoHideTabStrip;
            if (strip != null)
            {
                strip.ActiveWindow.Text = e.NewWindow.Text;
            }
        }

        /// <summary>
        /// Records the strip's active window and its own caption only when that caption differs
        /// from the incoming window's text, so OnActiveWindowChanged can restore it.
        /// </summary>
        protected override void OnAutoHideWindowDisplaying(AutoHideWindowDisplayingEventArgs e)
        {
            base.OnAutoHideWindowDisplaying(e);

            AutoHideTabStrip strip = e.NewWindow.DockTabStrip as AutoHideTabStrip;
            if (strip != null && e.NewWindow.Text != strip.ActiveWindow.Text)
            {
                mCaption = strip.ActiveWindow.Text;
                mWindow = strip.ActiveWindow;
            }

        }

        #endregion

        #region Do not allow changing tabbed documents to docked or floating 

        /// <summary>
        /// In MDI mode, any move to TabbedDocument is cancelled, and a DocumentWindow asked to
        /// become Docked has the change cancelled and its DockState assigned TabbedDocument.
        /// </summary>
        protected override void OnDockStateChanging(DockStateChangingEventArgs e)
        {
            if (mMode == DockPanelMode.MDI)
            {
                if (e.NewDockState == DockState.TabbedDocument)
                {
                    e.Cancel = true;
                }
                else if ((e.NewWindow is DocumentWindow) && (e.NewDockState == DockState.Docked))
                {
                    e.Cancel = true;
                    e.NewWindow.DockState = DockState.TabbedDocument;
                }
            }
            base.OnDockStateChanging(e);
            // The accessible object is rebuilt on every dock-state change, cancelled or not,
            // replacing the one CreateAccessibilityInstance made.
            mAccessibleObject = new RadDockPaneAccessibleObject(this, this.Name);
        }

        #endregion


        #region static Methods/Variable

        /// <summary>
        /// An instance field despite its region: the re-entry guard used by ClampMdiClient.
        /// </summary>
        private bool withinClamped = false;
        /// <summary>
        /// LoadLayout turns any layout whose Version element differs from this value into a false
        /// result, and GetLayout writes this value.
        /// </summary>
        private const int CurrentVersion = 2;
        private const string RootLayoutName = "DockPanelsControlLayout";
        private const string RootDockName = "RadDock";
        
        /// <summary>
        /// Succeeds only if the text parses, contains exactly one DockPanelsControlLayout element,
        /// and that element has an integer Version of 2 and a RadDock child. A missing Version
        /// returns false directly. Every other failure, including the version mismatch thrown
        /// below, a non-integer version or a missing RadDock child, is caught and also gives false.
        /// dockLayout stays null whenever the result is false.
        /// </summary>
        public static bool LoadLayout(string layout, out string dockLayout)
        {
            dockLayout = null;
            bool retVal = false;

            try
            {
                var xDoc = XDocument.Parse(layout);
                var xElement = xDoc.Descendants(RootLayoutName).Single();
                // Duplicates are removed from the parsed tree before the RadDock element is
                // serialised, so they never reach dockLayout.
                RemoveDuplicateElements(xElement);
                var version = xElement.Element("Version");
                if (version == null)
                {
                    return false;
                }
                var value = (int)version;
                if (value != CurrentVersion)
                {
                    throw new InvalidOperationException("Version is wrong");
                }
                dockLayout = xElement.Element(RootDockName).ToString();
                retVal = true;
            }
            catch
            {// do nothing. Why? Because we cannot convert and return false;
                retVal = false;
            }

            return retVal;
        }

        /// <summary>
        /// Each floating window is compared on a copy with its ZIndex attribute removed, so windows
        /// differing only in ZIndex count as the same. The unformatted strings are kept sorted for
        /// BinarySearch, and a negative result's complement is the insertion point. The first
        /// occurrence in document order is kept and later identical ones are removed. For example,
        /// two otherwise equal windows with ZIndex 1 and 3 produce the same string, so the second
        /// is deleted.
        /// </summary>
        private static void RemoveDuplicateElements(XElement main)
        {
            var current = new System.Collections.Generic.List<string>();
            int index = -1;
            var items = main.Descendants("Telerik.WinControls.UI.Docking.SerializableFloatingWindow").ToArray();
            foreach (var item in items)
            {
                var test = new XElement(item);
                var attr = test.Attribute("ZIndex");
                if (attr != null)
                {
                    attr.Remove();
                }
                var text = test.ToString(SaveOptions.DisableFormatting);
                index = current.BinarySearch(text);
                if (index < 0)
                {
                    current.Insert(~index, text);
                }
                else
                {
                    item.Remove();
                }
            }
        }

        /// <summary>
        /// Produces the format LoadLayout reads: a DockPanelsControlLayout root holding a Version
        /// element followed by the root element of the dock's own layout XML.
        /// </summary>
        public static string GetLayout(RadDock dock)
        {
            var main = new XElement(RootLayoutName);
            main.SetElementValue("Version", CurrentVersion);
            var layout = dock.GetLayout();
            var doc = XDocument.Parse(layout);
            main.Add(doc.Root);
            var topLevelDoc = new XDocument(main);
            return topLevelDoc.ToString();
        }

        #endregion //static Methods/Variable
        #region Accesibility

        /// <summary>
        /// Every call creates a new accessible object and stores it in mAccessibleObject.
        /// </summary>
        protected override System.Windows.Forms.AccessibleObject CreateAccessibilityInstance()
        {
            mAccessibleObject = new RadDockPaneAccessibleObject(this, this.Name);
            return mAccessibleObject;
        } 

        #endregion //Accesibility
    }

    /// <summary>
    /// Carries the MdiChild of the HostWindow that triggered TdiChildChanged.
    /// </summary>
    public class TdiChildChangeEventArgs : EventArgs
    {
        public Form TdiForm { get; private set; }
        public TdiChildChangeEventArgs(Form host)
        { TdiForm = host; }
    }
}
