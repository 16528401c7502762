namespace Cognex.VisionPro
{
  using System.Drawing;
  using System.Windows.Forms;
  using Cognex.VisionPro.Implementation;

  public partial class CogLineEditV2 : CogShapeEditControlBaseV2
  {
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    private Cognex.VisionPro.Implementation.CogNumericUpDown numRotation;
    private Label lblRotation;
    private System.Windows.Forms.Label lblY;
    private Cognex.VisionPro.Implementation.CogNumericUpDown numY;
    private System.Windows.Forms.Label lblX;
    private Cognex.VisionPro.Implementation.CogNumericUpDown numX;
    private Cognex.VisionPro.Implementation.CogDegRadButton btnRotation;
    private CogSelectedSpaceNameEditV2 ctrlSelectedSpaceNameEditV2;
    private TableLayoutPanel tlpLineEdit;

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
      this.ctrlSelectedSpaceNameEditV2 = new CogSelectedSpaceNameEditV2();
      this.lblX = new System.Windows.Forms.Label();
      this.numX = new Cognex.VisionPro.Implementation.CogNumericUpDown();
      this.lblY = new System.Windows.Forms.Label();
      this.numY = new Cognex.VisionPro.Implementation.CogNumericUpDown();
      this.btnRotation = new Cognex.VisionPro.Implementation.CogDegRadButton();
      this.lblRotation = new System.Windows.Forms.Label();
      this.numRotation = new Cognex.VisionPro.Implementation.CogNumericUpDown();
      this.tlpLineEdit = new System.Windows.Forms.TableLayoutPanel();
      this.tlpLineEdit.SuspendLayout();
      this.SuspendLayout();
      // 
      // btnFitInImage
      // 
      this.btnFitInImage.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
      this.mElectricProvider.SetElectric(this.btnFitInImage, true);
      this.btnFitInImage.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.btnFitInImage.Location = new System.Drawing.Point(80, 65);
      this.btnFitInImage.Size = new System.Drawing.Size(105, 20);
      this.btnFitInImage.TabIndex = 7;
      this.btnFitInImage.UseCompatibleTextRendering = true;
      this.btnFitInImage.UseVisualStyleBackColor = false;
      // 
      // ctrlSelectedSpaceNameEditV2
      // 
      this.ctrlSelectedSpaceNameEditV2.Location = new System.Drawing.Point(0, 0);
      this.ctrlSelectedSpaceNameEditV2.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
      this.ctrlSelectedSpaceNameEditV2.Name = "ctrlSelectedSpaceNameEditV2";
      this.ctrlSelectedSpaceNameEditV2.ReadOnly = false;
      this.ctrlSelectedSpaceNameEditV2.Size = new System.Drawing.Size(214, 34);
      this.ctrlSelectedSpaceNameEditV2.TabIndex = 0;
      // 
      // lblX
      // 
      this.lblX.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.lblX.AutoSize = true;
      this.lblX.Location = new System.Drawing.Point(6, 3);
      this.lblX.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
      this.lblX.Name = "lblX";
      this.lblX.Size = new System.Drawing.Size(24, 13);
      this.lblX.TabIndex = 0;
      this.lblX.Text = "~X:";
      // 
      // numX
      // 
      this.mElectricProvider.SetElectric(this.numX, true);
      this.numX.HideSpinnersWhenReadOnly = true;
      this.numX.Location = new System.Drawing.Point(80, 0);
      this.numX.Margin = new System.Windows.Forms.Padding(0);
      this.numX.Name = "numX";
      this.mPropertyProvider.SetPath(this.numX, "X");
      this.numX.Size = new System.Drawing.Size(105, 20);
      this.mPropertyProvider.SetSubjectInUseMode(this.numX, CogSubjectInUseModeConstants.Queue);
      this.numX.TabIndex = 1;
      this.numX.Value = 1;
      // 
      // lblY
      // 
      this.lblY.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.lblY.AutoSize = true;
      this.lblY.Location = new System.Drawing.Point(6, 23);
      this.lblY.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
      this.lblY.Name = "lblY";
      this.lblY.Size = new System.Drawing.Size(24, 13);
      this.lblY.TabIndex = 2;
      this.lblY.Text = "~Y:";
      // 
      // numY
      // 
      this.mElectricProvider.SetElectric(this.numY, true);
      this.numY.HideSpinnersWhenReadOnly = true;
      this.numY.Location = new System.Drawing.Point(80, 20);
      this.numY.Margin = new System.Windows.Forms.Padding(0);
      this.numY.Name = "numY";
      this.mPropertyProvider.SetPath(this.numY, "Y");
      this.numY.Size = new System.Drawing.Size(105, 20);
      this.mPropertyProvider.SetSubjectInUseMode(this.numY, CogSubjectInUseModeConstants.Queue);
      this.numY.TabIndex = 3;
      this.numY.Value = 1;
      // 
      // btnRotation
      // 
      this.btnRotation.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
      this.btnRotation.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.btnRotation.Location = new System.Drawing.Point(187, 40);
      this.btnRotation.Margin = new System.Windows.Forms.Padding(0);
      this.btnRotation.Name = "btnRotation";
      this.btnRotation.Size = new System.Drawing.Size(28, 20);
      this.btnRotation.TabIndex = 6;
      this.btnRotation.TextAlign = System.Drawing.ContentAlignment.TopCenter;
      this.btnRotation.UseCompatibleTextRendering = true;
      this.btnRotation.UseVisualStyleBackColor = false;
      // 
      // lblRotation
      // 
      this.lblRotation.Anchor = System.Windows.Forms.AnchorStyles.Left;
      this.lblRotation.AutoSize = true;
      this.lblRotation.Location = new System.Drawing.Point(6, 43);
      this.lblRotation.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
      this.lblRotation.Name = "lblRotation";
      this.lblRotation.Size = new System.Drawing.Size(57, 13);
      this.lblRotation.TabIndex = 4;
      this.lblRotation.Text = "~Rotation:";
      // 
      // numRotation
      // 
      this.mElectricProvider.SetElectric(this.numRotation, true);
      this.numRotation.HideSpinnersWhenReadOnly = true;
      this.numRotation.Location = new System.Drawing.Point(80, 40);
      this.numRotation.Margin = new System.Windows.Forms.Padding(0);
      this.numRotation.Name = "numRotation";
      this.mPropertyProvider.SetPath(this.numRotation, "Rotation");
      this.numRotation.Size = new System.Drawing.Size(105, 20);
      this.mPropertyProvider.SetSubjectInUseMode(this.numRotation, CogSubjectInUseModeConstants.Queue);
      this.numRotation.TabIndex = 5;
      this.numRotation.Value = 1;
      // 
      // tlpLineEdit
      // 
      this.tlpLineEdit.ColumnCount = 3;
      this.tlpLineEdit.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
      this.tlpLineEdit.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 105F));
      this.tlpLineEdit.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
      this.tlpLineEdit.Controls.Add(this.numX, 1, 0);
      this.tlpLineEdit.Controls.Add(this.lblRotation, 0, 2);
      this.tlpLineEdit.Controls.Add(this.btnRotation, 2, 2);
      this.tlpLineEdit.Controls.Add(this.lblY, 0, 1);
      this.tlpLineEdit.Controls.Add(this.numY, 1, 1);
      this.tlpLineEdit.Controls.Add(this.numRotation, 1, 2);
      this.tlpLineEdit.Controls.Add(this.btnFitInImage, 1, 3);
      this.tlpLineEdit.Controls.Add(this.lblX, 0, 0);
      this.tlpLineEdit.Location = new System.Drawing.Point(0, 34);
      this.tlpLineEdit.Margin = new System.Windows.Forms.Padding(0);
      this.tlpLineEdit.Name = "tlpLineEdit";
      this.tlpLineEdit.RowCount = 4;
      this.tlpLineEdit.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.tlpLineEdit.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.tlpLineEdit.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.tlpLineEdit.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
      this.tlpLineEdit.Size = new System.Drawing.Size(215, 85);
      this.tlpLineEdit.TabIndex = 1;
      this.tlpLineEdit.Controls.SetChildIndex(this.lblX, 0);
      this.tlpLineEdit.Controls.SetChildIndex(this.btnFitInImage, 0);
      this.tlpLineEdit.Controls.SetChildIndex(this.numRotation, 0);
      this.tlpLineEdit.Controls.SetChildIndex(this.numY, 0);
      this.tlpLineEdit.Controls.SetChildIndex(this.lblY, 0);
      this.tlpLineEdit.Controls.SetChildIndex(this.btnRotation, 0);
      this.tlpLineEdit.Controls.SetChildIndex(this.lblRotation, 0);
      this.tlpLineEdit.Controls.SetChildIndex(this.numX, 0);
      // 
      // CogLineEditV2
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      this.Controls.Add(this.tlpLineEdit);
      this.Controls.Add(this.ctrlSelectedSpaceNameEditV2);
      this.Name = "CogLineEditV2";
      this.Size = new System.Drawing.Size(217, 120);
      this.tlpLineEdit.ResumeLayout(false);
      this.tlpLineEdit.PerformLayout();
      this.ResumeLayout(false);

    }

    #endregion
  }
}
