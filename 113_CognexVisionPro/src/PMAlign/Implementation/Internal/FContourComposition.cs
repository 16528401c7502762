/*
 * Dialog for choosing how shapes are merged into a contour and how segments are removed from it,
 * shown next to a contour editor bound to Subject. Assigning ComposeContourParams pushes the
 * stored merge and extract methods into the radio buttons through UpdateReferences. After that,
 * each radio button change writes the checked option back into that same parameters object, so the
 * caller sees edits without a copy step. OK and Cancel only raise ApplyContourComposition or
 * CancelContourComposition for the owner to handle. The constructor builds the designer controls,
 * replaces their placeholder text with localized strings and wires up the buttons.
 */
using System;

namespace Cognex.VisionPro.PMAlign.Implementation.Internal
{
    // Summary:
    //     Class for providing a user parameters for composing and decomposing contours.
    public class FContourComposition : System.Windows.Forms.Form
    {
        /// <summary>
        /// This object is shared with the caller, and the radio handlers change it in place. It is
        /// null until ComposeContourParams is set. UpdateReferences and the handlers dereference
        /// it, so set the property before the user touches the radio buttons.
        /// </summary>
        private CComposeContourParams mComposeContourParams;
        private CogGeneralContour _contour;


        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox gbComposeContour;
        private System.Windows.Forms.RadioButton rbInsert;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.RadioButton rbAppend;
        private System.Windows.Forms.GroupBox gbDecomposeContour;
        private System.Windows.Forms.RadioButton rbExtract;
        private System.Windows.Forms.RadioButton rbDelete;
        private System.Windows.Forms.RadioButton rbSplit;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private CogGeneralContourEditV2 cogGeneralContourEdit;

        public event System.EventHandler CancelContourComposition;
        // Summary:
        //     Method for canceling the editing of contours.

        public event System.EventHandler ApplyContourComposition;
        // Summary:
        //     Method for applying the editing of contours.

        public CComposeContourParams ComposeContourParams
        {
            get
            {
                return mComposeContourParams;
            }
            // The value must not be null, because UpdateReferences reads its properties at once to
            // select the matching radio buttons.
            set
            {
                mComposeContourParams = value;
                UpdateReferences();
            }
        }
        // Summary:
        //     Gets or sets the current parameters for compose/decompose contour operations.
        //
        // Returns:
        //     The current Compose/Decompose parameters.

        public CogGeneralContour Subject
        {
            get
            {
                return _contour;
            }
            set
            {
                _contour = value;
                this.cogGeneralContourEdit.Subject = _contour;
            }
        }

        /// <summary>
        /// Clears each group before checking the option that matches the parameters, so a value
        /// that matches no option leaves that group unchecked. Each Checked change fires the
        /// CheckedChanged handlers, which write back into the parameters. While a group is cleared
        /// no button is checked, so nothing is written. The button checked afterwards writes back
        /// the value it was just read from, and the parameter setters ignore that as unchanged.
        /// </summary>
        private void UpdateReferences()
        {
            this.rbInsert.Checked = false;
            this.rbAppend.Checked = false;


            // Example: if MergeMethod is InsertSegment, rbInsert becomes checked, and its handler
            // then assigns InsertSegment again, which does nothing.
            if (this.mComposeContourParams.MergeMethod == CogSynthModelEditorV2.ComposeContourMergeMethod.InsertSegment) { this.rbInsert.Checked = true; }
            if (this.mComposeContourParams.MergeMethod == CogSynthModelEditorV2.ComposeContourMergeMethod.AppendSegment) { this.rbAppend.Checked = true; }

            this.rbExtract.Checked = false;
            this.rbDelete.Checked = false;
            this.rbSplit.Checked = false;

            if (this.mComposeContourParams.ExtractMethod == CogSynthModelEditorV2.ComposeContourExtractMethod.DeleteSegment) { this.rbDelete.Checked = true; }
            if (this.mComposeContourParams.ExtractMethod == CogSynthModelEditorV2.ComposeContourExtractMethod.ExtractSegment) { this.rbExtract.Checked = true; }
            if (this.mComposeContourParams.ExtractMethod == CogSynthModelEditorV2.ComposeContourExtractMethod.SplitContour) { this.rbSplit.Checked = true; }

        }

