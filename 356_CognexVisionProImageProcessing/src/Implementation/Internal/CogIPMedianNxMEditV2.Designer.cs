using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Cognex.VisionPro;
using Cognex.VisionPro.ImageProcessing;
using Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro.ImageProcessing.Implementation.Internal
{
    public class CogIPMedianNxMEditV2 : CogEditControlBaseV2
    {
        CogKernelAdapter<bool> mKernelMask;

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private Label lblWidth;
        private CogNumericUpDown numWidth;
        private Label lblHeight;
        private CogNumericUpDown numHeight;
        private GroupBox grpKernel;
        private DataGridView ctlDataGridView;
        private ImageList mImageList;
        private Button btnAdvancedParams;
        private Label lblOutputSelect;
        private ComboBox cboOutputSelect;
        private Label lblIntermediateImageMaskSelect;
        private ComboBox cboIntermediateImageMaskSelect;
        private Label lblIntermediateImageComputationPolicy;
        private ComboBox cboIntermediateImageComputationPolicy;
        private Label lblCarePelsMinFraction;
        private CogNumericUpDown numCarePelsMinFraction;

        // Visual Studio Designer requires a default constructor, even if it does not
        // call a base class default constructor.
        public CogIPMedianNxMEditV2()
            : this(false, false)
        {
        }

        public CogIPMedianNxMEditV2(bool subjectInUse, bool enableDelegateQueuing)
          : base(false, enableDelegateQueuing)
        {
            InitializeComponent();
            LocalizeStrings();
            this.ctlDataGridView.CurrentCellDirtyStateChanged += new EventHandler(dataGridView1_CurrentCellDirtyStateChanged);
            this.ctlDataGridView.DataError += new DataGridViewDataErrorEventHandler(dataGridView1_DataError);
            this.ctlDataGridView.EditModeChanged += new EventHandler(dataGridView1_EditModeChanged);
            this.ctlDataGridView.KeyUp += new KeyEventHandler(dataGridView1_KeyUp);

            // Set the subject only after all the controls are initialized.  If subjectInUse is true,
            // the SubjectInUseChanged method is called, which assumes all the controls have been initialized.
            this.SubjectInUse = subjectInUse;
        }

        // process space bar toggle in dataGridView1
        private void dataGridView1_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Space)
            {
                e.SuppressKeyPress = true;
                bool value = (bool)(ctlDataGridView.CurrentCell.Value);
                ctlDataGridView.CurrentCell.Value = !value;
                ctlDataGridView.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }

            base.OnKeyUp(e);
        }

        private void dataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            ctlDataGridView.CancelEdit();
            RefreshKernelMask();
        }

        private void dataGridView1_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            if (ctlDataGridView.IsCurrentCellDirty)
            {
                // commit data
                ctlDataGridView.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        private void dataGridView1_EditModeChanged(object sender, EventArgs e)
        {
            if (ctlDataGridView.EditMode == DataGridViewEditMode.EditProgrammatically)
            {
                ctlDataGridView.EndEdit();
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public CogIPOneImageMedianNxM Subject
        {
            get
            {
                return (CogIPOneImageMedianNxM)GetSubject();
            }
            set
            {
                SetSubject(value);
            }
        }

        protected override void InitializeFromSubject()
        {
            base.InitializeFromSubject();
            this.RefreshKernelMask();
        }

        protected override void SubjectValuesChanged(object sender, CogChangedEventArgs e)
        {
            base.SubjectValuesChanged(sender, e);

            if ((e.StateFlags & 28L) > 0)
            {
                this.RefreshKernelMask();
            }
        }

        protected override void SubjectInUseChanged()
        {
            this.ctlDataGridView.EditMode = SubjectInUse ? DataGridViewEditMode.EditProgrammatically : DataGridViewEditMode.EditOnEnter;
        }

        private void RefreshKernelMask()
        {
            CogKernelDataGridState dgState = CogKernelDataGridState.SaveKernelDataGridState(ctlDataGridView);

            mKernelMask = new CogKernelAdapter<bool>(
                Subject.GetMaskValue,
                Subject.SetMaskValue,
                Subject.KernelHeight,
                Subject.KernelWidth);

            ctlDataGridView.DataSource = mKernelMask;

            dgState.RestoreKernelDataGridState(ctlDataGridView);
        }

        private void LocalizeStrings()
        {
            // labels
            grpKernel.Text = LocalizeString("RkFilterKernel");
            SetToolTip(this.grpKernel, "RkKernelMaskTip");
            this.lblWidth.Text = LocalizeString("RkIPOneImageHighPassFilterKernelWidth");
            this.SetToolTip(this.lblWidth, "RkMedianKernelWidthToolTip");
            this.SetToolTip(this.numWidth, "RkMedianKernelWidthToolTip");
            this.lblHeight.Text = LocalizeString("RkIPOneImageHighPassFilterKernelHeight");
            this.SetToolTip(this.lblHeight, "RkMedianKernelHeightToolTip");
            this.SetToolTip(this.numHeight, "RkMedianKernelHeightToolTip");

            this.lblOutputSelect.Text = LocalizeString("RkIPOneImageOutputSelect");
            this.lblIntermediateImageMaskSelect.Text = LocalizeString("RkIPOneImageIntermediateImageMaskSelect");
            this.lblIntermediateImageComputationPolicy.Text = LocalizeString("RkIPOneImageIntermediateImageComputationPolicy");
            this.lblCarePelsMinFraction.Text = LocalizeString("RkIPOneImageCarePelsMinFraction");

            this.SetToolTip(this.btnAdvancedParams, "RkIPOneImageAdvancedParamsTip");
            this.SetToolTip(this.lblOutputSelect, "RkIPOneImageOutputSelectTip");
            this.SetToolTip(this.cboOutputSelect, "RkIPOneImageOutputSelectTip");
            this.SetToolTip(this.lblIntermediateImageMaskSelect, "RkIPOneImageIntermediateImageMaskSelectTip");
            this.SetToolTip(this.cboIntermediateImageMaskSelect, "RkIPOneImageIntermediateImageMaskSelectTip");
            this.SetToolTip(this.lblIntermediateImageComputationPolicy, "RkIPOneImageIntermediateImageComputationPolicyTip");
            this.SetToolTip(this.cboIntermediateImageComputationPolicy, "RkIPOneImageIntermediateImageComputationPolicyTip");
            this.SetToolTip(this.lblCarePelsMinFraction, "RkIPOneImageCarePelsMinFractionTip");
            this.SetToolTip(this.numCarePelsMinFraction, "RkIPOneImageCarePelsMinFractionTip");
        }

        private static string LocalizeString(string key)
        {
            return Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.ImageProcessing.Implementation.Resources.CogControlsResourceKeys), key);
        }

        private void SetToolTip(Control ctrl, string key)
        {
            mToolTips.SetToolTip(ctrl, LocalizeString(key));
        }

        private void ShowAdvancedParams(bool bShow)
        {
            this.lblOutputSelect.Visible = bShow;
            this.cboOutputSelect.Visible = bShow;
            this.lblIntermediateImageMaskSelect.Visible = bShow;
            this.cboIntermediateImageMaskSelect.Visible = bShow;
            this.lblIntermediateImageComputationPolicy.Visible = bShow;
            this.cboIntermediateImageComputationPolicy.Visible = bShow;
            this.lblCarePelsMinFraction.Visible = bShow;
            this.numCarePelsMinFraction.Visible = bShow;
        }

        private void btnAdvancedParams_Click(object sender, EventArgs e)
        {
            btnAdvancedParams.ImageIndex = (btnAdvancedParams.ImageIndex + 1) % 2; // toggle image
            ShowAdvancedParams(btnAdvancedParams.ImageIndex == 1);
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CogIPMedianNxMEditV2));
            this.lblWidth = new System.Windows.Forms.Label();
            this.numWidth = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.lblHeight = new System.Windows.Forms.Label();
            this.numHeight = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.grpKernel = new System.Windows.Forms.GroupBox();
            this.ctlDataGridView = new System.Windows.Forms.DataGridView();
            this.mImageList = new System.Windows.Forms.ImageList(this.components);
            this.btnAdvancedParams = new System.Windows.Forms.Button();
            this.lblOutputSelect = new System.Windows.Forms.Label();
            this.cboOutputSelect = new System.Windows.Forms.ComboBox();
            this.lblIntermediateImageMaskSelect = new System.Windows.Forms.Label();
            this.cboIntermediateImageMaskSelect = new System.Windows.Forms.ComboBox();
            this.lblIntermediateImageComputationPolicy = new System.Windows.Forms.Label();
            this.cboIntermediateImageComputationPolicy = new System.Windows.Forms.ComboBox();
            this.lblCarePelsMinFraction = new System.Windows.Forms.Label();
            this.numCarePelsMinFraction = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.grpKernel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ctlDataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // lblWidth
            // 
            this.lblWidth.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblWidth.AutoSize = true;
            this.lblWidth.Location = new System.Drawing.Point(8, 153);
            this.lblWidth.Name = "lblWidth";
            this.lblWidth.Size = new System.Drawing.Size(45, 13);
            this.lblWidth.TabIndex = 11;
            this.lblWidth.Text = "~Width:";
            // 
            // numWidth
            // 
            this.numWidth.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.numWidth.BackColor = System.Drawing.Color.White;
            this.mElectricProvider.SetElectric(this.numWidth, true);
            this.numWidth.Increment = 2;
            this.numWidth.IncrementModeStrict = true;
            this.numWidth.Location = new System.Drawing.Point(67, 149);
            this.numWidth.Maximum = 255;
            this.numWidth.Minimum = 1;
            this.numWidth.Name = "numWidth";
            this.mPropertyProvider.SetPath(this.numWidth, "KernelWidth");
            this.numWidth.Size = new System.Drawing.Size(60, 20);
            this.numWidth.TabIndex = 10;
            this.numWidth.Value = 1;
            // 
            // lblHeight
            // 
            this.lblHeight.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblHeight.AutoSize = true;
            this.lblHeight.Location = new System.Drawing.Point(145, 153);
            this.lblHeight.Name = "lblHeight";
            this.lblHeight.Size = new System.Drawing.Size(48, 13);
            this.lblHeight.TabIndex = 9;
            this.lblHeight.Text = "~Height:";
            // 
            // numHeight
            // 
            this.numHeight.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.numHeight.BackColor = System.Drawing.Color.White;
            this.mElectricProvider.SetElectric(this.numHeight, true);
            this.numHeight.Increment = 2;
            this.numHeight.IncrementModeStrict = true;
            this.numHeight.Location = new System.Drawing.Point(203, 149);
            this.numHeight.Maximum = 255;
            this.numHeight.Minimum = 1;
            this.numHeight.Name = "numHeight";
            this.mPropertyProvider.SetPath(this.numHeight, "KernelHeight");
            this.numHeight.Size = new System.Drawing.Size(60, 20);
            this.numHeight.TabIndex = 8;
            this.numHeight.Value = 1;
            // 
            // grpKernel
            // 
            this.grpKernel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpKernel.Controls.Add(this.numWidth);
            this.grpKernel.Controls.Add(this.numHeight);
            this.grpKernel.Controls.Add(this.lblHeight);
            this.grpKernel.Controls.Add(this.lblWidth);
            this.grpKernel.Controls.Add(this.ctlDataGridView);
            this.grpKernel.Location = new System.Drawing.Point(3, 3);
            this.grpKernel.Name = "grpKernel";
            this.grpKernel.Size = new System.Drawing.Size(271, 178);
            this.grpKernel.TabIndex = 7;
            this.grpKernel.TabStop = false;
            this.grpKernel.Text = "~Kernel";
            // 
            // ctlDataGridView
            // 
            this.ctlDataGridView.AllowUserToAddRows = false;
            this.ctlDataGridView.AllowUserToDeleteRows = false;
            this.ctlDataGridView.AllowUserToResizeColumns = false;
            this.ctlDataGridView.AllowUserToResizeRows = false;
            this.ctlDataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.ctlDataGridView.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.ctlDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.ctlDataGridView.ColumnHeadersVisible = false;
            this.ctlDataGridView.Dock = System.Windows.Forms.DockStyle.Top;
            this.ctlDataGridView.Location = new System.Drawing.Point(3, 16);
            this.ctlDataGridView.Name = "ctlDataGridView";
            this.ctlDataGridView.RowHeadersVisible = false;
            this.ctlDataGridView.Size = new System.Drawing.Size(265, 127);
            this.ctlDataGridView.TabIndex = 0;
            // 
            // mImageList
            // 
            this.mImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("mImageList.ImageStream")));
            this.mImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.mImageList.Images.SetKeyName(0, "expand.png");
            this.mImageList.Images.SetKeyName(
                1,
                "collapse.png");
            // 
            // btnAdvancedParams
            // 
            this.btnAdvancedParams.ImageIndex = 0;
            this.btnAdvancedParams.ImageList = this.mImageList;
            this.btnAdvancedParams.Location = new System.Drawing.Point(448, 3);
            this.btnAdvancedParams.Name = "btnAdvancedParams";
            this.btnAdvancedParams.Size = new System.Drawing.Size(21, 21);
            this.btnAdvancedParams.TabIndex = 8;
            this.btnAdvancedParams.UseVisualStyleBackColor = true;
            this.btnAdvancedParams.Click += new System.EventHandler(this.btnAdvancedParams_Click);
            // 
            // lblOutputSelect
            // 
            this.lblOutputSelect.Location = new System.Drawing.Point(285, 15);
            this.lblOutputSelect.Name = "lblOutputSelect";
            this.lblOutputSelect.Size = new System.Drawing.Size(122, 16);
            this.lblOutputSelect.TabIndex = 9;
            this.lblOutputSelect.Text = "~Output Select:";
            this.lblOutputSelect.Visible = false;
            // 
            // cboOutputSelect
            // 
            this.cboOutputSelect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mElectricProvider.SetElectric(this.cboOutputSelect, true);
            this.cboOutputSelect.FormattingEnabled = true;
            this.cboOutputSelect.Location = new System.Drawing.Point(285, 32);
            this.cboOutputSelect.Name = "cboOutputSelect";
            this.mPropertyProvider.SetPath(this.cboOutputSelect, "OutputSelect");
            this.cboOutputSelect.Size = new System.Drawing.Size(177, 21);
            this.cboOutputSelect.TabIndex = 10;
            this.cboOutputSelect.Visible = false;
            // 
            // lblIntermediateImageMaskSelect
            // 
            this.lblIntermediateImageMaskSelect.Location = new System.Drawing.Point(285, 59);
            this.lblIntermediateImageMaskSelect.Name = "lblIntermediateImageMaskSelect";
            this.lblIntermediateImageMaskSelect.Size = new System.Drawing.Size(173, 16);
            this.lblIntermediateImageMaskSelect.TabIndex = 11;
            this.lblIntermediateImageMaskSelect.Text = "~Intermediate Mask Select:";
            this.lblIntermediateImageMaskSelect.Visible = false;
            // 
            // cboIntermediateImageMaskSelect
            // 
            this.cboIntermediateImageMaskSelect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mElectricProvider.SetElectric(this.cboIntermediateImageMaskSelect, true);
            this.cboIntermediateImageMaskSelect.FormattingEnabled = true;
            this.cboIntermediateImageMaskSelect.Location = new System.Drawing.Point(285, 76);
            this.cboIntermediateImageMaskSelect.Name = "cboIntermediateImageMaskSelect";
            this.mPropertyProvider.SetPath(this.cboIntermediateImageMaskSelect, "IntermediateImageMaskSelect");
            this.cboIntermediateImageMaskSelect.Size = new System.Drawing.Size(177, 21);
            this.cboIntermediateImageMaskSelect.TabIndex = 12;
            this.cboIntermediateImageMaskSelect.Visible = false;
            // 
            // lblIntermediateImageComputationPolicy
            // 
            this.lblIntermediateImageComputationPolicy.Location = new System.Drawing.Point(285, 104);
            this.lblIntermediateImageComputationPolicy.Name = "lblIntermediateImageComputationPolicy";
            this.lblIntermediateImageComputationPolicy.Size = new System.Drawing.Size(173, 16);
            this.lblIntermediateImageComputationPolicy.TabIndex = 13;
            this.lblIntermediateImageComputationPolicy.Text = "~Intermediate Computation Policy:";
            this.lblIntermediateImageComputationPolicy.Visible = false;
            // 
            // cboIntermediateImageComputationPolicy
            // 
            this.cboIntermediateImageComputationPolicy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mElectricProvider.SetElectric(this.cboIntermediateImageComputationPolicy, true);
            this.cboIntermediateImageComputationPolicy.FormattingEnabled = true;
            this.cboIntermediateImageComputationPolicy.Location = new System.Drawing.Point(285, 120);
            this.cboIntermediateImageComputationPolicy.Name = "cboIntermediateImageComputationPolicy";
            this.mPropertyProvider.SetPath(this.cboIntermediateImageComputationPolicy, "IntermediateImageComputationPolicy");
            this.cboIntermediateImageComputationPolicy.Size = new System.Drawing.Size(177, 21);
            this.cboIntermediateImageComputationPolicy.TabIndex = 14;
            this.cboIntermediateImageComputationPolicy.Visible = false;
            // 
            // lblCarePelsMinFraction
            // 
            this.lblCarePelsMinFraction.AutoSize = true;
            this.lblCarePelsMinFraction.Location = new System.Drawing.Point(282, 157);
            this.lblCarePelsMinFraction.Name = "lblCarePelsMinFraction";
            this.lblCarePelsMinFraction.Size = new System.Drawing.Size(106, 13);
            this.lblCarePelsMinFraction.TabIndex = 15;
            this.lblCarePelsMinFraction.Text = "~Care Pels Min Frac:";
            this.lblCarePelsMinFraction.Visible = false;
            // 
            // numCarePelsMinFraction
            // 
            this.mElectricProvider.SetElectric(this.numCarePelsMinFraction, true);
            this.numCarePelsMinFraction.Increment = 0.1;
            this.numCarePelsMinFraction.Location = new System.Drawing.Point(406, 153);
            this.numCarePelsMinFraction.Maximum = 1D;
            this.numCarePelsMinFraction.Minimum = 0D;
            this.numCarePelsMinFraction.Name = "numCarePelsMinFraction";
            this.mPropertyProvider.SetPath(this.numCarePelsMinFraction, "CarePelsMinFraction");
            this.mPropertyProvider.SetSubjectInUseMode(this.numCarePelsMinFraction, CogSubjectInUseModeConstants.ReadWrite);
            this.numCarePelsMinFraction.Size = new System.Drawing.Size(56, 20);
            this.numCarePelsMinFraction.TabIndex = 16;
            this.numCarePelsMinFraction.Visible = false;
            // 
            // CogIPMedianNxMEditV2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.numCarePelsMinFraction);
            this.Controls.Add(this.lblCarePelsMinFraction);
            this.Controls.Add(this.cboIntermediateImageComputationPolicy);
            this.Controls.Add(this.lblIntermediateImageComputationPolicy);
            this.Controls.Add(this.cboIntermediateImageMaskSelect);
            this.Controls.Add(this.lblIntermediateImageMaskSelect);
            this.Controls.Add(this.cboOutputSelect);
            this.Controls.Add(this.lblOutputSelect);
            this.Controls.Add(this.btnAdvancedParams);
            this.Controls.Add(this.grpKernel);
            this.Name = "CogIPMedianNxMEditV2";
            this.Size = new System.Drawing.Size(475, 184);
            this.grpKernel.ResumeLayout(false);
            this.grpKernel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ctlDataGridView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
