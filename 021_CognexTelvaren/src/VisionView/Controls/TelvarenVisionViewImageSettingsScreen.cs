/*
 * Shows and edits a TelvarenVisionViewSettings object. Two three-way selectors pick the image
 * quality for online and live (focus) imaging, and four check boxes pick which result statuses of
 * image are displayed. Assigning Settings loads its values into the controls. Pressing OK runs
 * btnOk_Click through the OK/Cancel presenter, which refuses an empty status selection and
 * otherwise writes the controls back into the held settings. The presenter gets no other handler,
 * so nothing here writes settings on Cancel.
 */
namespace Cognex.Telvaren.VisionView.Controls
{
    using System.Windows.Forms;
    using Cognex.Telvaren.ComponentModel;
    using Cognex.Telvaren.Controls;
    using Cognex.Telvaren.Imaging;
    using Cognex.Telvaren.Services;
    using Cognex.Telvaren.UserInterface;
    using Cognex.VisionView.Common;
    using TelvarenScreen = Cognex.Telvaren.Controls.TelvarenScreen;
    using Strings = Cognex.Telvaren.VisionView.Strings;

    /// <summary>
    /// Screen for configuring online/focus quality settings and image filter.
    /// </summary>
    internal class TelvarenVisionViewImageSettingsScreen : TelvarenScreen
    {
        #region Fields

        /// <summary>
        /// Holds <see cref="Settings"/> after they have been initialized or written to.
        /// </summary>
        private TelvarenVisionViewSettings _settings = new TelvarenVisionViewSettings();

        /// <summary>
        /// Standard OK/Cancel behavior for the screen.
        /// </summary>
        private TelvarenOKCancelPresenter _closePresenter;

        /// <summary>
        /// Horizontally centers the settings.
        /// </summary>
        private TelvarenGroupAlignmentPresenter _alignmentPresenter;

        #endregion
        #region Components

        /// <summary>Required designer variable.</summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>Defines the OK button.</summary>
        private TelvarenButton btnOk;

        /// <summary>Defines the cancel button.</summary>
        private TelvarenButton btnCancel;

        /// <summary>Defines the label for screen title.</summary>
        private TelvarenLabel lblTitle;

        /// <summary>defines the online quality settings selection.</summary>
        private TelvarenSelector selectOnlineQuality;

        /// <summary>Defines the quality group.</summary>
        private TelvarenGroupBox grpQuality;

        /// <summary>Defines the focus quality settings selection.</summary>
        private TelvarenSelector selectFocusQuality;

        /// <summary>Defines the focus group.</summary>
        private TelvarenGroupBox grpFocus;

        /// <summary>Defines the online panel.</summary>
        private TelvarenGroupBox grpOnline;

        /// <summary>Defines the online speed label.</summary>
        private TelvarenLabel lblOnlineSpeed;

        /// <summary>Defines the online quality label.</summary>
        private TelvarenLabel lblOnlineQuality;

        /// <summary>Defines the online speed panel.</summary>
        private TelvarenGroupBox grpOnlineSpeed;

        /// <summary>Defines the online speed high label.</summary>
        private TelvarenLabel lblOnlineSpeedHigh;

        /// <summary>Defines the online speed low label.</summary>
        private TelvarenLabel lblOnlineSpeedLow;

        /// <summary>Defines the online speed medium label.</summary>
        private TelvarenLabel lblOnlineSpeedMedium;

        /// <summary>Defines the quality group.</summary>
        private TelvarenGroupBox grpOnlineQuality;

        /// <summary>Defines the online quality medium label.</summary>
        private TelvarenLabel lblOnlineQualityMedium;

        /// <summary>Defines the online quality low label.</summary>
        private TelvarenLabel lblOnlineQualityLow;

        /// <summary>Defines the online quality high label.</summary>
        private TelvarenLabel lblOnlineQualityHigh;

        /// <summary>Defines the focus quality group.</summary>
        private TelvarenGroupBox grpFocusQuality;

        /// <summary>Defines the focus quality medium label.</summary>
        private TelvarenLabel lblFocusQualityMedium;

        /// <summary>Defines the focus quality low label.</summary>
        private TelvarenLabel lblFocusQualityLow;

        /// <summary>Defines the focus quality high label.</summary>
        private TelvarenLabel lblFocusQualityHigh;

        /// <summary>Defines the focus speed group.</summary>
        private TelvarenGroupBox grpFocusSpeed;

        /// <summary>Defines the focus speed medium label.</summary>
        private TelvarenLabel lblFocusSpeedMedium;

        /// <summary>Defines the focus speed high label.</summary>
        private TelvarenLabel lblFocusSpeedHigh;

        /// <summary>Defines the focus speed low label.</summary>
        private TelvarenLabel lblFocusSpeedLow;

        /// <summary>Defines the focus settings label.</summary>
        private TelvarenLabel lblFocusQuality;

        /// <summary>Defines the focus settings label.</summary>
        private TelvarenLabel lblFocusSpeed;

        /// <summary>Defines the filter settings.</summary>
        private TelvarenGroupBox grpImageFilter;

        /// <summary>Defines the filtering settings panel.</summary>
        private TelvarenGroupBox grpInnerImageFilter;

        /// <summary>Defines the filtering settings label.</summary>
        private TelvarenLabel lblFilter;

        /// <summary>Defines the unknown status filter.</summary>
        private TelvarenCheckBox chkUnknown;

        /// <summary>Defines the fail status filter.</summary>
        private TelvarenCheckBox chkFail;

        /// <summary>Defines the warn status filter.</summary>
        private TelvarenCheckBox chkWarning;

        /// <summary>Defines the pass status filter.</summary>
        private TelvarenCheckBox chkPass;

        /// <summary>Defines the group box for horizontal layout.</summary>
        private TelvarenGroupBox grpAlign;

        #endregion
        #region Construction

        /// <summary>Initializes a new instance of the <see cref="TelvarenVisionViewImageSettingsScreen"/> class. </summary>
        public TelvarenVisionViewImageSettingsScreen()
        {
            // Must run first: it creates btnOk, btnCancel and grpAlign, and the presenters built
            // on the next lines take those references, which would still be null before this call.
            this.InitializeComponent();
            // Wires btnOk_Click as the OK handler; the handler's CancelEventArgs is how the screen
            // refuses an OK press. The null argument means no second handler is supplied.
            this._closePresenter = new TelvarenOKCancelPresenter(this, this.btnOk, this.btnCancel, this.btnOk_Click, null, true);
            // Hands grpAlign, the container of the quality and filter groups, to the presenter
            // that centers it horizontally on the screen.
            this._alignmentPresenter = new TelvarenGroupAlignmentPresenter(this, this.grpAlign, false);
        }

        #endregion
        #region Public Properties

        /// <summary>
        /// Gets or sets the settings to display.
        /// </summary>
        public TelvarenVisionViewSettings Settings
        {
            // Returns the held object itself, so after an accepted OK it carries the values
            // btnOk_Click wrote into it.
            get
            {
                return this._settings;
            }

            set
            {
                // The screen keeps this object and, on OK, writes the user's choices into it
                // rather than into a new one.
                this._settings = value;
                // Reloads every selector and check box from the new value, so any edits the user
                // has not yet confirmed are replaced.
                this.InitControlsFromSettings();
            }
        }

        #endregion
        #region Private Methods