        /// <summary>
        /// Write-only. Switches every tooltip registered on toolTip1 on or off at once.
        /// </summary>
        public bool ShowToolTips
        {
            set { this.toolTip1.Active = value; }
        }

        /// <summary>
        /// InitializeComponent must run first, because every later step uses the controls it
        /// creates.
        /// </summary>
        public FContourComposition()
        {
            this.InitializeComponent();
            InitializeCognexControls();

            this.cogGeneralContourEdit.HideSelectedSpaceName = true;
            this.cogGeneralContourEdit.HideFitInImage = true;
            // InitializeComponent wires only the radio buttons, so OK and Cancel get their
            // handlers here.
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);

        }

        /// <summary>
        /// Raises the event only if it has subscribers. The form neither closes itself nor sets a
        /// DialogResult.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            if(this.CancelContourComposition != null)
            {
                CancelContourComposition(this, new EventArgs());
            }
        }

        /// <summary>
        /// By this point the parameters object already holds the chosen options, because the radio
        /// handlers update it on every change.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if(this.ApplyContourComposition != null)
            {
                ApplyContourComposition(this, new EventArgs());
            }
        }
        private void InitializeCognexControls()
        {
            // Overwrites the placeholder texts set in InitializeComponent with strings looked up
            // by resource key.
            this.Text = CogPMAlignEditV2.LocalizeString("RkFContourCompositionTitle");
            this.gbComposeContour.Text = CogPMAlignEditV2.LocalizeString("RkFContourCompositionComposeContour");
            this.gbDecomposeContour.Text = CogPMAlignEditV2.LocalizeString("RkFContourCompositionDecomposeContour");
            this.rbInsert.Text = CogPMAlignEditV2.LocalizeString("RkFContourCompositionInsert");
            this.rbAppend.Text = CogPMAlignEditV2.LocalizeString("RkFContourCompositionAppend");
            this.rbExtract.Text = CogPMAlignEditV2.LocalizeString("RkFContourCompositionExtract");
            this.rbDelete.Text = CogPMAlignEditV2.LocalizeString("RkFContourCompositionDelete");
            this.rbSplit.Text = CogPMAlignEditV2.LocalizeString("RkFContourCompositionSplit");
            this.btnOK.Text = CogPMAlignEditV2.LocalizeString("RkFContourCompositionOK");
            this.btnCancel.Text = CogPMAlignEditV2.LocalizeString("RkFContourCompositionCancel");
            this.toolTip1.SetToolTip(this.rbInsert, CogPMAlignEditV2.LocalizeString("RkFContourCompositionInsertTooltip"));
            this.toolTip1.SetToolTip(this.rbAppend, CogPMAlignEditV2.LocalizeString("RkFContourCompositionAppendTooltip"));
            this.toolTip1.SetToolTip(this.rbExtract, CogPMAlignEditV2.LocalizeString("RkFContourCompositionExtractTooltip"));
            this.toolTip1.SetToolTip(this.rbDelete, CogPMAlignEditV2.LocalizeString("RkFContourCompositionDeleteTooltip"));
            this.toolTip1.SetToolTip(this.rbSplit, CogPMAlignEditV2.LocalizeString("RkFContourCompositionSplitTooltip"));
            this.toolTip1.SetToolTip(this.btnOK, CogPMAlignEditV2.LocalizeString("RkFContourCompositionOKTooltip"));
            this.toolTip1.SetToolTip(this.btnCancel, CogPMAlignEditV2.LocalizeString("RkFContourCompositionCancelTooltip"));
        }



        private void rbInsert_CheckedChanged(object sender, EventArgs e)
        {
            UpdateComposeContourParams();
        }

        private void rbAppend_CheckedChanged(object sender, EventArgs e)
        {
            UpdateComposeContourParams();
        }

        /// <summary>
        /// Both merge buttons call this on CheckedChanged, so one click runs it twice: once for the
        /// button that unchecks and once for the one that checks. The button checked at that moment
        /// decides MergeMethod, and if none is checked nothing is written.
        /// </summary>
        private void UpdateComposeContourParams()
        {
            if (this.rbInsert.Checked) { this.mComposeContourParams.MergeMethod = CogSynthModelEditorV2.ComposeContourMergeMethod.InsertSegment; }
            if (this.rbAppend.Checked) { this.mComposeContourParams.MergeMethod = CogSynthModelEditorV2.ComposeContourMergeMethod.AppendSegment; }
        }

        private void rbExtract_CheckedChanged(object sender, EventArgs e)
        {
            UpdateDecomposeContourParams();
        }

        private void rbDelete_CheckedChanged(object sender, EventArgs e)
        {
            UpdateDecomposeContourParams();
        }

        private void rbSplit_CheckedChanged(object sender, EventArgs e)
        {
            UpdateDecomposeContourParams();
        }

        /// <summary>
        /// Uses the same scheme for the three decompose buttons. The checked one sets
        /// ExtractMethod; for example, checking rbSplit sets SplitContour.
        /// </summary>
        private void UpdateDecomposeContourParams()
        {
            if (this.rbExtract.Checked) { this.mComposeContourParams.ExtractMethod = CogSynthModelEditorV2.ComposeContourExtractMethod.ExtractSegment; }
            if (this.rbDelete.Checked) { this.mComposeContourParams.ExtractMethod = CogSynthModelEditorV2.ComposeContourExtractMethod.DeleteSegment; }
            if (this.rbSplit.Checked) { this.mComposeContourParams.ExtractMethod = CogSynthModelEditorV2.ComposeContourExtractMethod.SplitContour; }
        }

        /// <summary>
        /// Disposes the designer container, which owns toolTip1. base.Dispose then disposes the
        /// child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FContourComposition));
            this.gbComposeContour = new System.Windows.Forms.GroupBox();
            this.rbAppend = new System.Windows.Forms.RadioButton();
            this.rbInsert = new System.Windows.Forms.RadioButton();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.gbDecomposeContour = new System.Windows.Forms.GroupBox();
            this.rbSplit = new System.Windows.Forms.RadioButton();
            this.rbDelete = new System.Windows.Forms.RadioButton();
            this.rbExtract = new System.Windows.Forms.RadioButton();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.cogGeneralContourEdit = new Cognex.VisionPro.CogGeneralContourEditV2();
            this.gbComposeContour.SuspendLayout();
            this.gbDecomposeContour.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbComposeContour
            // 
            this.gbComposeContour.Controls.Add(this.rbAppend);
            this.gbComposeContour.Controls.Add(this.rbInsert);
            this.gbComposeContour.Location = new System.Drawing.Point(402, 13);
            this.gbComposeContour.Name = "gbComposeContour";
            this.gbComposeContour.Size = new System.Drawing.Size(219, 68);
            this.gbComposeContour.TabIndex = 0;
            this.gbComposeContour.TabStop = false;
            this.gbComposeContour.Text = "~Compose Contour~~~~~~~~>";
            // 
            // rbAppend
            // 
            this.rbAppend.AutoSize = true;
            this.rbAppend.Location = new System.Drawing.Point(7, 44);
            this.rbAppend.Name = "rbAppend";
            this.rbAppend.Size = new System.Drawing.Size(282, 17);
            this.rbAppend.TabIndex = 1;
            this.rbAppend.TabStop = true;
            this.rbAppend.Text = "~Append Double-Clicked Shape~~~~~~~~~~~~~~>";
            this.rbAppend.UseVisualStyleBackColor = true;
            this.rbAppend.CheckedChanged += new System.EventHandler(this.rbAppend_CheckedChanged);
            // 
            // rbInsert
            // 
            this.rbInsert.AutoSize = true;
            this.rbInsert.Location = new System.Drawing.Point(7, 20);
            this.rbInsert.Name = "rbInsert";
            this.rbInsert.Size = new System.Drawing.Size(271, 17);
            this.rbInsert.TabIndex = 0;
            this.rbInsert.TabStop = true;
            this.rbInsert.Text = "~Insert Double-Clicked Shape~~~~~~~~~~~~~~>";
            this.rbInsert.UseVisualStyleBackColor = true;
            this.rbInsert.CheckedChanged += new System.EventHandler(this.rbInsert_CheckedChanged);
            // 
            // gbDecomposeContour
            // 
            this.gbDecomposeContour.Controls.Add(this.rbSplit);
            this.gbDecomposeContour.Controls.Add(this.rbDelete);
            this.gbDecomposeContour.Controls.Add(this.rbExtract);
            this.gbDecomposeContour.Location = new System.Drawing.Point(402, 85);
            this.gbDecomposeContour.Name = "gbDecomposeContour";
            this.gbDecomposeContour.Size = new System.Drawing.Size(219, 90);
            this.gbDecomposeContour.TabIndex = 1;
            this.gbDecomposeContour.TabStop = false;
            this.gbDecomposeContour.Text = "~Decompose Contour~~~~~~~~~~>";
            // 
            // rbSplit
            // 
            this.rbSplit.AutoSize = true;
            this.rbSplit.Location = new System.Drawing.Point(7, 68);
            this.rbSplit.Name = "rbSplit";
            this.rbSplit.Size = new System.Drawing.Size(302, 17);
            this.rbSplit.TabIndex = 2;
            this.rbSplit.TabStop = true;
            this.rbSplit.Text = "~Split at Double-Clicked Segment~~~~~~~~~~~~~~~~>";
            this.rbSplit.UseVisualStyleBackColor = true;
            this.rbSplit.CheckedChanged += new System.EventHandler(this.rbSplit_CheckedChanged);
            // 
            // rbDelete
            // 
            this.rbDelete.AutoSize = true;
            this.rbDelete.Location = new System.Drawing.Point(7, 44);
            this.rbDelete.Name = "rbDelete";
            this.rbDelete.Size = new System.Drawing.Size(301, 17);
            this.rbDelete.TabIndex = 1;
            this.rbDelete.TabStop = true;
            this.rbDelete.Text = "~Delete Double-Clicked Segment~~~~~~~~~~~~~~~~>";
            this.rbDelete.UseVisualStyleBackColor = true;
            this.rbDelete.CheckedChanged += new System.EventHandler(this.rbDelete_CheckedChanged);
            // 
            // rbExtract
            // 
            this.rbExtract.AutoSize = true;
            this.rbExtract.Location = new System.Drawing.Point(7, 20);
            this.rbExtract.Name = "rbExtract";
            this.rbExtract.Size = new System.Drawing.Size(303, 17);
            this.rbExtract.TabIndex = 0;
            this.rbExtract.TabStop = true;
            this.rbExtract.Text = "~Extract Double-Clicked Segment~~~~~~~~~~~~~~~~>";
            this.rbExtract.UseVisualStyleBackColor = true;
            this.rbExtract.CheckedChanged += new System.EventHandler(this.rbExtract_CheckedChanged);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(409, 187);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(98, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "~OK~~>";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(513, 187);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(98, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "~Cancel~~~~>";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // cogGeneralContourEdit
            // 
            this.cogGeneralContourEdit.Enabled = true;
            this.cogGeneralContourEdit.Location = new System.Drawing.Point(13, 13);
            this.cogGeneralContourEdit.Name = "cogGeneralContourEdit";
            this.cogGeneralContourEdit.Size = new System.Drawing.Size(386, 401);
            this.cogGeneralContourEdit.TabIndex = 4;
            // 
            // FContourComposition
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(633, 218);
            this.ControlBox = false;
            this.Controls.Add(this.cogGeneralContourEdit);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.gbDecomposeContour);
            this.Controls.Add(this.gbComposeContour);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FContourComposition";
            this.ShowInTaskbar = false;
            this.Text = "~Contour Composition~~~~~~~~~~>";
            this.gbComposeContour.ResumeLayout(false);
            this.gbComposeContour.PerformLayout();
            this.gbDecomposeContour.ResumeLayout(false);
            this.gbDecomposeContour.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
