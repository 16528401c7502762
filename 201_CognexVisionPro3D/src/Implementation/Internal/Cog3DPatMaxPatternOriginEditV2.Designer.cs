namespace Cognex.VisionPro3D.Implementation.Internal
{
partial class Cog3DPatMaxPatternOriginEditV2
{
  /// <summary> 
  /// Required designer variable.
  /// </summary>
  private System.ComponentModel.IContainer components = null;

  #region Component Designer generated code

  /// <summary> 
  /// Required method for Designer support - do not modify 
  /// the contents of this method with the code editor.
  /// </summary>
  private void InitializeComponent()
  {
    this.pnlDisplay = new System.Windows.Forms.Panel();
    this.btnFloatingDisplay = new System.Windows.Forms.Button();
    this.grpRotation = new System.Windows.Forms.GroupBox();
    this.btnRotationZPlus = new System.Windows.Forms.Button();
    this.btnRotationZMinus = new System.Windows.Forms.Button();
    this.btnRotationXMinus = new System.Windows.Forms.Button();
    this.btnRotationXPlus = new System.Windows.Forms.Button();
    this.btnRotationYMinus = new System.Windows.Forms.Button();
    this.btnRotationYPlus = new System.Windows.Forms.Button();
    this.btnRotationDegRad = new System.Windows.Forms.Button();
    this.lblRotationZ = new System.Windows.Forms.Label();
    this.lblRotationY = new System.Windows.Forms.Label();
    this.lblRotationX = new System.Windows.Forms.Label();
    this.numRotationZ = new Cognex.VisionPro.Implementation.CogNumericUpDown();
    this.numRotationY = new Cognex.VisionPro.Implementation.CogNumericUpDown();
    this.numRotationX = new Cognex.VisionPro.Implementation.CogNumericUpDown();
    this.grpTranslation = new System.Windows.Forms.GroupBox();
    this.btnTranslationXMinus = new System.Windows.Forms.Button();
    this.btnTranslationYMinus = new System.Windows.Forms.Button();
    this.btnTranslationXPlus = new System.Windows.Forms.Button();
    this.btnTranslationYPlus = new System.Windows.Forms.Button();
    this.btnTranslationZMinus = new System.Windows.Forms.Button();
    this.btnTranslationZPlus = new System.Windows.Forms.Button();
    this.lblTranslationZ = new System.Windows.Forms.Label();
    this.lblTranslationY = new System.Windows.Forms.Label();
    this.lblTranslationX = new System.Windows.Forms.Label();
    this.numTranslationZ = new Cognex.VisionPro.Implementation.CogNumericUpDown();
    this.numTranslationY = new Cognex.VisionPro.Implementation.CogNumericUpDown();
    this.numTranslationX = new Cognex.VisionPro.Implementation.CogNumericUpDown();
    this.btnCenterOrigin = new System.Windows.Forms.Button();
    this.btnAlignOrigin = new System.Windows.Forms.Button();
      this.grpRotation.SuspendLayout();
    this.grpTranslation.SuspendLayout();
    this.SuspendLayout();
    // 
    // pnlDisplay
    // 
    this.pnlDisplay.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
    this.pnlDisplay.Location = new System.Drawing.Point(2, 2);
    this.pnlDisplay.Name = "pnlDisplay";
    this.pnlDisplay.Size = new System.Drawing.Size(270, 282);
    this.pnlDisplay.TabIndex = 1;
    // 
    // btnFloatingDisplay
    // 
    this.btnFloatingDisplay.Location = new System.Drawing.Point(2, 288);
    this.btnFloatingDisplay.Name = "btnFloatingDisplay";
    this.btnFloatingDisplay.Size = new System.Drawing.Size(270, 23);
    this.btnFloatingDisplay.TabIndex = 5;
    this.btnFloatingDisplay.Text = "Floating 3D Display";
    this.btnFloatingDisplay.UseVisualStyleBackColor = true;
    // 
    // grpRotation
    // 
    this.grpRotation.Controls.Add(this.btnRotationZPlus);
    this.grpRotation.Controls.Add(this.btnRotationZMinus);
    this.grpRotation.Controls.Add(this.btnRotationXMinus);
    this.grpRotation.Controls.Add(this.btnRotationXPlus);
    this.grpRotation.Controls.Add(this.btnRotationYMinus);
    this.grpRotation.Controls.Add(this.btnRotationYPlus);
    this.grpRotation.Controls.Add(this.btnRotationDegRad);
    this.grpRotation.Controls.Add(this.lblRotationZ);
    this.grpRotation.Controls.Add(this.lblRotationY);
    this.grpRotation.Controls.Add(this.lblRotationX);
    this.grpRotation.Controls.Add(this.numRotationZ);
    this.grpRotation.Controls.Add(this.numRotationY);
    this.grpRotation.Controls.Add(this.numRotationX);
    this.grpRotation.Location = new System.Drawing.Point(280, 92);
    this.grpRotation.Name = "grpRotation";
    this.grpRotation.Size = new System.Drawing.Size(190, 88);
    this.grpRotation.TabIndex = 6;
    this.grpRotation.TabStop = false;
    this.grpRotation.Text = "~Rotation";
    // 
    // btnRotationZPlus
    // 
    this.btnRotationZPlus.Location = new System.Drawing.Point(160, 62);
    this.btnRotationZPlus.Name = "btnRotationZPlus";
    this.btnRotationZPlus.Size = new System.Drawing.Size(23, 20);
    this.btnRotationZPlus.TabIndex = 39;
    this.btnRotationZPlus.Text = "+";
    this.btnRotationZPlus.UseVisualStyleBackColor = true;
    // 
    // btnRotationZMinus
    // 
    this.btnRotationZMinus.Location = new System.Drawing.Point(69, 62);
    this.btnRotationZMinus.Name = "btnRotationZMinus";
    this.btnRotationZMinus.Size = new System.Drawing.Size(23, 20);
    this.btnRotationZMinus.TabIndex = 38;
    this.btnRotationZMinus.Text = "-";
    this.btnRotationZMinus.UseVisualStyleBackColor = true;
    // 
    // btnRotationXMinus
    // 
    this.btnRotationXMinus.Location = new System.Drawing.Point(69, 14);
    this.btnRotationXMinus.Name = "btnRotationXMinus";
    this.btnRotationXMinus.Size = new System.Drawing.Size(23, 20);
    this.btnRotationXMinus.TabIndex = 37;
    this.btnRotationXMinus.Text = "-";
    this.btnRotationXMinus.UseVisualStyleBackColor = true;
    // 
    // btnRotationXPlus
    // 
    this.btnRotationXPlus.Location = new System.Drawing.Point(160, 14);
    this.btnRotationXPlus.Name = "btnRotationXPlus";
    this.btnRotationXPlus.Size = new System.Drawing.Size(23, 20);
    this.btnRotationXPlus.TabIndex = 36;
    this.btnRotationXPlus.Text = "+";
    this.btnRotationXPlus.UseVisualStyleBackColor = true;
    // 
    // btnRotationYMinus
    // 
    this.btnRotationYMinus.Location = new System.Drawing.Point(69, 38);
    this.btnRotationYMinus.Name = "btnRotationYMinus";
    this.btnRotationYMinus.Size = new System.Drawing.Size(23, 20);
    this.btnRotationYMinus.TabIndex = 35;
    this.btnRotationYMinus.Text = "-";
    this.btnRotationYMinus.UseVisualStyleBackColor = true;
    // 
    // btnRotationYPlus
    // 
    this.btnRotationYPlus.Location = new System.Drawing.Point(160, 38);
    this.btnRotationYPlus.Name = "btnRotationYPlus";
    this.btnRotationYPlus.Size = new System.Drawing.Size(23, 20);
    this.btnRotationYPlus.TabIndex = 34;
    this.btnRotationYPlus.Text = "+";
    this.btnRotationYPlus.UseVisualStyleBackColor = true;
    // 
    // btnRotationDegRad
    // 
    this.btnRotationDegRad.Location = new System.Drawing.Point(5, 37);
    this.btnRotationDegRad.Name = "btnRotationDegRad";
    this.btnRotationDegRad.Size = new System.Drawing.Size(35, 23);
    this.btnRotationDegRad.TabIndex = 33;
    this.btnRotationDegRad.Text = "deg";
    this.btnRotationDegRad.UseVisualStyleBackColor = true;
    // 
    // lblRotationZ
    // 
    this.lblRotationZ.AutoSize = true;
    this.lblRotationZ.Location = new System.Drawing.Point(41, 66);
    this.lblRotationZ.Name = "lblRotationZ";
    this.lblRotationZ.Size = new System.Drawing.Size(24, 13);
    this.lblRotationZ.TabIndex = 27;
    this.lblRotationZ.Text = "~Z:";
    // 
    // lblRotationY
    // 
    this.lblRotationY.AutoSize = true;
    this.lblRotationY.Location = new System.Drawing.Point(41, 42);
    this.lblRotationY.Name = "lblRotationY";
    this.lblRotationY.Size = new System.Drawing.Size(24, 13);
    this.lblRotationY.TabIndex = 26;
    this.lblRotationY.Text = "~Y:";
    // 
    // lblRotationX
    // 
    this.lblRotationX.AutoSize = true;
    this.lblRotationX.Location = new System.Drawing.Point(41, 18);
    this.lblRotationX.Name = "lblRotationX";
    this.lblRotationX.Size = new System.Drawing.Size(24, 13);
    this.lblRotationX.TabIndex = 25;
    this.lblRotationX.Text = "~X:";
    // 
    // numRotationZ
    // 
    this.mElectricProvider.SetElectric(this.numRotationZ, true);
    this.mElectricProvider.SetElectricIconPadding(this.numRotationZ, 25);
    this.numRotationZ.FormatString = "g3";
    this.numRotationZ.HideSpinnersAlways = true;
    this.numRotationZ.Location = new System.Drawing.Point(95, 62);
    this.numRotationZ.Name = "numRotationZ";
    this.numRotationZ.Size = new System.Drawing.Size(62, 20);
    this.numRotationZ.TabIndex = 6;
    // 
    // numRotationY
    // 
    this.mElectricProvider.SetElectric(this.numRotationY, true);
    this.mElectricProvider.SetElectricIconPadding(this.numRotationY, 25);
    this.numRotationY.HideSpinnersAlways = true;
    this.numRotationY.Location = new System.Drawing.Point(95, 38);
    this.numRotationY.Maximum = 89.9999D;
    this.numRotationY.MaximumInclusive = false;
    this.numRotationY.Minimum = -89.9999D;
    this.numRotationY.MinimumInclusive = false;
    this.numRotationY.Name = "numRotationY";
    this.numRotationY.Size = new System.Drawing.Size(62, 20);
    this.numRotationY.TabIndex = 5;
    // 
    // numRotationX
    // 
    this.mElectricProvider.SetElectric(this.numRotationX, true);
    this.mElectricProvider.SetElectricIconPadding(this.numRotationX, 25);
    this.numRotationX.FormatString = "g3";
    this.numRotationX.HideSpinnersAlways = true;
    this.numRotationX.Location = new System.Drawing.Point(95, 14);
    this.numRotationX.Name = "numRotationX";
    this.numRotationX.Size = new System.Drawing.Size(62, 20);
    this.numRotationX.TabIndex = 4;
    // 
    // grpTranslation
    // 
    this.grpTranslation.Controls.Add(this.btnTranslationXMinus);
    this.grpTranslation.Controls.Add(this.btnTranslationYMinus);
    this.grpTranslation.Controls.Add(this.btnTranslationXPlus);
    this.grpTranslation.Controls.Add(this.btnTranslationYPlus);
    this.grpTranslation.Controls.Add(this.btnTranslationZMinus);
    this.grpTranslation.Controls.Add(this.btnTranslationZPlus);
    this.grpTranslation.Controls.Add(this.lblTranslationZ);
    this.grpTranslation.Controls.Add(this.lblTranslationY);
    this.grpTranslation.Controls.Add(this.lblTranslationX);
    this.grpTranslation.Controls.Add(this.numTranslationZ);
    this.grpTranslation.Controls.Add(this.numTranslationY);
    this.grpTranslation.Controls.Add(this.numTranslationX);
    this.grpTranslation.Location = new System.Drawing.Point(280, 2);
    this.grpTranslation.Name = "grpTranslation";
    this.grpTranslation.Size = new System.Drawing.Size(190, 88);
    this.grpTranslation.TabIndex = 7;
    this.grpTranslation.TabStop = false;
    this.grpTranslation.Text = "~Translation";
    // 
    // btnTranslationXMinus
    // 
    this.btnTranslationXMinus.Location = new System.Drawing.Point(51, 14);
    this.btnTranslationXMinus.Name = "btnTranslationXMinus";
    this.btnTranslationXMinus.Size = new System.Drawing.Size(23, 20);
    this.btnTranslationXMinus.TabIndex = 42;
    this.btnTranslationXMinus.Text = "-";
    this.btnTranslationXMinus.UseVisualStyleBackColor = true;
    // 
    // btnTranslationYMinus
    // 
    this.btnTranslationYMinus.Location = new System.Drawing.Point(51, 38);
    this.btnTranslationYMinus.Name = "btnTranslationYMinus";
    this.btnTranslationYMinus.Size = new System.Drawing.Size(23, 20);
    this.btnTranslationYMinus.TabIndex = 41;
    this.btnTranslationYMinus.Text = "-";
    this.btnTranslationYMinus.UseVisualStyleBackColor = true;
    // 
    // btnTranslationXPlus
    // 
    this.btnTranslationXPlus.Location = new System.Drawing.Point(160, 14);
    this.btnTranslationXPlus.Name = "btnTranslationXPlus";
    this.btnTranslationXPlus.Size = new System.Drawing.Size(23, 20);
    this.btnTranslationXPlus.TabIndex = 40;
    this.btnTranslationXPlus.Text = "+";
    this.btnTranslationXPlus.UseVisualStyleBackColor = true;
    // 
    // btnTranslationYPlus
    // 
    this.btnTranslationYPlus.Location = new System.Drawing.Point(160, 38);
    this.btnTranslationYPlus.Name = "btnTranslationYPlus";
    this.btnTranslationYPlus.Size = new System.Drawing.Size(23, 20);
    this.btnTranslationYPlus.TabIndex = 39;
    this.btnTranslationYPlus.Text = "+";
    this.btnTranslationYPlus.UseVisualStyleBackColor = true;
    // 
    // btnTranslationZMinus
    // 
    this.btnTranslationZMinus.Location = new System.Drawing.Point(51, 62);
    this.btnTranslationZMinus.Name = "btnTranslationZMinus";
    this.btnTranslationZMinus.Size = new System.Drawing.Size(23, 20);
    this.btnTranslationZMinus.TabIndex = 38;
    this.btnTranslationZMinus.Text = "-";
    this.btnTranslationZMinus.UseVisualStyleBackColor = true;
    // 
    // btnTranslationZPlus
    // 
    this.btnTranslationZPlus.Location = new System.Drawing.Point(160, 62);
    this.btnTranslationZPlus.Name = "btnTranslationZPlus";
    this.btnTranslationZPlus.Size = new System.Drawing.Size(23, 20);
    this.btnTranslationZPlus.TabIndex = 37;
    this.btnTranslationZPlus.Text = "+";
    this.btnTranslationZPlus.UseVisualStyleBackColor = true;
    // 
    // lblTranslationZ
    // 
    this.lblTranslationZ.AutoSize = true;
    this.lblTranslationZ.Location = new System.Drawing.Point(23, 66);
    this.lblTranslationZ.Name = "lblTranslationZ";
    this.lblTranslationZ.Size = new System.Drawing.Size(24, 13);
    this.lblTranslationZ.TabIndex = 26;
    this.lblTranslationZ.Text = "~Z:";
    // 
    // lblTranslationY
    // 
    this.lblTranslationY.AutoSize = true;
    this.lblTranslationY.Location = new System.Drawing.Point(23, 42);
    this.lblTranslationY.Name = "lblTranslationY";
    this.lblTranslationY.Size = new System.Drawing.Size(24, 13);
    this.lblTranslationY.TabIndex = 25;
    this.lblTranslationY.Text = "~Y:";
    // 
    // lblTranslationX
    // 
    this.lblTranslationX.AutoSize = true;
    this.lblTranslationX.Location = new System.Drawing.Point(23, 18);
    this.lblTranslationX.Name = "lblTranslationX";
    this.lblTranslationX.Size = new System.Drawing.Size(24, 13);
    this.lblTranslationX.TabIndex = 24;
    this.lblTranslationX.Text = "~X:";
    // 
    // numTranslationZ
    // 
    this.mElectricProvider.SetElectric(this.numTranslationZ, true);
    this.mElectricProvider.SetElectricIconPadding(this.numTranslationZ, 25);
    this.numTranslationZ.HideSpinnersAlways = true;
    this.numTranslationZ.Location = new System.Drawing.Point(77, 62);
    this.numTranslationZ.Name = "numTranslationZ";
    this.numTranslationZ.Size = new System.Drawing.Size(80, 20);
    this.numTranslationZ.TabIndex = 5;
    this.numTranslationZ.Value = 1D;
    // 
    // numTranslationY
    // 
    this.mElectricProvider.SetElectric(this.numTranslationY, true);
    this.mElectricProvider.SetElectricIconPadding(this.numTranslationY, 25);
    this.numTranslationY.HideSpinnersAlways = true;
    this.numTranslationY.Location = new System.Drawing.Point(77, 38);
    this.numTranslationY.Name = "numTranslationY";
    this.numTranslationY.Size = new System.Drawing.Size(80, 20);
    this.numTranslationY.TabIndex = 4;
    this.numTranslationY.Value = 1D;
    // 
    // numTranslationX
    // 
    this.mElectricProvider.SetElectric(this.numTranslationX, true);
    this.mElectricProvider.SetElectricIconPadding(this.numTranslationX, 25);
    this.numTranslationX.HideSpinnersAlways = true;
    this.numTranslationX.Location = new System.Drawing.Point(77, 14);
    this.numTranslationX.Name = "numTranslationX";
    this.numTranslationX.Size = new System.Drawing.Size(80, 20);
    this.numTranslationX.TabIndex = 3;
    this.numTranslationX.Value = 1D;
    // 
    // btnCenterOrigin
    // 
    this.btnCenterOrigin.Location = new System.Drawing.Point(285, 186);
    this.btnCenterOrigin.Name = "btnCenterOrigin";
    this.btnCenterOrigin.Size = new System.Drawing.Size(178, 23);
    this.btnCenterOrigin.TabIndex = 41;
    this.btnCenterOrigin.Text = "~Center Origin";
    this.btnCenterOrigin.UseVisualStyleBackColor = true;
    // 
    // btnAlignOrigin
    // 
    this.btnAlignOrigin.Location = new System.Drawing.Point(285, 215);
    this.btnAlignOrigin.Name = "btnAlignOrigin";
    this.btnAlignOrigin.Size = new System.Drawing.Size(178, 23);
    this.btnAlignOrigin.TabIndex = 42;
    this.btnAlignOrigin.Text = "~Align Origin";
    this.btnAlignOrigin.UseVisualStyleBackColor = true;
    // 
    // Cog3DPatMaxPatternOriginEditV2
    // 
    this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
    this.Controls.Add(this.btnAlignOrigin);
    this.Controls.Add(this.btnCenterOrigin);
    this.Controls.Add(this.grpTranslation);
    this.Controls.Add(this.grpRotation);
    this.Controls.Add(this.btnFloatingDisplay);
    this.Controls.Add(this.pnlDisplay);
    this.Name = "Cog3DPatMaxPatternOriginEditV2";
    this.Size = new System.Drawing.Size(474, 315);
      this.grpRotation.ResumeLayout(false);
      this.grpRotation.PerformLayout();
    this.grpTranslation.ResumeLayout(false);
    this.grpTranslation.PerformLayout();
    this.ResumeLayout(false);
	}

	#endregion

	private System.Windows.Forms.Panel pnlDisplay;
	private System.Windows.Forms.Button btnFloatingDisplay;
	private System.Windows.Forms.GroupBox grpRotation;
	private System.Windows.Forms.Button btnRotationDegRad;
	private System.Windows.Forms.Label lblRotationZ;
	private System.Windows.Forms.Label lblRotationY;
	private System.Windows.Forms.Label lblRotationX;
	private System.Windows.Forms.GroupBox grpTranslation;
	private System.Windows.Forms.Label lblTranslationZ;
	private System.Windows.Forms.Label lblTranslationY;
	private System.Windows.Forms.Label lblTranslationX;
	private Cognex.VisionPro.Implementation.CogNumericUpDown numRotationZ;
	private Cognex.VisionPro.Implementation.CogNumericUpDown numRotationY;
	private Cognex.VisionPro.Implementation.CogNumericUpDown numRotationX;
	private Cognex.VisionPro.Implementation.CogNumericUpDown numTranslationZ;
	private Cognex.VisionPro.Implementation.CogNumericUpDown numTranslationY;
	private Cognex.VisionPro.Implementation.CogNumericUpDown numTranslationX;
	private System.Windows.Forms.Button btnRotationZPlus;
	private System.Windows.Forms.Button btnRotationZMinus;
	private System.Windows.Forms.Button btnRotationXMinus;
	private System.Windows.Forms.Button btnRotationXPlus;
	private System.Windows.Forms.Button btnRotationYMinus;
	private System.Windows.Forms.Button btnRotationYPlus;
	private System.Windows.Forms.Button btnTranslationXMinus;
	private System.Windows.Forms.Button btnTranslationYMinus;
	private System.Windows.Forms.Button btnTranslationXPlus;
	private System.Windows.Forms.Button btnTranslationYPlus;
	private System.Windows.Forms.Button btnTranslationZMinus;
	private System.Windows.Forms.Button btnTranslationZPlus;
	private System.Windows.Forms.Button btnCenterOrigin;
    private System.Windows.Forms.Button btnAlignOrigin;

}
}
