/*
 * Builds and wires together the EasyBuilder context pane and its palettes. The constructor creates
 * the context pane first, then the help, results, links, I/O and validation palettes that point
 * back to it; the line scan, encoder and permissions palettes are made on first access. Assigning
 * EZDisplay hooks its focus and key events and pushes its EasyBuilderSystem to every palette that
 * exists. Tool selection is mirrored among the context pane, results and links palettes, and focus
 * or action changes raise the cut, copy, paste and delete enabled-changed events. Dispose detaches
 * the display first, then cleans up each palette and the context pane.
 */
namespace Cognex.InSight.EZBuilderView {
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using Cognex.Explorer;
    using Cognex.Explorer.InSight.JobView;
    using Cognex.InSight.Controls;
    using Cognex.InSight.Controls.Display;
    using Cognex.InSight.Controls.Display.EZBuilder;
    using Cognex.InSight.Controls.Display.Internal;
    using Cognex.InSight.EZBuilderView.ContextPane;
    using Cognex.InSight.EZBuilderView.Controls;
    using Cognex.InSight.EZBuilderView.LinksTreeView;
    using Cognex.InSight.EZBuilderView.Palette;
    using Cognex.InSight.EZBuilderView.UserAccess;
    using Cognex.InSight.Internal;
    using Cognex.InSight.Validation;
    
    /// <summary>
    /// This is a collection of controls that provide the palettes, dialogs, and other controls
    /// used when implementing the EasyBuilder from the JobView.
    /// </summary>
    public class EasyBuilderControls : System.ComponentModel.Component {
        /// <summary>
        /// Gets or sets an ISolmetorExplorer interface to the Explorer UI.
        /// </summary>
        public ISolmetorExplorer Explorer {
            // The Explorer is held by the context pane, so this property works only after
            // InitializeContextPane has run in the constructor.
            get {
                return this.mContextPane.Explorer;
            }
            set {
                this.mContextPane.Explorer = value;
            }
        }
        
        /// <summary>
        /// Changed only through the EZDisplay setter, which also copies the display's system into
        /// mEasyBuilderSystem through EZSystem.
        /// </summary>
        private EasyBuilderDisplay mEasyBuilderDisplay;
        private EasyBuilderSystem   mEasyBuilderSystem;

        /// <summary>
        /// Creates a component with no container and no sensor.
        /// </summary>
        public EasyBuilderControls()
            : this(null, null) {
        }

        /// <summary>
        /// Constructor required for design support as a designer external component.
        /// </summary>
        public EasyBuilderControls(System.ComponentModel.IContainer components, ISolmetorDevice sensor) {
            // Adding to the container lets the container dispose this component along with its
            // other components.
            if (components != null) {
                components.Add(this);
            }

            // Dispose removes this handler; otherwise the options event would keep a reference to
            // this component.
            ExplorerOptions.Options.UseEnglishSymbolicTagsForEasyBuilderChanged += Options_UseEnglishSymbolicTagsForEasyBuilderChanged;

            // The context pane must exist before InitializePalette, because the palettes are given
            // the pane there.
            this.InitializeContextPane(sensor);
            this.InitializePalette();
        }

        /// <summary>
        /// Gets or sets the state control factory used when rendering states for Edit and Help.
        /// </summary>
        public IEasyBuilderStateControlFactory StateControlFactory {
            get {
                return (this.mContextPane.StateControlFactory);
            }
            set {
                this.mContextPane.StateControlFactory = value;

                // Only a WindowsControlFactory gets a built-in tool tree; with any other factory
                // the current ToolTreePalette is left as it is.
                if (value is WindowsControlFactory) {
                    var toolsControl = new ToolTypeTreeControl();
                    toolsControl.ContextPane = this.ContextPane;
                    this.ToolTreePalette = toolsControl;
                    // The previous built-in tree is disposed here because this class created it;
                    // the ToolTreePalette setter above has already detached it.
                    if (null != this.mOwnedToolTree) {
                        this.mOwnedToolTree.Dispose();
                    }
                    this.mOwnedToolTree = toolsControl;
                }
            }
        }
        
