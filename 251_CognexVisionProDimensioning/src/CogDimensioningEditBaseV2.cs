/*
 * Builds the shared Windows Forms layout for dimensioning tool editors. It has a settings tab with
 * a six-column grid for derived editors to fill, a graphics tab with a hidden results group and a
 * diagnostics choice of how the input image is recorded, and a results tab. The constructor builds
 * the controls, then LocalizeStrings replaces the tilde-prefixed design-time captions with
 * resource strings.
 */
namespace Cognex.VisionPro.Dimensioning
{
    using Cognex.VisionPro;
    using Cognex.VisionPro.Dimensioning.Implementation;
    using Cognex.VisionPro.Dimensioning.Implementation.Resources;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    [ToolboxItem(false)]
    public class CogDimensioningEditBaseV2 : CogToolEditControlBaseV2
    {
        private IContainer components;
        private TabPage tpgGraphics;
        protected TabPage tpgResults;
        private TableLayoutPanel pnlGraphicsContent;
        protected FlowLayoutPanel pnlDiagnosticsFlowLayout;
        private Panel pnlShowInputImageOptions;
        private Label lblShowInputImg;
        private RadioButton radShowInputImage2;
        private RadioButton radShowInputImage1;
        private RadioButton radShowInputImage;
        protected TableLayoutPanel pnlResultsTabContent;
        protected TableLayoutPanel pnlSettingsTabContent;
        protected FlowLayoutPanel pnlGraphicsResultsFlowLayout;
        protected GroupBox grpDiagnostics;
        protected GroupBox grpResults;

