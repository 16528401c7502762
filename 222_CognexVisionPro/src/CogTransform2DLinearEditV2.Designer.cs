using System.ComponentModel;
using System.Windows.Forms;
using Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro
{
    using System.Windows.Forms;

    public partial class CogTransform2DLinearEditV2 : CogEditControlBaseV2
    {
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private IContainer components = null;

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            pnlTranslationX = new Panel();
            numTranslationX = new CogNumericUpDown();
            lblTranslationX = new Label();
            pnlTranslationY = new Panel();
            numTranslationY = new CogNumericUpDown();
            lblTranslationY = new Label();
            pnlScaling = new Panel();
            numScaling = new CogNumericUpDown();
            lblScaling = new Label();
            pnlAspectRatio = new Panel();
            pnlYX = new TableLayoutPanel();
            lblYX = new Label();
            numAspectRatio = new CogNumericUpDown();
            lblAspectRatio = new Label();
            pnlRotation = new Panel();
            btnRotationDegRad = new CogDegRadButton();
            numRotation = new CogNumericUpDown();
            lblRotation = new Label();
            pnlSkew = new Panel();
            btnSkewDegRad = new CogDegRadButton();
            numSkew = new CogNumericUpDown();
            lblSkew = new Label();
            pnlTranslationX.SuspendLayout();
            pnlTranslationY.SuspendLayout();
            pnlScaling.SuspendLayout();
            pnlAspectRatio.SuspendLayout();
            pnlYX.SuspendLayout();
            pnlRotation.SuspendLayout();
            pnlSkew.SuspendLayout();
            SuspendLayout();

            // pnlTranslationX

            pnlTranslationX.AutoSize = true;
            pnlTranslationX.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            pnlTranslationX.Controls.Add(numTranslationX);
            pnlTranslationX.Controls.Add(lblTranslationX);
            pnlTranslationX.Dock = DockStyle.Top;
            pnlTranslationX.Location = new System.Drawing.Point(0, 0);
            pnlTranslationX.Margin = new Padding(0);
            pnlTranslationX.MinimumSize = new System.Drawing.Size(0, 21);
            pnlTranslationX.Name = "pnlTranslationX";
            pnlTranslationX.Size = new System.Drawing.Size(256, 21);
            pnlTranslationX.TabIndex = 32;

            // numTranslationX

            numTranslationX.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
            mElectricProvider.SetElectric(numTranslationX, true);
            numTranslationX.HideSpinnersWhenReadOnly = true;
            numTranslationX.Location = new System.Drawing.Point(113, 1);
            numTranslationX.Margin = new Padding(0);
            numTranslationX.Name = "numTranslationX";
            mPropertyProvider.SetPath(numTranslationX, "TranslationX");
            numTranslationX.Size = new System.Drawing.Size(109, 20);
            mPropertyProvider.SetSubjectInUseMode(numTranslationX, CogSubjectInUseModeConstants.Queue);
            numTranslationX.TabIndex = 27;

            // lblTranslationX

            lblTranslationX.AutoSize = true;
            lblTranslationX.Location = new System.Drawing.Point(2, 4);
            lblTranslationX.Margin = new Padding(3);
            lblTranslationX.Name = "lblTranslationX";
            lblTranslationX.Size = new System.Drawing.Size(79, 13);
            lblTranslationX.TabIndex = 25;
            lblTranslationX.Text = "~Translation X:";

            // pnlTranslationY

            pnlTranslationY.AutoSize = true;
            pnlTranslationY.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            pnlTranslationY.Controls.Add(numTranslationY);
            pnlTranslationY.Controls.Add(lblTranslationY);
            pnlTranslationY.Dock = DockStyle.Top;
            pnlTranslationY.Location = new System.Drawing.Point(0, 21);
            pnlTranslationY.Margin = new Padding(0);
            pnlTranslationY.MinimumSize = new System.Drawing.Size(0, 21);
            pnlTranslationY.Name = "pnlTranslationY";
            pnlTranslationY.Size = new System.Drawing.Size(256, 21);
            pnlTranslationY.TabIndex = 33;

            // numTranslationY

            numTranslationY.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
            mElectricProvider.SetElectric(numTranslationY, true);
            numTranslationY.HideSpinnersWhenReadOnly = true;
            numTranslationY.Location = new System.Drawing.Point(113, 1);
            numTranslationY.Margin = new Padding(0);
            numTranslationY.Name = "numTranslationY";
            mPropertyProvider.SetPath(numTranslationY, "TranslationY");
            numTranslationY.Size = new System.Drawing.Size(109, 20);
            mPropertyProvider.SetSubjectInUseMode(numTranslationY, CogSubjectInUseModeConstants.Queue);
            numTranslationY.TabIndex = 28;

            // lblTranslationY

            lblTranslationY.AutoSize = true;
            lblTranslationY.Location = new System.Drawing.Point(2, 4);
            lblTranslationY.Margin = new Padding(3);
            lblTranslationY.Name = "lblTranslationY";
            lblTranslationY.Size = new System.Drawing.Size(79, 13);
            lblTranslationY.TabIndex = 26;
            lblTranslationY.Text = "~Translation Y:";

            // pnlScaling

            pnlScaling.AutoSize = true;
            pnlScaling.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            pnlScaling.Controls.Add(numScaling);
            pnlScaling.Controls.Add(lblScaling);
            pnlScaling.Dock = DockStyle.Top;
            pnlScaling.Location = new System.Drawing.Point(0, 42);
            pnlScaling.Margin = new Padding(0);
            pnlScaling.MinimumSize = new System.Drawing.Size(0, 21);
            pnlScaling.Name = "pnlScaling";
            pnlScaling.Size = new System.Drawing.Size(256, 21);
            pnlScaling.TabIndex = 34;

            // numScaling

            numScaling.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
            mElectricProvider.SetElectric(numScaling, true);
            numScaling.HideSpinnersWhenReadOnly = true;
            numScaling.Increment = 0.1;
            numScaling.Location = new System.Drawing.Point(113, 1);
            numScaling.Margin = new Padding(0);
            numScaling.Name = "numScaling";
            mPropertyProvider.SetPath(numScaling, "Scaling");
            numScaling.Size = new System.Drawing.Size(109, 20);
            mPropertyProvider.SetSubjectInUseMode(numScaling, CogSubjectInUseModeConstants.Queue);
            numScaling.TabIndex = 29;

            // lblScaling

            lblScaling.AutoSize = true;
            lblScaling.Location = new System.Drawing.Point(2, 4);
            lblScaling.Margin = new Padding(3);
            lblScaling.Name = "lblScaling";
            lblScaling.Size = new System.Drawing.Size(52, 13);
            lblScaling.TabIndex = 27;
            lblScaling.Text = "~Scaling:";

            // pnlAspectRatio

            pnlAspectRatio.AutoSize = true;
            pnlAspectRatio.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            pnlAspectRatio.Controls.Add(pnlYX);
            pnlAspectRatio.Controls.Add(numAspectRatio);
            pnlAspectRatio.Controls.Add(lblAspectRatio);
            pnlAspectRatio.Dock = DockStyle.Top;
            pnlAspectRatio.Location = new System.Drawing.Point(0, 63);
            pnlAspectRatio.Margin = new Padding(0);
            pnlAspectRatio.MinimumSize = new System.Drawing.Size(0, 21);
            pnlAspectRatio.Name = "pnlAspectRatio";
            pnlAspectRatio.Size = new System.Drawing.Size(256, 21);
            pnlAspectRatio.TabIndex = 35;

            // pnlYX

            pnlYX.ColumnCount = 1;
            pnlYX.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            pnlYX.Controls.Add(lblYX, 0, 1);
            pnlYX.Dock = DockStyle.Right;
            pnlYX.Location = new System.Drawing.Point(222, 0);
            pnlYX.Margin = new Padding(0);
            pnlYX.Name = "pnlYX";
            pnlYX.RowCount = 3;
            pnlYX.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            pnlYX.RowStyles.Add(new RowStyle());
            pnlYX.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            pnlYX.Size = new System.Drawing.Size(34, 21);
            pnlYX.TabIndex = 37;

            // lblYX

            lblYX.AutoSize = true;
            lblYX.Dock = DockStyle.Left;
            lblYX.Location = new System.Drawing.Point(1, 4);
            lblYX.Margin = new Padding(1, 0, 0, 0);
            lblYX.Name = "lblYX";
            lblYX.Size = new System.Drawing.Size(33, 13);
            lblYX.TabIndex = 35;
            lblYX.Text = "~Y/X";
            lblYX.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            // numAspectRatio

            numAspectRatio.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
            mElectricProvider.SetElectric(numAspectRatio, true);
            numAspectRatio.HideSpinnersWhenReadOnly = true;
            numAspectRatio.Increment = 0.1;
            numAspectRatio.Location = new System.Drawing.Point(113, 1);
            numAspectRatio.Margin = new Padding(0);
            numAspectRatio.Name = "numAspectRatio";
            mPropertyProvider.SetPath(numAspectRatio, "Aspect");
            numAspectRatio.Size = new System.Drawing.Size(109, 20);
            mPropertyProvider.SetSubjectInUseMode(numAspectRatio, CogSubjectInUseModeConstants.Queue);
            numAspectRatio.TabIndex = 36;

            // lblAspectRatio

            lblAspectRatio.AutoSize = true;
            lblAspectRatio.Location = new System.Drawing.Point(2, 4);
            lblAspectRatio.Margin = new Padding(3);
            lblAspectRatio.Name = "lblAspectRatio";
            lblAspectRatio.Size = new System.Drawing.Size(73, 13);
            lblAspectRatio.TabIndex = 33;
            lblAspectRatio.Text = "~Aspect ratio:";

            // pnlRotation

            pnlRotation.AutoSize = true;
            pnlRotation.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            pnlRotation.Controls.Add(btnRotationDegRad);
            pnlRotation.Controls.Add(numRotation);
            pnlRotation.Controls.Add(lblRotation);
            pnlRotation.Dock = DockStyle.Top;
            pnlRotation.Location = new System.Drawing.Point(0, 84);
            pnlRotation.Margin = new Padding(0);
            pnlRotation.MinimumSize = new System.Drawing.Size(0, 21);
            pnlRotation.Name = "pnlRotation";
            pnlRotation.Size = new System.Drawing.Size(256, 21);
            pnlRotation.TabIndex = 36;

            // btnRotationDegRad

            btnRotationDegRad.Dock = DockStyle.Right;
            btnRotationDegRad.FlatStyle = FlatStyle.System;
            btnRotationDegRad.Location = new System.Drawing.Point(223, 0);
            btnRotationDegRad.Margin = new Padding(0);
            btnRotationDegRad.MaximumSize = new System.Drawing.Size(0, 21);
            btnRotationDegRad.MinimumSize = new System.Drawing.Size(33, 0);
            btnRotationDegRad.Name = "btnRotationDegRad";
            btnRotationDegRad.Size = new System.Drawing.Size(33, 21);
            btnRotationDegRad.TabIndex = 35;
            btnRotationDegRad.UseVisualStyleBackColor = true;

            // numRotation

            numRotation.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
            mElectricProvider.SetElectric(numRotation, true);
            numRotation.HideSpinnersWhenReadOnly = true;
            numRotation.Location = new System.Drawing.Point(113, 1);
            numRotation.Margin = new Padding(0);
            numRotation.Name = "numRotation";
            mPropertyProvider.SetPath(numRotation, "Rotation");
            numRotation.Size = new System.Drawing.Size(109, 20);
            mPropertyProvider.SetSubjectInUseMode(numRotation, CogSubjectInUseModeConstants.Queue);
            numRotation.TabIndex = 34;

            // lblRotation

            lblRotation.AutoSize = true;
            lblRotation.Location = new System.Drawing.Point(2, 4);
            lblRotation.Margin = new Padding(3);
            lblRotation.Name = "lblRotation";
            lblRotation.Size = new System.Drawing.Size(57, 13);
            lblRotation.TabIndex = 31;
            lblRotation.Text = "~Rotation:";

            // pnlSkew

            pnlSkew.AutoSize = true;
            pnlSkew.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            pnlSkew.Controls.Add(btnSkewDegRad);
            pnlSkew.Controls.Add(numSkew);
            pnlSkew.Controls.Add(lblSkew);
            pnlSkew.Dock = DockStyle.Top;
            pnlSkew.Location = new System.Drawing.Point(0, 105);
            pnlSkew.Margin = new Padding(0);
            pnlSkew.MinimumSize = new System.Drawing.Size(0, 21);
            pnlSkew.Name = "pnlSkew";
            pnlSkew.Size = new System.Drawing.Size(256, 21);
            pnlSkew.TabIndex = 37;

            // btnSkewDegRad

            btnSkewDegRad.Dock = DockStyle.Right;
            btnSkewDegRad.FlatStyle = FlatStyle.System;
            btnSkewDegRad.Location = new System.Drawing.Point(223, 0);
            btnSkewDegRad.Margin = new Padding(0);
            btnSkewDegRad.MaximumSize = new System.Drawing.Size(0, 21);
            btnSkewDegRad.MinimumSize = new System.Drawing.Size(33, 0);
            btnSkewDegRad.Name = "btnSkewDegRad";
            btnSkewDegRad.Size = new System.Drawing.Size(33, 21);
            btnSkewDegRad.TabIndex = 36;
            btnSkewDegRad.UseVisualStyleBackColor = true;

            // numSkew

            numSkew.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
            mElectricProvider.SetElectric(numSkew, true);
            numSkew.HideSpinnersWhenReadOnly = true;
            numSkew.Location = new System.Drawing.Point(113, 1);
            numSkew.Margin = new Padding(0);
            numSkew.Name = "numSkew";
            mPropertyProvider.SetPath(numSkew, "Skew");
            numSkew.Size = new System.Drawing.Size(109, 20);
            mPropertyProvider.SetSubjectInUseMode(numSkew, CogSubjectInUseModeConstants.Queue);
            numSkew.TabIndex = 35;

            // lblSkew
            lblSkew.AutoSize = true;
            lblSkew.Location = new System.Drawing.Point(2, 4);
            lblSkew.Margin = new Padding(3);
            lblSkew.Name = "lblSkew";
            lblSkew.Size = new System.Drawing.Size(44, 13);
            lblSkew.TabIndex = 32;
            lblSkew.Text = "~Skew:";

            // CogTransform2DLinearEditV2
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(pnlSkew);
            Controls.Add(pnlRotation);
            Controls.Add(pnlAspectRatio);
            Controls.Add(pnlScaling);
            Controls.Add(pnlTranslationY);
            Controls.Add(pnlTranslationX);
            Name = "CogTransform2DLinearEditV2";
            Size = new System.Drawing.Size(256, 233);
            pnlTranslationX.ResumeLayout(false);
            pnlTranslationX.PerformLayout();
            pnlTranslationY.ResumeLayout(false);
            pnlTranslationY.PerformLayout();
            pnlScaling.ResumeLayout(false);
            pnlScaling.PerformLayout();
            pnlAspectRatio.ResumeLayout(false);
            pnlAspectRatio.PerformLayout();
            pnlYX.ResumeLayout(false);
            pnlYX.PerformLayout();
            pnlRotation.ResumeLayout(false);
            pnlRotation.PerformLayout();
            pnlSkew.ResumeLayout(false);
            pnlSkew.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        #region designer controls
        private Panel pnlTranslationX;
        private Label lblTranslationX;
        private Panel pnlTranslationY;
        private Label lblTranslationY;
        private Panel pnlScaling;
        private Label lblScaling;
        private Panel pnlAspectRatio;
        private Label lblAspectRatio;
        private Panel pnlRotation;
        private Label lblRotation;
        private Panel pnlSkew;
        private Label lblSkew;
        private CogNumericUpDown numTranslationX;
        private CogNumericUpDown numTranslationY;
        private CogNumericUpDown numScaling;
        private CogNumericUpDown numAspectRatio;
        private CogNumericUpDown numRotation;
        private CogNumericUpDown numSkew;
        private TableLayoutPanel pnlYX;
        private Label lblYX;
        private CogDegRadButton btnRotationDegRad;
        private CogDegRadButton btnSkewDegRad;
        #endregion
    }
}