        /// <summary>
        /// Initializes the screen contents from the the <see cref="Settings"/>.
        /// </summary>
        private void InitControlsFromSettings()
        {
            // The order of indices is 0 BestSpeed, 1 Optimal, 2 BestImageQuality, and it must
            // match the reverse switch in btnOk_Click, or a save-and-reload round trip would
            // change the value.
            switch (this._settings.OnlineImageQuality)
            {
                case TelvarenImageQuality.Optimal:
                    this.selectOnlineQuality.SelectedIndex = 1;
                    break;

                case TelvarenImageQuality.BestSpeed:
                // Any quality value other than the three listed falls back to index 0, so it shows
                // as BestSpeed and is saved as BestSpeed on the next OK.
                default:
                    this.selectOnlineQuality.SelectedIndex = 0;
                    break;

                case TelvarenImageQuality.BestImageQuality:
                    this.selectOnlineQuality.SelectedIndex = 2;
                    break;
            }

            // Same mapping as above, applied to the live-image quality and shown in the focus
            // selector.
            switch (this._settings.LiveImageQuality)
            {
                case TelvarenImageQuality.Optimal:
                    this.selectFocusQuality.SelectedIndex = 1;
                    break;

                case TelvarenImageQuality.BestSpeed:
                default:
                    this.selectFocusQuality.SelectedIndex = 0;
                    break;

                case TelvarenImageQuality.BestImageQuality:
                    this.selectFocusQuality.SelectedIndex = 2;
                    break;
            }

            // Each box is checked when its flag bit is set in ImagesToDisplay. For example, Pass |
            // Fail checks Pass and Fail and clears Warning and Unknown, and None clears all four.
            this.chkPass.Checked = (this._settings.ImagesToDisplay & TelvarenQualifiedImageTypes.Pass) != 0;
            this.chkFail.Checked = (this._settings.ImagesToDisplay & TelvarenQualifiedImageTypes.Fail) != 0;
            this.chkWarning.Checked = (this._settings.ImagesToDisplay & TelvarenQualifiedImageTypes.Warning) != 0;
            this.chkUnknown.Checked = (this._settings.ImagesToDisplay & TelvarenQualifiedImageTypes.Unknown) != 0;
        }