        public CogDimensioningEditBaseV2()
        {
            // LocalizeStrings must follow InitializeComponent because it writes to controls that
            // InitializeComponent creates.
            this.InitializeComponent();
            this.LocalizeStrings();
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
        /// Each SetChildIndex call moves a page to index 0, so calling them for results, then
        /// graphics, then settings leaves the order Settings, Graphics, Results. The three radio
        /// buttons edit bits of LastRunRecordDiagEnable: Without Copy sets 1 and clears 4, With
        /// Copy sets 4 and clears 1, and None clears 5, which is 1 plus 4, so it turns both bits
        /// off. The results group box starts hidden.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CogDimensioningEditBaseV2));
            this.sbpIcon.BeginInit();
            this.sbpStatusCode.BeginInit();
            this.sbpStatusMessage.BeginInit();
            this.sbpProcessingTime.BeginInit();
            this.sbpTotalTime.BeginInit();
            this.tabControl.SuspendLayout();
            this.tpgSettings.SuspendLayout();
            this.tpgGraphics = new TabPage();
            this.pnlGraphicsContent = new TableLayoutPanel();
            this.grpDiagnostics = new GroupBox();
            this.pnlDiagnosticsFlowLayout = new FlowLayoutPanel();
            this.pnlShowInputImageOptions = new Panel();
            this.lblShowInputImg = new Label();
            this.radShowInputImage2 = new RadioButton();
            this.radShowInputImage1 = new RadioButton();
            this.radShowInputImage = new RadioButton();
            this.grpResults = new GroupBox();
            this.pnlGraphicsResultsFlowLayout = new FlowLayoutPanel();
            this.tpgResults = new TabPage();
            this.pnlResultsTabContent = new TableLayoutPanel();
            this.pnlSettingsTabContent = new TableLayoutPanel();
            this.tpgGraphics.SuspendLayout();
            this.pnlGraphicsContent.SuspendLayout();
            this.grpDiagnostics.SuspendLayout();
            this.pnlDiagnosticsFlowLayout.SuspendLayout();
            this.pnlShowInputImageOptions.SuspendLayout();
            this.grpResults.SuspendLayout();
            this.tpgResults.SuspendLayout();
            ((ISupportInitialize) this).BeginInit();
            base.SuspendLayout();
            this.sbrStatus.Location = new Point(0, 0x107);
            this.tbrButtons.Size = new Size(0x2ec, 0x1c);
            this.imlButtons.ImageStream = (ImageListStreamer) resources.GetObject("imlButtons.ImageStream");
            this.imlButtons.Images.SetKeyName(0, "");
            this.imlButtons.Images.SetKeyName(1, "");
            this.imlButtons.Images.SetKeyName(2, "");
            this.imlButtons.Images.SetKeyName(3, "");
            this.imlButtons.Images.SetKeyName(4, "");
            this.imlButtons.Images.SetKeyName(5, "");
            this.imlButtons.Images.SetKeyName(6, "");
            this.imlButtons.Images.SetKeyName(7, "");
            this.imlButtons.Images.SetKeyName(8, "");
            this.imlButtons.Images.SetKeyName(9, "");
            this.imlButtons.Images.SetKeyName(10, "");
            this.tbbSave.Enabled = true;
            this.tbbSaveAs.Enabled = true;
            this.sbpProcessingTime.Text = "";
            this.sbpTotalTime.Text = "";
            this.mCogRecordsDisplay.Size = new Size(0x103, 0xeb);
            this.tabControl.Controls.Add(this.tpgGraphics);
            this.tabControl.Controls.Add(this.tpgResults);
            this.tabControl.Size = new Size(0x1e9, 0xeb);
            this.tabControl.Controls.SetChildIndex(this.tpgResults, 0);
            this.tabControl.Controls.SetChildIndex(this.tpgGraphics, 0);
            this.tabControl.Controls.SetChildIndex(this.tpgSettings, 0);
            this.tpgSettings.Controls.Add(this.pnlSettingsTabContent);
            this.tpgSettings.Size = new Size(0x1e1, 0xd1);
            this.tpgSettings.Text = "~Settings";
            this.lblControlState.Location = new Point(9, 0xd0);
            this.tpgGraphics.Controls.Add(this.pnlGraphicsContent);
            this.tpgGraphics.Location = new Point(4, 0x16);
            this.tpgGraphics.Name = "tpgGraphics";
            this.tpgGraphics.Padding = new Padding(3);
            this.tpgGraphics.Size = new Size(0x1e1, 0x11b);
            this.tpgGraphics.TabIndex = 1;
            this.tpgGraphics.Text = "~Graphics";
            this.pnlGraphicsContent.ColumnCount = 1;
            this.pnlGraphicsContent.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            this.pnlGraphicsContent.Controls.Add(this.grpDiagnostics, 0, 1);
            this.pnlGraphicsContent.Controls.Add(this.grpResults, 0, 0);
            this.pnlGraphicsContent.Dock = DockStyle.Fill;
            this.pnlGraphicsContent.Location = new Point(3, 3);
            this.pnlGraphicsContent.Name = "pnlGraphicsContent";
            this.pnlGraphicsContent.RowCount = 4;
            this.pnlGraphicsContent.RowStyles.Add(new RowStyle());
            this.pnlGraphicsContent.RowStyles.Add(new RowStyle());
            this.pnlGraphicsContent.RowStyles.Add(new RowStyle());
            this.pnlGraphicsContent.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
            this.pnlGraphicsContent.Size = new Size(0x1db, 0x115);
            this.pnlGraphicsContent.TabIndex = 0;
            this.grpDiagnostics.AutoSize = true;
            this.grpDiagnostics.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.grpDiagnostics.Controls.Add(this.pnlDiagnosticsFlowLayout);
            this.grpDiagnostics.Location = new Point(3, 0x44);
            this.grpDiagnostics.Margin = new Padding(3, 20, 3, 3);
            this.grpDiagnostics.Name = "grpDiagnostics";
            this.grpDiagnostics.Size = new Size(0x1d5, 0x3d);
            this.grpDiagnostics.TabIndex = 1;
            this.grpDiagnostics.TabStop = false;
            this.grpDiagnostics.Text = "~Diagnostics (re-run the tool to see the effect)";
            this.pnlDiagnosticsFlowLayout.AutoSize = true;
            this.pnlDiagnosticsFlowLayout.Controls.Add(this.pnlShowInputImageOptions);
            this.pnlDiagnosticsFlowLayout.Dock = DockStyle.Fill;
            this.pnlDiagnosticsFlowLayout.FlowDirection = FlowDirection.TopDown;
            this.pnlDiagnosticsFlowLayout.Location = new Point(3, 0x10);
            this.pnlDiagnosticsFlowLayout.Name = "pnlDiagnosticsFlowLayout";
            this.pnlDiagnosticsFlowLayout.Padding = new Padding(10, 0, 0, 3);
            this.pnlDiagnosticsFlowLayout.Size = new Size(0x1cf, 0x2a);
            this.pnlDiagnosticsFlowLayout.TabIndex = 2;
            this.pnlShowInputImageOptions.Controls.Add(this.lblShowInputImg);
            this.pnlShowInputImageOptions.Controls.Add(this.radShowInputImage2);
            this.pnlShowInputImageOptions.Controls.Add(this.radShowInputImage1);
            this.pnlShowInputImageOptions.Controls.Add(this.radShowInputImage);
            this.pnlShowInputImageOptions.Location = new Point(13, 3);
            this.pnlShowInputImageOptions.Name = "pnlShowInputImageOptions";
            this.pnlShowInputImageOptions.Size = new Size(0x1c9, 0x21);
            this.pnlShowInputImageOptions.TabIndex = 2;
            this.lblShowInputImg.AutoSize = true;
            this.lblShowInputImg.Location = new Point(15, 8);
            this.lblShowInputImg.Name = "lblShowInputImg";
            this.lblShowInputImg.Size = new Size(100, 13);
            this.lblShowInputImg.TabIndex = 3;
            this.lblShowInputImg.Text = "~Show Input Image";
            this.radShowInputImage2.AutoSize = true;
            base.mPropertyProvider.SetBitsToClearMask(this.radShowInputImage2, 5);
            base.mElectricProvider.SetElectric(this.radShowInputImage2, true);
            base.mElectricProvider.SetElectricIconHidden(this.radShowInputImage2, true);
            this.radShowInputImage2.Location = new Point(370, 8);
            this.radShowInputImage2.Name = "radShowInputImage2";
            base.mPropertyProvider.SetPath(this.radShowInputImage2, "LastRunRecordDiagEnable");
            this.radShowInputImage2.Size = new Size(0x3a, 0x11);
            base.mPropertyProvider.SetSubjectInUseMode(this.radShowInputImage2, CogSubjectInUseModeConstants.Subject);
            this.radShowInputImage2.TabIndex = 4;
            this.radShowInputImage2.Text = "~None";
            this.radShowInputImage2.UseVisualStyleBackColor = true;
            this.radShowInputImage1.AutoSize = true;
            base.mPropertyProvider.SetBitsToClearMask(this.radShowInputImage1, 4);
            base.mPropertyProvider.SetBitsToSetMask(this.radShowInputImage1, 1);
            base.mElectricProvider.SetElectric(this.radShowInputImage1, true);
            this.radShowInputImage1.Location = new Point(0x88, 8);
            this.radShowInputImage1.Name = "radShowInputImage1";
            base.mPropertyProvider.SetPath(this.radShowInputImage1, "LastRunRecordDiagEnable");
            this.radShowInputImage1.Size = new Size(0x60, 0x11);
            base.mPropertyProvider.SetSubjectInUseMode(this.radShowInputImage1, CogSubjectInUseModeConstants.Subject);
            this.radShowInputImage1.TabIndex = 1;
            this.radShowInputImage1.Text = "~Without Copy";
            this.radShowInputImage1.UseVisualStyleBackColor = true;
            this.radShowInputImage.AutoSize = true;
            base.mPropertyProvider.SetBitsToClearMask(this.radShowInputImage, 1);
            base.mPropertyProvider.SetBitsToSetMask(this.radShowInputImage, 4);
            base.mElectricProvider.SetElectric(this.radShowInputImage, true);
            base.mElectricProvider.SetElectricIconHidden(this.radShowInputImage, true);
            this.radShowInputImage.Location = new Point(0x107, 8);
            this.radShowInputImage.Name = "radShowInputImage";
            base.mPropertyProvider.SetPath(this.radShowInputImage, "LastRunRecordDiagEnable");
            this.radShowInputImage.Size = new Size(0x51, 0x11);
            base.mPropertyProvider.SetSubjectInUseMode(this.radShowInputImage, CogSubjectInUseModeConstants.Subject);
            this.radShowInputImage.TabIndex = 2;
            this.radShowInputImage.Text = "~With Copy";
            this.radShowInputImage.UseVisualStyleBackColor = true;
            this.grpResults.AutoSize = true;
            this.grpResults.Controls.Add(this.pnlGraphicsResultsFlowLayout);
            this.grpResults.Dock = DockStyle.Fill;
            this.grpResults.Location = new Point(3, 20);
            this.grpResults.Margin = new Padding(3, 20, 3, 3);
            this.grpResults.Name = "grpResults";
            this.grpResults.Size = new Size(0x1d5, 0x19);
            this.grpResults.TabIndex = 2;
            this.grpResults.TabStop = false;
            this.grpResults.Text = "~Results";
            this.grpResults.Visible = false;
            this.pnlGraphicsResultsFlowLayout.AutoSize = true;
            this.pnlGraphicsResultsFlowLayout.Dock = DockStyle.Fill;
            this.pnlGraphicsResultsFlowLayout.FlowDirection = FlowDirection.TopDown;
            this.pnlGraphicsResultsFlowLayout.Location = new Point(3, 0x10);
            this.pnlGraphicsResultsFlowLayout.Name = "pnlGraphicsResultsFlowLayout";
            this.pnlGraphicsResultsFlowLayout.Padding = new Padding(10, 3, 0, 3);
            this.pnlGraphicsResultsFlowLayout.Size = new Size(0x1cf, 6);
            this.pnlGraphicsResultsFlowLayout.TabIndex = 0;
            this.tpgResults.Controls.Add(this.pnlResultsTabContent);
            this.tpgResults.Location = new Point(4, 0x16);
            this.tpgResults.Name = "tpgResults";
            this.tpgResults.Size = new Size(0x1e1, 0x11b);
            this.tpgResults.TabIndex = 2;
            this.tpgResults.Text = "~Results";
            this.pnlResultsTabContent.ColumnCount = 6;
            this.pnlResultsTabContent.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 29.76191f));
            this.pnlResultsTabContent.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 20.23809f));
            this.pnlResultsTabContent.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 39f));
            this.pnlResultsTabContent.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 29.76191f));
            this.pnlResultsTabContent.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 20.23809f));
            this.pnlResultsTabContent.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 39f));
            this.pnlResultsTabContent.Dock = DockStyle.Fill;
            this.pnlResultsTabContent.Location = new Point(0, 0);
            this.pnlResultsTabContent.Name = "pnlResultsTabContent";
            this.pnlResultsTabContent.RowCount = 1;
            this.pnlResultsTabContent.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
            this.pnlResultsTabContent.Size = new Size(0x1e1, 0x11b);
            this.pnlResultsTabContent.TabIndex = 0;
            this.pnlSettingsTabContent.ColumnCount = 6;
            this.pnlSettingsTabContent.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25f));
            this.pnlSettingsTabContent.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 17f));
            this.pnlSettingsTabContent.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 8f));
            this.pnlSettingsTabContent.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25f));
            this.pnlSettingsTabContent.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 17f));
            this.pnlSettingsTabContent.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 8f));
            this.pnlSettingsTabContent.Dock = DockStyle.Fill;
            this.pnlSettingsTabContent.Location = new Point(0, 0);
            this.pnlSettingsTabContent.Name = "pnlSettingsTabContent";
            this.pnlSettingsTabContent.RowCount = 1;
            this.pnlSettingsTabContent.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
            this.pnlSettingsTabContent.Size = new Size(0x1e1, 0xd1);
            this.pnlSettingsTabContent.TabIndex = 1;
            base.Name = "CogDimensioningEditBaseV2";
            base.Size = new Size(0x2ec, 280);
            this.sbpIcon.EndInit();
            this.sbpStatusCode.EndInit();
            this.sbpStatusMessage.EndInit();
            this.sbpProcessingTime.EndInit();
            this.sbpTotalTime.EndInit();
            this.tabControl.ResumeLayout(false);
            this.tpgSettings.ResumeLayout(false);
            this.tpgGraphics.ResumeLayout(false);
            this.pnlGraphicsContent.ResumeLayout(false);
            this.pnlGraphicsContent.PerformLayout();
            this.grpDiagnostics.ResumeLayout(false);
            this.grpDiagnostics.PerformLayout();
            this.pnlDiagnosticsFlowLayout.ResumeLayout(false);
            this.pnlShowInputImageOptions.ResumeLayout(false);
            this.pnlShowInputImageOptions.PerformLayout();
            this.grpResults.ResumeLayout(false);
            this.grpResults.PerformLayout();
            this.tpgResults.ResumeLayout(false);
            ((ISupportInitialize) this).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        private void LocalizeStrings()
        {
            this.tpgSettings.Text = this.LocalizeString("RkSettingsTabCaption");
            this.tpgGraphics.Text = this.LocalizeString("RkGraphicsTabCaption");
            // The Results tab and the Results group box share one resource key.
            this.tpgResults.Text = this.LocalizeString("RkGraphicsTabResultsGroupBoxCaption");
            this.grpResults.Text = this.LocalizeString("RkGraphicsTabResultsGroupBoxCaption");
            this.grpDiagnostics.Text = this.LocalizeString("RkGraphicsTabDiagnosticsGroupBoxCaption");
            this.lblShowInputImg.Text = this.LocalizeString("RkShowInputImage");
            this.radShowInputImage1.Text = this.LocalizeString("RkWithoutCopy");
            this.radShowInputImage.Text = this.LocalizeString("RkWithCopy");
            this.radShowInputImage2.Text = this.LocalizeString("RkNone");
            this.mToolTips.SetToolTip(this.lblShowInputImg, this.LocalizeString("RkTipShowInputImage"));
            this.mToolTips.SetToolTip(this.radShowInputImage1, this.LocalizeString("RkTipWithoutCopy"));
            this.mToolTips.SetToolTip(this.radShowInputImage, this.LocalizeString("RkTipWithCopy"));
            this.mToolTips.SetToolTip(this.radShowInputImage2, this.LocalizeString("RkTipNone"));
        }

        /// <summary>
        /// Looks keys up in CogControlsResourceKeys; derived editors also call this for their own
        /// captions, as CogDimensioningCreationEditV2 does.
        /// </summary>
        protected string LocalizeString(string key) => 
            CogLocalizer.GetString(typeof(CogControlsResourceKeys), key);

        /// <summary>
        /// Cuts off the first three characters and the last six, the length of EditV2, without
        /// checking what they are; CogWidgetEditV2 gives Widget. Names shorter than nine characters
        /// make Substring or Remove throw ArgumentOutOfRangeException.
        /// </summary>
        private string ParseToolType(string typename)
        {
            string str = typename.Substring(3);
            return str.Remove(str.Length - "EditV2".Length);
        }

        protected override void InitializeFromSubject()
        {
            base.InitializeFromSubject();
        }

        protected override void OnHelpClick()
        {
            // GetType gives the runtime class, so a derived editor looks up its own RkBrowsigator
            // key and help page; for CogWidgetEditV2 the page is CognexDimensioning.Widget.html.
            string typeName = base.GetType().Name;
            base.ShowBrowsigatorHelp(typeName, this.LocalizeString($"RkBrowsigator{typeName}"), "ControlReference.chm", $"CognexDimensioning.{this.ParseToolType(typeName)}.html");
        }

        protected override void SubjectValuesChanged(object sender, CogChangedEventArgs e)
        {
            base.SubjectValuesChanged(sender, e);
        }
    }
}
