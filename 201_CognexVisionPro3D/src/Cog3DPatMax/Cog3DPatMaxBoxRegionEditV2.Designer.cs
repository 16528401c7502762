using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro.Implementation.Resources;

using Cognex.VisionPro3D.Implementation;
using Cognex.VisionPro3D.Implementation.Internal;
using Cognex.VisionPro3D.Controls.Resources;

namespace Cognex.VisionPro3D.Cog3DPatMax
{
	public partial class Cog3DPatMaxBoxRegionEditV2
	{
        /// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
        private Cog3DPatMaxSSN3DEditV2 ctlSSN3D;
        //--------------------------------------------------------
		[DllImport("user32.dll", EntryPoint = "SendMessage")]
        private static extern int SendMessage(IntPtr hWnd, int wMsg, int wParam, IntPtr lParam);

		#region Component Designer generated code
		private GroupBox grpRotation;
		private Button btnRotationDegRad;
		private Label lblRotationZ;
		private Label lblRotationY;
		private Label lblRotationX;
		private GroupBox grpTranslation;
		private Label lblTranslationZ;
		private Label lblTranslationY;
		private Label lblTranslationX;
		private GroupBox grpSize;
		private Label lblSizeZ;
		private Label lblSizeY;
		private Label lblSizeX;
		private Button btnRotationZPlus;
		private Button btnRotationZMinus;
		private Button btnRotationXMinus;
		private Button btnRotationXPlus;
		private Button btnRotationYMinus;
		private Button btnRotationYPlus;
        
		private CogNumericUpDown numRotationZ;
		private CogNumericUpDown numRotationY;
		private CogNumericUpDown numRotationX;
		private CogNumericUpDown numTranslationZ;
		private CogNumericUpDown numTranslationY;
		private CogNumericUpDown numTranslationX;
		private CogNumericUpDown numSizeZ;
		private CogNumericUpDown numSizeY;
		private CogNumericUpDown numSizeX;
        
		private Button btnTranslationXMinus;
		private Button btnTranslationYMinus;
		private Button btnTranslationXPlus;
		private Button btnTranslationYPlus;
		private Button btnTranslationZMinus;
		private Button btnTranslationZPlus;
		private Button btnSizeXMinus;
		private Button btnSizeYMinus;
		private Button btnSizeZMinus;
		private Button btnSizeXPlus;
		private Button btnSizeYPlus;
		private Button btnSizeZPlus;
        //--------------------------------------------------------
		
        protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		
		private void InitializeComponent()
		{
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
            this.grpSize = new System.Windows.Forms.GroupBox();
            this.btnSizeXMinus = new System.Windows.Forms.Button();
            this.btnSizeYMinus = new System.Windows.Forms.Button();
            this.btnSizeZMinus = new System.Windows.Forms.Button();
            this.btnSizeXPlus = new System.Windows.Forms.Button();
            this.btnSizeYPlus = new System.Windows.Forms.Button();
            this.btnSizeZPlus = new System.Windows.Forms.Button();
            this.lblSizeZ = new System.Windows.Forms.Label();
            this.lblSizeY = new System.Windows.Forms.Label();
            this.lblSizeX = new System.Windows.Forms.Label();
            this.numSizeZ = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.numSizeY = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.numSizeX = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.ctlSSN3D = new Cognex.VisionPro3D.Implementation.Internal.Cog3DPatMaxSSN3DEditV2();
            this.grpRotation.SuspendLayout();
            this.grpTranslation.SuspendLayout();
            this.grpSize.SuspendLayout();
            this.SuspendLayout();
            // 
            // ctlSSN3D
            // 
            this.ctlSSN3D.Location = new System.Drawing.Point(2, 2);
            this.ctlSSN3D.Name = "ctlSSN3D";
            this.ctlSSN3D.ReadOnly = false;
            this.ctlSSN3D.Size = new System.Drawing.Size(193, 34);
            this.ctlSSN3D.TabIndex = 35;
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
            this.grpRotation.Location = new System.Drawing.Point(2, 220);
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
            this.numRotationZ.HideSpinnersAlways = true;
            this.mElectricProvider.SetElectric(this.numRotationZ, true);
            this.mElectricProvider.SetElectricIconPadding(this.numRotationZ, 25);
            this.numRotationZ.Location = new System.Drawing.Point(95, 62);
            this.numRotationZ.Name = "numRotationZ";
            this.numRotationZ.Size = new System.Drawing.Size(62, 20);
            this.numRotationZ.TabIndex = 6;
            // 
            // numRotationY
            // 
            this.numRotationY.HideSpinnersAlways = true;
            this.mElectricProvider.SetElectric(this.numRotationY, true);
            this.mElectricProvider.SetElectricIconPadding(this.numRotationY, 25);
            this.numRotationY.Location = new System.Drawing.Point(95, 38);
            this.numRotationY.Maximum = 89.9999;
            this.numRotationY.MaximumInclusive = false;
            this.numRotationY.Minimum = -89.9999;
            this.numRotationY.MinimumInclusive = false;
            this.numRotationY.Name = "numRotationY";
            this.numRotationY.Size = new System.Drawing.Size(62, 20);
            this.numRotationY.TabIndex = 5;
            // 
            // numRotationX
            // 
            this.numRotationX.HideSpinnersAlways = true;
            this.mElectricProvider.SetElectric(this.numRotationX, true);
            this.mElectricProvider.SetElectricIconPadding(this.numRotationX, 25);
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
            this.grpTranslation.Location = new System.Drawing.Point(2, 131);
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
            this.numTranslationZ.HideSpinnersAlways = true;
            this.mElectricProvider.SetElectric(this.numTranslationZ, true);
            this.mElectricProvider.SetElectricIconPadding(this.numTranslationZ, 25);
            this.numTranslationZ.Location = new System.Drawing.Point(77, 62);
            this.numTranslationZ.Name = "numTranslationZ";
            this.numTranslationZ.Size = new System.Drawing.Size(80, 20);
            this.numTranslationZ.TabIndex = 5;
            this.numTranslationZ.Value = 1;
            // 
            // numTranslationY
            // 
            this.numTranslationY.HideSpinnersAlways = true;
            this.mElectricProvider.SetElectric(this.numTranslationY, true);
            this.mElectricProvider.SetElectricIconPadding(this.numTranslationY, 25);
            this.numTranslationY.Location = new System.Drawing.Point(77, 38);
            this.numTranslationY.Name = "numTranslationY";
            this.numTranslationY.Size = new System.Drawing.Size(80, 20);
            this.numTranslationY.TabIndex = 4;
            this.numTranslationY.Value = 1;
            // 
            // numTranslationX
            // 
            this.numTranslationX.HideSpinnersAlways = true;
            this.mElectricProvider.SetElectric(this.numTranslationX, true);
            this.mElectricProvider.SetElectricIconPadding(this.numTranslationX, 25);
            this.numTranslationX.Location = new System.Drawing.Point(77, 14);
            this.numTranslationX.Name = "numTranslationX";
            this.numTranslationX.Size = new System.Drawing.Size(80, 20);
            this.numTranslationX.TabIndex = 3;
            this.numTranslationX.Value = 1;
            // 
            // grpSize
            // 
            this.grpSize.Controls.Add(this.btnSizeXMinus);
            this.grpSize.Controls.Add(this.btnSizeYMinus);
            this.grpSize.Controls.Add(this.btnSizeZMinus);
            this.grpSize.Controls.Add(this.btnSizeXPlus);
            this.grpSize.Controls.Add(this.btnSizeYPlus);
            this.grpSize.Controls.Add(this.btnSizeZPlus);
            this.grpSize.Controls.Add(this.lblSizeZ);
            this.grpSize.Controls.Add(this.lblSizeY);
            this.grpSize.Controls.Add(this.lblSizeX);
            this.grpSize.Controls.Add(this.numSizeZ);
            this.grpSize.Controls.Add(this.numSizeY);
            this.grpSize.Controls.Add(this.numSizeX);
            this.grpSize.Location = new System.Drawing.Point(2, 42);
            this.grpSize.Name = "grpSize";
            this.grpSize.Size = new System.Drawing.Size(190, 88);
            this.grpSize.TabIndex = 8;
            this.grpSize.TabStop = false;
            this.grpSize.Text = "~Size";
            // 
            // btnSizeXMinus
            // 
            this.btnSizeXMinus.Location = new System.Drawing.Point(51, 14);
            this.btnSizeXMinus.Name = "btnSizeXMinus";
            this.btnSizeXMinus.Size = new System.Drawing.Size(23, 20);
            this.btnSizeXMinus.TabIndex = 46;
            this.btnSizeXMinus.Text = "-";
            this.btnSizeXMinus.UseVisualStyleBackColor = true;
            // 
            // btnSizeYMinus
            // 
            this.btnSizeYMinus.Location = new System.Drawing.Point(51, 38);
            this.btnSizeYMinus.Name = "btnSizeYMinus";
            this.btnSizeYMinus.Size = new System.Drawing.Size(23, 20);
            this.btnSizeYMinus.TabIndex = 45;
            this.btnSizeYMinus.Text = "-";
            this.btnSizeYMinus.UseVisualStyleBackColor = true;
            // 
            // btnSizeZMinus
            // 
            this.btnSizeZMinus.Location = new System.Drawing.Point(51, 62);
            this.btnSizeZMinus.Name = "btnSizeZMinus";
            this.btnSizeZMinus.Size = new System.Drawing.Size(23, 20);
            this.btnSizeZMinus.TabIndex = 44;
            this.btnSizeZMinus.Text = "-";
            this.btnSizeZMinus.UseVisualStyleBackColor = true;
            // 
            // btnSizeXPlus
            // 
            this.btnSizeXPlus.Location = new System.Drawing.Point(160, 14);
            this.btnSizeXPlus.Name = "btnSizeXPlus";
            this.btnSizeXPlus.Size = new System.Drawing.Size(23, 20);
            this.btnSizeXPlus.TabIndex = 43;
            this.btnSizeXPlus.Text = "+";
            this.btnSizeXPlus.UseVisualStyleBackColor = true;
            // 
            // btnSizeYPlus
            // 
            this.btnSizeYPlus.Location = new System.Drawing.Point(160, 38);
            this.btnSizeYPlus.Name = "btnSizeYPlus";
            this.btnSizeYPlus.Size = new System.Drawing.Size(23, 20);
            this.btnSizeYPlus.TabIndex = 42;
            this.btnSizeYPlus.Text = "+";
            this.btnSizeYPlus.UseVisualStyleBackColor = true;
            // 
            // btnSizeZPlus
            // 
            this.btnSizeZPlus.Location = new System.Drawing.Point(160, 62);
            this.btnSizeZPlus.Name = "btnSizeZPlus";
            this.btnSizeZPlus.Size = new System.Drawing.Size(23, 20);
            this.btnSizeZPlus.TabIndex = 41;
            this.btnSizeZPlus.Text = "+";
            this.btnSizeZPlus.UseVisualStyleBackColor = true;
            // 
            // lblSizeZ
            // 
            this.lblSizeZ.AutoSize = true;
            this.lblSizeZ.Location = new System.Drawing.Point(23, 66);
            this.lblSizeZ.Name = "lblSizeZ";
            this.lblSizeZ.Size = new System.Drawing.Size(24, 13);
            this.lblSizeZ.TabIndex = 25;
            this.lblSizeZ.Text = "~Z:";
            // 
            // lblSizeY
            // 
            this.lblSizeY.AutoSize = true;
            this.lblSizeY.Location = new System.Drawing.Point(23, 42);
            this.lblSizeY.Name = "lblSizeY";
            this.lblSizeY.Size = new System.Drawing.Size(24, 13);
            this.lblSizeY.TabIndex = 24;
            this.lblSizeY.Text = "~Y:";
            // 
            // lblSizeX
            // 
            this.lblSizeX.AutoSize = true;
            this.lblSizeX.Location = new System.Drawing.Point(23, 18);
            this.lblSizeX.Name = "lblSizeX";
            this.lblSizeX.Size = new System.Drawing.Size(24, 13);
            this.lblSizeX.TabIndex = 23;
            this.lblSizeX.Text = "~X:";
            // 
            // numSizeZ
            // 
            this.numSizeZ.HideSpinnersAlways = true;
            this.mElectricProvider.SetElectric(this.numSizeZ, true);
            this.mElectricProvider.SetElectricIconPadding(this.numSizeZ, 25);
            this.numSizeZ.Location = new System.Drawing.Point(77, 62);
            this.numSizeZ.Minimum = 0;
            this.numSizeZ.MinimumInclusive = false;
            this.numSizeZ.Name = "numSizeZ";
            this.numSizeZ.Size = new System.Drawing.Size(80, 20);
            this.numSizeZ.TabIndex = 4;
            this.numSizeZ.Value = 1;
            // 
            // numSizeY
            // 
            this.numSizeY.HideSpinnersAlways = true;
            this.mElectricProvider.SetElectric(this.numSizeY, true);
            this.mElectricProvider.SetElectricIconPadding(this.numSizeY, 25);
            this.numSizeY.Location = new System.Drawing.Point(77, 38);
            this.numSizeY.Minimum = 0;
            this.numSizeY.MinimumInclusive = false;
            this.numSizeY.Name = "numSizeY";
            this.numSizeY.Size = new System.Drawing.Size(80, 20);
            this.numSizeY.TabIndex = 3;
            this.numSizeY.Value = 1;
            // 
            // numSizeX
            // 
            this.numSizeX.HideSpinnersAlways = true;
            this.mElectricProvider.SetElectric(this.numSizeX, true);
            this.mElectricProvider.SetElectricIconPadding(this.numSizeX, 25);
            this.numSizeX.Location = new System.Drawing.Point(77, 14);
            this.numSizeX.Minimum = 0;
            this.numSizeX.MinimumInclusive = false;
            this.numSizeX.Name = "numSizeX";
            this.numSizeX.Size = new System.Drawing.Size(80, 20);
            this.numSizeX.TabIndex = 2;
            this.numSizeX.Value = 1;
            // 
            // Cog3DPatMaxBoxRegionEditV2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ctlSSN3D);
            this.Controls.Add(this.grpSize);
            this.Controls.Add(this.grpTranslation);
            this.Controls.Add(this.grpRotation);
            this.Name = "Cog3DPatMaxBoxRegionEditV2";
            this.Size = new System.Drawing.Size(196, 307);
            this.grpRotation.ResumeLayout(false);
            this.grpRotation.PerformLayout();
            this.grpTranslation.ResumeLayout(false);
            this.grpTranslation.PerformLayout();
            this.grpSize.ResumeLayout(false);
            this.grpSize.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion
	}
}
