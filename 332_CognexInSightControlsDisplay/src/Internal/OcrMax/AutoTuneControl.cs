/*
 * Hosts an OCR auto-tune session in four tab pages: train, settings, records and font. It wires
 * each page to the one AutoTuneController built in the constructor. The controller's AutoTune
 * object and Reinspect action are handed to the child controls. Font-modified and session-loaded
 * events are fanned back out to refresh the font, settings and records views. The InSight, Display
 * and CellLocation setters push one value to the controller and to the children that need it, so
 * children stay in step only when these setters are used. Playback and image actions are exposed
 * as stable SolmetorAction objects that re-target whenever Display is set.
 */
namespace Cognex.InSight.Controls.Display.Internal.OcrMax
{
    using Cognex.InSight;
    using Cognex.InSight.Controls.Internal;
    using Cognex.InSight.Controls.UI;
    using Cognex.InSight.Internal;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Drawing;
    using System.Reflection;
    using System.Windows.Forms;
    using Telerik.WinControls.UI;

    /// <summary>
    /// The controller is built with this control as its view, so the members that set cursors,
    /// enable controls and show dialogs or message boxes are the ways the controller reaches the
    /// screen.
    /// </summary>
    internal class AutoTuneControl : UserControl, IAutoTuneView
    {
        /// <summary>
        /// Assigned only outside design mode; in design mode it and mDisplayActions stay null, so
        /// the members that use them are not usable there.
        /// </summary>
        private readonly AutoTuneController mController;
        private readonly List<DisplayAction> mDisplayActions;
        private IContainer components;
        private Cognex.InSight.Controls.UI.TabControl tabControlMain;
        private RadPageViewPage tabPageAutoTune;
        private AutoTuneTrainControl autoTuneControl2;
        private RadPageViewPage tabPageSettings;
        private AutoTuneSettingsControl autoTuneSettingsControl1;
        private RadPageViewPage tabPageRecords;
        private AutoTuneRecordsControl autoTuneRecordsControl1;
        private RadPageViewPage tabPageFont;
        private AutoTuneFontControl autoTuneFontControl1;

        public AutoTuneControl()
        {
            this.InitializeComponent();
            if (!base.DesignMode)
            {
                this.mController = new AutoTuneController(this);
                this.autoTuneControl2.AutoTune = this.mController.AutoTune;
                this.autoTuneRecordsControl1.AutoTune = this.mController.AutoTune;
                this.autoTuneSettingsControl1.AutoTune = this.mController.AutoTune;
                // A getter and setter pair instead of a value, so the settings control always
                // reads and writes the controller's current AutoSaveFileName, even after the
                // controller changes it.
                this.autoTuneSettingsControl1.AutoSaveFileNameGetter = () => this.mController.AutoSaveFileName;
                this.autoTuneSettingsControl1.AutoSaveFileNameSetter = val => this.mController.AutoSaveFileName = val;
                this.autoTuneControl2.Reinspect = new Action(this.mController.Reinspect);
                this.autoTuneRecordsControl1.Reinspect = new Action(this.mController.Reinspect);
                // The train and records controls both raise FontModified, and both are routed to
                // one handler so the font tab refreshes whichever page changed the font.
                this.autoTuneControl2.FontModified += new EventHandler(this.OnFontModified);
                this.autoTuneRecordsControl1.FontModified += new EventHandler(this.OnFontModified);
                this.mController.SessionLoaded += new EventHandler(this.OnSessionLoaded);
                // Puts initial focus on the train page's control, which is also the page selected
                // in InitializeComponent.
                base.ActiveControl = this.autoTuneControl2;
                // Import, Export and Reset run controller methods directly; EnableFileControls
                // later switches all three on or off together.
                this.Import = new SolmetorAction(new SolmetorAction.ActionHandler(this.mController.Import));
                this.Export = new SolmetorAction(new SolmetorAction.ActionHandler(this.mController.Export));
                this.Reset = new SolmetorAction(new SolmetorAction.ActionHandler(this.mController.Reset));
                // The names below must match public SolmetorAction properties on Display.Edit, because
                // DisplayAction looks them up by reflection with these strings.
                this.mDisplayActions = new List<DisplayAction>();
                // List order does not matter, because each public property finds its entry by
                // name.
                this.mDisplayActions.Add(new DisplayAction("PlayFirst"));
                this.mDisplayActions.Add(new DisplayAction("PlayNext"));
                this.mDisplayActions.Add(new DisplayAction("PlayPrevious"));
                this.mDisplayActions.Add(new DisplayAction("PlayLast"));
                this.mDisplayActions.Add(new DisplayAction("LiveAcquire"));
                this.mDisplayActions.Add(new DisplayAction("OpenImage"));
            }
        }

