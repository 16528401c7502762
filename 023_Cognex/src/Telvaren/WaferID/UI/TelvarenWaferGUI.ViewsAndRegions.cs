/*
 * Builds and drives the image display of the wafer-reading control, which stacks an image view, an
 * editable graphics overlay and a read-only results overlay in one aggregate view. It also runs
 * the region-editing workflow: DrawRegion or DrawSize puts a working copy of the read region or
 * size region into the overlay, EnterEditingMode unlocks it, and btnSave_Click rounds and commits
 * the edits and raises ReadRegionChanged and SizeRegionChanged. State changes are reported through
 * StateChanged. Recovery mode switches tabs and the online check box, and
 * ExpandImage/CollapseImage grow or shrink the display by a fixed 192 pixels. The rest exposes the
 * designer's child controls to outside code.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Controls;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.View;
using Cognex.Telvaren.View.Implementation;
using Cognex.Telvaren.Services;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.Imaging.Implementation;
using Cognex.Telvaren.IO;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Drawing.Implementation;
using Cognex.Telvaren.WaferID.Controls;
using Cognex.Telvaren.WaferID.UI;

using Cognex.InSight;
using Cognex.InSight.Controls.Display;

using Cognex.InSight.Internal;
using Cognex.Diagnostics;

namespace Cognex.Telvaren.WaferID.UI {
    public partial class TelvarenWaferGUI : System.Windows.Forms.UserControl, ITelvarenZoomPanViewControllerService {

        /// <summary>
        /// Rebuilds the whole view stack, so it can be called again; old views are disposed first.
        /// Image, Image-dependent region editing and every member that touches _imageView or
        /// _graphicsView need this to have run first.
        /// </summary>
        public void AddViews() {
            this.DisposeViews();

            this._imageView = new TelvarenImageView(new TelvarenNamedItem("image"));
            this._imageView.Scale = 1f;
            this._imageView.ZoomMode = TelvarenZoomMode.Fit;
            // The control passes itself as the pan/zoom controller, matching the
            // ITelvarenZoomPanViewControllerService it implements. The ZoomPanState flag set just
            // below marks that this controller handles zooming and panning.
            this._imageView.SetPanZoomViewController(this);
            this._imageView.CacheRescaledImage = false;
            this._imageView.ShowGraphicsProperty.Value = true;
            this.ZoomPanState = ZoomPanFlags.ViewControllerCanHandleZoomPanning;

            this._ResultsView = new TelvarenGraphicsView(new TelvarenNamedItem("rslts"), false);

            // add a graphics view so that we can draw on the image
            this._graphicsView = new TelvarenGraphicsView(new TelvarenNamedItem("gfx"), false);
            // Both overlays use the image view as their base, so the region and the results are
            // placed in the image's coordinates.
            this._graphicsView.BaseView = this._imageView;                          // add it
            this._ResultsView.BaseView = this._imageView;

            // add them all to an aggregate view so we can add multiple views to the same control
            this._mainView = new TelvarenAggregateView(new TelvarenNamedItem("mainview"));
            this._mainView.Scale = 1f;
            // Views are added in this order, image first, so the overlays are layered over the
            // image.
            this._mainView.AddView(this._imageView);                                // add the image
            this._mainView.AddView(this._graphicsView);                             // and graphics on top
            this._mainView.AddView(this._ResultsView);

            // Only the results overlay is locked here; the graphics overlay's editing is switched
            // on and off by EnterEditingMode and ExitEditingMode.
            this._ResultsView.AllowEditing = false;

            // set single control's view to be the aggregate view
            telvarenViewControl1.View = _mainView;
            // The overlay starts out showing the read-region display graphic, the same content the
            // ReadRegion setter restores.
            _graphicsView.Content = _readRegionDisplay;
            ClickToZoomIn = true;

        }
        #region properties to get at the controls
        /// <summary>
        /// Passes straight through to the image view, so reading or writing it before AddViews
        /// fails on a null _imageView.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ITelvarenImage Image {
            get {
                return _imageView.Image;
            }
            set {
                _imageView.Image = value;
            }
        }
        /// <summary>
        /// Subscriptions are forwarded to the button's Click event, so handlers receive the Read
        /// button as sender rather than this control.
        /// </summary>
        public event EventHandler Read {
            add { this.readButton.Click += value; }
            remove { this.readButton.Click -= value; }
        }
        public event EventHandler Acquire {
            add { this.acquireButton.Click += value; }
            remove { this.acquireButton.Click -= value; }
        }


        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string ReadResult {
            set {
                txtReadResult.Text = value;
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int Score {
            set {
                scoreTextBox.Text = value.ToString();
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int BestFitIndex {
            get {
                return _bestFitIndex;

            }
            set{
                _bestFitIndex = value;
            }
        }

        #endregion

        #region SizeRegion Code
        /// <summary>
        /// Raised only by btnSave_Click, never by the SizeRegion setter.
        /// </summary>
        public event EventHandler SizeRegionChanged;

        public TelvarenFlexRegion SizeRegion {
            get { return _sizeRegion; }
            // Assigning a different region rebuilds the size-editing graphic from it, but it isn't
            // drawn until DrawSize puts that graphic in the overlay. Assigning the same reference
            // does nothing.
            set {
                if (_sizeRegion != value) {
                    _sizeRegion = value;
                    Update_sizeForEditing();

                }

            }
        }
        #endregion

        #region Managing Regions Code
        public TelvarenFlexRegion ReadRegion {
            get { return _readRegion; }
            // The editing copy is refreshed only when the region changes, but the display graphic
            // is updated and made the overlay content on every assignment. So setting the same
            // region again still redraws it and replaces any editing graphic shown in the overlay.
            set {
                if (_readRegion != value) {
                    _readRegion = value;
                    _regionForEditing.Shape = value;

                }

                _readRegionDisplay.Shape = value;
                _graphicsView.Content = _readRegionDisplay;
            }

        }


        /// <summary>
        /// Selects the Run tab and its second sub-tab, then sets the zoom to BestFitIndex. Any
        /// exception in these steps is swallowed, and the online check box is disabled even then.
        /// AlreadyInRecovery isn't set here, so callers keep that flag themselves.
        /// </summary>
        public void EnterRecoveryMode() {
            try {
                int tabNumIndex = MainTabs.TabPages.IndexOf(RunTab);
                if (tabNumIndex > -1) {
                    tabControl1.SelectedIndex = tabNumIndex;
                    tabControl1.SelectedTab.Focus();
                    tabControl1.Update();
                    // Sub-tab index 1 is the recovery page; ExitRecoveryMode goes back to index 0.
                    // The sub-tab control must have at least two pages.
                    runSubTabControl.SelectedIndex = 1;
                    runSubTabControl.TabPages[1].Focus();
                    runSubTabControl.Update();
                }
                zoomComboBox.SelectedIndex = BestFitIndex;
                zoomComboBox.Update();
            } catch {
            }
            OnlineCheckBox.Enabled = false;
        }

        /// <summary>
        /// A plain flag with no side effects; nothing in this class sets it.
        /// </summary>
        public bool AlreadyInRecovery {
            get {
                return _alreadyInRecovery;
            }
            set {
                _alreadyInRecovery = value;
            }
        }

        /// <summary>
        /// Unlike EnterRecoveryMode this has no try/catch, so a failure while switching tabs
        /// propagates and the online check box isn't re-enabled.
        /// </summary>
        public void ExitRecoveryMode() {
            int tabNumIndex = MainTabs.TabPages.IndexOf(RunTab);
            if (tabNumIndex > -1) {
                tabControl1.SelectedIndex = tabNumIndex;
                tabControl1.TabPages[tabNumIndex].Focus();
                tabControl1.Update();
                runSubTabControl.SelectedIndex = 0;
                runSubTabControl.TabPages[0].Focus();
                runSubTabControl.Update();
            }
            OnlineCheckBox.Enabled = true;
        }


        /// <summary>
        /// Does nothing if the File tab isn't among the main tab pages.
        /// </summary>
        public void ShowFileTab() {
            int tabNumIndex = MainTabs.TabPages.IndexOf(FileTab);
            if (tabNumIndex > -1) {
                tabControl1.SelectedIndex = tabNumIndex;
                tabControl1.TabPages[tabNumIndex].Focus();
                tabControl1.Update();
            }
        }

        public event EventHandler ReadRegionChanged;

        /// <summary>
        /// Loads a rounded copy of the committed read region into the editing graphic and shows it
        /// in the overlay; editing itself stays locked until EnterEditingMode. ImageView must
        /// already hold an image, because the maximum width comes from its bounds.
        /// </summary>
        public void DrawRegion() {
            // With rotation/arc allowed, the handles can also move, rotate and curve the shape,
            // and angle and curve are kept but rounded. Math.Round rounds halves to even, so an
            // angle of 12.6 becomes 13 and 2.5 becomes 2.
            if (AllowRotatedAndArcCheckBox.Checked) {
                _regionForEditing.EditFlags = TelvarenGraphicChangeMode.Move | TelvarenGraphicChangeMode.RotateCurve | TelvarenGraphicChangeMode.Resize | TelvarenGraphicChangeMode.PolygonEdit;
                _regionForEditing.Shape = new TelvarenFlexRegion(
                        _readRegion.Location.Round(),
                        _readRegion.Size.Round(),
                        (float)Math.Round(_readRegion.Angle, 0),
                        (float)Math.Round(_readRegion.Curve, 0));
                // We don't want to have fractions in the Position, the Rotation, and the Curvature    
            } else {
                // Without rotation/arc the shape can only be resized or polygon-edited, and angle
                // and curve are forced to 0, so any rotation saved earlier is dropped from the
                // working copy.
                _regionForEditing.EditFlags = TelvarenGraphicChangeMode.Resize | TelvarenGraphicChangeMode.PolygonEdit;
                _regionForEditing.Shape = new TelvarenFlexRegion(
                    _readRegion.Location.Round(),
                    _readRegion.Size.Round(),
                    0,     // Don't use Angle and curve
                    0);    // See above
            }


            // set these so the control can adjust its handles appropriately
            _regionForEditing.MaximumSize = new TelvarenVector2F(
               ImageView.Image.Bounds.SizeX,
               480);
            // The region may be no wider than the image and no taller than 480 pixels, and never
            // smaller than 4 by 4.
            _regionForEditing.MinimumSize = new TelvarenVector2F(
               4,
               4);
            _graphicsView.Content = _regionForEditing;        // set it as graphics content
        }


        /// <summary>
        /// Rebuilds the size-editing graphic from _sizeRegion without drawing it; DrawSize or a
        /// later content change decides when it appears. Unlike DrawRegion, location and size
        /// aren't rounded here.
        /// </summary>
        public void Update_sizeForEditing() {


            if (AllowRotatedAndArcCheckBox.Checked) {
                _sizeForEditing.EditFlags = TelvarenGraphicChangeMode.Resize | TelvarenGraphicChangeMode.RotateCurve | TelvarenGraphicChangeMode.PolygonEdit;
                // need to work out the angle of rotation as it needs to
                // line up to the line, not to be zero
                if (_readRegion.Angle != 0) {

                    _sizeRegion.Angle = _readRegion.Angle;
                }


                // Curve is always 0 for the size box, whatever the read region's curve is.
                _sizeForEditing.Shape = new TelvarenFlexRegion(
                    _sizeRegion.Location,
                    _sizeRegion.Size,
                    _sizeRegion.Angle,
                    0);     // No curve

            } else {
                _sizeForEditing.EditFlags = TelvarenGraphicChangeMode.Resize | TelvarenGraphicChangeMode.PolygonEdit;

                _sizeForEditing.Shape = new TelvarenFlexRegion(
                    _sizeRegion.Location,
                   _sizeRegion.Size,
                    0,           // Don't use Angle and curve
                    0);
            }


            // Size limits are fixed at 480 by 480 at most and 5 wide by 6 high at least,
            // independent of the image.
            _sizeForEditing.MaximumSize = new TelvarenVector2F(
              480,
              480);
            _sizeForEditing.MinimumSize = new TelvarenVector2F(
              5,
              6);

        }

        /// <summary>
        /// Refreshes the size graphic first so the overlay shows the current size region and
        /// rotation setting.
        /// </summary>
        public void DrawSize() {
            Update_sizeForEditing();

            _graphicsView.Content = _sizeForEditing;

        }

        /// <summary>
        /// Unlocks the overlay for editing whichever graphic is currently its content. State always
        /// becomes EditingReadRegion, even when the size graphic is being edited, which raises
        /// StateChanged if the state was different.
        /// </summary>
        public void EnterEditingMode() {
            _graphicsView.AllowEditing = true;
            State = TelvarenWaferGUIState.EditingReadRegion;
            ExpandImageButton.Hide();
            AcquireButton.Hide();
            LiveManualButton.Hide();
            // Expanding does nothing if the image is already expanded, so entering edit mode twice
            // doesn't grow the display twice.
            ExpandImage();
            btnSave.Show();
            btnSave.BringToFront();


            cancelEditRegionButton.Show();
            cancelEditRegionButton.BringToFront();
            // Selects the first graphic in the overlay content so its handles are active right
            // away.
            _graphicsView.SelectedIndices = new int[] { 0 };


        }

        public void ExitEditingMode() {

            // Checks for null so this can run before AddViews has created the overlay; the state
            // and button changes below happen either way.
            if (_graphicsView != null) {
                _graphicsView.AllowEditing = false;
                // Clears the selected handle and selected graphics so no edit handles stay active
                // once editing is locked.
                _graphicsView.SelectedHandle = null;
                _graphicsView.SelectedIndices = new int[] { };
            }

            State = TelvarenWaferGUIState.Normal;
            // Collapsing only happens if the image is expanded, so this undoes the ExpandImage
            // from EnterEditingMode and does nothing otherwise.
            CollapseImage();
            btnSave.Hide();
            cancelEditRegionButton.Hide();
            ExpandImageButton.Show();
            AcquireButton.Show();
            LiveManualButton.Show();
        }


        /// <summary>
        /// The button's text is the only record of whether the image is expanded, so this acts only
        /// while it reads ExpandImage. For example, a 300-pixel-high view grows to 492, the
        /// horizontal scroll bar moves down 192, the time readout goes 23 pixels above it and the
        /// vertical scroll bar takes the view's new height.
        /// </summary>
        public void ExpandImage() {
            if (ExpandImageButton.Text == ControlStrings.ExpandImage) {
                ExpandImageButton.Text = ControlStrings.CollapseImage;
                telvarenViewControl1.Size = new System.Drawing.Size(telvarenViewControl1.Size.Width, telvarenViewControl1.Size.Height + 192);
                hScrollBar2.Location = new System.Drawing.Point(hScrollBar2.Location.X, hScrollBar2.Location.Y + 192);
                timeReadout.Location = new System.Drawing.Point(timeReadout.Location.X, hScrollBar2.Location.Y - 23);
                vScrollBar1.Size = new System.Drawing.Size(vScrollBar1.Size.Width, telvarenViewControl1.Size.Height);
                ExpandImageButton.Tag = CollapseImgStringTag;
                // Each BringToFront raises its control above the ones before it, so the time
                // readout ends up on top of the view and scroll bars.
                ViewScrollBar.BringToFront();
                ViewHScrollBar.BringToFront();
                telvarenViewControl1.BringToFront();
                TimeReadout.BringToFront();
            }
        }

        /// <summary>
        /// Exact inverse of ExpandImage, guarded by the button text reading CollapseImage. It takes
        /// the same 192 pixels back and realigns the scroll bars and time readout.
        /// </summary>
        public void CollapseImage() {
            if (ExpandImageButton.Text == ControlStrings.CollapseImage) {
                ExpandImageButton.Text = ControlStrings.ExpandImage;
                telvarenViewControl1.Size = new System.Drawing.Size(telvarenViewControl1.Size.Width, telvarenViewControl1.Size.Height - 192);
                vScrollBar1.Size = new System.Drawing.Size(vScrollBar1.Size.Width, telvarenViewControl1.Size.Height);
                hScrollBar2.Location = new System.Drawing.Point(hScrollBar2.Location.X, hScrollBar2.Location.Y - 192);
                timeReadout.Location = new System.Drawing.Point(timeReadout.Location.X, hScrollBar2.Location.Y - 23);
                ExpandImageButton.Tag = ExpandImgStringTag;
                ViewScrollBar.BringToFront();
                ViewHScrollBar.BringToFront();
                telvarenViewControl1.BringToFront();
                TimeReadout.BringToFront();
            }
        }


        public TelvarenWaferGUIState State {
            get {
                return _state;
            }
            // StateChanged is raised only when the value actually changes, so setting the current
            // state again notifies no one.
            set {
                if (_state != value) {
                    _state = value;

                    if (StateChanged != null) {
                        StateChanged(this, EventArgs.Empty);
                    }
                }
            }
        }

        public event EventHandler StateChanged;

        /// <summary>
        /// Commits the edited read region and size region and raises both change events on every
        /// save, even if only one was edited. It doesn't leave editing mode; callers do that
        /// through ExitEditingMode.
        /// </summary>
        public void btnSave_Click(object sender, EventArgs e) {

            // Rounds the edited shape just as DrawRegion does, so committed regions never carry
            // fractional positions, sizes, angles or curves. A curve of 7.5 becomes 8 and 6.5
            // becomes 6 under round-half-to-even.
            _regionForEditing.Shape = new TelvarenFlexRegion(
                _regionForEditing.Shape.Location.Round(),
                _regionForEditing.Shape.Size.Round(),
                (float)Math.Round(_regionForEditing.Shape.Angle, 0),
                (float)Math.Round(_regionForEditing.Shape.Curve, 0));
            // We don't want to have fractions in the Position, the Rotation, and the Curvature    

            _readRegion = _regionForEditing.Shape;
            // The editing graphic becomes the display graphic, so the committed shape is what the
            // overlay shows when ReadRegion next restores the display.
            _readRegionDisplay = _regionForEditing;


            // The read region is already updated when ReadRegionChanged handlers run, but the size
            // region isn't yet.
            if (ReadRegionChanged != null) {
                ReadRegionChanged(this, EventArgs.Empty);
            }

            // Assigned to the field, not through the SizeRegion setter, so Update_sizeForEditing
            // isn't run and the size graphic keeps the edited shape unrounded.
            _sizeRegion = _sizeForEditing.Shape;

            if (SizeRegionChanged != null) {
                SizeRegionChanged(this, EventArgs.Empty);
            }

        }

        /// <summary>
        /// This and the properties that follow expose designer controls to outside code. Each
        /// setter only reassigns the backing field and doesn't add the new control to this form or
        /// move any layout or handlers to it.
        /// </summary>
        public TreeView NetworkTreeView {
            get { return networkTreeView; }
            set { networkTreeView = value; }
        }

        public ToolTip NetworkTreeToolTip {
            // Returns the form's general tooltip component under a network-specific name.
            get { return toolTip1; }
            set { toolTip1 = value; }
        }

        public TextBox HostNameTextBox1 {
            get { return hostNameTextBox1; }
            set { hostNameTextBox1 = value; }
        }
        // User name textbox
        public TextBox UserNameTextBox {
            get { return userNameTextBox; }
            set { userNameTextBox = value; }
        }

        public TextBox PasswordTextBox {
            get { return passwordTextBox; }
            set { passwordTextBox = value; }
        }

        public Button ConnectButton {
            get { return connectButton; }
            set { connectButton = value; }
        }

        public Button RefreshButton {
            get { return refreshButton; }
            set { refreshButton = value; }
        }

        public Button DisconnectButton {
            get { return disconnectButton; }
            set { disconnectButton = value; }
        }

        public Button LoadJobButton {
            get { return loadJobButton; }
            set { loadJobButton = value; }
        }


        public Button SaveJobButton {
            get { return saveJobButton; }
            set { saveJobButton = value; }
        }

        public Button SaveAsJobButton {
            get { return saveAsJobButton; }
            set { saveAsJobButton = value; }
        }

        public Button LoadImageButton {
            get { return loadImageButton; }
            set { loadImageButton = value; }
        }


        public Button SaveAsImageButton {
            get { return saveAsImageButton; }
            set { saveAsImageButton = value; }
        }

        public Button FtpWindowButton {
            get { return ftpWindowButton; }
            set { ftpWindowButton = value; }
        }

        public GroupBox JobsGroupBox {
            get { return jobsGroupBox; }
            set { jobsGroupBox = value; }
        }


        public GroupBox ImageGroupBox {
            get { return imageGroupBox; }
            set { imageGroupBox = value; }
        }

        public GroupBox FtpGroupBox {
            get { return ftpGroupBox; }
            set { ftpGroupBox = value; }
        }


        public GroupBox StartupJobGroupBox {
            get { return startupJobGroupBox; }
            set { startupJobGroupBox = value; }
        }

        public ComboBox StartupJobComboBox {
            get { return startupJobComboBox; }
            set { startupJobComboBox = value; }
        }

        public CheckBox StartupJobCheckBox {
            get { return startupJobCheckBox; }
            set { startupJobCheckBox = value; }
        }
        // Configuration tab list
        public ListView ConfigurationListBox {
            get { return configurationListBox; }
            set { configurationListBox = value; }
        }



        // Live/Manual Button
        public Button LiveManualButton {
            get { return liveManualButton; }
            set { liveManualButton = value; }
        }

        // Acquire Button
        public Button AcquireButton {
            get { return acquireButton; }
            set { acquireButton = value; }
        }

        // Expand Image Button
        public Button ExpandImageButton {
            get { return expandImageButton; }
            set { expandImageButton = value; }
        }

        // Zoom Label
        public Label ZoomLabel {
            get { return zoomLabel; }
            set { zoomLabel = value; }
        }

        // Zoom Combo Box
        public ComboBox ZoomComboBox {
            get { return zoomComboBox; }
            set { zoomComboBox = value; }
        }
        // Define Tab
        // TabControl for Subtabs
        public TabControl SetupTabSubTabs {
            // Returns the setup sub-tab control held in the designer field tabControl2.
            get { return tabControl2; }
            set { tabControl2 = value; }
        }


        // Mark Combo Box
        public ComboBox MarkComboBox {
            get { return markComboBox; }
            set { markComboBox = value; }
        }

        // Checksum Combo Box
        public ComboBox ChecksumComboBox {
            get { return checksumComboBox; }
            set { checksumComboBox = value; }
        }

        // Field String Text Box
        public TextBox FieldStringTextBox {
            get { return fieldStringTextBox; }
            set { fieldStringTextBox = value; }
        }

        // Field Def Text Box
        public TextBox FieldDefTextBox {
            get { return fieldDefTextBox; }
            set { fieldDefTextBox = value; }
        }

        // Image Orientation Combo Box
        public ComboBox ImageOrientationComboBox {
            get { return imageOrientationComboBox; }
            set { imageOrientationComboBox = value; }
        }

        // Retry Combo Box
        public ComboBox RetryComboBox {
            get { return retryComboBox; }
            set { retryComboBox = value; }
        }

        // Character Threshold Numeric Up/Down
        public NumericUpDown CharacterThresholdNumericUpDown {
            get { return characterThresholdNumericUpDown; }
            set { characterThresholdNumericUpDown = value; }
        }

        // Accept Threshold Numeric Up/Down
        public NumericUpDown AcceptThresholdNumericUpDown {
            get { return acceptThresholdNumericUpDown; }
            set { acceptThresholdNumericUpDown = value; }
        }
        // Edit Size Group Box
        public GroupBox EditSizeGroupBox {
            // This and several of the properties that follow are get-only, so their controls can't
            // be swapped from outside.
            get { return editSizeGroupBox; }
        }

        // Character Height Numeric Up/Down
        public NumericUpDown CharHeightTextBox {
            // Despite the name, this is a NumericUpDown, as is CharWidthTextBox.
            get { return charHeightTextBox; }
            set { charHeightTextBox = value; }
        }

        // Character Width Numeric Up/Down
        public NumericUpDown CharWidthTextBox {
            get { return charWidthTextBox; }
            set { charWidthTextBox = value; }
        }

        // Mark Label
        public Label MarkLabel {
            get { return markLabel; }
        }

        // Checksum Label
        public Label ChecksumLabel {
            get { return checksumLabel; }
        }

        // Field String Label
        public Label FieldStringLabel {
            get { return fieldStringLabel; }
        }

        // Field Def Label
        public Label FieldDefLabel {
            get { return fieldDefLabel; }
        }

        // Image Orientation Label
        public Label ImageOrientationLabel {
            get { return imageOrientationLabel; }
        }

        // Retry Label
        public Label RetryLabel {
            get { return retryLabel; }
        }

        // Character Threshold Label
        public Label CharacterThresholdLabel {
            get { return characterThresholdLabel; }
        }

        // Accept Threshold Label
        public Label AcceptThresholdLabel {
            get { return acceptThresholdLabel; }
        }

        // Edit Region Button
        public Button EditRegionButton {
            get { return btnEditRegion; }
        }

        // Cancel Edit Button
        public Button CancelEditButton {
            // Returns the same button as CancelEditRegionButton; the two names are
            // interchangeable.
            get { return cancelEditRegionButton; }
        }

        // Edit Size Button
        public Button EditSizeButton {
            get { return btnEditSize; }
        }

        // Edit Save Button
        public Button EditSaveButton {
            get { return btnSave; }
        }
        // Cancel Edit Region Button
        public Button CancelEditRegionButton {
            get { return cancelEditRegionButton; }
        }

        // Auto Field Button
        public Button AutoFieldButton {
            get { return autoFieldButton; }
        }
        // Lighting Tab
        public TabPage LightingTab {
            get { return lightingTab; }
        }
        // Tuning Tab
        public TabPage TuningTab {
            get { return tuningTab; }
        }
        // Filters Tab
        public TabPage FiltersTab {
            // Returns the CustomFiltersTab page.
            get { return CustomFiltersTab; }
        }

        // Mode Combo Box
        public ComboBox ModeComboBox {
            get { return modeComboBox; }
            set { modeComboBox = value; }
        }

        // Power Scroll Bar
        public HScrollBar PowerNumericScrollBar {
            get { return powerNumericScrollBar; }
            set { powerNumericScrollBar = value; }
        }

        // Power Label
        public Label PowerLabel {
            get { return powerLabel; }
            set { powerLabel = value; }
        }

        // Power Value Numeric Up/Down Box
        public NumericUpDown PowerValue {
            get { return powerValue; }
            set { powerValue = value; }
        }

        // LightRowsCheckBox0 to 15
        public ImageCheckBox LightRowsCheckBox0 {
            // The sixteen numbered ImageCheckBox properties that follow map one-to-one onto the
            // designer fields with the same number.
            get { return lightRowsCheckBox0; }
            set { lightRowsCheckBox0 = value; }
        }

        public ImageCheckBox LightRowsCheckBox1 {
            get { return lightRowsCheckBox1; }
            set { lightRowsCheckBox1 = value; }
        }

        public ImageCheckBox LightRowsCheckBox2 {
            get { return lightRowsCheckBox2; }
            set { lightRowsCheckBox2 = value; }
        }

        public ImageCheckBox LightRowsCheckBox3 {
            get { return lightRowsCheckBox3; }
            set { lightRowsCheckBox3 = value; }
        }

        public ImageCheckBox LightRowsCheckBox4 {
            get { return lightRowsCheckBox4; }
            set { lightRowsCheckBox4 = value; }
        }

        public ImageCheckBox LightRowsCheckBox5 {
            get { return lightRowsCheckBox5; }
            set { lightRowsCheckBox5 = value; }
        }

        public ImageCheckBox LightRowsCheckBox6 {
            get { return lightRowsCheckBox6; }
            set { lightRowsCheckBox6 = value; }
        }

        public ImageCheckBox LightRowsCheckBox7 {
            get { return lightRowsCheckBox7; }
            set { lightRowsCheckBox7 = value; }
        }

        public ImageCheckBox LightRowsCheckBox8 {
            get { return lightRowsCheckBox8; }
            set { lightRowsCheckBox8 = value; }
        }

        public ImageCheckBox LightRowsCheckBox9 {
            get { return lightRowsCheckBox9; }
            set { lightRowsCheckBox9 = value; }
        }

        public ImageCheckBox LightRowsCheckBox10 {
            get { return lightRowsCheckBox10; }
            set { lightRowsCheckBox10 = value; }
        }

        public ImageCheckBox LightRowsCheckBox11 {
            get { return lightRowsCheckBox11; }
            set { lightRowsCheckBox11 = value; }
        }

        public ImageCheckBox LightRowsCheckBox12 {
            get { return lightRowsCheckBox12; }
            set { lightRowsCheckBox12 = value; }
        }

        public ImageCheckBox LightRowsCheckBox13 {
            get { return lightRowsCheckBox13; }
            set { lightRowsCheckBox13 = value; }
        }

        public ImageCheckBox LightRowsCheckBox14 {
            get { return lightRowsCheckBox14; }
            set { lightRowsCheckBox14 = value; }
        }

        public ImageCheckBox LightRowsCheckBox15 {
            get { return lightRowsCheckBox15; }
            set { lightRowsCheckBox15 = value; }
        }

        public ImageCheckBox LightRowsCheckBoxExternal {
            // The external and auxiliary image check boxes are held in the designer fields
            // imageCheckBox1 and imageCheckBox2, outside the numbered naming.
            get { return imageCheckBox1; }
            set { imageCheckBox1 = value; }
        }

        public ImageCheckBox LightRowsCheckBoxAuxiliary {
            get { return imageCheckBox2; }
            set { imageCheckBox2 = value; }
        }

        // LRCheckBox0 to 15
        public CheckBox LRCheckBox0 {
            // A second set of sixteen plain check boxes, numbered like the ImageCheckBox set, each
            // returning the rowCheckBox field with the same number.
            get { return rowCheckBox0; }
            set { rowCheckBox0 = value; }
        }

        public CheckBox LRCheckBox1 {
            get { return rowCheckBox1; }
            set { rowCheckBox1 = value; }
        }

        public CheckBox LRCheckBox2 {
            get { return rowCheckBox2; }
            set { rowCheckBox2 = value; }
        }

        public CheckBox LRCheckBox3 {
            get { return rowCheckBox3; }
            set { rowCheckBox3 = value; }
        }

        public CheckBox LRCheckBox4 {
            get { return rowCheckBox4; }
            set { rowCheckBox4 = value; }
        }

        public CheckBox LRCheckBox5 {
            get { return rowCheckBox5; }
            set { rowCheckBox5 = value; }
        }

        public CheckBox LRCheckBox6 {
            get { return rowCheckBox6; }
            set { rowCheckBox6 = value; }
        }

        public CheckBox LRCheckBox7 {
            get { return rowCheckBox7; }
            set { rowCheckBox7 = value; }
        }

        public CheckBox LRCheckBox8 {
            get { return rowCheckBox8; }
            set { rowCheckBox8 = value; }
        }

        public CheckBox LRCheckBox9 {
            get { return rowCheckBox9; }
            set { rowCheckBox9 = value; }
        }

        public CheckBox LRCheckBox10 {
            get { return rowCheckBox10; }
            set { rowCheckBox10 = value; }
        }

        public CheckBox LRCheckBox11 {
            get { return rowCheckBox11; }
            set { rowCheckBox11 = value; }
        }

        public CheckBox LRCheckBox12 {
            get { return rowCheckBox12; }
            set { rowCheckBox12 = value; }
        }

        public CheckBox LRCheckBox13 {
            get { return rowCheckBox13; }
            set { rowCheckBox13 = value; }
        }

        public CheckBox LRCheckBox14 {
            get { return rowCheckBox14; }
            set { rowCheckBox14 = value; }
        }

        public CheckBox LRCheckBox15 {
            get { return rowCheckBox15; }
            set { rowCheckBox15 = value; }
        }

        public CheckBox LRCheckBoxExternal {
            // Unlike their ImageCheckBox counterparts, the external and auxiliary row check boxes
            // keep matching field names.
            get { return rowCheckBoxExternal; }
            set { rowCheckBoxExternal = value; }
        }

        public CheckBox LRCheckBoxAuxiliary {
            get { return rowCheckBoxAuxiliary; }
            set { rowCheckBoxAuxiliary = value; }
        }

        // Match String Textbox
        public TextBox MatchStringTextBox {
            get { return matchStringTextBox; }
            set { matchStringTextBox = value; }
        }
        // Filter Tune Checkbox
        public CheckBox FilterTuneCheckBox {
            // Exposes the filter-tuning check box for outside code to read or wire up.
            get { return filterTuneCheckBox; }
            set { filterTuneCheckBox = value; }
        }

        // Light Checkbox
        public CheckBox LightCheckBox {
            get { return lightCheckBox; }
            set { lightCheckBox = value; }
        }

        #endregion

    }
}