        /// <summary>
        /// Handles Ok click: Writes selected quality and image filter to <see cref="Settings"/>.
        /// </summary>
        /// <param name="sender">the event sender.</param>
        /// <param name="e">The event args. Used to trap cancel.</param>
        private void btnOk_Click(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // At least one status must stay selected. If all four boxes are clear, the user is
            // told so and nothing is written to the settings.
            if (!this.chkPass.Checked && !this.chkWarning.Checked && !this.chkFail.Checked && !this.chkUnknown.Checked)
            {
                TelvarenMessageBox.Show(
                    this,
                    Strings.AtLeastOneStatusForImageToDisplayMustBeSelected,
                    string.Empty,
                    MessageBoxButtons.OK,
                    null);
                // Setting Cancel tells the OK/Cancel presenter that this OK press was refused.
                e.Cancel = true;
                // Returning here skips every write below, so the quality selections are also left
                // unsaved in this case.
                return;
            }

            // The mask starts from None and gains one bit per checked box. With Pass and Warning
            // checked, it ends as Pass | Warning. Because the guard above has passed, at least one
            // bit is always set.
            TelvarenQualifiedImageTypes imagesToDisplay = TelvarenQualifiedImageTypes.None;
            if (this.chkPass.Checked)
            {
                imagesToDisplay |= TelvarenQualifiedImageTypes.Pass;
            }

            if (this.chkFail.Checked)
            {
                imagesToDisplay |= TelvarenQualifiedImageTypes.Fail;
            }

            if (this.chkWarning.Checked)
            {
                imagesToDisplay |= TelvarenQualifiedImageTypes.Warning;
            }

            if (this.chkUnknown.Checked)
            {
                imagesToDisplay |= TelvarenQualifiedImageTypes.Unknown;
            }

            // This overwrites the whole mask, so any bits in ImagesToDisplay other than these four
            // flags are cleared on OK.
            this._settings.ImagesToDisplay = imagesToDisplay;

            // This is the reverse of the first switch in InitControlsFromSettings. An index
            // outside 0 to 2 is saved as BestSpeed.
            switch (this.selectOnlineQuality.SelectedIndex)
            {
                case 0:
                default:
                    this._settings.OnlineImageQuality = TelvarenImageQuality.BestSpeed;
                    break;

                case 1:
                    this._settings.OnlineImageQuality = TelvarenImageQuality.Optimal;
                    break;

                case 2:
                    this._settings.OnlineImageQuality = TelvarenImageQuality.BestImageQuality;
                    break;
            }

            // Same reverse mapping for the focus selector, written to LiveImageQuality.
            switch (this.selectFocusQuality.SelectedIndex)
            {
                case 0:
                default:
                    this._settings.LiveImageQuality = TelvarenImageQuality.BestSpeed;
                    break;

                case 1:
                    this._settings.LiveImageQuality = TelvarenImageQuality.Optimal;
                    break;

                case 2:
                    this._settings.LiveImageQuality = TelvarenImageQuality.BestImageQuality;
                    break;
            }
        }
        #endregion
        #region Component Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The null check is needed because InitializeComponent never assigns components, so in
            // the shown code it stays null.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            // The base call always runs, whether disposing is true or false, so the base screen
            // and its child controls are released in either case.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TelvarenVisionViewImageSettingsScreen));
            Cognex.Telvaren.Controls.TelvarenSelectionOption telvarenSelectionOption1 = new TelvarenSelectionOption();
            Cognex.Telvaren.Controls.TelvarenSelectionOption telvarenSelectionOption2 = new TelvarenSelectionOption();
            Cognex.Telvaren.Controls.TelvarenSelectionOption telvarenSelectionOption3 = new TelvarenSelectionOption();
            Cognex.Telvaren.Controls.TelvarenSelectionOption telvarenSelectionOption4 = new TelvarenSelectionOption();
            Cognex.Telvaren.Controls.TelvarenSelectionOption telvarenSelectionOption5 = new TelvarenSelectionOption();
            Cognex.Telvaren.Controls.TelvarenSelectionOption telvarenSelectionOption6 = new TelvarenSelectionOption();
            this.btnOk = new Cognex.Telvaren.Controls.TelvarenButton();
            this.btnCancel = new Cognex.Telvaren.Controls.TelvarenButton();
            this.lblTitle = new Cognex.Telvaren.Controls.TelvarenLabel();
            this.selectOnlineQuality = new Cognex.Telvaren.Controls.TelvarenSelector();
            this.grpQuality = new Cognex.Telvaren.Controls.TelvarenGroupBox();
            this.grpFocus = new Cognex.Telvaren.Controls.TelvarenGroupBox();
            this.grpFocusQuality = new Cognex.Telvaren.Controls.TelvarenGroupBox();
            this.lblFocusQualityMedium = new Cognex.Telvaren.Controls.TelvarenLabel();
            this.lblFocusQualityLow = new Cognex.Telvaren.Controls.TelvarenLabel();
            this.lblFocusQualityHigh = new Cognex.Telvaren.Controls.TelvarenLabel();
            this.grpFocusSpeed = new Cognex.Telvaren.Controls.TelvarenGroupBox();
            this.lblFocusSpeedMedium = new Cognex.Telvaren.Controls.TelvarenLabel();
            this.lblFocusSpeedHigh = new Cognex.Telvaren.Controls.TelvarenLabel();
            this.lblFocusSpeedLow = new Cognex.Telvaren.Controls.TelvarenLabel();
            this.lblFocusQuality = new Cognex.Telvaren.Controls.TelvarenLabel();
            this.lblFocusSpeed = new Cognex.Telvaren.Controls.TelvarenLabel();
            this.selectFocusQuality = new Cognex.Telvaren.Controls.TelvarenSelector();
            this.grpOnline = new Cognex.Telvaren.Controls.TelvarenGroupBox();
            this.grpOnlineQuality = new Cognex.Telvaren.Controls.TelvarenGroupBox();
            this.lblOnlineQualityMedium = new Cognex.Telvaren.Controls.TelvarenLabel();
            this.lblOnlineQualityLow = new Cognex.Telvaren.Controls.TelvarenLabel();
            this.lblOnlineQualityHigh = new Cognex.Telvaren.Controls.TelvarenLabel();
            this.grpOnlineSpeed = new Cognex.Telvaren.Controls.TelvarenGroupBox();
            this.lblOnlineSpeedMedium = new Cognex.Telvaren.Controls.TelvarenLabel();
            this.lblOnlineSpeedHigh = new Cognex.Telvaren.Controls.TelvarenLabel();
            this.lblOnlineSpeedLow = new Cognex.Telvaren.Controls.TelvarenLabel();
            this.lblOnlineQuality = new Cognex.Telvaren.Controls.TelvarenLabel();
            this.lblOnlineSpeed = new Cognex.Telvaren.Controls.TelvarenLabel();
            this.grpImageFilter = new Cognex.Telvaren.Controls.TelvarenGroupBox();
            this.grpInnerImageFilter = new Cognex.Telvaren.Controls.TelvarenGroupBox();
            this.lblFilter = new Cognex.Telvaren.Controls.TelvarenLabel();
            this.chkUnknown = new Cognex.Telvaren.Controls.TelvarenCheckBox();
            this.chkFail = new Cognex.Telvaren.Controls.TelvarenCheckBox();
            this.chkWarning = new Cognex.Telvaren.Controls.TelvarenCheckBox();
            this.chkPass = new Cognex.Telvaren.Controls.TelvarenCheckBox();
            this.grpAlign = new Cognex.Telvaren.Controls.TelvarenGroupBox();
            this.grpQuality.SuspendLayout();
            this.grpFocus.SuspendLayout();
            this.grpFocusQuality.SuspendLayout();
            this.grpFocusSpeed.SuspendLayout();
            this.grpOnline.SuspendLayout();
            this.grpOnlineQuality.SuspendLayout();
            this.grpOnlineSpeed.SuspendLayout();
            this.grpImageFilter.SuspendLayout();
            this.grpInnerImageFilter.SuspendLayout();
            this.grpAlign.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
            this.btnOk.TelvarenDisabledImage = null;
            this.btnOk.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnOk.DisabledImage = null;
            this.btnOk.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnOk.Image = Cognex.Telvaren.VisionView.Controls.Properties.Resources.CheckMark;
            this.btnOk.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.VIRTUAL_CENTER | Cognex.Telvaren.Drawing.TelvarenAlignment.CENTER)));
            this.btnOk.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btnOk.Latched = false;
            this.btnOk.Name = "btnOk";
            this.btnOk.Pushed = false;
            this.btnOk.PushedBackgroundImage = null;
            this.btnOk.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.VIRTUAL_CENTER | Cognex.Telvaren.Drawing.TelvarenAlignment.LEFT)));
            this.btnOk.TextDecoration.DropShadow = true;
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
            this.btnCancel.TelvarenDisabledImage = null;
            this.btnCancel.DisabledForeColor = System.Drawing.Color.Gray;
            this.btnCancel.DisabledImage = null;
            this.btnCancel.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.btnCancel.Image = Cognex.Telvaren.VisionView.Controls.Properties.Resources.XMark;
            this.btnCancel.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.VIRTUAL_CENTER | Cognex.Telvaren.Drawing.TelvarenAlignment.CENTER)));
            this.btnCancel.LatchColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btnCancel.Latched = false;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Pushed = false;
            this.btnCancel.PushedBackgroundImage = null;
            this.btnCancel.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.VIRTUAL_CENTER | Cognex.Telvaren.Drawing.TelvarenAlignment.LEFT)));
            this.btnCancel.TextDecoration.DropShadow = true;
            // 
            // lblTitle
            // 
            resources.ApplyResources(this.lblTitle, "lblTitle");
            this.lblTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(48)))), ((int)(((byte)(48)))));
            this.lblTitle.BackgroundImage = Cognex.Telvaren.VisionView.Controls.Properties.Resources.DiamondPlateDark;
            this.lblTitle.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.UP;
            this.lblTitle.Border.Size = 0;
            this.lblTitle.TelvarenImage = null;
            this.lblTitle.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.lblTitle.Image = null;
            this.lblTitle.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.VIRTUAL_CENTER | Cognex.Telvaren.Drawing.TelvarenAlignment.CENTER)));
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.VIRTUAL_CENTER | Cognex.Telvaren.Drawing.TelvarenAlignment.RIGHT)));
            // 
            // selectOnlineQuality
            // 
            resources.ApplyResources(this.selectOnlineQuality, "selectOnlineQuality");
            this.selectOnlineQuality.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.selectOnlineQuality.ButtonBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
            telvarenSelectionOption1.Image = null;
            resources.ApplyResources(telvarenSelectionOption1, "telvarenSelectionOption1");
            telvarenSelectionOption1.Value = 2;
            telvarenSelectionOption2.Image = null;
            resources.ApplyResources(telvarenSelectionOption2, "telvarenSelectionOption2");
            telvarenSelectionOption2.Value = 1;
            telvarenSelectionOption3.Image = null;
            resources.ApplyResources(telvarenSelectionOption3, "telvarenSelectionOption3");
            telvarenSelectionOption3.Value = 2;
            this.selectOnlineQuality.Choices = new Cognex.Telvaren.Controls.TelvarenSelectionOption[] {
        telvarenSelectionOption1,
        telvarenSelectionOption2,
        telvarenSelectionOption3};
            this.selectOnlineQuality.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.selectOnlineQuality.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.VIRTUAL_CENTER | Cognex.Telvaren.Drawing.TelvarenAlignment.LEFT)));
            this.selectOnlineQuality.MaxSelections = 3;
            this.selectOnlineQuality.Name = "selectOnlineQuality";
            this.selectOnlineQuality.RenderVertical = false;
            this.selectOnlineQuality.SelectedButtonBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(119)))), ((int)(((byte)(86)))));
            this.selectOnlineQuality.SelectedButtonForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.selectOnlineQuality.SelectedIndex = 0;
            this.selectOnlineQuality.SelectedValue = 2;
            this.selectOnlineQuality.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.VIRTUAL_CENTER | Cognex.Telvaren.Drawing.TelvarenAlignment.RIGHT)));
            this.selectOnlineQuality.TextDecoration.DropShadow = true;
            // 
            // grpQuality
            // 
            resources.ApplyResources(this.grpQuality, "grpQuality");
            this.grpQuality.BackColor = System.Drawing.Color.Gray;
            this.grpQuality.Border.Margin = 0;
            this.grpQuality.Border.Size = 4;
            this.grpQuality.Controls.Add(this.grpFocus);
            this.grpQuality.Controls.Add(this.grpOnline);
            this.grpQuality.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(49)))), ((int)(((byte)(60)))));
            this.grpQuality.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.VIRTUAL_CENTER | Cognex.Telvaren.Drawing.TelvarenAlignment.CENTER)));
            this.grpQuality.Name = "grpQuality";
            this.grpQuality.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.TOP | Cognex.Telvaren.Drawing.TelvarenAlignment.LEFT_EDGE)));
            this.grpQuality.TextDecoration.GlowColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(232)))), ((int)(((byte)(170)))));
            // 
            // grpFocus
            // 
            resources.ApplyResources(this.grpFocus, "grpFocus");
            this.grpFocus.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(65)))), ((int)(((byte)(65)))));
            this.grpFocus.Border.IndentSize = 0;
            this.grpFocus.Border.Inset = true;
            this.grpFocus.Border.Margin = 0;
            this.grpFocus.Border.Size = 4;
            this.grpFocus.Controls.Add(this.grpFocusQuality);
            this.grpFocus.Controls.Add(this.grpFocusSpeed);
            this.grpFocus.Controls.Add(this.lblFocusQuality);
            this.grpFocus.Controls.Add(this.lblFocusSpeed);
            this.grpFocus.Controls.Add(this.selectFocusQuality);
            this.grpFocus.ForeColor = System.Drawing.Color.Black;
            this.grpFocus.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.VIRTUAL_CENTER | Cognex.Telvaren.Drawing.TelvarenAlignment.CENTER)));
            this.grpFocus.Name = "grpFocus";
            this.grpFocus.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.TOP | Cognex.Telvaren.Drawing.TelvarenAlignment.LEFT_EDGE)));
            this.grpFocus.TextDecoration.GlowColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(232)))), ((int)(((byte)(170)))));
            // 
            // grpFocusQuality
            // 
            resources.ApplyResources(this.grpFocusQuality, "grpFocusQuality");
            this.grpFocusQuality.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(96)))), ((int)(((byte)(96)))));
            this.grpFocusQuality.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.Flat;
            this.grpFocusQuality.Border.IndentSize = 0;
            this.grpFocusQuality.Border.Inset = true;
            this.grpFocusQuality.Border.Margin = 0;
            this.grpFocusQuality.Border.Size = 4;
            this.grpFocusQuality.Controls.Add(this.lblFocusQualityMedium);
            this.grpFocusQuality.Controls.Add(this.lblFocusQualityLow);
            this.grpFocusQuality.Controls.Add(this.lblFocusQualityHigh);
            this.grpFocusQuality.DisabledForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(99)))), ((int)(((byte)(97)))), ((int)(((byte)(100)))));
            this.grpFocusQuality.ForeColor = System.Drawing.Color.Black;
            this.grpFocusQuality.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.VIRTUAL_CENTER | Cognex.Telvaren.Drawing.TelvarenAlignment.CENTER)));
            this.grpFocusQuality.Name = "grpFocusQuality";
            this.grpFocusQuality.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.TOP | Cognex.Telvaren.Drawing.TelvarenAlignment.LEFT_EDGE)));
            this.grpFocusQuality.TextDecoration.GlowColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(232)))), ((int)(((byte)(170)))));
            // 
            // lblFocusQualityMedium
            // 
            resources.ApplyResources(this.lblFocusQualityMedium, "lblFocusQualityMedium");
            this.lblFocusQualityMedium.BackColor = System.Drawing.Color.Transparent;
            this.lblFocusQualityMedium.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.Flat;
            this.lblFocusQualityMedium.Border.IndentSize = 0;
            this.lblFocusQualityMedium.Border.Margin = 0;
            this.lblFocusQualityMedium.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.FLAT;
            this.lblFocusQualityMedium.Border.Size = 0;
            this.lblFocusQualityMedium.TelvarenImage = null;
            this.lblFocusQualityMedium.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.lblFocusQualityMedium.Image = null;
            this.lblFocusQualityMedium.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.VIRTUAL_CENTER | Cognex.Telvaren.Drawing.TelvarenAlignment.CENTER)));
            this.lblFocusQualityMedium.Name = "lblFocusQualityMedium";
            this.lblFocusQualityMedium.TabStop = false;
            this.lblFocusQualityMedium.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.VIRTUAL_CENTER | Cognex.Telvaren.Drawing.TelvarenAlignment.RIGHT)));
            // 
            // lblFocusQualityLow
            // 
            resources.ApplyResources(this.lblFocusQualityLow, "lblFocusQualityLow");
            this.lblFocusQualityLow.BackColor = System.Drawing.Color.Transparent;
            this.lblFocusQualityLow.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.Flat;
            this.lblFocusQualityLow.Border.IndentSize = 0;
            this.lblFocusQualityLow.Border.Margin = 0;
            this.lblFocusQualityLow.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.FLAT;
            this.lblFocusQualityLow.Border.Size = 0;
            this.lblFocusQualityLow.TelvarenImage = null;
            this.lblFocusQualityLow.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.lblFocusQualityLow.Image = null;
            this.lblFocusQualityLow.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.VIRTUAL_CENTER | Cognex.Telvaren.Drawing.TelvarenAlignment.CENTER)));
            this.lblFocusQualityLow.Name = "lblFocusQualityLow";
            this.lblFocusQualityLow.TabStop = false;
            this.lblFocusQualityLow.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.VIRTUAL_CENTER | Cognex.Telvaren.Drawing.TelvarenAlignment.CENTER)));
            // 
            // lblFocusQualityHigh
            // 
            this.lblFocusQualityHigh.BackColor = System.Drawing.Color.Transparent;
            this.lblFocusQualityHigh.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.Flat;
            this.lblFocusQualityHigh.Border.IndentSize = 0;
            this.lblFocusQualityHigh.Border.Margin = 0;
            this.lblFocusQualityHigh.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.FLAT;
            this.lblFocusQualityHigh.Border.Size = 0;
            this.lblFocusQualityHigh.TelvarenImage = null;
            resources.ApplyResources(this.lblFocusQualityHigh, "lblFocusQualityHigh");
            this.lblFocusQualityHigh.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.lblFocusQualityHigh.Image = null;
            this.lblFocusQualityHigh.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.VIRTUAL_CENTER | Cognex.Telvaren.Drawing.TelvarenAlignment.CENTER)));
            this.lblFocusQualityHigh.Name = "lblFocusQualityHigh";
            this.lblFocusQualityHigh.TabStop = false;
            this.lblFocusQualityHigh.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.VIRTUAL_CENTER | Cognex.Telvaren.Drawing.TelvarenAlignment.LEFT)));
            // 
            // grpFocusSpeed
            // 
            resources.ApplyResources(this.grpFocusSpeed, "grpFocusSpeed");
            this.grpFocusSpeed.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(96)))), ((int)(((byte)(96)))));
            this.grpFocusSpeed.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.Flat;
            this.grpFocusSpeed.Border.IndentSize = 0;
            this.grpFocusSpeed.Border.Inset = true;
            this.grpFocusSpeed.Border.Margin = 0;
            this.grpFocusSpeed.Border.Size = 4;
            this.grpFocusSpeed.Controls.Add(this.lblFocusSpeedMedium);
            this.grpFocusSpeed.Controls.Add(this.lblFocusSpeedHigh);
            this.grpFocusSpeed.Controls.Add(this.lblFocusSpeedLow);
            this.grpFocusSpeed.DisabledForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(99)))), ((int)(((byte)(97)))), ((int)(((byte)(100)))));
            this.grpFocusSpeed.ForeColor = System.Drawing.Color.Black;
            this.grpFocusSpeed.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.VIRTUAL_CENTER | Cognex.Telvaren.Drawing.TelvarenAlignment.CENTER)));
            this.grpFocusSpeed.Name = "grpFocusSpeed";
            this.grpFocusSpeed.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.TOP | Cognex.Telvaren.Drawing.TelvarenAlignment.LEFT_EDGE)));
            this.grpFocusSpeed.TextDecoration.GlowColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(232)))), ((int)(((byte)(170)))));
            // 
            // lblFocusSpeedMedium
            // 
            resources.ApplyResources(this.lblFocusSpeedMedium, "lblFocusSpeedMedium");
            this.lblFocusSpeedMedium.BackColor = System.Drawing.Color.Transparent;
            this.lblFocusSpeedMedium.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.Flat;
            this.lblFocusSpeedMedium.Border.IndentSize = 0;
            this.lblFocusSpeedMedium.Border.Margin = 0;
            this.lblFocusSpeedMedium.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.FLAT;
            this.lblFocusSpeedMedium.Border.Size = 0;
            this.lblFocusSpeedMedium.TelvarenImage = null;
            this.lblFocusSpeedMedium.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.lblFocusSpeedMedium.Image = null;
            this.lblFocusSpeedMedium.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.VIRTUAL_CENTER | Cognex.Telvaren.Drawing.TelvarenAlignment.CENTER)));
            this.lblFocusSpeedMedium.Name = "lblFocusSpeedMedium";
            this.lblFocusSpeedMedium.TabStop = false;
            this.lblFocusSpeedMedium.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.VIRTUAL_CENTER | Cognex.Telvaren.Drawing.TelvarenAlignment.RIGHT)));
            // 
            // lblFocusSpeedHigh
            // 
            resources.ApplyResources(this.lblFocusSpeedHigh, "lblFocusSpeedHigh");
            this.lblFocusSpeedHigh.BackColor = System.Drawing.Color.Transparent;
            this.lblFocusSpeedHigh.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.Flat;
            this.lblFocusSpeedHigh.Border.IndentSize = 0;
            this.lblFocusSpeedHigh.Border.Margin = 0;
            this.lblFocusSpeedHigh.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.FLAT;
            this.lblFocusSpeedHigh.Border.Size = 0;
            this.lblFocusSpeedHigh.TelvarenImage = null;
            this.lblFocusSpeedHigh.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.lblFocusSpeedHigh.Image = null;
            this.lblFocusSpeedHigh.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.VIRTUAL_CENTER | Cognex.Telvaren.Drawing.TelvarenAlignment.CENTER)));
            this.lblFocusSpeedHigh.Name = "lblFocusSpeedHigh";
            this.lblFocusSpeedHigh.TabStop = false;
            this.lblFocusSpeedHigh.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.VIRTUAL_CENTER | Cognex.Telvaren.Drawing.TelvarenAlignment.CENTER)));
            // 
            // lblFocusSpeedLow
            // 
            this.lblFocusSpeedLow.BackColor = System.Drawing.Color.Transparent;
            this.lblFocusSpeedLow.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.Flat;
            this.lblFocusSpeedLow.Border.IndentSize = 0;
            this.lblFocusSpeedLow.Border.Margin = 0;
            this.lblFocusSpeedLow.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.FLAT;
            this.lblFocusSpeedLow.Border.Size = 0;
            this.lblFocusSpeedLow.TelvarenImage = null;
            resources.ApplyResources(this.lblFocusSpeedLow, "lblFocusSpeedLow");
            this.lblFocusSpeedLow.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.lblFocusSpeedLow.Image = null;
            this.lblFocusSpeedLow.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.VIRTUAL_CENTER | Cognex.Telvaren.Drawing.TelvarenAlignment.CENTER)));
            this.lblFocusSpeedLow.Name = "lblFocusSpeedLow";
            this.lblFocusSpeedLow.TabStop = false;
            this.lblFocusSpeedLow.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.VIRTUAL_CENTER | Cognex.Telvaren.Drawing.TelvarenAlignment.LEFT)));
            // 
            // lblFocusQuality
            // 
            resources.ApplyResources(this.lblFocusQuality, "lblFocusQuality");
            this.lblFocusQuality.BackColor = System.Drawing.Color.Transparent;
            this.lblFocusQuality.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.Flat;
            this.lblFocusQuality.Border.IndentSize = 0;
            this.lblFocusQuality.Border.Margin = 0;
            this.lblFocusQuality.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.FLAT;
            this.lblFocusQuality.Border.Size = 0;
            this.lblFocusQuality.TelvarenImage = null;
            this.lblFocusQuality.ForeColor = System.Drawing.Color.Black;
            this.lblFocusQuality.Image = null;
            this.lblFocusQuality.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.VIRTUAL_CENTER | Cognex.Telvaren.Drawing.TelvarenAlignment.CENTER)));
            this.lblFocusQuality.Name = "lblFocusQuality";
            this.lblFocusQuality.TabStop = false;
            this.lblFocusQuality.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.VIRTUAL_CENTER | Cognex.Telvaren.Drawing.TelvarenAlignment.CENTER)));
            this.lblFocusQuality.TextDecoration.GlowColor = System.Drawing.Color.PaleGoldenrod;
            // 
            // lblFocusSpeed
            // 
            resources.ApplyResources(this.lblFocusSpeed, "lblFocusSpeed");
            this.lblFocusSpeed.BackColor = System.Drawing.Color.Transparent;
            this.lblFocusSpeed.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.Flat;
            this.lblFocusSpeed.Border.IndentSize = 0;
            this.lblFocusSpeed.Border.Margin = 0;
            this.lblFocusSpeed.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.FLAT;
            this.lblFocusSpeed.Border.Size = 0;
            this.lblFocusSpeed.TelvarenImage = null;
            this.lblFocusSpeed.ForeColor = System.Drawing.Color.Black;
            this.lblFocusSpeed.Image = null;
            this.lblFocusSpeed.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.VIRTUAL_CENTER | Cognex.Telvaren.Drawing.TelvarenAlignment.CENTER)));
            this.lblFocusSpeed.Name = "lblFocusSpeed";
            this.lblFocusSpeed.TabStop = false;
            this.lblFocusSpeed.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.VIRTUAL_CENTER | Cognex.Telvaren.Drawing.TelvarenAlignment.CENTER)));
            this.lblFocusSpeed.TextDecoration.GlowColor = System.Drawing.Color.PaleGoldenrod;
            // 
            // selectFocusQuality
            // 
            resources.ApplyResources(this.selectFocusQuality, "selectFocusQuality");
            this.selectFocusQuality.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.selectFocusQuality.ButtonBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(98)))), ((int)(((byte)(119)))));
            telvarenSelectionOption4.Image = null;
            resources.ApplyResources(telvarenSelectionOption4, "telvarenSelectionOption4");
            telvarenSelectionOption4.Value = 2;
            telvarenSelectionOption5.Image = null;
            resources.ApplyResources(telvarenSelectionOption5, "telvarenSelectionOption5");
            telvarenSelectionOption5.Value = 1;
            telvarenSelectionOption6.Image = null;
            resources.ApplyResources(telvarenSelectionOption6, "telvarenSelectionOption6");
            telvarenSelectionOption6.Value = 2;
            this.selectFocusQuality.Choices = new Cognex.Telvaren.Controls.TelvarenSelectionOption[] {
        telvarenSelectionOption4,
        telvarenSelectionOption5,
        telvarenSelectionOption6};
            this.selectFocusQuality.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.selectFocusQuality.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.VIRTUAL_CENTER | Cognex.Telvaren.Drawing.TelvarenAlignment.LEFT)));
            this.selectFocusQuality.MaxSelections = 3;
            this.selectFocusQuality.Name = "selectFocusQuality";
            this.selectFocusQuality.RenderVertical = false;
            this.selectFocusQuality.SelectedButtonBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(119)))), ((int)(((byte)(86)))));
            this.selectFocusQuality.SelectedButtonForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.selectFocusQuality.SelectedIndex = 0;
            this.selectFocusQuality.SelectedValue = 2;
            this.selectFocusQuality.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.VIRTUAL_CENTER | Cognex.Telvaren.Drawing.TelvarenAlignment.RIGHT)));
            this.selectFocusQuality.TextDecoration.DropShadow = true;
            // 
            // grpOnline
            // 
            resources.ApplyResources(this.grpOnline, "grpOnline");
            this.grpOnline.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(65)))), ((int)(((byte)(65)))));
            this.grpOnline.Border.IndentSize = 0;
            this.grpOnline.Border.Inset = true;
            this.grpOnline.Border.Margin = 0;
            this.grpOnline.Border.Size = 4;
            this.grpOnline.Controls.Add(this.grpOnlineQuality);
            this.grpOnline.Controls.Add(this.grpOnlineSpeed);
            this.grpOnline.Controls.Add(this.lblOnlineQuality);
            this.grpOnline.Controls.Add(this.lblOnlineSpeed);
            this.grpOnline.Controls.Add(this.selectOnlineQuality);
            this.grpOnline.ForeColor = System.Drawing.Color.Black;
            this.grpOnline.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.VIRTUAL_CENTER | Cognex.Telvaren.Drawing.TelvarenAlignment.CENTER)));
            this.grpOnline.Name = "grpOnline";
            this.grpOnline.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.TOP | Cognex.Telvaren.Drawing.TelvarenAlignment.LEFT_EDGE)));
            this.grpOnline.TextDecoration.GlowColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(232)))), ((int)(((byte)(170)))));
            // 
            // grpOnlineQuality
            // 
            resources.ApplyResources(this.grpOnlineQuality, "grpOnlineQuality");
            this.grpOnlineQuality.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(96)))), ((int)(((byte)(96)))));
            this.grpOnlineQuality.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.Flat;
            this.grpOnlineQuality.Border.IndentSize = 0;
            this.grpOnlineQuality.Border.Inset = true;
            this.grpOnlineQuality.Border.Margin = 0;
            this.grpOnlineQuality.Border.Size = 4;
            this.grpOnlineQuality.Controls.Add(this.lblOnlineQualityMedium);
            this.grpOnlineQuality.Controls.Add(this.lblOnlineQualityLow);
            this.grpOnlineQuality.Controls.Add(this.lblOnlineQualityHigh);
            this.grpOnlineQuality.DisabledForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(99)))), ((int)(((byte)(97)))), ((int)(((byte)(100)))));
            this.grpOnlineQuality.ForeColor = System.Drawing.Color.Black;
            this.grpOnlineQuality.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.VIRTUAL_CENTER | Cognex.Telvaren.Drawing.TelvarenAlignment.CENTER)));
            this.grpOnlineQuality.Name = "grpOnlineQuality";
            this.grpOnlineQuality.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.TOP | Cognex.Telvaren.Drawing.TelvarenAlignment.LEFT_EDGE)));
            this.grpOnlineQuality.TextDecoration.GlowColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(232)))), ((int)(((byte)(170)))));
            // 
            // lblOnlineQualityMedium
            // 
            resources.ApplyResources(this.lblOnlineQualityMedium, "lblOnlineQualityMedium");
            this.lblOnlineQualityMedium.BackColor = System.Drawing.Color.Transparent;
            this.lblOnlineQualityMedium.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.Flat;
            this.lblOnlineQualityMedium.Border.IndentSize = 0;
            this.lblOnlineQualityMedium.Border.Margin = 0;
            this.lblOnlineQualityMedium.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.FLAT;
            this.lblOnlineQualityMedium.Border.Size = 0;
            this.lblOnlineQualityMedium.TelvarenImage = null;
            this.lblOnlineQualityMedium.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.lblOnlineQualityMedium.Image = null;
            this.lblOnlineQualityMedium.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.VIRTUAL_CENTER | Cognex.Telvaren.Drawing.TelvarenAlignment.CENTER)));
            this.lblOnlineQualityMedium.Name = "lblOnlineQualityMedium";
            this.lblOnlineQualityMedium.TabStop = false;
            this.lblOnlineQualityMedium.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.VIRTUAL_CENTER | Cognex.Telvaren.Drawing.TelvarenAlignment.RIGHT)));
            // 
            // lblOnlineQualityLow
            // 
            resources.ApplyResources(this.lblOnlineQualityLow, "lblOnlineQualityLow");
            this.lblOnlineQualityLow.BackColor = System.Drawing.Color.Transparent;
            this.lblOnlineQualityLow.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.Flat;
            this.lblOnlineQualityLow.Border.IndentSize = 0;
            this.lblOnlineQualityLow.Border.Margin = 0;
            this.lblOnlineQualityLow.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.FLAT;
            this.lblOnlineQualityLow.Border.Size = 0;
            this.lblOnlineQualityLow.TelvarenImage = null;
            this.lblOnlineQualityLow.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.lblOnlineQualityLow.Image = null;
            this.lblOnlineQualityLow.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.VIRTUAL_CENTER | Cognex.Telvaren.Drawing.TelvarenAlignment.CENTER)));
            this.lblOnlineQualityLow.Name = "lblOnlineQualityLow";
            this.lblOnlineQualityLow.TabStop = false;
            this.lblOnlineQualityLow.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.VIRTUAL_CENTER | Cognex.Telvaren.Drawing.TelvarenAlignment.CENTER)));
            // 
            // lblOnlineQualityHigh
            // 
            this.lblOnlineQualityHigh.BackColor = System.Drawing.Color.Transparent;
            this.lblOnlineQualityHigh.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.Flat;
            this.lblOnlineQualityHigh.Border.IndentSize = 0;
            this.lblOnlineQualityHigh.Border.Margin = 0;
            this.lblOnlineQualityHigh.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.FLAT;
            this.lblOnlineQualityHigh.Border.Size = 0;
            this.lblOnlineQualityHigh.TelvarenImage = null;
            resources.ApplyResources(this.lblOnlineQualityHigh, "lblOnlineQualityHigh");
            this.lblOnlineQualityHigh.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.lblOnlineQualityHigh.Image = null;
            this.lblOnlineQualityHigh.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.VIRTUAL_CENTER | Cognex.Telvaren.Drawing.TelvarenAlignment.CENTER)));
            this.lblOnlineQualityHigh.Name = "lblOnlineQualityHigh";
            this.lblOnlineQualityHigh.TabStop = false;
            this.lblOnlineQualityHigh.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.VIRTUAL_CENTER | Cognex.Telvaren.Drawing.TelvarenAlignment.LEFT)));
            // 
            // grpOnlineSpeed
            // 
            resources.ApplyResources(this.grpOnlineSpeed, "grpOnlineSpeed");
            this.grpOnlineSpeed.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(96)))), ((int)(((byte)(96)))));
            this.grpOnlineSpeed.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.Flat;
            this.grpOnlineSpeed.Border.IndentSize = 0;
            this.grpOnlineSpeed.Border.Inset = true;
            this.grpOnlineSpeed.Border.Margin = 0;
            this.grpOnlineSpeed.Border.Size = 4;
            this.grpOnlineSpeed.Controls.Add(this.lblOnlineSpeedMedium);
            this.grpOnlineSpeed.Controls.Add(this.lblOnlineSpeedHigh);
            this.grpOnlineSpeed.Controls.Add(this.lblOnlineSpeedLow);
            this.grpOnlineSpeed.DisabledForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(99)))), ((int)(((byte)(97)))), ((int)(((byte)(100)))));
            this.grpOnlineSpeed.ForeColor = System.Drawing.Color.Black;
            this.grpOnlineSpeed.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.VIRTUAL_CENTER | Cognex.Telvaren.Drawing.TelvarenAlignment.CENTER)));
            this.grpOnlineSpeed.Name = "grpOnlineSpeed";
            this.grpOnlineSpeed.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.TOP | Cognex.Telvaren.Drawing.TelvarenAlignment.LEFT_EDGE)));
            this.grpOnlineSpeed.TextDecoration.GlowColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(232)))), ((int)(((byte)(170)))));
            // 
            // lblOnlineSpeedMedium
            // 
            resources.ApplyResources(this.lblOnlineSpeedMedium, "lblOnlineSpeedMedium");
            this.lblOnlineSpeedMedium.BackColor = System.Drawing.Color.Transparent;
            this.lblOnlineSpeedMedium.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.Flat;
            this.lblOnlineSpeedMedium.Border.IndentSize = 0;
            this.lblOnlineSpeedMedium.Border.Margin = 0;
            this.lblOnlineSpeedMedium.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.FLAT;
            this.lblOnlineSpeedMedium.Border.Size = 0;
            this.lblOnlineSpeedMedium.TelvarenImage = null;
            this.lblOnlineSpeedMedium.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.lblOnlineSpeedMedium.Image = null;
            this.lblOnlineSpeedMedium.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.VIRTUAL_CENTER | Cognex.Telvaren.Drawing.TelvarenAlignment.CENTER)));
            this.lblOnlineSpeedMedium.Name = "lblOnlineSpeedMedium";
            this.lblOnlineSpeedMedium.TabStop = false;
            this.lblOnlineSpeedMedium.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.VIRTUAL_CENTER | Cognex.Telvaren.Drawing.TelvarenAlignment.RIGHT)));
            // 
            // lblOnlineSpeedHigh
            // 
            resources.ApplyResources(this.lblOnlineSpeedHigh, "lblOnlineSpeedHigh");
            this.lblOnlineSpeedHigh.BackColor = System.Drawing.Color.Transparent;
            this.lblOnlineSpeedHigh.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.Flat;
            this.lblOnlineSpeedHigh.Border.IndentSize = 0;
            this.lblOnlineSpeedHigh.Border.Margin = 0;
            this.lblOnlineSpeedHigh.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.FLAT;
            this.lblOnlineSpeedHigh.Border.Size = 0;
            this.lblOnlineSpeedHigh.TelvarenImage = null;
            this.lblOnlineSpeedHigh.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.lblOnlineSpeedHigh.Image = null;
            this.lblOnlineSpeedHigh.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.VIRTUAL_CENTER | Cognex.Telvaren.Drawing.TelvarenAlignment.CENTER)));
            this.lblOnlineSpeedHigh.Name = "lblOnlineSpeedHigh";
            this.lblOnlineSpeedHigh.TabStop = false;
            this.lblOnlineSpeedHigh.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.VIRTUAL_CENTER | Cognex.Telvaren.Drawing.TelvarenAlignment.CENTER)));
            // 
            // lblOnlineSpeedLow
            // 
            this.lblOnlineSpeedLow.BackColor = System.Drawing.Color.Transparent;
            this.lblOnlineSpeedLow.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.Flat;
            this.lblOnlineSpeedLow.Border.IndentSize = 0;
            this.lblOnlineSpeedLow.Border.Margin = 0;
            this.lblOnlineSpeedLow.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.FLAT;
            this.lblOnlineSpeedLow.Border.Size = 0;
            this.lblOnlineSpeedLow.TelvarenImage = null;
            resources.ApplyResources(this.lblOnlineSpeedLow, "lblOnlineSpeedLow");
            this.lblOnlineSpeedLow.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.lblOnlineSpeedLow.Image = null;
            this.lblOnlineSpeedLow.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.VIRTUAL_CENTER | Cognex.Telvaren.Drawing.TelvarenAlignment.CENTER)));
            this.lblOnlineSpeedLow.Name = "lblOnlineSpeedLow";
            this.lblOnlineSpeedLow.TabStop = false;
            this.lblOnlineSpeedLow.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.VIRTUAL_CENTER | Cognex.Telvaren.Drawing.TelvarenAlignment.LEFT)));
            // 
            // lblOnlineQuality
            // 
            resources.ApplyResources(this.lblOnlineQuality, "lblOnlineQuality");
            this.lblOnlineQuality.BackColor = System.Drawing.Color.Transparent;
            this.lblOnlineQuality.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.Flat;
            this.lblOnlineQuality.Border.IndentSize = 0;
            this.lblOnlineQuality.Border.Margin = 0;
            this.lblOnlineQuality.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.FLAT;
            this.lblOnlineQuality.Border.Size = 0;
            this.lblOnlineQuality.TelvarenImage = null;
            this.lblOnlineQuality.ForeColor = System.Drawing.Color.Black;
            this.lblOnlineQuality.Image = null;
            this.lblOnlineQuality.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.VIRTUAL_CENTER | Cognex.Telvaren.Drawing.TelvarenAlignment.CENTER)));
            this.lblOnlineQuality.Name = "lblOnlineQuality";
            this.lblOnlineQuality.TabStop = false;
            this.lblOnlineQuality.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.VIRTUAL_CENTER | Cognex.Telvaren.Drawing.TelvarenAlignment.CENTER)));
            this.lblOnlineQuality.TextDecoration.GlowColor = System.Drawing.Color.PaleGoldenrod;
            // 
            // lblOnlineSpeed
            // 
            resources.ApplyResources(this.lblOnlineSpeed, "lblOnlineSpeed");
            this.lblOnlineSpeed.BackColor = System.Drawing.Color.Transparent;
            this.lblOnlineSpeed.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.Flat;
            this.lblOnlineSpeed.Border.IndentSize = 0;
            this.lblOnlineSpeed.Border.Margin = 0;
            this.lblOnlineSpeed.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.FLAT;
            this.lblOnlineSpeed.Border.Size = 0;
            this.lblOnlineSpeed.TelvarenImage = null;
            this.lblOnlineSpeed.ForeColor = System.Drawing.Color.Black;
            this.lblOnlineSpeed.Image = null;
            this.lblOnlineSpeed.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.VIRTUAL_CENTER | Cognex.Telvaren.Drawing.TelvarenAlignment.CENTER)));
            this.lblOnlineSpeed.Name = "lblOnlineSpeed";
            this.lblOnlineSpeed.TabStop = false;
            this.lblOnlineSpeed.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.VIRTUAL_CENTER | Cognex.Telvaren.Drawing.TelvarenAlignment.CENTER)));
            this.lblOnlineSpeed.TextDecoration.GlowColor = System.Drawing.Color.PaleGoldenrod;
            // 
            // grpImageFilter
            // 
            resources.ApplyResources(this.grpImageFilter, "grpImageFilter");
            this.grpImageFilter.BackColor = System.Drawing.Color.Gray;
            this.grpImageFilter.Border.Margin = 0;
            this.grpImageFilter.Border.Size = 4;
            this.grpImageFilter.Controls.Add(this.grpInnerImageFilter);
            this.grpImageFilter.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(49)))), ((int)(((byte)(60)))));
            this.grpImageFilter.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.VIRTUAL_CENTER | Cognex.Telvaren.Drawing.TelvarenAlignment.CENTER)));
            this.grpImageFilter.Name = "grpImageFilter";
            this.grpImageFilter.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.TOP | Cognex.Telvaren.Drawing.TelvarenAlignment.LEFT_EDGE)));
            this.grpImageFilter.TextDecoration.GlowColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(232)))), ((int)(((byte)(170)))));
            // 
            // grpInnerImageFilter
            // 
            resources.ApplyResources(this.grpInnerImageFilter, "grpInnerImageFilter");
            this.grpInnerImageFilter.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(80)))), ((int)(((byte)(80)))));
            this.grpInnerImageFilter.Border.IndentSize = 0;
            this.grpInnerImageFilter.Border.Inset = true;
            this.grpInnerImageFilter.Border.Margin = 0;
            this.grpInnerImageFilter.Border.Size = 4;
            this.grpInnerImageFilter.Controls.Add(this.lblFilter);
            this.grpInnerImageFilter.Controls.Add(this.chkUnknown);
            this.grpInnerImageFilter.Controls.Add(this.chkFail);
            this.grpInnerImageFilter.Controls.Add(this.chkWarning);
            this.grpInnerImageFilter.Controls.Add(this.chkPass);
            this.grpInnerImageFilter.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.VIRTUAL_CENTER | Cognex.Telvaren.Drawing.TelvarenAlignment.CENTER)));
            this.grpInnerImageFilter.Name = "grpInnerImageFilter";
            this.grpInnerImageFilter.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.TOP | Cognex.Telvaren.Drawing.TelvarenAlignment.LEFT_EDGE)));
            this.grpInnerImageFilter.TextDecoration.GlowColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(232)))), ((int)(((byte)(170)))));
            // 
            // lblFilter
            // 
            resources.ApplyResources(this.lblFilter, "lblFilter");
            this.lblFilter.BackColor = System.Drawing.Color.Transparent;
            this.lblFilter.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.Flat;
            this.lblFilter.Border.IndentSize = 0;
            this.lblFilter.Border.Margin = 0;
            this.lblFilter.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.FLAT;
            this.lblFilter.Border.Size = 0;
            this.lblFilter.TelvarenImage = null;
            this.lblFilter.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.lblFilter.Image = null;
            this.lblFilter.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.VIRTUAL_CENTER | Cognex.Telvaren.Drawing.TelvarenAlignment.CENTER)));
            this.lblFilter.Name = "lblFilter";
            this.lblFilter.TabStop = false;
            this.lblFilter.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.TOP | Cognex.Telvaren.Drawing.TelvarenAlignment.LEFT)));
            // 
            // chkUnknown
            // 
            resources.ApplyResources(this.chkUnknown, "chkUnknown");
            this.chkUnknown.BackColor = System.Drawing.Color.Transparent;
            this.chkUnknown.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.Flat;
            this.chkUnknown.Border.IndentSize = 0;
            this.chkUnknown.Border.Margin = 2;
            this.chkUnknown.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.FLAT;
            this.chkUnknown.Border.Size = 0;
            this.chkUnknown.BoxFill.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(219)))), ((int)(((byte)(219)))), ((int)(((byte)(184)))));
            this.chkUnknown.BoxFill.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(98)))), ((int)(((byte)(105)))), ((int)(((byte)(123)))));
            this.chkUnknown.BoxSize = 0;
            this.chkUnknown.Checked = true;
            this.chkUnknown.CheckImage = Cognex.Telvaren.VisionView.Controls.Properties.Resources.BoxCheck;
            this.chkUnknown.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.chkUnknown.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.VIRTUAL_CENTER | Cognex.Telvaren.Drawing.TelvarenAlignment.RIGHT)));
            this.chkUnknown.Name = "chkUnknown";
            this.chkUnknown.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.VIRTUAL_CENTER | Cognex.Telvaren.Drawing.TelvarenAlignment.LEFT)));
            this.chkUnknown.TextDecoration.GlowColor = System.Drawing.Color.Gray;
            // 
            // chkFail
            // 
            resources.ApplyResources(this.chkFail, "chkFail");
            this.chkFail.BackColor = System.Drawing.Color.Transparent;
            this.chkFail.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.Flat;
            this.chkFail.Border.IndentSize = 0;
            this.chkFail.Border.Margin = 2;
            this.chkFail.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.FLAT;
            this.chkFail.Border.Size = 0;
            this.chkFail.BoxFill.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(219)))), ((int)(((byte)(219)))), ((int)(((byte)(184)))));
            this.chkFail.BoxFill.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(98)))), ((int)(((byte)(105)))), ((int)(((byte)(123)))));
            this.chkFail.BoxSize = 0;
            this.chkFail.Checked = true;
            this.chkFail.CheckImage = Cognex.Telvaren.VisionView.Controls.Properties.Resources.BoxCheck;
            this.chkFail.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.chkFail.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.VIRTUAL_CENTER | Cognex.Telvaren.Drawing.TelvarenAlignment.RIGHT)));
            this.chkFail.Name = "chkFail";
            this.chkFail.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.VIRTUAL_CENTER | Cognex.Telvaren.Drawing.TelvarenAlignment.LEFT)));
            this.chkFail.TextDecoration.GlowColor = System.Drawing.Color.DarkRed;
            // 
            // chkWarning
            // 
            resources.ApplyResources(this.chkWarning, "chkWarning");
            this.chkWarning.BackColor = System.Drawing.Color.Transparent;
            this.chkWarning.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.Flat;
            this.chkWarning.Border.IndentSize = 0;
            this.chkWarning.Border.Margin = 2;
            this.chkWarning.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.FLAT;
            this.chkWarning.Border.Size = 0;
            this.chkWarning.BoxFill.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(219)))), ((int)(((byte)(219)))), ((int)(((byte)(184)))));
            this.chkWarning.BoxFill.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(98)))), ((int)(((byte)(105)))), ((int)(((byte)(123)))));
            this.chkWarning.BoxSize = 0;
            this.chkWarning.Checked = true;
            this.chkWarning.CheckImage = Cognex.Telvaren.VisionView.Controls.Properties.Resources.BoxCheck;
            this.chkWarning.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.chkWarning.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.VIRTUAL_CENTER | Cognex.Telvaren.Drawing.TelvarenAlignment.RIGHT)));
            this.chkWarning.Name = "chkWarning";
            this.chkWarning.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.VIRTUAL_CENTER | Cognex.Telvaren.Drawing.TelvarenAlignment.LEFT)));
            this.chkWarning.TextDecoration.GlowColor = System.Drawing.Color.DarkGoldenrod;
            // 
            // chkPass
            // 
            resources.ApplyResources(this.chkPass, "chkPass");
            this.chkPass.BackColor = System.Drawing.Color.Transparent;
            this.chkPass.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.Flat;
            this.chkPass.Border.IndentSize = 0;
            this.chkPass.Border.Margin = 2;
            this.chkPass.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.FLAT;
            this.chkPass.Border.Size = 0;
            this.chkPass.BoxFill.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(219)))), ((int)(((byte)(219)))), ((int)(((byte)(184)))));
            this.chkPass.BoxFill.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(98)))), ((int)(((byte)(105)))), ((int)(((byte)(123)))));
            this.chkPass.BoxSize = 0;
            this.chkPass.Checked = true;
            this.chkPass.CheckImage = Cognex.Telvaren.VisionView.Controls.Properties.Resources.BoxCheck;
            this.chkPass.ForeColor = System.Drawing.Color.LightGoldenrodYellow;
            this.chkPass.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.VIRTUAL_CENTER | Cognex.Telvaren.Drawing.TelvarenAlignment.RIGHT)));
            this.chkPass.Name = "chkPass";
            this.chkPass.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.VIRTUAL_CENTER | Cognex.Telvaren.Drawing.TelvarenAlignment.LEFT)));
            this.chkPass.TextDecoration.DropShadow = true;
            this.chkPass.TextDecoration.GlowColor = System.Drawing.Color.DarkGreen;
            // 
            // grpAlign
            // 
            resources.ApplyResources(this.grpAlign, "grpAlign");
            this.grpAlign.BackColor = System.Drawing.Color.Transparent;
            this.grpAlign.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.Flat;
            this.grpAlign.Border.IndentSize = 0;
            this.grpAlign.Border.Margin = 0;
            this.grpAlign.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.FLAT;
            this.grpAlign.Border.Size = 0;
            this.grpAlign.Controls.Add(this.grpImageFilter);
            this.grpAlign.Controls.Add(this.grpQuality);
            this.grpAlign.ImageAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.VIRTUAL_CENTER | Cognex.Telvaren.Drawing.TelvarenAlignment.CENTER)));
            this.grpAlign.Name = "grpAlign";
            this.grpAlign.TextAlign = ((Cognex.Telvaren.Drawing.TelvarenAlignment)((Cognex.Telvaren.Drawing.TelvarenAlignment.TOP | Cognex.Telvaren.Drawing.TelvarenAlignment.LEFT)));
            // 
            // TelvarenVisionViewImageSettingsScreen
            // 
            this.BackColor = System.Drawing.Color.Transparent;
            this.Border.IndentSize = 0;
            this.Border.Size = 4;
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.grpAlign);
            this.Name = "TelvarenVisionViewImageSettingsScreen";
            resources.ApplyResources(this, "$this");
            this.grpQuality.ResumeLayout(false);
            this.grpFocus.ResumeLayout(false);
            this.grpFocusQuality.ResumeLayout(false);
            this.grpFocusSpeed.ResumeLayout(false);
            this.grpOnline.ResumeLayout(false);
            this.grpOnlineQuality.ResumeLayout(false);
            this.grpOnlineSpeed.ResumeLayout(false);
            this.grpImageFilter.ResumeLayout(false);
            this.grpInnerImageFilter.ResumeLayout(false);
            this.grpAlign.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