        private void OnFontModified(object sender, EventArgs e)
        {
            this.autoTuneFontControl1.UpdateFont();
        }

        /// <summary>
        /// A newly loaded session can change font, settings and records, so all three views are
        /// refreshed; the train control is not refreshed here.
        /// </summary>
        private void OnSessionLoaded(object sender, EventArgs e)
        {
            this.autoTuneFontControl1.UpdateFont();
            this.autoTuneSettingsControl1.UpdateSettings();
            this.autoTuneRecordsControl1.UpdateRecords();
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Cognex.InSight.SolmetorInSight InSight
        {
            get => 
                this.mController.InSight;
            set
            {
                // Only the controller and the font control take InSight; the other pages get
                // nothing from this setter.
                this.mController.InSight = value;
                this.autoTuneFontControl1.InSight = value;
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SolmetorInSightDisplay Display
        {
            get => 
                this.mController.Display;
            set
            {
                this.mController.Display = value;
                this.autoTuneControl2.Display = value;
                this.autoTuneRecordsControl1.Display = value;
                this.autoTuneFontControl1.Display = value;
                this.autoTuneSettingsControl1.Display = value;
                // Each DisplayAction re-reads its source action from the new display's Edit
                // object; a null display detaches and disables every wrapped action.
                this.mDisplayActions.ForEach(delegate (DisplayAction item) {
                    item.Display = value;
                });
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SolmetorCellLocation CellLocation
        {
            // Reads the font control's value, not the controller's; both are set together below,
            // so they agree unless one is changed elsewhere.
            get => 
                this.autoTuneFontControl1.CellLocation;
            set
            {
                this.mController.CellLocation = value;
                this.autoTuneFontControl1.CellLocation = value;
            }
        }

        public string Expression =>
            this.mController.Expression;

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ReadOnlyFont
        {
            get => 
                this.mController.ReadOnlyFont;
            set => 
                this.mController.ReadOnlyFont = value;
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ISolmetorOcrMaxExpressionEditor ExpressionEditor
        {
            get => 
                this.mController.ExpressionEditor;
            set => 
                this.mController.ExpressionEditor = value;
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal string LastAutoSaveSession
        {
            get => 
                this.mController.LastAutoSaveSession;
            set => 
                this.mController.LastAutoSaveSession = value;
        }

        /// <summary>
        /// The controller is initialized with the expression before any child, and the font control
        /// receives the same expression string.
        /// </summary>
        public void Initialize(string expression)
        {
            this.mController.Initialize(expression);
            this.autoTuneControl2.Initialize();
            this.autoTuneSettingsControl1.Initialize();
            this.autoTuneRecordsControl1.Initialize();
            this.autoTuneFontControl1.Initialize(expression);
        }

        public void ExitSession(bool applySegmentation, bool applyFont)
        {
            this.mController.ExitSession(applySegmentation, applyFont);
        }

        public bool SessionActive =>
            this.mController.SessionActive;

        public event EventHandler ProcessArgumentUpdatesEvent
        {
            add
            {
                this.mController.ProcessArgumentUpdatesEvent += value;
            }
            remove
            {
                this.mController.ProcessArgumentUpdatesEvent -= value;
            }
        }

        public event SolmetorOcrMaxAutoTune.AutoTuneSessionClosedHandler AutoTuneSessionClosed
        {
            add
            {
                this.mController.AutoTuneSessionClosed += value;
            }
            remove
            {
                this.mController.AutoTuneSessionClosed -= value;
            }
        }

        public event EventHandler<AutoTuneManualSegmentActiveChangedEventArgs> ManualSegmentActiveChanged
        {
            add
            {
                this.autoTuneControl2.ManualSegmentActiveChanged += value;
            }
            remove
            {
                this.autoTuneControl2.ManualSegmentActiveChanged -= value;
            }
        }

        internal void Reinspect()
        {
            this.mController.Reinspect();
        }

        /// <summary>
        /// Sets this control's own Cursor property, so the wait cursor shows only while the pointer
        /// is over this control.
        /// </summary>
        public bool WaitCursor
        {
            set
            {
                this.Cursor = value ? Cursors.WaitCursor : Cursors.Default;
            }
        }

        /// <summary>
        /// With no display to host it, the dialog is never shown; setting DialogResult to Cancel
        /// lets the caller read it as cancelled.
        /// </summary>
        public void ShowExclusiveDialog(Form dialog)
        {
            if (this.Display == null)
            {
                dialog.DialogResult = DialogResult.Cancel;
            }
            else
            {
                this.Display.OpenDialog(dialog, true, true);
            }
        }

        public SolmetorDialogResult ShowMessageBox(string title, string message, SolmetorMessageBoxButtons buttons, SolmetorMessageBoxIcons icons)
        {
            return SolmetorMessageBox.Show(this.FindForm(), message, title, buttons, icons);
        }

        public bool EnableFileControls
        {
            set
            {
                SolmetorAction.SetEnabled(this.Import, value);
                SolmetorAction.SetEnabled(this.Export, value);
                SolmetorAction.SetEnabled(this.Reset, value);
            }
        }

        /// <summary>
        /// Disabling the tab control disables all four pages and the controls on them at once.
        /// </summary>
        public bool EnableAutoTuneControls
        {
            set
            {
                this.tabControlMain.Enabled = value;
            }
        }

        public SolmetorAction Reset { get; private set; }

        public SolmetorAction Import { get; private set; }

        public SolmetorAction Export { get; private set; }

        /// <summary>
        /// Find always succeeds here because the constructor adds all six names; the returned
        /// Action is the same object across display changes, so a binding made once keeps working.
        /// </summary>
        public SolmetorAction PlayFirst =>
            this.mDisplayActions.Find(action => action.ActionName == "PlayFirst").Action;

        public SolmetorAction PlayPrevious =>
            this.mDisplayActions.Find(action => action.ActionName == "PlayPrevious").Action;

        public SolmetorAction PlayNext =>
            this.mDisplayActions.Find(action => action.ActionName == "PlayNext").Action;

        public SolmetorAction PlayLast =>
            this.mDisplayActions.Find(action => action.ActionName == "PlayLast").Action;

        public SolmetorAction LiveAcquire =>
            this.mDisplayActions.Find(action => action.ActionName == "LiveAcquire").Action;

        public SolmetorAction OpenImage =>
            this.mDisplayActions.Find(action => action.ActionName == "OpenImage").Action;

        /// <summary>
        /// Hides the train, settings and font pages, leaving only the records page visible.
        /// </summary>
        public void ConfigureForOcrMaxBasicTool()
        {
            this.tabControlMain.SetTabPageVisible(this.tabPageAutoTune, false);
            this.tabControlMain.SetTabPageVisible(this.tabPageSettings, false);
            this.tabControlMain.SetTabPageVisible(this.tabPageFont, false);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the tab control and its four pages; the resource manager applies the localized
        /// sizes and text stored under each control's name.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager manager = new ComponentResourceManager(typeof(AutoTuneControl));
            this.tabControlMain = new Cognex.InSight.Controls.UI.TabControl();
            this.tabPageAutoTune = new RadPageViewPage();
            this.autoTuneControl2 = new AutoTuneTrainControl();
            this.tabPageSettings = new RadPageViewPage();
            this.autoTuneSettingsControl1 = new AutoTuneSettingsControl();
            this.tabPageRecords = new RadPageViewPage();
            this.autoTuneRecordsControl1 = new AutoTuneRecordsControl();
            this.tabPageFont = new RadPageViewPage();
            this.autoTuneFontControl1 = new AutoTuneFontControl();
            this.tabControlMain.BeginInit();
            this.tabControlMain.SuspendLayout();
            this.tabPageAutoTune.SuspendLayout();
            this.tabPageSettings.SuspendLayout();
            this.tabPageRecords.SuspendLayout();
            this.tabPageFont.SuspendLayout();
            base.SuspendLayout();
            this.tabControlMain.BackColor = SystemColors.ControlLightLight;
            this.tabControlMain.Controls.Add(this.tabPageAutoTune);
            this.tabControlMain.Controls.Add(this.tabPageSettings);
            this.tabControlMain.Controls.Add(this.tabPageRecords);
            this.tabControlMain.Controls.Add(this.tabPageFont);
            manager.ApplyResources(this.tabControlMain, "tabControlMain");
            this.tabControlMain.Name = "tabControlMain";
            this.tabControlMain.RootElement.ControlBounds = new System.Drawing.Rectangle(0, 0, 0x173, 0xf4);
            this.tabControlMain.SelectedPage = this.tabPageAutoTune;
            this.tabControlMain.StripButtons = ~StripViewButtons.None;
            this.tabPageAutoTune.Controls.Add(this.autoTuneControl2);
            manager.ApplyResources(this.tabPageAutoTune, "tabPageAutoTune");
            this.tabPageAutoTune.Name = "tabPageAutoTune";
            this.autoTuneControl2.AutoTune = null;
            manager.ApplyResources(this.autoTuneControl2, "autoTuneControl2");
            this.autoTuneControl2.Name = "autoTuneControl2";
            this.autoTuneControl2.Reinspect = null;
            this.tabPageSettings.Controls.Add(this.autoTuneSettingsControl1);
            manager.ApplyResources(this.tabPageSettings, "tabPageSettings");
            this.tabPageSettings.Name = "tabPageSettings";
            this.autoTuneSettingsControl1.AutoSaveFileNameGetter = null;
            this.autoTuneSettingsControl1.AutoSaveFileNameSetter = null;
            this.autoTuneSettingsControl1.AutoTune = null;
            this.autoTuneSettingsControl1.Display = null;
            manager.ApplyResources(this.autoTuneSettingsControl1, "autoTuneSettingsControl1");
            this.autoTuneSettingsControl1.Name = "autoTuneSettingsControl1";
            this.tabPageRecords.Controls.Add(this.autoTuneRecordsControl1);
            manager.ApplyResources(this.tabPageRecords, "tabPageRecords");
            this.tabPageRecords.Name = "tabPageRecords";
            this.autoTuneRecordsControl1.AutoTune = null;
            manager.ApplyResources(this.autoTuneRecordsControl1, "autoTuneRecordsControl1");
            this.autoTuneRecordsControl1.Name = "autoTuneRecordsControl1";
            this.autoTuneRecordsControl1.Reinspect = null;
            this.tabPageFont.Controls.Add(this.autoTuneFontControl1);
            manager.ApplyResources(this.tabPageFont, "tabPageFont");
            this.tabPageFont.Name = "tabPageFont";
            manager.ApplyResources(this.autoTuneFontControl1, "autoTuneFontControl1");
            this.autoTuneFontControl1.Name = "autoTuneFontControl1";
            manager.ApplyResources(this, "$this");
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.tabControlMain);
            base.Name = "AutoTuneControl";
            this.tabControlMain.EndInit();
            this.tabControlMain.ResumeLayout(false);
            this.tabPageAutoTune.ResumeLayout(false);
            this.tabPageSettings.ResumeLayout(false);
            this.tabPageRecords.ResumeLayout(false);
            this.tabPageFont.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Wraps a stable SolmetorAction that mirrors an action taken from the current display, so
        /// callers can bind to it once while the display changes underneath.
        /// </summary>
        private class DisplayAction
        {
            /// <summary>
            /// The action on the current display that Action forwards to; null when no display is
            /// set.
            /// </summary>
            private SolmetorAction mSource;

            public DisplayAction(string actionName)
            {
                this.ActionName = actionName;
                this.Action = new SolmetorAction();
            }

            public string ActionName { get; private set; }

            public SolmetorAction Action { get; private set; }

            /// <summary>
            /// Write-only: setting a display resolves this wrapper's ActionName to a property on
            /// the display's Edit object and makes that property's value the Source.
            /// </summary>
            public SolmetorInSightDisplay Display
            {
                set
                {
                    if (value == null)
                    {
                        this.Source = null;
                    }
                    else
                    {
                        // GetProperty returns null if Edit has no property with this name, and
                        // GetValue would then throw; a value that is not a SolmetorAction becomes a
                        // null Source.
                        PropertyInfo info = value.Edit.GetType().GetProperty(this.ActionName);
                        this.Source = info.GetValue(value.Edit, null) as SolmetorAction;
                    }
                }
            }

            /// <summary>
            /// Setting a source detaches the old one first: it unsubscribes, drops the handler and
            /// disables Action. It then subscribes to the new one, forwards Execute to it and
            /// copies its Enabled state. Setting the same source twice leaves a single
            /// subscription.
            /// </summary>
            public SolmetorAction Source
            {
                get => 
                    this.mSource;
                set
                {
                    if (this.mSource != null)
                    {
                        this.mSource.EnabledChanged -= new EventHandler(this.Source_EnabledChanged);
                        this.Action.Handler = null;
                        SolmetorAction.SetEnabled(this.Action, false);
                    }
                    this.mSource = value;
                    if (this.mSource != null)
                    {
                        this.mSource.EnabledChanged += new EventHandler(this.Source_EnabledChanged);
                        this.Action.Handler = new SolmetorAction.ActionHandler(this.mSource.Execute);
                        SolmetorAction.SetEnabled(this.Action, this.mSource.Enabled);
                    }
                }
            }

            /// <summary>
            /// Keeps the wrapper's enabled state equal to the source's whenever the source changes.
            /// </summary>
            private void Source_EnabledChanged(object sender, EventArgs args)
            {
                SolmetorAction.SetEnabled(this.Action, this.mSource.Enabled);
            }
        }
    }
}