        public EasyBuilderDisplay EZDisplay {
            get {
                return (this.mEasyBuilderDisplay);
            }
            set {
                // Old handlers are removed before the field changes, so assigning the same display
                // again does not hook its events twice.
                if (mEasyBuilderDisplay != null) {
                    // Clearing the system first pushes null to every existing palette. The old
                    // display must still have a non-null Display, because its events are unhooked
                    // directly.
                    EZSystem = null;
                    FilmstripControl = null;
                    this.EZDisplay.GotFocus -= ResultsPalette_GotFocus;
                    this.EZDisplay.LostFocus -= ResultsPalette_LostFocus;
                    this.EZDisplay.Display.KeyDown -= Display_KeyDown;
                    this.EZDisplay.Display.GotFocus -= ResultsPalette_GotFocus;
                    this.EZDisplay.Display.LostFocus -= ResultsPalette_LostFocus;
                }

                this.mEasyBuilderDisplay = value;

                // The new display must have a non-null Display, since its KeyDown and focus events
                // are hooked directly.
                if (mEasyBuilderDisplay != null) {
                    EZSystem = mEasyBuilderDisplay.EZSystem;
                    FilmstripControl = mEasyBuilderDisplay.FilmstripControl;
                    this.EZDisplay.GotFocus += ResultsPalette_GotFocus;
                    this.EZDisplay.LostFocus += ResultsPalette_LostFocus;
                    this.EZDisplay.Display.KeyDown += Display_KeyDown;
                    this.EZDisplay.Display.GotFocus += ResultsPalette_GotFocus;
                    this.EZDisplay.Display.LostFocus += ResultsPalette_LostFocus;
                }
            }
        }

