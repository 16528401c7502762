using Cognex.VisionProUI.Controls.Properties;
using System.Windows;

namespace Cognex.VisionProUI.Controls
{
    partial class EllipseEdit
    {
        // Required designer variable.
        private System.ComponentModel.IContainer components = null;

        private Cognex.VisionProUI.Controls.Implementation.NumericUpDown numRotation;
        private Cognex.VisionProUI.Controls.Implementation.NumericUpDown numRadiusY;
        private Cognex.VisionProUI.Controls.Implementation.NumericUpDown numRadiusX;
        private Cognex.VisionProUI.Controls.Implementation.NumericUpDown numCoordinateY;
        private Cognex.VisionProUI.Controls.Implementation.NumericUpDown numCoordinateX;
        private System.Windows.Forms.Label lblRotation;
        private System.Windows.Forms.Label lblRadiusY;
        private System.Windows.Forms.Label lblRadiusX;
        private System.Windows.Forms.Label lblCoordinateY;
        private System.Windows.Forms.Label lblCoordinateX;
        private SelectedSpaceNameEdit ctrlSelectedSpaceNameEdit;
        private System.Windows.Forms.TableLayoutPanel tlpEllipseEdit;
        private Cognex.VisionProUI.Controls.Implementation.DegRadButton btnDegree;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            this.numRotation = new Cognex.VisionProUI.Controls.Implementation.NumericUpDown();
            this.numRadiusY = new Cognex.VisionProUI.Controls.Implementation.NumericUpDown();
            this.numRadiusX = new Cognex.VisionProUI.Controls.Implementation.NumericUpDown();
            this.numCoordinateY = new Cognex.VisionProUI.Controls.Implementation.NumericUpDown();
            this.numCoordinateX = new Cognex.VisionProUI.Controls.Implementation.NumericUpDown();
            this.lblRotation = new System.Windows.Forms.Label();
            this.lblRadiusY = new System.Windows.Forms.Label();
            this.lblRadiusX = new System.Windows.Forms.Label();
            this.lblCoordinateY = new System.Windows.Forms.Label();
            this.lblCoordinateX = new System.Windows.Forms.Label();
            this.ctrlSelectedSpaceNameEdit = new Cognex.VisionProUI.Controls.SelectedSpaceNameEdit();
            this.btnDegree = new Cognex.VisionProUI.Controls.Implementation.DegRadButton();
            this.tlpEllipseEdit = new System.Windows.Forms.TableLayoutPanel();
            this.tlpEllipseEdit.SuspendLayout();
            this.SuspendLayout();
            // 
            // BtnFitInImage
            // 
            this.BtnFitInImage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.MElectricProvider.SetElectric(this.BtnFitInImage, true);
            this.BtnFitInImage.Location = new System.Drawing.Point(77, 102);
            this.BtnFitInImage.MaximumSize = new System.Drawing.Size(95, 21);
            this.BtnFitInImage.Size = new System.Drawing.Size(95, 21);
            this.BtnFitInImage.TabIndex = 11;
            // 
            // numRotation
            // 
            this.numRotation.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.MElectricProvider.SetElectric(this.numRotation, true);
            this.numRotation.HideSpinnersWhenReadOnly = true;
            this.numRotation.Location = new System.Drawing.Point(77, 80);
            this.numRotation.Margin = new System.Windows.Forms.Padding(0);
            this.numRotation.Name = "numRotation";
            this.mPropertyProvider.SetPath(this.numRotation, "Rotation");
            this.numRotation.Size = new System.Drawing.Size(100, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numRotation, SubjectInUseModeConstants.Queue);
            this.numRotation.TabIndex = 9;
            // 
            // numRadiusY
            // 
            this.numRadiusY.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.MElectricProvider.SetElectric(this.numRadiusY, true);
            this.numRadiusY.HideSpinnersWhenReadOnly = true;
            this.numRadiusY.Location = new System.Drawing.Point(77, 60);
            this.numRadiusY.Margin = new System.Windows.Forms.Padding(0);
            this.numRadiusY.Minimum = ((double)(0));
            this.numRadiusY.MinimumInclusive = false;
            this.numRadiusY.Name = "numRadiusY";
            this.mPropertyProvider.SetPath(this.numRadiusY, "RadiusY");
            this.numRadiusY.Size = new System.Drawing.Size(100, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numRadiusY, SubjectInUseModeConstants.Queue);
            this.numRadiusY.TabIndex = 7;
            this.numRadiusY.Value = ((double)(50));
            // 
            // numRadiusX
            // 
            this.numRadiusX.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.MElectricProvider.SetElectric(this.numRadiusX, true);
            this.numRadiusX.HideSpinnersWhenReadOnly = true;
            this.numRadiusX.Location = new System.Drawing.Point(77, 40);
            this.numRadiusX.Margin = new System.Windows.Forms.Padding(0);
            this.numRadiusX.Minimum = ((double)(0));
            this.numRadiusX.MinimumInclusive = false;
            this.numRadiusX.Name = "numRadiusX";
            this.mPropertyProvider.SetPath(this.numRadiusX, "RadiusX");
            this.numRadiusX.Size = new System.Drawing.Size(100, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numRadiusX, SubjectInUseModeConstants.Queue);
            this.numRadiusX.TabIndex = 5;
            this.numRadiusX.Value = ((double)(50));
            // 
            // numCoordinateY
            // 
            this.numCoordinateY.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.MElectricProvider.SetElectric(this.numCoordinateY, true);
            this.numCoordinateY.HideSpinnersWhenReadOnly = true;
            this.numCoordinateY.Location = new System.Drawing.Point(77, 20);
            this.numCoordinateY.Margin = new System.Windows.Forms.Padding(0);
            this.numCoordinateY.Name = "numCoordinateY";
            this.mPropertyProvider.SetPath(this.numCoordinateY, "CenterY");
            this.numCoordinateY.Size = new System.Drawing.Size(100, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numCoordinateY, SubjectInUseModeConstants.Queue);
            this.numCoordinateY.TabIndex = 3;
            this.numCoordinateY.Value = ((double)(70));
            // 
            // numCoordinateX
            // 
            this.numCoordinateX.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.MElectricProvider.SetElectric(this.numCoordinateX, true);
            this.numCoordinateX.HideSpinnersWhenReadOnly = true;
            this.numCoordinateX.Location = new System.Drawing.Point(77, 0);
            this.numCoordinateX.Margin = new System.Windows.Forms.Padding(0);
            this.numCoordinateX.Name = "numCoordinateX";
            this.mPropertyProvider.SetPath(this.numCoordinateX, "CenterX");
            this.numCoordinateX.Size = new System.Drawing.Size(100, 20);
            this.mPropertyProvider.SetSubjectInUseMode(this.numCoordinateX, SubjectInUseModeConstants.Queue);
            this.numCoordinateX.TabIndex = 1;
            this.numCoordinateX.Value = ((double)(70));
            // 
            // lblRotation
            // 
            this.lblRotation.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblRotation.AutoSize = true;
            this.lblRotation.Location = new System.Drawing.Point(5, 83);
            this.lblRotation.Margin = new System.Windows.Forms.Padding(5, 0, 3, 0);
            this.lblRotation.Name = "lblRotation";
            this.lblRotation.Size = new System.Drawing.Size(57, 13);
            this.lblRotation.TabIndex = 8;
            this.lblRotation.Text = "~Rotation:";
            this.lblRotation.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblRadiusY
            // 
            this.lblRadiusY.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblRadiusY.AutoSize = true;
            this.lblRadiusY.Location = new System.Drawing.Point(5, 63);
            this.lblRadiusY.Margin = new System.Windows.Forms.Padding(5, 0, 3, 0);
            this.lblRadiusY.Name = "lblRadiusY";
            this.lblRadiusY.Size = new System.Drawing.Size(60, 13);
            this.lblRadiusY.TabIndex = 6;
            this.lblRadiusY.Text = "~Radius Y:";
            this.lblRadiusY.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblRadiusX
            // 
            this.lblRadiusX.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblRadiusX.AutoSize = true;
            this.lblRadiusX.Location = new System.Drawing.Point(5, 43);
            this.lblRadiusX.Margin = new System.Windows.Forms.Padding(5, 0, 3, 0);
            this.lblRadiusX.Name = "lblRadiusX";
            this.lblRadiusX.Size = new System.Drawing.Size(60, 13);
            this.lblRadiusX.TabIndex = 4;
            this.lblRadiusX.Text = "~Radius X:";
            this.lblRadiusX.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblCoordinateY
            // 
            this.lblCoordinateY.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblCoordinateY.AutoSize = true;
            this.lblCoordinateY.Location = new System.Drawing.Point(5, 23);
            this.lblCoordinateY.Margin = new System.Windows.Forms.Padding(5, 0, 3, 0);
            this.lblCoordinateY.Name = "lblCoordinateY";
            this.lblCoordinateY.Size = new System.Drawing.Size(58, 13);
            this.lblCoordinateY.TabIndex = 2;
            this.lblCoordinateY.Text = "~Center Y:";
            this.lblCoordinateY.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblCoordinateX
            // 
            this.lblCoordinateX.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblCoordinateX.AutoSize = true;
            this.lblCoordinateX.Location = new System.Drawing.Point(5, 3);
            this.lblCoordinateX.Margin = new System.Windows.Forms.Padding(5, 0, 3, 0);
            this.lblCoordinateX.Name = "lblCoordinateX";
            this.lblCoordinateX.Size = new System.Drawing.Size(58, 13);
            this.lblCoordinateX.TabIndex = 0;
            this.lblCoordinateX.Text = "~Center X:";
            this.lblCoordinateX.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ctrlSelectedSpaceNameEdit
            //
            this.ctrlSelectedSpaceNameEdit.Location = new System.Drawing.Point(0, 0);
            this.ctrlSelectedSpaceNameEdit.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.ctrlSelectedSpaceNameEdit.Name = "ctrlSelectedSpaceNameEdit";
            this.ctrlSelectedSpaceNameEdit.ReadOnly = false;
            this.ctrlSelectedSpaceNameEdit.Size = new System.Drawing.Size(212, 34);
            this.ctrlSelectedSpaceNameEdit.TabIndex = 0;
            // 
            // btnDegree
            // 
            this.btnDegree.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnDegree.Location = new System.Drawing.Point(179, 80);
            this.btnDegree.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.btnDegree.Name = "btnDegree";
            this.btnDegree.Size = new System.Drawing.Size(28, 20);
            this.btnDegree.TabIndex = 10;
            this.btnDegree.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnDegree.UseCompatibleTextRendering = true;
            this.btnDegree.UseVisualStyleBackColor = true;
            // 
            // tlpEllipseEdit
            //
            this.tlpEllipseEdit.ColumnCount = 3;
            this.tlpEllipseEdit.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 82F));
            this.tlpEllipseEdit.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 95F));
            this.tlpEllipseEdit.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tlpEllipseEdit.Controls.Add(this.btnDegree, 2, 4);
            this.tlpEllipseEdit.Controls.Add(this.lblRotation, 0, 4);
            this.tlpEllipseEdit.Controls.Add(this.lblRadiusY, 0, 3);
            this.tlpEllipseEdit.Controls.Add(this.lblRadiusX, 0, 2);
            this.tlpEllipseEdit.Controls.Add(this.lblCoordinateY, 0, 1);
            this.tlpEllipseEdit.Controls.Add(this.numCoordinateX, 1, 0);
            this.tlpEllipseEdit.Controls.Add(this.lblCoordinateX, 0, 0);
            this.tlpEllipseEdit.Controls.Add(this.numCoordinateY, 1, 1);
            this.tlpEllipseEdit.Controls.Add(this.numRotation, 1, 4);
            this.tlpEllipseEdit.Controls.Add(this.numRadiusY, 1, 3);
            this.tlpEllipseEdit.Controls.Add(this.numRadiusX, 1, 2);
            this.tlpEllipseEdit.Controls.Add(this.BtnFitInImage, 1, 5);
            this.tlpEllipseEdit.Location = new System.Drawing.Point(0, 34);
            this.tlpEllipseEdit.Margin = new System.Windows.Forms.Padding(0);
            this.tlpEllipseEdit.Name = "tlpEllipseEdit";
            this.tlpEllipseEdit.RowCount = 6;
            this.tlpEllipseEdit.RowStyles.Add (new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpEllipseEdit.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpEllipseEdit.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpEllipseEdit.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpEllipseEdit.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpEllipseEdit.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));

            this.tlpEllipseEdit.Size = new System.Drawing.Size(212, 123);
            this.tlpEllipseEdit.TabIndex = 1;
            this.tlpEllipseEdit.Controls.SetChildIndex(this.BtnFitInImage, 0);
            this.tlpEllipseEdit.Controls.SetChildIndex(this.numRadiusX, 0);
            this.tlpEllipseEdit.Controls.SetChildIndex(this.numRadiusY, 0);
            this.tlpEllipseEdit.Controls.SetChildIndex(this.numRotation, 0);
            this.tlpEllipseEdit.Controls.SetChildIndex(this.numCoordinateY, 0);
            this.tlpEllipseEdit.Controls.SetChildIndex(this.lblCoordinateX, 0);
            this.tlpEllipseEdit.Controls.SetChildIndex(this.numCoordinateX, 0);
            this.tlpEllipseEdit.Controls.SetChildIndex(this.lblCoordinateY, 0);
            this.tlpEllipseEdit.Controls.SetChildIndex(this.lblRadiusX, 0);
            this.tlpEllipseEdit.Controls.SetChildIndex(this.lblRadiusY, 0);
            this.tlpEllipseEdit.Controls.SetChildIndex(this.lblRotation, 0);
            this.tlpEllipseEdit.Controls.SetChildIndex(this.btnDegree, 0);
            // 
            // EllipseEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tlpEllipseEdit);
            this.Controls.Add(this.ctrlSelectedSpaceNameEdit);
            this.Name = "EllipseEdit";
            this.Size = new System.Drawing.Size(215, 157);
            this.tlpEllipseEdit.ResumeLayout(false);
            this.tlpEllipseEdit.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
