/*
 * Hosts the panels of an IToolWindowProvider in tool windows of a Telerik dock, and mirrors each
 * togglable window as a menu item, an optional toolbar button and one of up to seven Ctrl+Shift
 * shortcuts. Callers register target menus and toolbars with AddMenu and AddToolbar.
 * AddToolWindows then creates or reuses windows named after each panel's type, and
 * RemoveToolWindows detaches the panels, records each window's visibility and deletes the inserted
 * menu and toolbar entries. The recorded visibilities, shared in mToolWindowStatuses, steer the
 * next AddToolWindows and are what GetLayout writes and SetLayout reads back. UpdatePermissions
 * and SynchronizeActions adjust the windows and toggles currently held in mToolWindows.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Cognex.Explorer.Framework.Resources;
using Cognex.Extensions;
using Cognex.InSight;
using Cognex.InSight.Controls;
using Cognex.InSight.Controls.UI;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Docking;

#endregion

namespace Cognex.Explorer
{
    public class ToolWindowManager : IDisposable
    {
        /// <summary>
        /// Every managed window name starts with this prefix; SanitizeLayoutXml and HideAll use it
        /// to tell these windows apart from other dock windows.
        /// </summary>
        private const string ToolWindowPrefix = "ToolWindow";
        private const string ToolWindowXmlRoot = "ToolWindows";

        private readonly DockPanelsControl mDock;
        private readonly MenuShortcutManager mShortcuts;
        private readonly List<TargetMenu> mTargetMenus = new List<TargetMenu>();
        private readonly List<TargetToolbar> mTargetToolbars = new List<TargetToolbar>();
        /// <summary>
        /// Last known visibility per window name, written when a provider's windows are removed or
        /// a layout is loaded, and read when a window with the same name is reused.
        /// </summary>
        private readonly Dictionary<string, DockWindowVisibility> mToolWindowStatuses = new Dictionary<string, DockWindowVisibility>();

        /// <summary>
        /// Tools added for the current provider, in provider order; RemoveToolWindows empties it.
        /// </summary>
        private readonly List<AvailableTool> mToolWindows = new List<AvailableTool>();
        /// <summary>
        /// Menu items that received a shortcut, kept so ClearShortcuts can unregister each one from
        /// mShortcuts.
        /// </summary>
        private readonly List<RadMenuItem> mShortcutItems = new List<RadMenuItem>();

        public ToolWindowManager(DockPanelsControl dock, MenuShortcutManager shortcuts)
        {
            mDock = dock;
            mShortcuts = shortcuts;
        }

        /// <summary>
        /// Shortcuts are handed out by provider index: entry 0 gets Ctrl+Shift+3, entry 6 gets
        /// Ctrl+Shift+9, and entries from index 7 on get none.
        /// </summary>
        private static readonly Shortcut[] sToolWindowShortcuts = new[]
        {
             Shortcut.CtrlShift3,
             Shortcut.CtrlShift4,
             Shortcut.CtrlShift5,
             Shortcut.CtrlShift6,
             Shortcut.CtrlShift7,
             Shortcut.CtrlShift8,
             Shortcut.CtrlShift9
        };

        /// <summary>
        /// Rewrites a saved dock layout so that every ToolWindow element whose Name is missing or
        /// starts with the prefix is hidden. An element already at Hidden keeps its allowed states
        /// untouched; otherwise Hidden is written and appended to AllowedDockState if absent, so
        /// "Docked, Floating" becomes "Docked, Floating, Hidden". Malformed XML makes
        /// XElement.Parse throw to the caller.
        /// </summary>
        public static string SanitizeLayoutXml(string layoutXml)
        {
            var layout = XElement.Parse(layoutXml);

            var windows = layout.Descendants("Telerik.WinControls.UI.Docking.ToolWindow");
            foreach (var window in windows)
            {
                XAttribute name = window.Attribute("Name");

                if (name == null || name.Value.StartsWith(ToolWindowPrefix))
                {
                    // The fallback value is not Hidden, so an element lacking the attribute is
                    // rewritten as well.
                    XAttribute initalState = window.AttributeOrCreate("DesiredDockState", "Invalid");
                    if (initalState.Value != DockWindowVisibility.Hidden.ToString())
                    {
                        initalState.SetValue(DockWindowVisibility.Hidden.ToString());

                        XAttribute allowedStates = window.AttributeOrCreate("AllowedDockState", "Docked, Hidden");
                        // Entries are trimmed and blanks dropped, so " Docked,, Hidden " yields
                        // just Docked and Hidden, and Hidden is then not added twice.
                        List<string> allowed = (allowedStates.Value ?? string.Empty).Split(',').Select(v => v.Trim()).Where(v => !string.IsNullOrWhiteSpace(v)).ToList();
                        if (!allowed.Contains(DockWindowVisibility.Hidden.ToString()))
                        {
                            allowed.Add(DockWindowVisibility.Hidden.ToString());
                            allowedStates.SetValue(string.Join(", ", allowed));
                        }
                    }
                }
            }

            return layout.ToString();
        }

        /// <summary>
        /// Ties one provider entry to its panel and its dock window, plus the toggle driving its
        /// menu items and toolbar buttons when the entry allows toggling (otherwise Action stays
        /// null). Being a struct, the copy in mToolWindows holds only what was assigned before it
        /// was added.
        /// </summary>
        private struct AvailableTool
        {
            public SolmetorActionToggle Action;
            public Control Control;
            public ToolWindowInfo Info;
            public DockWindow Window;
        }

        /// <summary>
        /// Only the shortcut registrations are released here; toggles are disposed by
        /// RemoveToolWindows, and the dock and shortcut manager passed to the constructor are not
        /// disposed.
        /// </summary>
        public void Dispose()
        {
            ClearShortcuts();
        }

        /// <summary>
        /// Visibility as stored in mToolWindowStatuses and written by name into the layout XML,
        /// from which ParseVisibility reads it back.
        /// </summary>
        private enum DockWindowVisibility
        {
            Hidden = 0,
            Visible = 1,
            AutoHide = 2
        }

        /// <summary>
        /// A menu whose tool items live strictly between the Start and End items; the removal loop
        /// stops short of both markers, so they stay in place.
        /// </summary>
        private struct TargetMenu
        {
            public RadMenuItemBase End;
            public RadMenuItemBase Menu;
            public RadMenuItemBase Start;
        }

        private struct TargetToolbar
        {
            public RadCommandBarBaseItem End;
            public RadCommandBarBaseItem Start;
            public CommandBarStripElement Toolbar;
        }

        /// <summary>
        /// A menu must be registered before AddToolWindows to receive items from that call; one
        /// added later gets items only on the next call.
        /// </summary>
        public void AddMenu(RadMenuItemBase menu, RadMenuItemBase start, RadMenuItemBase end)
        {
            mTargetMenus.Add(new TargetMenu
                { Menu = menu, Start = start, End = end });
        }

        public void AddToolbar(CommandBarStripElement toolbar, RadCommandBarBaseItem start, RadCommandBarBaseItem end)
        {
            mTargetToolbars.Add(new TargetToolbar
                { Toolbar = toolbar, Start = start, End = end });
        }

        /// <summary>
        /// Puts each toggle in the activated state when its window is in any dock state other than
        /// Hidden, including AutoHide and floating.
        /// </summary>
        public void SynchronizeActions()
        {
            mToolWindows.ForEach(w =>
                {
                    if (w.Action != null)
                    {
                        w.Action.SetActivated(w.Window.DockState != DockState.Hidden);
                    }
                });
        }

        /// <summary>
        /// Without the permission every window loses its close button, may only be docked and has
        /// its toggle disabled; with it, the close button appears only for Closeable entries and
        /// each entry's own allowed dock states apply.
        /// </summary>
        public void UpdatePermissions(bool hasIseConfigPermission)
        {
            foreach (AvailableTool tool in mToolWindows)
            {
                DockWindow window = tool.Window;

                SetCaptionButtons(window, permission: false);

                bool permission = hasIseConfigPermission && tool.Info.Closeable;
                SetCaptionButtons(window, permission);
                window.AllowedDockState = hasIseConfigPermission ? GetAllowedDockStates(tool) : AllowedDockState.Docked;

                var action = tool.Action;
                if (action != null)
                {
                    action.SetEnabled(hasIseConfigPermission);
                }
            }
        }

        /// <summary>
        /// Detaches the current panels but leaves their windows in the dock, so a later
        /// AddToolWindows finds them again by name. Each window's state is recorded first: AutoHide
        /// and Hidden map to themselves and any other dock state counts as Visible.
        /// </summary>
        public void RemoveToolWindows(IToolWindowProvider provider)
        {
            mToolWindows.ForEach(
                t =>
                {
                    DockWindow window = t.Window;

                    DockWindowVisibility state = DockWindowVisibility.Visible;
                    if (window.DockState == DockState.AutoHide)
                    {
                        state = DockWindowVisibility.AutoHide;
                    }
                    else if (window.DockState == DockState.Hidden)
                    {
                        state = DockWindowVisibility.Hidden;
                    }

                    mToolWindowStatuses[window.Name] = state;

                    // From here on the emptied window's allowed states include Hidden, whatever
                    // the entry allowed.
                    window.AllowedDockState |= Telerik.WinControls.UI.Docking.AllowedDockState.Hidden;
                    window.Controls.Remove(t.Control);

                    if (t.Action != null)
                    {
                        t.Action.Dispose();
                    }
                });
            mToolWindows.Clear();

            mTargetMenus.ForEach(
                t =>
                {
                    Int32 s = t.Menu.Items.IndexOf(t.Start);
                    Int32 e = t.Menu.Items.IndexOf(t.End);

                    // Walking down from End-1 to Start+1 keeps the remaining indices valid; with
                    // Start at 2 and End at 6, items 5, 4 and 3 are removed. If End is missing the
                    // loop does nothing; if Start is missing every item before End is removed.
                    for (var i = e - 1; i > s; i--)
                    {
                        t.Menu.Items.RemoveAt(i);
                    }
                });

            ClearShortcuts();

            mTargetToolbars.ForEach(
                t =>
                {
                    // As when adding, the strip is underflowed first so removal works on the same
                    // full item list the buttons were inserted into.
                    t.Toolbar.Underflow();

                    Int32 s = t.Toolbar.Items.IndexOf(t.Start);
                    Int32 e = t.Toolbar.Items.IndexOf(t.End);

                    using (t.Toolbar.BeginAddRemoveItems())
                    {
                        for (var i = e - 1; i > s; i--)
                        {
                            t.Toolbar.Items.RemoveAt(i);
                        }
                    }
                });
        }

        /// <summary>
        /// For each provider entry, in order, reuses the dock window named after the panel type or
        /// creates and docks a new one, and puts the panel in it. When the entry allows toggling, a
        /// toggle is bound to a new item in each target menu and, for entries with an icon, to a
        /// toggle button in each target toolbar.
        /// </summary>
        public void AddToolWindows(IToolWindowProvider provider)
        {
            try
            {
                mDock.SuspendDrawing();

                for (Int32 i = 0; i < provider.AvailableToolWindows.Length; i++)
                {
                    ToolWindowInfo info = provider.AvailableToolWindows[i];
                    Control ctrl = info.Panel;
                    Int32 icon = info.Icon;
                    Boolean visibe = info.InitiallyVisible;

                    String title = FrameworkStrings.ResourceManager.GetString(info.Name, FrameworkStrings.Culture);

                    ctrl.Dock = DockStyle.Fill;

                    // Panels of the same type map to one window name, and that name also keys
                    // mToolWindowStatuses and the layout XML, e.g.
                    // ToolWindow_Some.Namespace.PanelType.
                    String id = $"{ToolWindowPrefix}_{ctrl.GetType().FullName}";

                    DockWindow window = mDock.DockWindows.ToolWindows.FirstOrDefault(w => w.Name == id);
                    if (window != null)
                    {
                        // Without a recorded status the window counts as Hidden, which turns
                        // InitiallyVisible off; a recorded Visible or AutoHide status shows the
                        // window even when InitiallyVisible is false, and AlwaysForceVisible shows
                        // it despite a Hidden status.
                        var state = DockWindowVisibility.Hidden;
                        window.Controls.Add(ctrl);

                        mToolWindowStatuses.Apply(id, s => state = s);
                        if (state == DockWindowVisibility.Hidden)
                        {
                            visibe = false;
                        }

                        if (!visibe && info.AlwaysForceVisible)
                        {
                            visibe = true;
                        }

                        // With no record and no forced visibility neither Show nor Hide is called,
                        // so the window keeps whatever state the dock already gave it; setting
                        // visibe here makes the toggle start activated.
                        if (visibe || state != DockWindowVisibility.Hidden)
                        {
                            //make newly docked windows visible
                            window.Show();

                            visibe = true;
                            if (state == DockWindowVisibility.AutoHide)
                            {
                                mDock.AutoHideWindow(window);
                            }
                        }
                    }
                    else
                    {
                        // A window not yet in the dock is placed by InitialDock and then hidden if
                        // the entry is not initially visible; recorded statuses are not consulted
                        // on this path.
                        window = new ToolWindow { Text = title, Name = id };
                        window.AllowedDockState &= ~Telerik.WinControls.UI.Docking.AllowedDockState.TabbedDocument;
                        window.Controls.Add(ctrl);

                        InitialDock(window, info);
                        if (!visibe)
                        {
                            window.Hide();
                        }
                    }

                    var tool = new AvailableTool { Control = ctrl, Info = info, Window = window };
                    // The entry's allowed dock states replace whatever the window had, for reused
                    // and new windows alike.
                    window.AllowedDockState = GetAllowedDockStates(tool);

                    window.Text = title;
                    info.Panel.Accept(window); // hand over services to panel

                    if (info.AllowToggle)
                    {
                        // The toggle starts activated exactly when the window was shown above, and
                        // its two callbacks show or hide the window itself.
                        SolmetorActionToggle toggle = new SolmetorActionToggle(() => window.Show(), () => window.Hide(), visibe);
                        toggle.SetEnabled(true);
                        tool.Action = toggle;

                        mTargetMenus.ForEach(
                            t =>
                            {
                                Int32 idx = t.Menu.Items.IndexOf(t.End);

                                RadMenuItem item = new RadMenuItem { Text = title };
                                if (icon != 0)
                                {
                                    item.ImageIndex = icon;
                                }

                                // i counts every provider entry, including ones without a toggle,
                                // so such an entry still uses up a shortcut slot. With several
                                // target menus, each gets its own item carrying the same shortcut.
                                if (i < sToolWindowShortcuts.Length)
                                {
                                    mShortcuts.SetShortcut(item, sToolWindowShortcuts[i]);
                                    mShortcutItems.Add(item);
                                }

                                // Items go just before the End marker, which keeps provider order
                                // between the Start and End markers.
                                t.Menu.Items.Insert(idx, item); // insert before separator

                                toggle.Bind(new UIAction(item));
                            });

                        // An icon index of 0 means no toolbar button for the entry, and its menu
                        // items get no image either.
                        if (icon != 0)
                        {
                            foreach (var t in mTargetToolbars)
                            {
                                // Overflowed items are brought back to the strip first so that the
                                // index of End refers to the full item list.
                                t.Toolbar.Underflow();

                                using (t.Toolbar.BeginAddRemoveItems())
                                {
                                    Int32 idx = t.Toolbar.Items.IndexOf(t.End);

                                    CommandBarToggleButton button = new CommandBarToggleButton
                                    {
                                        ToolTipText = title,
                                        Alignment = ContentAlignment.TopLeft
                                    };

                                    t.Toolbar.Items.Insert(idx, button); // insert before separator

                                    button.ImageIndex = icon;
                                    button.ImageLayout = ImageLayout.None;
                                    button.DisplayName = title;
                                    button.AccessibleName = title;

                                    toggle.Bind(new UIAction(button));
                                }
                            }
                        }
                    }

                    // The struct is stored only after Action is set, so the copy in the list
                    // carries the toggle.
                    mToolWindows.Add(tool);
                }

                // Drawing is resumed in every case; an exception is not passed on, because the
                // caller (the active child switch) must still resume its own layout.
            }
            catch (System.Exception)
            {
            }
            finally
            {
                mDock.ResumeDrawing();
            }
        }

        /// <summary>
        /// Writes only the recorded statuses, so a window of a provider that is still attached
        /// appears with the state from its last removal, or not at all. Keys are sorted, e.g.
        /// &lt;ToolWindows&gt;&lt;ToolWindow_A.B&gt;&lt;Visible&gt;AutoHide&lt;/Visible&gt;&lt;/ToolWindow_A.B&gt;&lt;/ToolWindows&gt;.
        /// </summary>
        public XDocument GetLayout()
        {
            XElement root = new XElement(ToolWindowXmlRoot);
            XDocument doc = new XDocument(root);

            mToolWindowStatuses.OrderBy(w => w.Key).ForEach(
                w =>
                {
                    XElement state = new XElement("Visible", w.Value);
                    XElement element = new XElement(w.Key, state);
                    root.Add(element);
                });

            return doc;
        }

        /// <summary>
        /// Replaces the recorded statuses with those in the XML; they take effect on the next
        /// AddToolWindows. Because the statuses are cleared first, malformed XML or a document with
        /// zero or several ToolWindows elements leaves none recorded.
        /// </summary>
        public void SetLayout(string layoutXml)
        {
            mToolWindowStatuses.Clear();

            try
            {
                XDocument doc = XDocument.Parse(layoutXml);
                XElement root = doc.Descendants(ToolWindowXmlRoot).Single();
                // An element's Value joins its inner text, so
                // <ToolWindow_A.B><Visible>Hidden</Visible></ToolWindow_A.B> yields Hidden under
                // the key ToolWindow_A.B.
                root.Elements().ForEach(e => mToolWindowStatuses[e.Name.LocalName] = ParseVisibility(e.Value));
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Hides every dock window with the prefix, including ones whose panel has been removed.
        /// </summary>
        public void HideAll()
        {
            foreach (DockWindow window in mDock.DockWindows.Where(w => w.Name.StartsWith(ToolWindowPrefix)))
            {
                window.Hide();
            }
        }

        private void ClearShortcuts()
        {
            // Counting down lets each entry be removed by index without shifting the ones still to
            // visit.
            for (int i = mShortcutItems.Count - 1; i > -1; i--)
            {
                RadMenuItem item = mShortcutItems[i];
                mShortcuts.RemoveShortcut(item);
                mShortcutItems.RemoveAt(i);
            }
        }

        /// <summary>
        /// Accepts the boolean form as well as enum names: "true" gives Visible, "False" gives
        /// Hidden, and "AutoHide" or "2" gives AutoHide. Enum.Parse is case sensitive here, so
        /// "autohide", an empty string or any other unknown text falls back to Visible.
        /// </summary>
        private static DockWindowVisibility ParseVisibility(string str)
        {
            Boolean visible;
            if (Boolean.TryParse(str, out visible))
            {
                return visible ? DockWindowVisibility.Visible : DockWindowVisibility.Hidden;
            }

            var output = DockWindowVisibility.Visible;
            try
            {
                output = (DockWindowVisibility)Enum.Parse(typeof(DockWindowVisibility), str);
            }
            catch (System.Exception)
            {
            }

            return output;
        }

        private static void SetCaptionButtons(DockWindow window, Boolean permission)
        {
            window.ToolCaptionButtons = permission
                                            ? ToolStripCaptionButtons.Close
                                            : ToolStripCaptionButtons.None;
        }

        private static AllowedDockState GetAllowedDockStates(AvailableTool tool)
        {
            return tool.Info.AllowdDockState;
        }

        /// <summary>
        /// Finds the tool window whose top-left corner lies nearest to the document window on the
        /// given side, comparing one axis only, or null if none lies on that side. With the
        /// document at (200, 100) and windows at (0, 100) and (50, 300), Left picks the one at X
        /// 50. DocumentArray.Single throws unless there is exactly one document window.
        /// </summary>
        private DockWindow GetTargetWindowForPosition(DockPosition position)
        {
            DockWindow targetWindow = null;

            Point docPoint = mDock.DocumentManager.DocumentArray.Single().GetLocation(mDock);

            // The query is deferred, so the case below measures locations at the moment it runs.
            var windows = mDock.DockWindows.ToolWindows.Select(w => new { Window = w, Position = w.GetLocation(mDock) });

            // When docked one way, select a few windows that were docked another way and try to find one as close
            // as possible. There is a hack to kind of frame the document window (preferring items above/left of it),
            // but the optimal approach would probably be to compare the locations of specific window frame elements
            // (e.g., the top edge of a bottom docked window vs. the bottom edge of the document window).
            var target = windows.FirstOrDefault();
            target = null;
            switch (position)
            {
                case DockPosition.Bottom:
                    target = windows.Where(w => w.Position.Y > docPoint.Y).OrderBy(w => w.Position.Y).FirstOrDefault();
                    break;

                case DockPosition.Left:
                    target = windows.Where(w => w.Position.X < docPoint.X).OrderByDescending(w => w.Position.X).FirstOrDefault();
                    break;

                case DockPosition.Right:
                    target = windows.Where(w => w.Position.X > docPoint.X).OrderBy(w => w.Position.X).FirstOrDefault();
                    break;

                case DockPosition.Top:
                    target = windows.Where(w => w.Position.Y < docPoint.Y).OrderByDescending(w => w.Position.Y).FirstOrDefault();
                    break;
            }

            if (target != null)
            {
                targetWindow = target.Window;
            }

            return targetWindow;
        }

        /// <summary>
        /// Docks a newly created window where its entry asks and sizes its tab strip. An
        /// unsupported site throws, and because AddToolWindows swallows the exception, that pass
        /// ends at the entry.
        /// </summary>
        private void InitialDock(DockWindow window, ToolWindowInfo info)
        {
            DockingSite site = info.InitialSite;
            DockPosition position;
            Int32 size = info.InitialSize;
            Size absoluteSize;

            // Compute the initial docking position and desired absolute size in pixels.
            switch (site)
            {
                case DockingSite.FarLeft:
                case DockingSite.NearLeft:
                case DockingSite.LeftTab:
                    position = DockPosition.Left;
                    // Left and right sites fix the width and top and bottom sites the height; the
                    // other dimension stays 0.
                    absoluteSize = new Size(size, 0);
                    break;

                case DockingSite.FarRight:
                case DockingSite.NearRight:
                case DockingSite.RightTab:
                case DockingSite.TopRightCorner:
                case DockingSite.BottomRightCorner:
                    position = DockPosition.Right;
                    absoluteSize = new Size(size, 0);
                    break;

                case DockingSite.FarTop:
                case DockingSite.NearTop:
                case DockingSite.TopTab:
                    position = DockPosition.Top;
                    absoluteSize = new Size(0, size);
                    break;

                case DockingSite.FarBottom:
                case DockingSite.NearBottom:
                case DockingSite.BottomTab:
                    position = DockPosition.Bottom;
                    absoluteSize = new Size(0, size);
                    break;

                default:
                    throw new ArgumentException("Unsupported docking mode", "toolWindow.DefaultSite");
            }

            switch (site)
            {
                case DockingSite.LeftTab:
                case DockingSite.RightTab:
                case DockingSite.TopTab:
                case DockingSite.BottomTab:
                {
                    // A tab site joins the nearest window on that side as a tab when that window
                    // sits in a ToolTabStrip, and otherwise docks at the side like a far site.
                    DockWindow target = GetTargetWindowForPosition(position);
                    if (target == null)
                    {
                        mDock.DockWindow(window, position);
                    }
                    else
                    {
                        bool shown = false;
                        // The target is shown during the lookup and hidden again afterwards only
                        // if this code showed it.
                        if (target.WasPreviouslyDocked())
                        {
                            target.Show();
                            shown = true;
                        }

                        var parent = target.Parent as ToolTabStrip;
                        if (parent != null)
                        {
                            mDock.DockWindow(window, parent, DockPosition.Fill);
                        }
                        else
                        {
                            mDock.DockWindow(window, position);
                        }

                        if (shown)
                        {
                            target.Hide();
                        }
                    }
                    break;
                }

                // Far sites dock against the whole dock on that side, not next to another tool
                // window.
                case DockingSite.FarLeft:
                case DockingSite.FarRight:
                case DockingSite.FarTop:
                case DockingSite.FarBottom:
                    mDock.DockWindow(window, position);
                    break;

                case DockingSite.NearLeft:
                case DockingSite.NearRight:
                case DockingSite.NearTop:
                case DockingSite.NearBottom:
                case DockingSite.TopRightCorner:
                case DockingSite.BottomRightCorner:
                {
                    var windows = mDock.DockWindows.ToolWindows.Where(w => w.WasPreviouslyDocked()).ToList();
                    foreach (var other in windows)
                    {
                        // Temporarily show to give the layout system accurate location information.
                        other.Show();
                    }

                    // Corner sites search on the right, so TopRightCorner docks above and
                    // BottomRightCorner below the nearest right-hand window; near sites dock
                    // beside the nearest window on their side at position.Flip().
                    DockWindow target = GetTargetWindowForPosition(position);
                    if (target != null)
                    {
                        if (site == DockingSite.BottomRightCorner)
                        {
                            mDock.DockWindow(window, target, DockPosition.Bottom);
                        }
                        else if (site == DockingSite.TopRightCorner)
                        {
                            mDock.DockWindow(window, target, DockPosition.Top);
                        }
                        else
                        {
                            mDock.DockWindow(window, target, position.Flip());
                        }
                    }
                    else
                    {
                        mDock.DockWindow(window, position);
                    }

                    foreach (var other in windows)
                    {
                        // Re-hide other windows.
                        other.Hide();
                    }

                    windows.Clear();
                    break;
                }
            }

            // An InitialSize of 0 or less leaves the default sizing; NearBottom with InitialSize
            // 150 gives the strip an absolute height of 150.
            if (absoluteSize.Width > 0 || absoluteSize.Height > 0)
            {
                window.DockTabStrip.SizeInfo.SizeMode = SplitPanelSizeMode.Absolute;
                window.DockTabStrip.SizeInfo.AbsoluteSize = absoluteSize;
            }
        }
    }
}