        /// <summary>
        /// The Delete key on the display runs the context pane's Delete action; marking it handled
        /// keeps the display from processing the key as well.
        /// </summary>
        private void Display_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Delete) {
                e.Handled = true;
                this.ContextPane.Delete.Execute();
            }
        }

        EasyBuilderSystem EZSystem {
            get {
                return (this.mEasyBuilderSystem);
            }
            // Pushes the system, or null, to the context pane and each palette. Lazily created
            // palettes are updated only if they already exist, so setting the system never forces
            // their creation; their getters copy the current system when they are first made.
            set {
                _ = this.mEasyBuilderSystem;
                this.mEasyBuilderSystem = value;
                this.ContextPane.EZSystem = this.mEasyBuilderSystem;
                this.ResultsPalette.EZSystem = this.mEasyBuilderSystem;
                this.LinksPalette.EasyBuilderSystem = this.mEasyBuilderSystem;
                this.IOPalette.EZSystem = this.mEasyBuilderSystem;
                if (mLineScanPalette != null) {
                    this.LineScanPalette.EZSystem = this.mEasyBuilderSystem;
                }

                if (null != ValidationPalette) {
                    ValidationPalette.EZSystem = mEasyBuilderSystem;
                }

                // ToolTreePalette stays null until a WindowsControlFactory is assigned or a caller
                // sets a palette.
                if (this.ToolTreePalette != null) {
                    ToolTreePalette.EZSystem = mEasyBuilderSystem;
                }

                if (mEncoderPalette != null) {
                    mEncoderPalette.EZSystem = mEasyBuilderSystem;
                }

                if (mPermissionsPalette != null) {
                    mPermissionsPalette.EasyBuilderSystem = mEasyBuilderSystem;
                }
                _ = this.mEasyBuilderSystem;
            }
        }

        /// <summary>
        /// Stored on the context pane; the EZDisplay setter copies the display's filmstrip here and
        /// sets it to null when the display is removed.
        /// </summary>
        FilmstripControl FilmstripControl {
            get {
                return this.ContextPane.FilmstripControl;
            }
            set {
                this.ContextPane.FilmstripControl = value;
            }
        }

        /// <summary>
        /// The ContextPane manages displaying tools and flowchart information.
        /// </summary>
        public IContextPane ContextPane {
            get {
                return this.mContextPane;
            }
        }

        /// <summary>
        /// Created once in the constructor and set to null only by Dispose; most members use it
        /// without a null check.
        /// </summary>
        ContextPane.ContextPane mContextPane = null;
        private void InitializeContextPane(ISolmetorDevice sensor) {
            this.mContextPane = new Cognex.InSight.EZBuilderView.ContextPane.ContextPane();
            this.mContextPane.Sensor = sensor;
            // Every handler hooked here is removed again in Dispose before the pane is disposed.
            this.mContextPane.SelectedToolChanged += ContextPane_SelectedToolChanged;
            this.mContextPane.ActionsChanged += ContextPane_ActionsChanged;
            this.mContextPane.BeginToolAdd += mContextPane_BeginToolAdd;
            this.mContextPane.BeginToolEdit += mContextPane_BeginToolEdit;
            this.mContextPane.ToolAddEditComplete += mContextPane_ToolAddEditComplete;

            // With the simple color scheme the pane uses the standard system control color.
            if (EasyBuilderControlFactory.SimpleColorScheme) {
                this.mContextPane.BackColor = SystemColors.Control;
            }
        }

        /// <summary>
        /// Listeners then read CutEnabled, CopyEnabled, PasteEnabled and DeleteEnabled again,
        /// because those depend on the pane's actions.
        /// </summary>
        void ContextPane_ActionsChanged(object sender, EventArgs e) {
            // Send the event that enabled states may have changed
            this.OnCutEnabledChanged();
            this.OnCopyEnabledChanged();
            this.OnPasteEnabledChanged();
            this.OnDeleteEnabledChanged();

            if (null != this.ResultsPalette) {
                ResultsPalette.Enabled = this.ContextPane.ResultsEnabled;
            }
            if (null != this.LinksPalette) {
                // The links palette needs results enabled, a system with an InSight connection,
                // and a connected user with modify permission for IS.EDITJOB; if any of these is
                // missing, it is disabled.
                LinksPalette.Enabled = this.ContextPane.ResultsEnabled // This is not enough, user access!
                    && null != mEasyBuilderSystem && null != mEasyBuilderSystem.InSight && mEasyBuilderSystem.InSight.ConnectedUser.HasModifyPermission("IS.EDITJOB");
            }
        }

        /// <summary>
        /// Mirrors the context pane's selection into the results and links palettes. Each palette's
        /// ToolSelected handler is detached around the assignment, so any event the assignment
        /// raises does not come back here and push the selection to the context pane again.
        /// </summary>
        private void ContextPane_SelectedToolChanged(object sender, EventArgs e) {
            this.mResultsPalette.ToolSelected -= this.ResultsPalette_ToolSelected;
            this.mResultsPalette.SelectedTool = this.mContextPane.SelectedTool;
            this.mResultsPalette.ToolSelected += this.ResultsPalette_ToolSelected;

            this.mLinksPalette.ToolSelected -= this.LinksPalette_ToolSelected;
            this.mLinksPalette.SelectedTool = this.mContextPane.SelectedTool;
            this.mLinksPalette.ToolSelected += this.LinksPalette_ToolSelected;
        }

        /// <summary>
        /// Tool adds requested from the context pane take the same path as those from the tool tree
        /// palette.
        /// </summary>
        void mContextPane_BeginToolAdd(object sender, BeginToolAddArgs e) {
            this.AddTool(e.ToolManager);
        }

        /// <summary>
        /// When editing starts, the directions control shows instructions for the selected tool's
        /// manager; with no display or no selected tool, nothing happens.
        /// </summary>
        void mContextPane_BeginToolEdit(object sender, EventArgs e) {
            if (null != this.EZDisplay) {
                EasyBuilderTool tool = this.mContextPane.SelectedTool;
                if (null != tool) {
                    this.EZDisplay.ToolDirectionsControl.ToolManager = tool.Manager;
                    this.EZDisplay.ToolDirectionsControl.ShowDirections();
                }
            }
        }

        /// <summary>
        /// Clears and hides the directions shown by AddTool or by the edit handler.
        /// </summary>
        void mContextPane_ToolAddEditComplete(object sender, EventArgs e) {
            if (null != this.EZDisplay) {
                this.EZDisplay.ToolDirectionsControl.ToolManager = null;
                this.EZDisplay.ToolDirectionsControl.HideDirections();
            }
        }

        /// <summary>
        /// Must run after InitializeContextPane, because the help and results palettes take the
        /// context pane here. The palettes created here are kept until Dispose. The line scan,
        /// encoder and permissions palettes are created later on demand, and the tool tree palette
        /// comes from StateControlFactory or from a caller.
        /// </summary>
        private void InitializePalette() {
            this.mHelpPalette = new EasyBuilderHelpControl();
            this.mHelpPalette.ContextPane = this.mContextPane;

            this.mResultsPalette = new ResultsPaletteControl();
            this.mResultsPalette.ContextPane = this.mContextPane;
            // Saved options are restored from JobViewOptions; if none are saved, a new
            // DetailedResultsDisplayOptions(false) is used.
            DetailedResultsDisplayOptions options = JobViewOptions.Options.PaletteDisplayOptions;
            if (null == options) {
                options = new DetailedResultsDisplayOptions(false);
            }
            this.mResultsPalette.Options = options;
            this.mResultsPalette.OptionsChanged += this.ResultsPalette_OptionsChanged;
            this.mResultsPalette.ToolSelected += this.ResultsPalette_ToolSelected;
            // Focus events from the results palette refresh the enabled states, because
            // ContainsFocus counts that palette.
            this.mResultsPalette.ResultsLostFocus += ResultsPalette_LostFocus;
            this.mResultsPalette.ResultsGotFocus += ResultsPalette_GotFocus;

            this.mLinksPalette = new LinksTreeViewControl();
            this.mLinksPalette.ToolSelected += this.LinksPalette_ToolSelected;

            this.mIOPalette = new IOResultsViewControl();

            this.mValidationPalette = new ValidationControl();
        }

        EasyBuilderHelpControl mHelpPalette = null;

        /// <summary>
        /// Gets an object for interacting with the EasyBuilder HelpWindow dialog.
        /// </summary>
        public EasyBuilderHelpControl HelpPalette {
            get {
                return (this.mHelpPalette);
            }
        }

        /// <summary>
        /// Disposes the help palette; called from Dispose.
        /// </summary>
        private void CleanupHelpPalette() {
            if (null != this.mHelpPalette) {
                this.mHelpPalette.Dispose();
            }
        }

        ResultsPaletteControl mResultsPalette;

        /// <summary>
        /// Gets an object for interacting with the EasyBuilder ResultsPane dialog.
        /// </summary>
        public ResultsPaletteControl ResultsPalette {
            get {
                return this.mResultsPalette;
            }
        }

        /// <summary>
        /// A selection in the results palette is copied to the context pane and to the links
        /// palette. Their change handlers are detached during the copy so it does not come back to
        /// the results palette.
        /// </summary>
        private void ResultsPalette_ToolSelected(object sender, System.EventArgs e) {
            this.mContextPane.SelectedToolChanged -= this.ContextPane_SelectedToolChanged;
            this.mContextPane.SelectedTool = this.ResultsPalette.SelectedTool;
            this.mContextPane.SelectedToolChanged += this.ContextPane_SelectedToolChanged;

            this.mLinksPalette.ToolSelected -= this.LinksPalette_ToolSelected;
            this.mLinksPalette.SelectedTool = this.ResultsPalette.SelectedTool;
            this.mLinksPalette.ToolSelected += this.LinksPalette_ToolSelected;
        }

        /// <summary>
        /// Persists the results palette's options so that InitializePalette can restore them later;
        /// senders that are not a DetailedResultsViewControl are ignored.
        /// </summary>
        private void ResultsPalette_OptionsChanged(object sender, System.EventArgs e) {
            var control = sender as DetailedResultsViewControl;
            if (null != control) {
                JobViewOptions.Options.PaletteDisplayOptions = control.Options;
            }
        }

        /// <summary>
        /// Focus entering the display or the results palette can change ContainsFocus, so all four
        /// enabled-changed events are raised.
        /// </summary>
        void ResultsPalette_GotFocus(object sender, EventArgs e) {
            this.OnCutEnabledChanged();
            this.OnCopyEnabledChanged();
            this.OnPasteEnabledChanged();
            this.OnDeleteEnabledChanged();
        }

        /// <summary>
        /// Leaving focus can turn copy, paste and delete off, so the same four events are raised.
        /// </summary>
        void ResultsPalette_LostFocus(object sender, EventArgs e) {
            this.OnCutEnabledChanged();
            this.OnCopyEnabledChanged();
            this.OnPasteEnabledChanged();
            this.OnDeleteEnabledChanged();
        }

        /// <summary>
        /// Detaches every handler InitializePalette added before disposing the palette.
        /// </summary>
        private void CleanupResultsPalette() {
            if (null != this.mResultsPalette) {
                this.mResultsPalette.OptionsChanged -= this.ResultsPalette_OptionsChanged;
                this.mResultsPalette.ToolSelected -= this.ResultsPalette_ToolSelected;
                this.mResultsPalette.ResultsLostFocus -= ResultsPalette_LostFocus;
                this.mResultsPalette.ResultsGotFocus -= ResultsPalette_GotFocus;
                this.mResultsPalette.Dispose();
            }
        }
        
        private LinksTreeViewControl mLinksPalette;
        
        /// <summary>
        /// Gets an object for interacting with the EasyBuilder Links dialog.
        /// </summary>
        public LinksTreeViewControl LinksPalette {
            get {
                return (this.mLinksPalette);
            }
        }
        
        /// <summary>
        /// Copies the links selection to the context pane, then from the pane to the results
        /// palette. The receiving handlers are detached so neither assignment runs a handler of
        /// this class again.
        /// </summary>
        private void LinksPalette_ToolSelected(object sender, EventArgs e) {
            mContextPane.SelectedToolChanged -= this.ContextPane_SelectedToolChanged;
            mContextPane.SelectedTool = mLinksPalette.SelectedTool;
            mContextPane.SelectedToolChanged += this.ContextPane_SelectedToolChanged;

            this.mResultsPalette.ToolSelected -= this.ResultsPalette_ToolSelected;
            this.mResultsPalette.SelectedTool = this.mContextPane.SelectedTool;
            this.mResultsPalette.ToolSelected += this.ResultsPalette_ToolSelected;
        }
        
        /// <summary>
        /// Clears the selection before disposal and sets the field to null, so LinksPalette returns
        /// null afterwards.
        /// </summary>
        private void CleanupLinksPalette() {
            if (null != mLinksPalette) {
                mLinksPalette.ToolSelected -= this.LinksPalette_ToolSelected;
                mLinksPalette.SelectedTool = null;
                mLinksPalette.Dispose();
                mLinksPalette = null;
            }
        }
        
        private IOResultsViewControl mIOPalette;
        
        /// <summary>
        /// Gets an object for interacting with the EasyBuilder I/O dialog.
        /// </summary>
        public IOResultsViewControl IOPalette {
            get {
                return (this.mIOPalette);
            }
        }
        
        public void CleanupIOPalette() {
            if (null != mIOPalette) {
                mIOPalette.Dispose();
                mIOPalette = null;
            }
        }
        
        private LineScanSettingsControl mLineScanPalette;

        /// <summary>
        /// Gets an object for interacting with the EasyBuilder LineScanSettings dialog.
        /// </summary>
        public LineScanSettingsControl LineScanPalette {
            // Created on first access with the current system; after CleanupLineScanPalette, the
            // next access creates a new one.
            get {
                if (mLineScanPalette == null) {
                    // If we haven't been allocated yet, then create one now.
                    mLineScanPalette = new LineScanSettingsControl();
                    mLineScanPalette.EZSystem = this.EZSystem;
                }

                return (this.mLineScanPalette);
            }
        }

        /// <summary>
        /// Clears the system before disposing. It is public, so callers may release the palette
        /// before Dispose.
        /// </summary>
        public void CleanupLineScanPalette() {
            if (null != mLineScanPalette) {
                mLineScanPalette.EZSystem = null;
                mLineScanPalette.Dispose();
                mLineScanPalette = null;
            }
        }

        private EncoderDiagnosticControl mEncoderPalette;
        public EncoderDiagnosticControl EncoderPalette {
            get {
                // Made on first access with the current system, as with the line scan palette.
                if (null == mEncoderPalette) {
                    // If we haven't been allocated yet, then create one now.
                    mEncoderPalette = new EncoderDiagnosticControl();
                    mEncoderPalette.EZSystem = EZSystem;
                }

                return (this.mEncoderPalette);
            }
        }

        public void CleanupEncoderPalette() {
            if (null != mEncoderPalette) {
                // We created this so we are responsible for cleanup
                mEncoderPalette.EZSystem = null;
                mEncoderPalette.Dispose();
                mEncoderPalette = null;
            }
        }

        private ValidationControl mValidationPalette;
        public ValidationControl ValidationPalette {
            get {
                return this.mValidationPalette;
            }
        }

        private void CleanupValidationPalette() {
            if (null != mValidationPalette) {
                mValidationPalette.Dispose();
                mValidationPalette = null;
            }
        }

        private ToolPermissionsPaletteControl mPermissionsPalette;
        public ToolPermissionsPaletteControl PermissionsPalette {
            get {
                // The permissions palette also gets a reference back to this component, which
                // CleanupPermissionsPalette clears before disposal.
                if (mPermissionsPalette == null) {
                    // If we haven't been allocated yet, then create one now.
                    mPermissionsPalette = new ToolPermissionsPaletteControl();
                    mPermissionsPalette.EasyBuilderSystem = this.EZSystem;
                    mPermissionsPalette.EasyBuilderControls = this;
                }

                return (this.mPermissionsPalette);
            }
        }

        public void CleanupPermissionsPalette() {
            if (null != mPermissionsPalette) {
                mPermissionsPalette.EasyBuilderSystem = null;
                mPermissionsPalette.EasyBuilderControls = null;
                mPermissionsPalette.Dispose();
                mPermissionsPalette = null;
            }
        }

        /// <summary>
        /// mToolTreePalette is the palette in use and may come from a caller; mOwnedToolTree is
        /// only the tree created by the StateControlFactory setter, and only that one is disposed
        /// by this class.
        /// </summary>
        IToolTypeTreeControl mToolTreePalette;
        ToolTypeTreeControl mOwnedToolTree;

        /// <summary>
        /// Gets an object for interacting with the EasyBuilder ToolTypeTreeControl dialog.
        /// </summary>
        public IToolTypeTreeControl ToolTreePalette {
            get {
                return mToolTreePalette;
            }
            // Replacing the palette first detaches the previous one, then gives the new one the
            // current system and hooks its selection and add events; assigning null leaves no tool
            // tree palette.
            set {
                this.CleanupToolTreePalette();
                mToolTreePalette = value;
                if (this.mToolTreePalette != null) {
                    this.mToolTreePalette.EZSystem = this.EZSystem;
                    this.mToolTreePalette.SelectedToolChanged += ToolTreePalette_SelectedToolCleared;
                    this.mToolTreePalette.BeginToolAdd += ToolTreePalette_BeginToolAdd;
                }
            }
        }

        /// <summary>
        /// A selection change in the tool tree clears the context pane selection.
        /// ContextPane_SelectedToolChanged is detached meanwhile, so it does not run for this
        /// change and the results and links palettes keep their selection.
        /// </summary>
        void ToolTreePalette_SelectedToolCleared(object sender, EventArgs e) {
            this.ContextPane.SelectedToolChanged -= ContextPane_SelectedToolChanged;
            this.ContextPane.SelectedTool = null;
            this.ContextPane.SelectedToolChanged += ContextPane_SelectedToolChanged;
        }

        void ToolTreePalette_BeginToolAdd(object sender, BeginToolAddArgs e) {
            this.AddTool(e.ToolManager);
        }

        /// <summary>
        /// Without a display, nothing is added. Directions appear only for a non-null manager with
        /// ShowInstructions set and a display that has a directions control; the pane's AddTool is
        /// then called even when toolMgr is null.
        /// </summary>
        void AddTool(IEasyBuilderToolMgr toolMgr) {
            if (null != this.EZDisplay) {
                if (null != toolMgr) {
                    if (toolMgr.ShowInstructions) {
                        if (null != EZDisplay.ToolDirectionsControl) {
                            this.EZDisplay.ToolDirectionsControl.ToolManager = toolMgr;
                            this.EZDisplay.ToolDirectionsControl.ShowDirections();
                        }
                    }
                }

                // If there is no image yet, acquire one so the new tool
                // has something to execute on.
                SolmetorImage image = EZDisplay.Display.InSight.Results.Image;
                if (null == image) {
                    SolmetorIspClient client = EZDisplay.Display.InSight.GetInternalIsp();
                    client.ManualAcquire(true);
                }

                this.mContextPane.AddTool(toolMgr);
            }
        }

        /// <summary>
        /// Only detaches the palette and drops the reference; the built-in tree is disposed
        /// separately in Dispose through mOwnedToolTree.
        /// </summary>
        private void CleanupToolTreePalette(){
            if (null != this.mToolTreePalette) {
                this.mToolTreePalette.EZSystem = null;
                this.mToolTreePalette.SelectedToolChanged -= ToolTreePalette_SelectedToolCleared;
                this.mToolTreePalette.BeginToolAdd -= ToolTreePalette_BeginToolAdd;
                this.mToolTreePalette = null;
            }
        }

        #region IExplorerPlugin Membership

        /// <summary>
        /// True when focus is inside the display, the results palette or the context pane; copy,
        /// paste and delete are enabled only then.
        /// </summary>
        private bool ContainsFocus {
            get {
                return ((null != EZDisplay && EZDisplay.ContainsFocus)
                    || (null != this.ResultsPalette && this.ResultsPalette.ContainsFocus)
                    || (null != this.ContextPane && this.ContextPane.ContainsFocus));
            }
        }

        public bool CutEnabled {
            get {
                // Always false, so hosts never enable Cut.
                return (false);
            }
        }

        public void Cut() {
        }

        public bool CopyEnabled {
            get {
                // Example: if Copy is enabled on the pane but focus is in another window,
                // ContainsFocus is false and this returns false.
                return (null != this.mContextPane && this.mContextPane.Copy.Enabled && this.ContainsFocus);
            }
        }

        /// <summary>
        /// Errors from the action are shown to the user by SolmetorAction.ShowError instead of
        /// reaching the caller.
        /// </summary>
        public void Copy() {
            try {
                this.mContextPane.Copy.Execute();
            } catch (Exception ex) {
                SolmetorAction.ShowError(ex);
            }
        }

        public bool PasteEnabled {
            get {
                return (null != this.mContextPane && this.mContextPane.Paste.Enabled && this.ContainsFocus);
            }
        }

        /// <summary>
        /// Failures are reported the same way as in Copy.
        /// </summary>
        public void Paste() {
            try {
                this.ContextPane.Paste.Execute();
            } catch (Exception ex) {
                SolmetorAction.ShowError(ex);
            }
        }

        public bool DeleteEnabled {
            get {
                return (null != this.mContextPane && this.mContextPane.Delete.Enabled && this.ContainsFocus);
            }
        }

        /// <summary>
        /// Failures are reported the same way as in Copy.
        /// </summary>
        public void Delete() {
            try {
                this.ContextPane.Delete.Execute();
            }
            catch (Exception ex) {
                SolmetorAction.ShowError(ex);
            }
        }

        /// <summary>
        /// Event sent when the Cut enable state has changed.  It may have changed because
        /// of a change in contents, or a change in focus.
        /// </summary>
        public event EventHandler CutEnabledChanged;
        
        /// <summary>
        /// Sends CutEnabledChanged events to any registered listeners.
        /// </summary>
        private void OnCutEnabledChanged() {
            if (null != CutEnabledChanged) {
                CutEnabledChanged(this, System.EventArgs.Empty);
            }
        }

        /// <summary>
        /// Event sent when the Copy enable state has changed.  It may have changed because
        /// of a change in contents, or a change in focus.
        /// </summary>
        public event EventHandler CopyEnabledChanged;
        
        /// <summary>
        /// Sends CopyEnabledChanged events to any registered listeners.
        /// </summary>
        private void OnCopyEnabledChanged() {
            if (null != CopyEnabledChanged) {
                CopyEnabledChanged(this, System.EventArgs.Empty);
            }
        }

        /// <summary>
        /// Event sent when the Paste enable state has changed.  It may have changed because
        /// of a change in contents, or a change in focus.
        /// </summary>
        public event EventHandler PasteEnabledChanged;

        /// <summary>
        /// Sends PasteEnabledChanged events to any registered listeners.
        /// </summary>
        private void OnPasteEnabledChanged() {
            if (null != PasteEnabledChanged) {
                PasteEnabledChanged(this, System.EventArgs.Empty);
            }
        }

        /// <summary>
        /// Event sent when the Delete enable state has changed.  It may have changed because
        /// of a change in contents, or a change in focus.
        /// </summary>
        public event EventHandler DeleteEnabledChanged;

        /// <summary>
        /// Sends DeleteEnabledChanged events to any registered listeners.
        /// </summary>
        private void OnDeleteEnabledChanged() {
            if (null != DeleteEnabledChanged) {
                DeleteEnabledChanged(this, System.EventArgs.Empty);
            }
        }
        #endregion

        /// <summary>
        /// Updates the pane's tag language only when the option changes; the handler stays hooked
        /// until Dispose removes it.
        /// </summary>
        void Options_UseEnglishSymbolicTagsForEasyBuilderChanged(object sender, EventArgs e) {
            mContextPane.EnglishOnlyTags = ExplorerOptions.Options.UseEnglishSymbolicTagsForEasyBuilder;
            
        }

        /// <summary>
        /// Detaches the display first, and only when it has a Display, since the EZDisplay setter
        /// uses that Display directly. This also pushes a null system to the palettes while they
        /// still exist. The palettes are cleaned up next, then the context pane once its handlers
        /// are removed, and last the tool tree this class created.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (null != this.mEasyBuilderDisplay && null != this.mEasyBuilderDisplay.Display) {
                    this.EZDisplay = null;
                }
                ExplorerOptions.Options.UseEnglishSymbolicTagsForEasyBuilderChanged -= Options_UseEnglishSymbolicTagsForEasyBuilderChanged;

                this.CleanupHelpPalette();
                
                this.CleanupResultsPalette();
                
                this.CleanupLinksPalette();

                this.CleanupIOPalette();

                this.CleanupLineScanPalette();

                this.CleanupEncoderPalette();

                this.CleanupValidationPalette();

                this.CleanupPermissionsPalette();

                this.CleanupToolTreePalette();

                if (null != this.ContextPane) {
                    this.mContextPane.SelectedToolChanged -= this.ContextPane_SelectedToolChanged;
                    this.mContextPane.ActionsChanged -= this.ContextPane_ActionsChanged;
                    this.mContextPane.BeginToolAdd -= this.mContextPane_BeginToolAdd;
                    this.mContextPane.BeginToolEdit -= this.mContextPane_BeginToolEdit;
                    this.mContextPane.ToolAddEditComplete -= this.mContextPane_ToolAddEditComplete;
                    this.mContextPane.Dispose();
                    this.mContextPane = null;
                }

                // Only the tree made by the StateControlFactory setter is disposed; a palette
                // supplied by a caller was only detached above.
                if (null != this.mOwnedToolTree) {
                    this.mOwnedToolTree.Dispose();
                    this.mOwnedToolTree = null;
                }
            }
            base.Dispose(disposing);
        }
    }
}
