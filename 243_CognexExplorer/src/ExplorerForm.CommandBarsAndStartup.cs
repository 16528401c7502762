/*
 * Merges the active child view's toolbars and menu into the main window, and runs window startup
 * and teardown. When a different child form becomes active, MergeToolBars first hands the outgoing
 * child's toolbar items back to that child and drops the strips built for it. It then moves the
 * incoming child's items onto main command bar strips named after the child type, and tags each
 * strip with a ChildStripTag so the move can be undone. The public constructor reads command-line
 * arguments, options, culture and trial state, then drives the splash screen through form setup,
 * plugin initialization and device enumerator hookup. Dispose releases the timers, hooks and owned
 * dialogs in a fixed order, and small helpers build IP forward entries and read timer settings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO.Compression;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Security.Principal;
using System.Threading;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.RadDock;
using Cognex.Telvaren.Core;
using Cognex.InSight;
using Cognex.InSight.Controls;
using Cognex.InSight.Controls.Internal;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Controls.UI.Internal;
using Cognex.InSight.Explorer;
using Cognex.InSight.Explorer.Resources;
using Cognex.InSight.ExplorerPlugin;
using Cognex.InSight.Job.Ise;
using Cognex.InSight.Sensor;
using Cognex.InSight.UserAccess;
using Cognex.InSight.UserAccess.Internal;
using Cognex.Explorer.Framework;
using Cognex.Explorer.InSight;
using Cognex.Explorer.Internal;
using Cognex.Explorer.ServiceModel;
using Cognex.Explorer.Resources;
using Cognex.InSight.Controls.Display;
using Cognex.Configuration;
using Telerik.WinControls.GridView;
using Telerik.WinControls.UI;

namespace Cognex.Explorer
{
    public partial class ExplorerForm : Dialog, ISolmetorExplorer
    {
        #region Fields

        private bool mWaitingForIdle = true;
        private SolmetorHostTableCollection mHosts = new SolmetorHostTableCollection();
        private readonly List<Form> mConnectingForms = new List<Form>();
        /// <summary>
        /// Filled by the public constructor with three options pages: user interface, file
        /// utilities and access management.
        /// </summary>
        private readonly List<Control> mOptionsControls = new List<Control>();
        private readonly List<ISolmetorDeviceViewInfo> mViews = new List<ISolmetorDeviceViewInfo>();
        /// <summary>
        /// The constructor makes the first enumerator in this list the file view's starting node
        /// and subscribes to SensorListChanged on every one.
        /// </summary>
        private readonly List<ISolmetorDeviceEnumerator> mEnumerators = new List<ISolmetorDeviceEnumerator>();
        private bool mLoadDefaultLayout = true;

        /// <summary>
        /// Released in Dispose through CleanupExtraRows.
        /// </summary>
        private readonly List<ExtraCommandBarRowElement> extraRows = new List<ExtraCommandBarRowElement>();

        #endregion Fields

        #region Command Bar Merging

        /// <summary>
        /// Swaps the child's toolbar strips in and out of the main command bar. When form is
        /// already the current child, nothing is merged or unmerged, and only the resume, sanitize
        /// and arrange steps at the end run.
        /// </summary>
        private void MergeToolBars(Form form)
        {
            // Layout stays suspended while many items move between strips, so layout does not run
            // after each move. The matching ResumeAll comes near the end of this method.
            ControlExtensions.SuspendAll(mainCommandBar);
            if (form != mCurrentChildForm)
            {
                // Handlers come off every current strip before strips are removed or added.
                // SetupToolStripEvents attaches them again once the new set is in place, so
                // disposed strips keep no handler and new strips get one.
                ClearToolStripEvents();
                if (mCurrentChildForm != null)
                {
                    // The standard toolbar merge is undone with the values saved when the outgoing
                    // child was merged, and the image indexes are then refreshed.
                    if (mLastMergeValues != null)
                    {
                        CommandBarMergeManager.Unmerge(tbStandard, mLastMergeValues);
                        ControlExtensions.UpdateImageIndexes(tbStandard);
                    }

                    var oldChild = (ViewForm)mCurrentChildForm;
                    ControlExtensions.SuspendAll(oldChild);
                    var childCommandBar = oldChild.GetCommandBar();
                    if (childCommandBar != null)
                    {
                        // The child's own command bar is visible only while its items are handed
                        // back, and it is hidden again after the rows are processed.
                        childCommandBar.Visible = true;
                    }

                    // Both loops walk backwards, so RemoveAt on the current strip does not shift
                    // strips that have not been visited yet. Each row is also made visible again
                    // here.
                    for (int rowIndex = mainCommandBar.Rows.Count - 1; rowIndex > -1; rowIndex--)
                    {
                        CommandBarRowElement row = mainCommandBar.Rows[rowIndex];
                        row.SuspendLayout();
                        row.Visibility = ElementVisibility.Visible;
                        for (int stripIndex = row.Strips.Count - 1; stripIndex > -1; stripIndex--)
                        {
                            CommandBarStripElement strip = row.Strips[stripIndex];
                            if (strip.Tag != null)
                            {
                                var tag = strip.Tag as ChildStripTag;
                                if (tag != null)
                                {
                                    // Only strips built for the outgoing child are dismantled.
                                    // Every ChildStripTag found, whichever child it belongs to,
                                    // still gets Cleanup called.
                                    if (ReferenceEquals(tag.Child, oldChild))
                                    {
                                        CommandBarStripElement originalStrip = tag.Strip;
                                        // The items are copied into an array first, because the
                                        // loop removes them from the strip it reads. An item goes
                                        // back to the tag's original strip only if that strip is
                                        // not disposed, and it always leaves the merged strip.
                                        RadCommandBarBaseItem[] items = ControlExtensions.GetItems(strip).ToArray();
                                        foreach (RadCommandBarBaseItem item in items)
                                        {
                                            if (!originalStrip.IsDisposed)
                                            {
                                                originalStrip.Items.Add(item);
                                            }
                                            strip.Items.Remove(item);
                                        }
                                        // The merged strip is detached from its row, its data
                                        // bindings are cleared, and it is disposed, so a later
                                        // merge builds or finds a fresh one.
                                        row.Strips.RemoveAt(stripIndex);
                                        strip.DataBindings.Clear();
                                        strip.Dispose();
                                    }
                                    tag.Cleanup();
                                }
                            }
                        }
                        row.ResumeLayout(true);
                    }

                    if (childCommandBar != null)
                    {
                        childCommandBar.Visible = false;
                    }
                    ControlExtensions.ResumeAll(oldChild, true);
                }

                // The layout is saved after the old child's strips are gone and before the new
                // child's strips arrive.
                SaveExplorerLayout();

                var newChild = form as ViewForm;
                if (newChild != null)
                {
                    ControlExtensions.SuspendAll(newChild);
                    // These merge values are kept in mLastMergeValues so the next switch can
                    // Unmerge the standard toolbar.
                    CommandBarMergeValues mergeValues = newChild.GetCommandBarMergeValues();
                    mLastMergeValues = mergeValues;
                    var childCommandBar = newChild.GetCommandBar();
                    if (childCommandBar != null)
                    {
                        childCommandBar.Visible = false;
                        // The main bar gains empty rows until it has at least as many rows as the
                        // child bar. For example, a 3-row child and a 2-row main bar add one row.
                        // Rows are never removed here.
                        while (childCommandBar.Rows.Count > mainCommandBar.Rows.Count)
                        {
                            mainCommandBar.Rows.Add(new CommandBarRowElement());
                        }

                        for (int rowIndex = 0; rowIndex < childCommandBar.Rows.Count; rowIndex++)
                        {
                            CommandBarRowElement sourceRow = childCommandBar.Rows[rowIndex];
                            for (int stripIndex = 0; stripIndex < sourceRow.Strips.Count; stripIndex++)
                            {
                                CommandBarStripElement sourceStrip = sourceRow.Strips[stripIndex];
                                // Only the strip named by the merge values is merged into
                                // tbStandard. Every other child strip gets its own strip on the
                                // main bar.
                                if (mergeValues != null && sourceStrip == mergeValues.Strip)
                                {
                                    CommandBarMergeManager.Merge(childCommandBar, sourceStrip, tbStandard, mergeValues);
                                }
                                else
                                {
                                    // The name joins the child's full type name and the strip name
                                    // with an underscore, for example "App.Views.PlotView_tbZoom".
                                    // A later instance of the same view type then finds the
                                    // existing strip through GetStrip and makes it visible,
                                    // instead of adding a duplicate.
                                    string stripName = string.Format("{0}_{1}", newChild.GetType().FullName, sourceStrip.Name);
                                    CommandBarStripElement targetStrip = GetStrip(stripName);
                                    if (targetStrip == null)
                                    {
                                        targetStrip = new CommandBarStripElement();
                                        targetStrip.Name = stripName;
                                        mainCommandBar.Rows[rowIndex].Strips.Add(targetStrip);
                                    }
                                    else
                                    {
                                        targetStrip.Visibility = ElementVisibility.Visible;
                                    }

                                    // The display and stretch properties are copied from the child
                                    // strip on every merge, so a reused strip shows the current
                                    // child's texts.
                                    targetStrip.AccessibleDescription = sourceStrip.AccessibleDescription;
                                    targetStrip.AccessibleName = sourceStrip.AccessibleName;
                                    targetStrip.DisplayName = sourceStrip.DisplayName;
                                    targetStrip.StretchHorizontally = sourceStrip.StretchHorizontally;
                                    targetStrip.StretchVertically = sourceStrip.StretchVertically;
                                    targetStrip.Text = sourceStrip.Text;
                                    targetStrip.ToolTipText = sourceStrip.ToolTipText;

                                    // UpdateTag cleans up any tag left on a reused strip before it
                                    // attaches this one. The tag records the child, the strips,
                                    // the row and the bar needed to hand the items back on
                                    // unmerge.
                                    UpdateTag(targetStrip, new ChildStripTag(newChild, targetStrip, sourceStrip, sourceRow, childCommandBar));

                                    RadCommandBarBaseItem[] items = ControlExtensions.GetItems(sourceStrip).ToArray();
                                    foreach (RadCommandBarBaseItem item in items)
                                    {
                                        targetStrip.Items.Add(item);
                                        sourceStrip.Items.Remove(item);
                                    }

                                    // This handler cancels every line change while the location
                                    // and visibility are set, so the strip cannot jump to another
                                    // row. It is detached right afterwards.
                                    targetStrip.LineChanging += targetStrip_LineChanging;
                                    // The X position is the strip's index in its source row.
                                    // ArrangeCommandBarStrips later pushes apart any strips that
                                    // overlap.
                                    targetStrip.DesiredLocation = new PointF(stripIndex, 0f);
                                    targetStrip.VisibleInCommandBar = true;
                                    targetStrip.LineChanging -= targetStrip_LineChanging;
                                }
                            }
                        }

                        // The child's saved layout is applied only after its strips exist on the
                        // main bar. The visibility that results is then copied back to each tag's
                        // original strip.
                        LoadChildLayout(newChild.GetLayoutId());

                        foreach (CommandBarStripElement strip in mainCommandBar.Rows.SelectMany(row => row.Strips))
                        {
                            var tag = strip.Tag as ChildStripTag;
                            if (tag != null)
                            {
                                tag.Strip.VisibleInCommandBar = strip.VisibleInCommandBar;
                            }
                        }
                    }
                    ControlExtensions.ResumeAll(newChild, true);
                }

                // mCurrentChildForm is updated only after both the unmerge and the merge, because
                // the unmerge steps read the previous value.
                UpdateEditMenu();
                mCurrentChildForm = form;
                SetupToolStripEvents();
            }
            // Runs on every call, including calls where form is already the current child, so
            // visibility and strip positions are always re-evaluated.
            ControlExtensions.ResumeAll(mainCommandBar, true);
            SanitizeCommandBar();
            ArrangeCommandBarStrips();
        }

        /// <summary>
        /// Sorts each row's strips by desired X and shifts every strip that overlaps its
        /// predecessor to just past the predecessor's right edge. The Y is set to the running sum
        /// of the heights of earlier rows. For example, with a strip at X=0 and width 120, and the
        /// next one at X=50, the second moves to X=120. Because a moved strip's new location is
        /// used for the next comparison, a whole chain of overlapping strips shifts right.
        /// </summary>
        private void ArrangeCommandBarStrips()
        {
            float rowTop = 0f;
            foreach (CommandBarRowElement row in mainCommandBar.Rows)
            {
                if (row.Strips.Count > 0)
                {
                    List<CommandBarStripElement> strips = row.Strips.OrderBy(s => s.DesiredLocation.X).ToList();
                    for (int i = 1; i < strips.Count; i++)
                    {
                        CommandBarStripElement previous = strips[i - 1];
                        CommandBarStripElement current = strips[i];
                        if (IsOverlapping(previous, current))
                        {
                            current.DesiredLocation = new PointF(previous.DesiredLocation.X + previous.Size.Width, rowTop);
                        }
                    }
                }
                // Every row's height is added to the running top, including rows with no strips.
                rowTop += row.Size.Height;
            }
        }

        /// <summary>
        /// The bounds come from the desired location and the current size.
        /// RectangleF.IntersectsWith treats rectangles that only share an edge as not intersecting,
        /// so a strip placed exactly at the previous strip's right edge is left alone.
        /// </summary>
        private static bool IsOverlapping(CommandBarStripElement first, CommandBarStripElement second)
        {
            RectangleF firstBounds = new RectangleF(first.DesiredLocation, first.Size);
            RectangleF secondBounds = new RectangleF(second.DesiredLocation, second.Size);
            return firstBounds.IntersectsWith(secondBounds);
        }

        private void SetupToolStripEvents()
        {
            foreach (CommandBarRowElement row in mainCommandBar.Rows)
            {
                foreach (CommandBarStripElement strip in row.Strips)
                {
                    strip.VisibleInCommandBarChanged += strip_VisibleInCommandBarChanged;
                    strip.OverflowMenuOpened += strip_OverflowMenuOpened;
                }
            }
        }

        /// <summary>
        /// Must unsubscribe exactly the handlers that SetupToolStripEvents adds, so a strip that
        /// survives several merges never holds duplicate handlers.
        /// </summary>
        private void ClearToolStripEvents()
        {
            foreach (CommandBarRowElement row in mainCommandBar.Rows)
            {
                foreach (CommandBarStripElement strip in row.Strips)
                {
                    strip.VisibleInCommandBarChanged -= strip_VisibleInCommandBarChanged;
                    strip.OverflowMenuOpened -= strip_OverflowMenuOpened;
                }
            }
        }

        /// <summary>
        /// Hiding or showing any strip can leave every row empty or bring one back, so the whole
        /// bar's visibility is recalculated.
        /// </summary>
        private void strip_VisibleInCommandBarChanged(object sender, EventArgs e)
        {
            SanitizeCommandBar();
        }

        /// <summary>
        /// Reads each add/remove menu item of tbExplorer's overflow button through the
        /// mMenuElementField accessor and sets that element's image layout to None. Items whose
        /// field value is not a LightVisualElement are skipped.
        /// </summary>
        private void strip_OverflowMenuOpened(object sender, EventArgs e)
        {
            foreach (RadCommandBarOverflowMenuItem menuItem in tbExplorer.OverflowButton.AddRemoveButtonsMenuItem.Items)
            {
                var menuElement = mMenuElementField.GetValue(menuItem) as LightVisualElement;
                if (menuElement != null)
                {
                    menuElement.ImageLayout = ImageLayout.None;
                }
            }
        }

        /// <summary>
        /// Brings the bar's visibility in line with its rows after SanitizeRows runs. A visible bar
        /// with no visible rows is hidden. A bar with at least one visible row is shown, and its
        /// measure, paint and layout are forced again. A hidden bar with no visible rows stays
        /// hidden. Toggle buttons are refreshed in every case.
        /// </summary>
        private void SanitizeCommandBar()
        {
            SanitizeRows();
            if (mainCommandBar.Visible)
            {
                if (!mainCommandBar.Rows.Any(r => ControlExtensions.GetVisible(r)))
                {
                    mainCommandBar.Visible = false;
                }
                else
                {
                    mainCommandBar.Visible = true;
                    mainCommandBar.CommandBarElement.InvalidateMeasure(true);
                    mainCommandBar.Invalidate();
                    mainCommandBar.PerformLayout();
                }
            }
            else if (mainCommandBar.Rows.Any(r => ControlExtensions.GetVisible(r)))
            {
                mainCommandBar.Visible = true;
                mainCommandBar.CommandBarElement.InvalidateMeasure(true);
                mainCommandBar.Invalidate();
                mainCommandBar.PerformLayout();
            }
            ControlExtensions.ToggleAllToggleButtons(mainCommandBar);
        }

        /// <summary>
        /// Replacing a tag without calling Cleanup would leave the old tag's cleanup undone, so any
        /// previous ChildStripTag is cleaned up and cleared first.
        /// </summary>
        private void UpdateTag(CommandBarStripElement strip, ChildStripTag tag)
        {
            var oldTag = strip.Tag as ChildStripTag;
            if (oldTag != null)
            {
                oldTag.Cleanup();
                strip.Tag = null;
            }
            strip.Tag = tag;
        }

        /// <summary>
        /// Used only inside MergeToolBars, around the location and visibility assignment of a
        /// merged strip.
        /// </summary>
        private void targetStrip_LineChanging(object sender, CancelEventArgs e)
        {
            e.Cancel = true;
        }

        /// <summary>
        /// The previous menu merge is always undone, even when newChild is null. Only the first
        /// RadMenu directly in the child's Controls is merged, and that menu is then hidden so it
        /// does not show twice.
        /// </summary>
        private void MergeMenus(Form newChild)
        {
            mainMenuBar.SuspendLayout();
            MenuMergeManager.Unmerge();
            if (newChild != null)
            {
                RadMenu[] menus = newChild.Controls.OfType<RadMenu>().ToArray();
                RadMenu childMenu = menus.FirstOrDefault();
                if (childMenu != null)
                {
                    MenuMergeManager.Merge(childMenu, mainMenuBar);
                    childMenu.Visible = false;
                }
            }
            NormalizeItemSize();
            mainMenuBar.ResumeLayout(true);
        }

        /// <summary>
        /// Gives each top-level menu item a padding of 2, 1, 2, 1. Nested items are left to
        /// NormalizeItems.
        /// </summary>
        private void NormalizeItemSize()
        {
            foreach (RadMenuItemBase item in mainMenuBar.Items)
            {
                item.Padding = new Padding(2, 1, 2, 1);
                ControlExtensions.NormalizeItems(item.Items);
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Only builds the form's controls. Command-line handling, options, plugins and the splash
        /// screen are skipped.
        /// </summary>
        internal ExplorerForm()
        {
            InitializeForm();
        }

        protected override void Dispose(bool disposing)
        {
            // Returns early on a second call, so the teardown below runs at most once.
            if (IsDisposed)
            {
                return;
            }
            if (disposing)
            {
                // Each owned object is released and its field set to null, so later code can test
                // for null.
                if (mTimerStarvation != null)
                {
                    mTimerStarvation.Dispose();
                    mTimerStarvation = null;
                }

                Application.Idle -= Application_Idle;

                if (mWatchdog != null)
                {
                    mWatchdog.Stop();
                    mWatchdog = null;
                }

                // Takes this window out of the clipboard viewer chain joined in the constructor,
                // passing on the next viewer saved from SetClipboardViewer.
                ChangeClipboardChain(Handle, mNextClipboardViewer);

                CleanupExtraRows();

                if (mController != null)
                {
                    mController.Dispose();
                    mController = null;
                }

                if (mOptionsDialog != null)
                {
                    mOptionsDialog.Dispose();
                    mOptionsDialog = null;
                }

                if (components != null)
                {
                    components.Dispose();
                }

                if (mToolWindowManager != null)
                {
                    mToolWindowManager.Dispose();
                    mToolWindowManager = null;
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The order matters for several steps below. Culture is set before any message or splash
        /// text is looked up. Controls exist before options pages and events are wired. Plugins are
        /// initialized before the network tree columns and enumerators are set up.
        /// </summary>
        public ExplorerForm(string[] args)
        {
            System.Diagnostics.Trace.WriteLineIf(SplashScreen.TraceLevel.TraceInfo, string.Format("{0} ExplorerForm constructor", DateTime.Now.TimeOfDay));
            // Arguments returns null for a switch that is absent, which the checks below rely on.
            var argList = new Arguments(args);

            #region Process Command Line

            // The options file name is assigned before ExplorerOptions.Options is read further
            // down.
            if (argList["options"] != null)
            {
                var fileName = argList["options"];
                SystemOptions.OptionsFileName = fileName;

            }

            if (argList["sensor"] != null)
            {
                try
                {
                    string cmdLineSensor = argList["sensor"];
                    mCmdLineSensor = cmdLineSensor;
                }
                catch
                {
                }
            }

            if (argList["democonfig"] != null)
            {
                mDemoConfig = argList["democonfig"];
            }

            #endregion

            System.Diagnostics.Trace.WriteLineIf(SplashScreen.TraceLevel.TraceInfo, string.Format("{0} Read Options", DateTime.Now.TimeOfDay));
            // Subscriptions to the icon size and FTP port changes follow directly after the
            // options object is obtained.
            mOptions = ExplorerOptions.Options;

            mOptions.LargeIconsChanged += mOptions_LargeIconsChanged;
            mOptions.LargeTreeIconsChanged += mOptions_LargeTreeIconsChanged;
            mOptions.FtpPortChanged += mOptions_FtpPortChanged;

            SolmetorUserAccessFactory.FenvavelCustomPrivilegesEnabled = AppConfigSettings.FenvavelCustomPrivilegesSupported;
            SolmetorUserAccessFactory.FenvavelFullModeSupported = AppConfigSettings.FenvavelFullModeSupported;

            // Applies the options culture to the current thread and to threads created later,
            // before any resource strings below are read.
            InitializeThreadCulture();

            System.Diagnostics.Trace.WriteLineIf(SplashScreen.TraceLevel.TraceInfo, string.Format("{0} Determine Demo", DateTime.Now.TimeOfDay));
            string splashMsg = string.Empty;
            if (InSightOptions.IsTrialInstall())
            {
                // With 0 days left, an error box is shown and an exception aborts construction.
                // With 1 day left, the singular message is used. Any other count is formatted in,
                // so 5 gives the TrialDaysRemaining text with 5.
                switch (Demo.DaysRemaining)
                {
                    case 0:
                        {
                            string msg = Resource.TrialExpiredMessage;
                            string title = Resource.TrialExpiredCaption;
                            SolmetorMessageBox.Show(msg, title, SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Error);
                            // We cannot release this class, so we throw an exception instead to exit.
                            throw new SolmetorExplorerTrialException("Trial has expired");
                        }
                    case 1:
                        splashMsg = Resources.Explorer.ExplorerTrialOneDayRemaining;
                        break;
                    default:
                        splashMsg = string.Format(Resource.TrialDaysRemaining, Demo.DaysRemaining);
                        break;
                }
            }

            // The splash shows the trial message, which is empty for non-trial installs. Every
            // later SetProgress call updates this splash.
            SplashScreen.ShowSplashScreen(splashMsg, this);

            InitializeForm();

            SplashScreen.SetProgress(Resources.Explorer.ExplorerFormSplashLoadingTheme);
            mOptions.ApplyCurrentTheme();

            SplashScreen.SetProgress(Resources.Explorer.ExplorerFormSplashReadingOptions);

            var ouic = new OptionsUserInterfaceControl();
            ouic.Options = mOptions;
            mOptionsControls.Add(ouic);

            var ofuc = new OptionsFileUtilitiesControl();
            ofuc.Options = mOptions;
            mOptionsControls.Add(ofuc);

            var oam = new OptionsAccessManagementControl();
            oam.Options = mOptions;
            // Of the three options pages, only the access management page gets a reference back to
            // this explorer.
            oam.Explorer = this;
            mOptionsControls.Add(oam);

            // Reading Handle creates the window handle if needed. The returned next viewer is kept
            // for ChangeClipboardChain in Dispose.
            mNextClipboardViewer = SetClipboardViewer(Handle);

            SplashScreen.SetProgress(Resources.Explorer.ExplorerFormSplashConfiguringLayout);
            // Restores the saved location, size and window state. Centering further down may still
            // override the location.
            ReadStartupOptions();

            OnResize(null);

            LargeIcons = mOptions.LargeIcons;
            LargeTreeIcons = mOptions.LargeTreeIcons;
            // Do not instantiate ISEConnectedUser until we are using Solmetor 2.2.
            // Instantiate it to an empty User, so that we are not dealing with null all over the place.
            SolmetorUserAccessFactory.ISEConnectedUser = new NullUser();

            UpdateIPForwardEntryTable(null, mOptions.RemoteSubnets);

            // The enumerator is cleared before Init. The first device enumerator becomes the
            // current node further down.
            ctrlFileView.DeviceEnumerator = null;
            ctrlFileView.Init(this, mOptions);
            ctrlFileView.FileView = mOptions.FileView;
            ctrlFileView.NodeChanged += ctrlFileView_NodeChanged;
            ctrlFileView.MenusChanged += ctrlFileView_MenusChanged;
            ctrlFileView.ViewChanged += ctrlFileView_ViewChanged;
            ctrlFileView.FocusChanged += ctrlFileView_FocusChanged;

            ctrlNetworkTree.Enter += ctrlNetworkTree_Enter;
            ctrlNetworkTree.Leave += ctrlNetworkTree_Leave;
            ctrlNetworkTree.Explorer = this;

            SplashScreen.SetProgress(Resources.Explorer.ExplorerFormSplashLoadingPlugins);
            // Creating the manager loads the plugins. Each plugin is then initialized with
            // PluginInitializationProgress, so its short messages appear on the splash.
            mPluginManager = new ExplorerPluginManager(this);

            SplashScreen.SetProgress(Resources.Explorer.ExplorerFormSplashInitializingPlugins);

            foreach (ISolmetorExplorerPlugin plugin in mPluginManager.Plugins)
            {
                string pluginMsg = string.Format(Resources.Explorer.ExplorerFormSplashInitializingPluginName, plugin.GetType().Assembly.GetName().Name);
                SplashScreen.SetProgress(pluginMsg);
                plugin.InitializePlugin(this, PluginInitializationProgress);
            }

            SplashScreen.SetProgress(Resources.Explorer.ExplorerFormSplashScanningNetwork);

            // Not awaited. The constructor continues immediately, and
            // LoadDefaultLayoutAndCompleteInitialization runs only after the 20-second delay.
            VerifyDefaultLayoutLoadedAndInitializationCompleted();

            ctrlNetworkTree.SetColumns(mOptions.NetworkColumns);

            // Create a root explorer object that will contain all of the view models.
            new ExplorerRoot(this);

            // Only the first enumerator sets the file view's node. Every enumerator, the first
            // included, has its sensor list changes routed to ExplorerForm_SensorListChanged.
            var bFirstTime = true;
            foreach (var enumerator in mEnumerators)
            {
                if (bFirstTime)
                {
                    bFirstTime = false;
                    ctrlFileView.CurrentNode = new DeviceEnumeratorFileNode(enumerator);
                }
                enumerator.SensorListChanged += ExplorerForm_SensorListChanged;
            }

            // The normal bounds are recorded from the startup options before any centering.
            mNormalLocation = Location;
            mNormalSize = Size;

            // Explorer window is pushed off the screen when launched on a laptop that isn't docked.
            // Change to center the explorer window is proper.

            if (Screen.AllScreens.Length==1)
            {

                // With a single screen, the window is centered from the screen's width and height.
                // For example, a 1920x1080 screen and a 1000x700 client area give a location of
                // (460, 190).
                StartPosition = FormStartPosition.Manual;
                Rectangle screen = Screen.GetBounds(Bounds);
                Size size = ClientSize;
                DesktopLocation = new Point(screen.Width/2 - size.Width/2, screen.Height/2 - size.Height/2);

            }

            SecondRunConfiguration.ExplorerForm = this;

        #region Initialize global utilities

        // Message boxes shown without an explicit owner use this form as their parent from here
        // on.
        SolmetorMessageBox.DefaultParentForm = this;

            #endregion

            QuickAccessMenu.Install(mainMenuBar);

            AllowDrop = true;
            DragEnter += ExplorerForm_DragEnter;
            DragDrop += ExplorerForm_DragDrop;

            // An interval of 0 is passed when timer starvation is disabled in configuration.
            mTimerStarvation = new TimerStarvation(GetTimerStarvationInterval());
        }

        /// <summary>
        /// An async void method, so the caller cannot await it. After the delay it continues with
        /// the default layout load and initialization.
        /// </summary>
        private async void VerifyDefaultLayoutLoadedAndInitializationCompleted()
        {
            await System.Threading.Tasks.Task.Delay(TimeSpan.FromSeconds(20));

            LoadDefaultLayoutAndCompleteInitialization();
        }

        /// <summary>
        /// When enabled, the interval is the configured TimerStarvationInterval, or 1000 if that
        /// key is missing. When disabled, it is 0.
        /// </summary>
        private static int GetTimerStarvationInterval()
        {
            return GetTimerStarvationEnabled()
                ? AppConfiguration.GetOrDefault<int>(TimerStarvationInterval, 1000)
                : 0;
        }

        /// <summary>
        /// A missing TimerStarvationEnabled key counts as disabled.
        /// </summary>
        private static bool GetTimerStarvationEnabled()
        {
            bool value;
            if (!AppConfiguration.TryGet(TimerStarvationEnabled, out value))
            {
                value = false;
            }

            return value;
        }

        /// <summary>
        /// With readBounds false, only the window state is restored and the current location and
        /// size are kept.
        /// </summary>
        private void ReadStartupOptions(bool readBounds = true)
        {
            if (readBounds)
            {
                Location = mOptions.StartupView.Location;
                Size = mOptions.StartupView.Size;
            }
            WindowState = mOptions.StartupView.WindowState;
        }

        /// <summary>
        /// Only the short message reaches the splash, and the full message and progress value are
        /// ignored. The method returns true in every case.
        /// </summary>
        private bool PluginInitializationProgress(string message, string shortMessage, int progress)
        {
            SplashScreen.SetProgress(shortMessage);
            return true;
        }
        #endregion

        #region Miscellaneous Private Methods
        private void InitializeThreadCulture()
        {
            System.Globalization.CultureInfo culture = mOptions.GetCulture();

            Thread.CurrentThread.CurrentCulture = culture;
            Thread.CurrentThread.CurrentUICulture = culture;

            System.Globalization.CultureInfo.DefaultThreadCurrentCulture = culture;
            System.Globalization.CultureInfo.DefaultThreadCurrentUICulture = culture;
        }

        /// <summary>
        /// Joins the two codes with a hyphen and looks for a specific culture with that exact name
        /// and that two-letter language. For example, "de" and "CH" give "de-CH". The comparisons
        /// are case-sensitive, so "de" and "ch" do not match.
        /// </summary>
        private bool CultureCountryValid(string language, string country)
        {
            System.Globalization.CultureInfo[] infos = System.Globalization.CultureInfo.GetCultures(System.Globalization.CultureTypes.SpecificCultures);
            string country2 = language + "-" + country;

            for (int i = 0; i < infos.Length; i++)
            {
                if (infos[i].TwoLetterISOLanguageName.Equals(language) && infos[i].Name.Equals(country2))
                {
                    return true;
                }
            }

            return false;
        }

        System.Net.IPAddress GetNetworkAddress(System.Net.IPAddress address, System.Net.IPAddress mask)
        {
            byte[] a = address.GetAddressBytes();
            byte[] m = mask.GetAddressBytes();

            byte[] network = new byte[a.Length];
            for (int i = 0; i < network.Length; i++)
            {
                network[i] = (byte)(a[i] & m[i]);
            }

            return new System.Net.IPAddress(network);
        }

        /// <summary>
        /// The destination is the subnet's network address, not the raw IP, together with the
        /// subnet mask and its custom gateway. The remove flag is copied unchanged, so the same
        /// builder serves both adding and removing a route.
        /// </summary>
        InSightAdmin.IPForwardEntry CreateIPForwardEntry(SolmetorRemoteSubnetEntry subnet, bool remove)
        {
            InSightAdmin.IPForwardEntry entry = new InSightAdmin.IPForwardEntry
            {
                Address = GetNetworkAddress(subnet.IPAddress, subnet.Mask),
                Gateway = subnet.CustomGateway,
                Mask = subnet.Mask,
                Remove = remove
            };

            return entry;
        }
        #endregion
    }
}
