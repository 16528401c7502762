namespace Cognex.VisionPro.CalibFix
{
    partial class CogNonlinearTransformEditV2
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CogNonlinearTransformEditV2));
            this.lblTransform = new System.Windows.Forms.Label();
            this.cboTransform = new System.Windows.Forms.ComboBox();
            this.lblRadialTransformCoefficientK = new System.Windows.Forms.Label();
            this.numRadialTransformCoefficientK = new Cognex.VisionPro.CalibFix.CogNonlinearTransformEditV2.CogNumericTextBox();
            this.lblPlanarPerspectiveTransformCoefficientYC = new System.Windows.Forms.Label();
            this.numPlanarPerspectiveTransformCoefficientYC = new Cognex.VisionPro.CalibFix.CogNonlinearTransformEditV2.CogNumericTextBox();
            this.lblPlanarPerspectiveTransformCoefficientXC = new System.Windows.Forms.Label();
            this.numPlanarPerspectiveTransformCoefficientXC = new Cognex.VisionPro.CalibFix.CogNonlinearTransformEditV2.CogNumericTextBox();
            this.lblPlanarPerspectiveTransformCoefficientYY = new System.Windows.Forms.Label();
            this.numPlanarPerspectiveTransformCoefficientYY = new Cognex.VisionPro.CalibFix.CogNonlinearTransformEditV2.CogNumericTextBox();
            this.lblPlanarPerspectiveTransformCoefficientYX = new System.Windows.Forms.Label();
            this.numPlanarPerspectiveTransformCoefficientYX = new Cognex.VisionPro.CalibFix.CogNonlinearTransformEditV2.CogNumericTextBox();
            this.lblPlanarPerspectiveTransformCoefficientXY = new System.Windows.Forms.Label();
            this.numPlanarPerspectiveTransformCoefficientXY = new Cognex.VisionPro.CalibFix.CogNonlinearTransformEditV2.CogNumericTextBox();
            this.lblPlanarPerspectiveTransformCoefficientXX = new System.Windows.Forms.Label();
            this.numPlanarPerspectiveTransformCoefficientXX = new Cognex.VisionPro.CalibFix.CogNonlinearTransformEditV2.CogNumericTextBox();
            this.lblLinearTransformSkew = new System.Windows.Forms.Label();
            this.numLinearTransformSkew = new Cognex.VisionPro.CalibFix.CogNonlinearTransformEditV2.CogNumericTextBox();
            this.lblLinearTransformScaling = new System.Windows.Forms.Label();
            this.numLinearTransformScaling = new Cognex.VisionPro.CalibFix.CogNonlinearTransformEditV2.CogNumericTextBox();
            this.lblLinearTransformAspect = new System.Windows.Forms.Label();
            this.numLinearTransformAspect = new Cognex.VisionPro.CalibFix.CogNonlinearTransformEditV2.CogNumericTextBox();
            this.lblLinearTransformTranslationY = new System.Windows.Forms.Label();
            this.numLinearTransformTranslationY = new Cognex.VisionPro.CalibFix.CogNonlinearTransformEditV2.CogNumericTextBox();
            this.lblLinearTransformTranslationX = new System.Windows.Forms.Label();
            this.numLinearTransformTranslationX = new Cognex.VisionPro.CalibFix.CogNonlinearTransformEditV2.CogNumericTextBox();
            this.lblLinearTransformRotation = new System.Windows.Forms.Label();
            this.numLinearTransformRotation = new Cognex.VisionPro.CalibFix.CogNonlinearTransformEditV2.CogNumericTextBox();
            this.lblPlanarPerspectiveTransformCoefficientDY = new System.Windows.Forms.Label();
            this.numPlanarPerspectiveTransformCoefficientDY = new Cognex.VisionPro.CalibFix.CogNonlinearTransformEditV2.CogNumericTextBox();
            this.lblPlanarPerspectiveTransformCoefficientDX = new System.Windows.Forms.Label();
            this.numPlanarPerspectiveTransformCoefficientDX = new Cognex.VisionPro.CalibFix.CogNonlinearTransformEditV2.CogNumericTextBox();
            this.lblRadialTransformCoefficient = new System.Windows.Forms.Label();
            this.lblLinearTransformCoefficients = new System.Windows.Forms.Label();
            this.lblPlanarPerspectiveTransformCoefficients = new System.Windows.Forms.Label();
            this.mSelectedTransformPropertyProvider = new Cognex.VisionPro.CogToolPropertyProvider();
            this.btnLinearTransformRotation = new Cognex.VisionPro.Implementation.CogDegRadButton();
            this.btnLinearTransformSkew = new Cognex.VisionPro.Implementation.CogDegRadButton();
            this.SuspendLayout();
            // 
            // lblTransform
            // 
            this.lblTransform.Location = new System.Drawing.Point(0, 0);
            this.lblTransform.Name = "lblTransform";
            this.lblTransform.Size = new System.Drawing.Size(275, 13);
            this.lblTransform.TabIndex = 0;
            this.lblTransform.Text = "~Transform:";
            // 
            // cboTransform
            // 
            this.cboTransform.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTransform.FormattingEnabled = true;
            this.cboTransform.Location = new System.Drawing.Point(0, 14);
            this.cboTransform.Name = "cboTransform";
            this.cboTransform.Size = new System.Drawing.Size(273, 21);
            this.cboTransform.TabIndex = 0;
            // 
            // lblRadialTransformCoefficientK
            // 
            this.lblRadialTransformCoefficientK.AutoSize = true;
            this.lblRadialTransformCoefficientK.Location = new System.Drawing.Point(228, 64);
            this.lblRadialTransformCoefficientK.Name = "lblRadialTransformCoefficientK";
            this.lblRadialTransformCoefficientK.Size = new System.Drawing.Size(77, 13);
            this.lblRadialTransformCoefficientK.TabIndex = 0;
            this.lblRadialTransformCoefficientK.Text = "~Coefficient K:";
            // 
            // numRadialTransformCoefficientK
            // 
            this.numRadialTransformCoefficientK.Location = new System.Drawing.Point(334, 64);
            this.numRadialTransformCoefficientK.Name = "numRadialTransformCoefficientK";
            this.mSelectedTransformPropertyProvider.SetPath(this.numRadialTransformCoefficientK, "RadialK");
            this.numRadialTransformCoefficientK.ReadOnly = true;
            this.numRadialTransformCoefficientK.Size = new System.Drawing.Size(80, 20);
            this.numRadialTransformCoefficientK.TabIndex = 0;
            // 
            // lblPlanarPerspectiveTransformCoefficientYC
            // 
            this.lblPlanarPerspectiveTransformCoefficientYC.AutoSize = true;
            this.lblPlanarPerspectiveTransformCoefficientYC.Location = new System.Drawing.Point(8, 168);
            this.lblPlanarPerspectiveTransformCoefficientYC.Name = "lblPlanarPerspectiveTransformCoefficientYC";
            this.lblPlanarPerspectiveTransformCoefficientYC.Size = new System.Drawing.Size(84, 13);
            this.lblPlanarPerspectiveTransformCoefficientYC.TabIndex = 0;
            this.lblPlanarPerspectiveTransformCoefficientYC.Text = "~Coefficient YC:";
            // 
            // numPlanarPerspectiveTransformCoefficientYC
            // 
            this.numPlanarPerspectiveTransformCoefficientYC.Location = new System.Drawing.Point(119, 168);
            this.numPlanarPerspectiveTransformCoefficientYC.Name = "numPlanarPerspectiveTransformCoefficientYC";
            this.mSelectedTransformPropertyProvider.SetPath(this.numPlanarPerspectiveTransformCoefficientYC, "PerspectiveYC");
            this.numPlanarPerspectiveTransformCoefficientYC.ReadOnly = true;
            this.numPlanarPerspectiveTransformCoefficientYC.Size = new System.Drawing.Size(80, 20);
            this.numPlanarPerspectiveTransformCoefficientYC.TabIndex = 0;
            // 
            // lblPlanarPerspectiveTransformCoefficientXC
            // 
            this.lblPlanarPerspectiveTransformCoefficientXC.AutoSize = true;
            this.lblPlanarPerspectiveTransformCoefficientXC.Location = new System.Drawing.Point(8, 104);
            this.lblPlanarPerspectiveTransformCoefficientXC.Name = "lblPlanarPerspectiveTransformCoefficientXC";
            this.lblPlanarPerspectiveTransformCoefficientXC.Size = new System.Drawing.Size(84, 13);
            this.lblPlanarPerspectiveTransformCoefficientXC.TabIndex = 0;
            this.lblPlanarPerspectiveTransformCoefficientXC.Text = "~Coefficient XC:";
            // 
            // numPlanarPerspectiveTransformCoefficientXC
            // 
            this.numPlanarPerspectiveTransformCoefficientXC.Location = new System.Drawing.Point(119, 104);
            this.numPlanarPerspectiveTransformCoefficientXC.Name = "numPlanarPerspectiveTransformCoefficientXC";
            this.mSelectedTransformPropertyProvider.SetPath(this.numPlanarPerspectiveTransformCoefficientXC, "PerspectiveXC");
            this.numPlanarPerspectiveTransformCoefficientXC.ReadOnly = true;
            this.numPlanarPerspectiveTransformCoefficientXC.Size = new System.Drawing.Size(80, 20);
            this.numPlanarPerspectiveTransformCoefficientXC.TabIndex = 0;
            // 
            // lblPlanarPerspectiveTransformCoefficientYY
            // 
            this.lblPlanarPerspectiveTransformCoefficientYY.AutoSize = true;
            this.lblPlanarPerspectiveTransformCoefficientYY.Location = new System.Drawing.Point(8, 148);
            this.lblPlanarPerspectiveTransformCoefficientYY.Name = "lblPlanarPerspectiveTransformCoefficientYY";
            this.lblPlanarPerspectiveTransformCoefficientYY.Size = new System.Drawing.Size(84, 13);
            this.lblPlanarPerspectiveTransformCoefficientYY.TabIndex = 0;
            this.lblPlanarPerspectiveTransformCoefficientYY.Text = "~Coefficient YY:";
            // 
            // numPlanarPerspectiveTransformCoefficientYY
            // 
            this.numPlanarPerspectiveTransformCoefficientYY.Location = new System.Drawing.Point(119, 148);
            this.numPlanarPerspectiveTransformCoefficientYY.Name = "numPlanarPerspectiveTransformCoefficientYY";
            this.mSelectedTransformPropertyProvider.SetPath(this.numPlanarPerspectiveTransformCoefficientYY, "PerspectiveYY");
            this.numPlanarPerspectiveTransformCoefficientYY.ReadOnly = true;
            this.numPlanarPerspectiveTransformCoefficientYY.Size = new System.Drawing.Size(80, 20);
            this.numPlanarPerspectiveTransformCoefficientYY.TabIndex = 0;
            // 
            // lblPlanarPerspectiveTransformCoefficientYX
            // 
            this.lblPlanarPerspectiveTransformCoefficientYX.AutoSize = true;
            this.lblPlanarPerspectiveTransformCoefficientYX.Location = new System.Drawing.Point(8, 128);
            this.lblPlanarPerspectiveTransformCoefficientYX.Name = "lblPlanarPerspectiveTransformCoefficientYX";
            this.lblPlanarPerspectiveTransformCoefficientYX.Size = new System.Drawing.Size(84, 13);
            this.lblPlanarPerspectiveTransformCoefficientYX.TabIndex = 0;
            this.lblPlanarPerspectiveTransformCoefficientYX.Text = "~Coefficient YX:";
            // 
            // numPlanarPerspectiveTransformCoefficientYX
            // 
            this.numPlanarPerspectiveTransformCoefficientYX.Location = new System.Drawing.Point(119, 128);
            this.numPlanarPerspectiveTransformCoefficientYX.Name = "numPlanarPerspectiveTransformCoefficientYX";
            this.mSelectedTransformPropertyProvider.SetPath(this.numPlanarPerspectiveTransformCoefficientYX, "PerspectiveYX");
            this.numPlanarPerspectiveTransformCoefficientYX.ReadOnly = true;
            this.numPlanarPerspectiveTransformCoefficientYX.Size = new System.Drawing.Size(80, 20);
            this.numPlanarPerspectiveTransformCoefficientYX.TabIndex = 0;
            // 
            // lblPlanarPerspectiveTransformCoefficientXY
            // 
            this.lblPlanarPerspectiveTransformCoefficientXY.AutoSize = true;
            this.lblPlanarPerspectiveTransformCoefficientXY.Location = new System.Drawing.Point(8, 84);
            this.lblPlanarPerspectiveTransformCoefficientXY.Name = "lblPlanarPerspectiveTransformCoefficientXY";
            this.lblPlanarPerspectiveTransformCoefficientXY.Size = new System.Drawing.Size(84, 13);
            this.lblPlanarPerspectiveTransformCoefficientXY.TabIndex = 0;
            this.lblPlanarPerspectiveTransformCoefficientXY.Text = "~Coefficient XY:";
            // 
            // numPlanarPerspectiveTransformCoefficientXY
            // 
            this.numPlanarPerspectiveTransformCoefficientXY.Location = new System.Drawing.Point(119, 84);
            this.numPlanarPerspectiveTransformCoefficientXY.Name = "numPlanarPerspectiveTransformCoefficientXY";
            this.mSelectedTransformPropertyProvider.SetPath(this.numPlanarPerspectiveTransformCoefficientXY, "PerspectiveXY");
            this.numPlanarPerspectiveTransformCoefficientXY.ReadOnly = true;
            this.numPlanarPerspectiveTransformCoefficientXY.Size = new System.Drawing.Size(80, 20);
            this.numPlanarPerspectiveTransformCoefficientXY.TabIndex = 0;
            // 
            // lblPlanarPerspectiveTransformCoefficientXX
            // 
            this.lblPlanarPerspectiveTransformCoefficientXX.AutoSize = true;
            this.lblPlanarPerspectiveTransformCoefficientXX.Location = new System.Drawing.Point(8, 64);
            this.lblPlanarPerspectiveTransformCoefficientXX.Name = "lblPlanarPerspectiveTransformCoefficientXX";
            this.lblPlanarPerspectiveTransformCoefficientXX.Size = new System.Drawing.Size(84, 13);
            this.lblPlanarPerspectiveTransformCoefficientXX.TabIndex = 0;
            this.lblPlanarPerspectiveTransformCoefficientXX.Text = "~Coefficient XX:";
            // 
            // numPlanarPerspectiveTransformCoefficientXX
            // 
            this.numPlanarPerspectiveTransformCoefficientXX.Location = new System.Drawing.Point(119, 64);
            this.numPlanarPerspectiveTransformCoefficientXX.Name = "numPlanarPerspectiveTransformCoefficientXX";
            this.mSelectedTransformPropertyProvider.SetPath(this.numPlanarPerspectiveTransformCoefficientXX, "PerspectiveXX");
            this.numPlanarPerspectiveTransformCoefficientXX.ReadOnly = true;
            this.numPlanarPerspectiveTransformCoefficientXX.Size = new System.Drawing.Size(80, 20);
            this.numPlanarPerspectiveTransformCoefficientXX.TabIndex = 0;
            // 
            // lblLinearTransformSkew
            // 
            this.lblLinearTransformSkew.AutoSize = true;
            this.lblLinearTransformSkew.Location = new System.Drawing.Point(228, 212);
            this.lblLinearTransformSkew.Name = "lblLinearTransformSkew";
            this.lblLinearTransformSkew.Size = new System.Drawing.Size(44, 13);
            this.lblLinearTransformSkew.TabIndex = 0;
            this.lblLinearTransformSkew.Text = "~Skew:";
            // 
            // numLinearTransformSkew
            // 
            this.numLinearTransformSkew.Location = new System.Drawing.Point(334, 212);
            this.numLinearTransformSkew.Name = "numLinearTransformSkew";
            this.mSelectedTransformPropertyProvider.SetPath(this.numLinearTransformSkew, "Skew");
            this.numLinearTransformSkew.ReadOnly = true;
            this.numLinearTransformSkew.Size = new System.Drawing.Size(80, 20);
            this.numLinearTransformSkew.TabIndex = 0;
            // 
            // lblLinearTransformScaling
            // 
            this.lblLinearTransformScaling.AutoSize = true;
            this.lblLinearTransformScaling.Location = new System.Drawing.Point(228, 148);
            this.lblLinearTransformScaling.Name = "lblLinearTransformScaling";
            this.lblLinearTransformScaling.Size = new System.Drawing.Size(52, 13);
            this.lblLinearTransformScaling.TabIndex = 0;
            this.lblLinearTransformScaling.Text = "~Scaling:";
            // 
            // numLinearTransformScaling
            // 
            this.numLinearTransformScaling.Location = new System.Drawing.Point(334, 148);
            this.numLinearTransformScaling.Name = "numLinearTransformScaling";
            this.mSelectedTransformPropertyProvider.SetPath(this.numLinearTransformScaling, "Scaling");
            this.numLinearTransformScaling.ReadOnly = true;
            this.numLinearTransformScaling.Size = new System.Drawing.Size(80, 20);
            this.numLinearTransformScaling.TabIndex = 0;
            // 
            // lblLinearTransformAspect
            // 
            this.lblLinearTransformAspect.AutoSize = true;
            this.lblLinearTransformAspect.Location = new System.Drawing.Point(228, 168);
            this.lblLinearTransformAspect.Name = "lblLinearTransformAspect";
            this.lblLinearTransformAspect.Size = new System.Drawing.Size(78, 13);
            this.lblLinearTransformAspect.TabIndex = 0;
            this.lblLinearTransformAspect.Text = "~Aspect (Y/X):";
            // 
            // numLinearTransformAspect
            // 
            this.numLinearTransformAspect.Location = new System.Drawing.Point(334, 168);
            this.numLinearTransformAspect.Name = "numLinearTransformAspect";
            this.mSelectedTransformPropertyProvider.SetPath(this.numLinearTransformAspect, "Aspect");
            this.numLinearTransformAspect.ReadOnly = true;
            this.numLinearTransformAspect.Size = new System.Drawing.Size(80, 20);
            this.numLinearTransformAspect.TabIndex = 0;
            // 
            // lblLinearTransformTranslationY
            // 
            this.lblLinearTransformTranslationY.AutoSize = true;
            this.lblLinearTransformTranslationY.Location = new System.Drawing.Point(228, 124);
            this.lblLinearTransformTranslationY.Name = "lblLinearTransformTranslationY";
            this.lblLinearTransformTranslationY.Size = new System.Drawing.Size(79, 13);
            this.lblLinearTransformTranslationY.TabIndex = 0;
            this.lblLinearTransformTranslationY.Text = "~Translation Y:";
            // 
            // numLinearTransformTranslationY
            // 
            this.numLinearTransformTranslationY.Location = new System.Drawing.Point(334, 124);
            this.numLinearTransformTranslationY.Name = "numLinearTransformTranslationY";
            this.mSelectedTransformPropertyProvider.SetPath(this.numLinearTransformTranslationY, "TranslationY");
            this.numLinearTransformTranslationY.ReadOnly = true;
            this.numLinearTransformTranslationY.Size = new System.Drawing.Size(80, 20);
            this.numLinearTransformTranslationY.TabIndex = 0;
            // 
            // lblLinearTransformTranslationX
            // 
            this.lblLinearTransformTranslationX.AutoSize = true;
            this.lblLinearTransformTranslationX.Location = new System.Drawing.Point(228, 104);
            this.lblLinearTransformTranslationX.Name = "lblLinearTransformTranslationX";
            this.lblLinearTransformTranslationX.Size = new System.Drawing.Size(79, 13);
            this.lblLinearTransformTranslationX.TabIndex = 0;
            this.lblLinearTransformTranslationX.Text = "~Translation X:";
            // 
            // numLinearTransformTranslationX
            // 
            this.numLinearTransformTranslationX.Location = new System.Drawing.Point(334, 104);
            this.numLinearTransformTranslationX.Name = "numLinearTransformTranslationX";
            this.mSelectedTransformPropertyProvider.SetPath(this.numLinearTransformTranslationX, "TranslationX");
            this.numLinearTransformTranslationX.ReadOnly = true;
            this.numLinearTransformTranslationX.Size = new System.Drawing.Size(80, 20);
            this.numLinearTransformTranslationX.TabIndex = 0;
            // 
            // lblLinearTransformRotation
            // 
            this.lblLinearTransformRotation.AutoSize = true;
            this.lblLinearTransformRotation.Location = new System.Drawing.Point(228, 192);
            this.lblLinearTransformRotation.Name = "lblLinearTransformRotation";
            this.lblLinearTransformRotation.Size = new System.Drawing.Size(57, 13);
            this.lblLinearTransformRotation.TabIndex = 0;
            this.lblLinearTransformRotation.Text = "~Rotation:";
            // 
            // numLinearTransformRotation
            // 
            this.numLinearTransformRotation.Location = new System.Drawing.Point(334, 192);
            this.numLinearTransformRotation.Name = "numLinearTransformRotation";
            this.mSelectedTransformPropertyProvider.SetPath(this.numLinearTransformRotation, "Rotation");
            this.numLinearTransformRotation.ReadOnly = true;
            this.numLinearTransformRotation.Size = new System.Drawing.Size(80, 20);
            this.numLinearTransformRotation.TabIndex = 0;
            // 
            // lblPlanarPerspectiveTransformCoefficientDY
            // 
            this.lblPlanarPerspectiveTransformCoefficientDY.AutoSize = true;
            this.lblPlanarPerspectiveTransformCoefficientDY.Location = new System.Drawing.Point(8, 212);
            this.lblPlanarPerspectiveTransformCoefficientDY.Name = "lblPlanarPerspectiveTransformCoefficientDY";
            this.lblPlanarPerspectiveTransformCoefficientDY.Size = new System.Drawing.Size(85, 13);
            this.lblPlanarPerspectiveTransformCoefficientDY.TabIndex = 0;
            this.lblPlanarPerspectiveTransformCoefficientDY.Text = "~Coefficient DY:";
            // 
            // numPlanarPerspectiveTransformCoefficientDY
            // 
            this.numPlanarPerspectiveTransformCoefficientDY.Location = new System.Drawing.Point(119, 212);
            this.numPlanarPerspectiveTransformCoefficientDY.Name = "numPlanarPerspectiveTransformCoefficientDY";
            this.mSelectedTransformPropertyProvider.SetPath(this.numPlanarPerspectiveTransformCoefficientDY, "PerspectiveDY");
            this.numPlanarPerspectiveTransformCoefficientDY.ReadOnly = true;
            this.numPlanarPerspectiveTransformCoefficientDY.Size = new System.Drawing.Size(80, 20);
            this.numPlanarPerspectiveTransformCoefficientDY.TabIndex = 0;
            // 
            // lblPlanarPerspectiveTransformCoefficientDX
            // 
            this.lblPlanarPerspectiveTransformCoefficientDX.AutoSize = true;
            this.lblPlanarPerspectiveTransformCoefficientDX.Location = new System.Drawing.Point(8, 192);
            this.lblPlanarPerspectiveTransformCoefficientDX.Name = "lblPlanarPerspectiveTransformCoefficientDX";
            this.lblPlanarPerspectiveTransformCoefficientDX.Size = new System.Drawing.Size(85, 13);
            this.lblPlanarPerspectiveTransformCoefficientDX.TabIndex = 0;
            this.lblPlanarPerspectiveTransformCoefficientDX.Text = "~Coefficient DX:";
            // 
            // numPlanarPerspectiveTransformCoefficientDX
            // 
            this.numPlanarPerspectiveTransformCoefficientDX.Location = new System.Drawing.Point(119, 192);
            this.numPlanarPerspectiveTransformCoefficientDX.Name = "numPlanarPerspectiveTransformCoefficientDX";
            this.mSelectedTransformPropertyProvider.SetPath(this.numPlanarPerspectiveTransformCoefficientDX, "PerspectiveDX");
            this.numPlanarPerspectiveTransformCoefficientDX.ReadOnly = true;
            this.numPlanarPerspectiveTransformCoefficientDX.Size = new System.Drawing.Size(80, 20);
            this.numPlanarPerspectiveTransformCoefficientDX.TabIndex = 0;
            // 
            // lblRadialTransformCoefficient
            // 
            this.lblRadialTransformCoefficient.Location = new System.Drawing.Point(220, 48);
            this.lblRadialTransformCoefficient.Name = "lblRadialTransformCoefficient";
            this.lblRadialTransformCoefficient.Size = new System.Drawing.Size(200, 13);
            this.lblRadialTransformCoefficient.TabIndex = 0;
            this.lblRadialTransformCoefficient.Text = "~Radial Transform:";
            // 
            // lblLinearTransformCoefficients
            // 
            this.lblLinearTransformCoefficients.Location = new System.Drawing.Point(220, 88);
            this.lblLinearTransformCoefficients.Name = "lblLinearTransformCoefficients";
            this.lblLinearTransformCoefficients.Size = new System.Drawing.Size(200, 13);
            this.lblLinearTransformCoefficients.TabIndex = 0;
            this.lblLinearTransformCoefficients.Text = "~Linear Transform:";
            // 
            // lblPlanarPerspectiveTransformCoefficients
            // 
            this.lblPlanarPerspectiveTransformCoefficients.Location = new System.Drawing.Point(0, 48);
            this.lblPlanarPerspectiveTransformCoefficients.Name = "lblPlanarPerspectiveTransformCoefficients";
            this.lblPlanarPerspectiveTransformCoefficients.Size = new System.Drawing.Size(200, 13);
            this.lblPlanarPerspectiveTransformCoefficients.TabIndex = 0;
            this.lblPlanarPerspectiveTransformCoefficients.Text = "~Planar Perspective Transform:";
            // 
            // mSelectedTransformPropertyProvider
            // 
            this.mSelectedTransformPropertyProvider.DelegateQueue = ((System.Collections.Queue)(resources.GetObject("mSelectedTransformPropertyProvider.DelegateQueue")));
            this.mSelectedTransformPropertyProvider.ElectricProvider = null;
            this.mSelectedTransformPropertyProvider.EnableDelegateQueuing = false;
            this.mSelectedTransformPropertyProvider.ErrorProvider = null;
            this.mSelectedTransformPropertyProvider.ExecuteElectricDelegate = null;
            this.mSelectedTransformPropertyProvider.Subject = null;
            this.mSelectedTransformPropertyProvider.SubjectInUse = false;
            // 
            // btnLinearTransformRotation
            // 
            this.btnLinearTransformRotation.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnLinearTransformRotation.Location = new System.Drawing.Point(414, 192);
            this.btnLinearTransformRotation.Name = "btnLinearTransformRotation";
            this.btnLinearTransformRotation.Size = new System.Drawing.Size(28, 20);
            this.btnLinearTransformRotation.TabIndex = 1;
            this.btnLinearTransformRotation.UseVisualStyleBackColor = true;
            // 
            // btnLinearTransformSkew
            // 
            this.btnLinearTransformSkew.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnLinearTransformSkew.Location = new System.Drawing.Point(414, 212);
            this.btnLinearTransformSkew.Name = "btnLinearTransformSkew";
            this.btnLinearTransformSkew.Size = new System.Drawing.Size(28, 20);
            this.btnLinearTransformSkew.TabIndex = 2;
            this.btnLinearTransformSkew.UseVisualStyleBackColor = true;
            // 
            // CogNonlinearTransformEditV2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnLinearTransformSkew);
            this.Controls.Add(this.btnLinearTransformRotation);
            this.Controls.Add(this.lblPlanarPerspectiveTransformCoefficients);
            this.Controls.Add(this.lblLinearTransformCoefficients);
            this.Controls.Add(this.lblRadialTransformCoefficient);
            this.Controls.Add(this.lblPlanarPerspectiveTransformCoefficientDX);
            this.Controls.Add(this.numPlanarPerspectiveTransformCoefficientDX);
            this.Controls.Add(this.lblPlanarPerspectiveTransformCoefficientDY);
            this.Controls.Add(this.numPlanarPerspectiveTransformCoefficientDY);
            this.Controls.Add(this.lblLinearTransformRotation);
            this.Controls.Add(this.numLinearTransformRotation);
            this.Controls.Add(this.lblLinearTransformTranslationX);
            this.Controls.Add(this.numLinearTransformTranslationX);
            this.Controls.Add(this.lblLinearTransformTranslationY);
            this.Controls.Add(this.numLinearTransformTranslationY);
            this.Controls.Add(this.lblLinearTransformAspect);
            this.Controls.Add(this.numLinearTransformAspect);
            this.Controls.Add(this.lblLinearTransformScaling);
            this.Controls.Add(this.numLinearTransformScaling);
            this.Controls.Add(this.lblLinearTransformSkew);
            this.Controls.Add(this.numLinearTransformSkew);
            this.Controls.Add(this.lblPlanarPerspectiveTransformCoefficientXX);
            this.Controls.Add(this.numPlanarPerspectiveTransformCoefficientXX);
            this.Controls.Add(this.lblPlanarPerspectiveTransformCoefficientXY);
            this.Controls.Add(this.numPlanarPerspectiveTransformCoefficientXY);
            this.Controls.Add(this.lblPlanarPerspectiveTransformCoefficientYX);
            this.Controls.Add(this.numPlanarPerspectiveTransformCoefficientYX);
            this.Controls.Add(this.lblPlanarPerspectiveTransformCoefficientYY);
            this.Controls.Add(this.numPlanarPerspectiveTransformCoefficientYY);
            this.Controls.Add(this.lblPlanarPerspectiveTransformCoefficientXC);
            this.Controls.Add(this.numPlanarPerspectiveTransformCoefficientXC);
            this.Controls.Add(this.lblPlanarPerspectiveTransformCoefficientYC);
            this.Controls.Add(this.numPlanarPerspectiveTransformCoefficientYC);
            this.Controls.Add(this.lblRadialTransformCoefficientK);
            this.Controls.Add(this.numRadialTransformCoefficientK);
            this.Controls.Add(this.lblTransform);
            this.Controls.Add(this.cboTransform);
            this.Name = "CogNonlinearTransformEditV2";
            this.Size = new System.Drawing.Size(447, 232);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblPlanarPerspectiveTransformCoefficients;
        private System.Windows.Forms.Label lblLinearTransformCoefficients;
        private System.Windows.Forms.Label lblRadialTransformCoefficient;
        private System.Windows.Forms.Label lblRadialTransformCoefficientK;
        private CogNonlinearTransformEditV2.CogNumericTextBox numRadialTransformCoefficientK;
        private System.Windows.Forms.Label lblPlanarPerspectiveTransformCoefficientYC;
        private CogNonlinearTransformEditV2.CogNumericTextBox numPlanarPerspectiveTransformCoefficientYC;
        private System.Windows.Forms.Label lblPlanarPerspectiveTransformCoefficientXC;
        private CogNonlinearTransformEditV2.CogNumericTextBox numPlanarPerspectiveTransformCoefficientXC;
        private System.Windows.Forms.Label lblPlanarPerspectiveTransformCoefficientYY;
        private CogNonlinearTransformEditV2.CogNumericTextBox numPlanarPerspectiveTransformCoefficientYY;
        private System.Windows.Forms.Label lblPlanarPerspectiveTransformCoefficientYX;
        private CogNonlinearTransformEditV2.CogNumericTextBox numPlanarPerspectiveTransformCoefficientYX;
        private System.Windows.Forms.Label lblPlanarPerspectiveTransformCoefficientXY;
        private CogNonlinearTransformEditV2.CogNumericTextBox numPlanarPerspectiveTransformCoefficientXY;
        private System.Windows.Forms.Label lblPlanarPerspectiveTransformCoefficientXX;
        private CogNonlinearTransformEditV2.CogNumericTextBox numPlanarPerspectiveTransformCoefficientXX;
        private System.Windows.Forms.Label lblLinearTransformSkew;
        private CogNonlinearTransformEditV2.CogNumericTextBox numLinearTransformSkew;
        private System.Windows.Forms.Label lblLinearTransformScaling;
        private CogNonlinearTransformEditV2.CogNumericTextBox numLinearTransformScaling;
        private System.Windows.Forms.Label lblLinearTransformAspect;
        private CogNonlinearTransformEditV2.CogNumericTextBox numLinearTransformAspect;
        private System.Windows.Forms.Label lblLinearTransformTranslationY;
        private CogNonlinearTransformEditV2.CogNumericTextBox numLinearTransformTranslationY;
        private System.Windows.Forms.Label lblLinearTransformTranslationX;
        private CogNonlinearTransformEditV2.CogNumericTextBox numLinearTransformTranslationX;
        private System.Windows.Forms.Label lblLinearTransformRotation;
        private CogNonlinearTransformEditV2.CogNumericTextBox numLinearTransformRotation;
        private System.Windows.Forms.Label lblPlanarPerspectiveTransformCoefficientDY;
        private CogNonlinearTransformEditV2.CogNumericTextBox numPlanarPerspectiveTransformCoefficientDY;
        private System.Windows.Forms.Label lblPlanarPerspectiveTransformCoefficientDX;
        private CogNonlinearTransformEditV2.CogNumericTextBox numPlanarPerspectiveTransformCoefficientDX;
        private System.Windows.Forms.ComboBox cboTransform;
        private System.Windows.Forms.Label lblTransform;
        private Cognex.VisionPro.CogToolPropertyProvider mSelectedTransformPropertyProvider;
        private Cognex.VisionPro.Implementation.CogDegRadButton btnLinearTransformRotation;
        private Cognex.VisionPro.Implementation.CogDegRadButton btnLinearTransformSkew;


    }
}
