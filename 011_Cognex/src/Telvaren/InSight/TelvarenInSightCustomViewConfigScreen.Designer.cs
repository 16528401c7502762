#region

using System.ComponentModel;
using System.Drawing;
using Cognex.Telvaren.Controls;
using Cognex.Telvaren.Drawing;

#endregion

namespace Cognex.Telvaren.InSight
{
    internal partial class TelvarenInSightCustomViewConfigScreen
    {
        #region Fields

        private IContainer components;
        private TelvarenLabel lblTitle;
        private TelvarenButton btnOk;
        private TelvarenButton btnCancel;
        private TelvarenGroupBox grpCustomView;
        private TelvarenGroupBox grpCustomViewInner;
        private TelvarenButton btnReduceCellWidth;
        private TelvarenButton btnEnlargeCellWidth;
        private TelvarenLabel lblCellWidth;
        private TelvarenButton btnReduceCellHeight;
        private TelvarenButton btnEnlargeCellHeight;
        private TelvarenLabel lblCellHeight;
        private TelvarenButton btnShrinkTable;
        private TelvarenButton btnEnlargeTable;
        private TelvarenLabel lblTableScale;
        private TelvarenLabel lblSampleCell;
        private TelvarenEditNumberControl nedTableScale;
        private TelvarenEditNumberControl nedCellWidth;
        private TelvarenEditNumberControl nedCellHeight;
        private TelvarenLabel lblPosition;
        private TelvarenEditOptionListControl optPosition;

        #endregion

        #region Methods

        /// <summary>
        /// Cleans up any resources being used.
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

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(TelvarenInSightCustomViewConfigScreen));
            lblTitle = new TelvarenLabel();
            btnOk = new TelvarenButton();
            btnCancel = new TelvarenButton();
            grpCustomView = new TelvarenGroupBox();
            grpCustomViewInner = new TelvarenGroupBox();
            optPosition = new TelvarenEditOptionListControl();
            lblPosition = new TelvarenLabel();
            nedCellWidth = new TelvarenEditNumberControl();
            nedCellHeight = new TelvarenEditNumberControl();
            nedTableScale = new TelvarenEditNumberControl();
            btnReduceCellWidth = new TelvarenButton();
            btnEnlargeCellWidth = new TelvarenButton();
            lblCellWidth = new TelvarenLabel();
            btnReduceCellHeight = new TelvarenButton();
            btnEnlargeCellHeight = new TelvarenButton();
            lblCellHeight = new TelvarenLabel();
            btnShrinkTable = new TelvarenButton();
            btnEnlargeTable = new TelvarenButton();
            lblTableScale = new TelvarenLabel();
            lblSampleCell = new TelvarenLabel();
            grpCustomView.SuspendLayout();
            grpCustomViewInner.SuspendLayout();
            SuspendLayout();
            resources.ApplyResources(lblTitle, "lblTitle");
            lblTitle.BackColor = Color.Transparent;
            lblTitle.BackgroundImage = Resources.DiamondPlateDark;
            lblTitle.Border.Shape = TelvarenBorderShape.RoundedRectangle;
            lblTitle.Border.Size = 0;
            lblTitle.TelvarenImage = null;
            lblTitle.ForeColor = Color.LightGoldenrodYellow;
            lblTitle.Image = null;
            lblTitle.ImageAlign = TelvarenAlignment.MiddleRight;
            lblTitle.Name = "lblTitle";
            lblTitle.TextAlign = TelvarenAlignment.MiddleCenter;
            resources.ApplyResources(btnOk, "btnOk");
            btnOk.BackColor = Color.FromArgb(90, 98, 119);
            btnOk.TelvarenDisabledImage = null;
            btnOk.DisabledForeColor = Color.Gray;
            btnOk.DisabledImage = null;
            btnOk.ForeColor = Color.LightGoldenrodYellow;
            btnOk.Image = Resources.CheckMark;
            btnOk.ImageAlign = TelvarenAlignment.MiddleRight;
            btnOk.LatchColor = Color.FromArgb(0, 128, 0);
            btnOk.Latched = false;
            btnOk.Name = "btnOk";
            btnOk.Pushed = false;
            btnOk.PushedBackgroundImage = null;
            btnOk.TextAlign = TelvarenAlignment.MiddleLeft;
            btnOk.TextDecoration.DropShadow = true;
            btnOk.Click += btnOk_Click;
            resources.ApplyResources(btnCancel, "btnCancel");
            btnCancel.BackColor = Color.FromArgb(90, 98, 119);
            btnCancel.TelvarenDisabledImage = null;
            btnCancel.DisabledForeColor = Color.Gray;
            btnCancel.DisabledImage = null;
            btnCancel.ForeColor = Color.LightGoldenrodYellow;
            btnCancel.Image = Resources.XMark;
            btnCancel.ImageAlign = TelvarenAlignment.MiddleRight;
            btnCancel.LatchColor = Color.FromArgb(0, 128, 0);
            btnCancel.Latched = false;
            btnCancel.Name = "btnCancel";
            btnCancel.Pushed = false;
            btnCancel.PushedBackgroundImage = null;
            btnCancel.TextAlign = TelvarenAlignment.MiddleLeft;
            btnCancel.TextDecoration.DropShadow = true;
            btnCancel.Click += btnCancel_Click;
            resources.ApplyResources(grpCustomView, "grpCustomView");
            grpCustomView.BackColor = Color.Gray;
            grpCustomView.Border.Margin = 0;
            grpCustomView.Controls.Add(grpCustomViewInner);
            grpCustomView.ForeColor = Color.FromArgb(45, 49, 60);
            grpCustomView.ImageAlign = TelvarenAlignment.MiddleRight;
            grpCustomView.Name = "grpCustomView";
            grpCustomView.TextAlign = TelvarenAlignment.TopLeft;
            grpCustomView.TextDecoration.GlowColor = Color.FromArgb(238, 232, 170);
            grpCustomView.Resize += AlignSampleCell;
            resources.ApplyResources(grpCustomViewInner, "grpCustomViewInner");
            grpCustomViewInner.BackColor = Color.FromArgb(64, 64, 64);
            grpCustomViewInner.Border.IndentSize = 0;
            grpCustomViewInner.Border.Margin = 0;
            grpCustomViewInner.Controls.Add(optPosition);
            grpCustomViewInner.Controls.Add(lblPosition);
            grpCustomViewInner.Controls.Add(nedCellWidth);
            grpCustomViewInner.Controls.Add(nedCellHeight);
            grpCustomViewInner.Controls.Add(nedTableScale);
            grpCustomViewInner.Controls.Add(btnReduceCellWidth);
            grpCustomViewInner.Controls.Add(btnEnlargeCellWidth);
            grpCustomViewInner.Controls.Add(lblCellWidth);
            grpCustomViewInner.Controls.Add(btnReduceCellHeight);
            grpCustomViewInner.Controls.Add(btnEnlargeCellHeight);
            grpCustomViewInner.Controls.Add(lblCellHeight);
            grpCustomViewInner.Controls.Add(btnShrinkTable);
            grpCustomViewInner.Controls.Add(btnEnlargeTable);
            grpCustomViewInner.Controls.Add(lblTableScale);
            grpCustomViewInner.ForeColor = Color.LightGoldenrodYellow;
            grpCustomViewInner.ImageAlign = TelvarenAlignment.MiddleRight;
            grpCustomViewInner.Name = "grpCustomViewInner";
            grpCustomViewInner.TextAlign = TelvarenAlignment.TopLeft;
            resources.ApplyResources(optPosition, "optPosition");
            optPosition.BackColor = Color.FromArgb(90, 98, 119);
            optPosition.ForeColor = Color.LightGoldenrodYellow;
            optPosition.Icon = null;
            optPosition.ImageAlign = TelvarenAlignment.MiddleRight;
            optPosition.Name = "optPosition";
            optPosition.Options = new[]
                {
                    ""
                };
            optPosition.TextAlign = TelvarenAlignment.MiddleCenter;
            optPosition.TextDecoration.DropShadow = true;
            optPosition.Value = 0;
            optPosition.ValueEdited += optPosition_ValueEdited;
            lblPosition.BackColor = Color.Transparent;
            lblPosition.Border.Effect = TelvarenBorderEffect.Flat;
            lblPosition.Border.IndentSize = 0;
            lblPosition.Border.Margin = 0;
            lblPosition.Border.Shape = TelvarenBorderShape.Rectangle;
            lblPosition.Border.Size = 0;
            lblPosition.TelvarenImage = null;
            resources.ApplyResources(lblPosition, "lblPosition");
            lblPosition.ForeColor = Color.FromArgb(253, 253, 207);
            lblPosition.Image = null;
            lblPosition.ImageAlign = TelvarenAlignment.MiddleRight;
            lblPosition.Name = "lblPosition";
            lblPosition.TextAlign = TelvarenAlignment.MiddleLeft;
            resources.ApplyResources(nedCellWidth, "nedCellWidth");
            nedCellWidth.BackColor = Color.LightGray;
            nedCellWidth.DecimalPlaces = 0;
            nedCellWidth.ForeColor = Color.Black;
            nedCellWidth.Icon = null;
            nedCellWidth.ImageAlign = TelvarenAlignment.MiddleRight;
            nedCellWidth.MaximumValue = 1000D;
            nedCellWidth.MinimumValue = 25D;
            nedCellWidth.Name = "nedCellWidth";
            nedCellWidth.StepSize = 1D;
            nedCellWidth.TextAlign = TelvarenAlignment.MiddleCenter;
            nedCellWidth.TextDecoration.DropShadow = true;
            nedCellWidth.Value = 100D;
            nedCellWidth.ValueEdited += ned_ScaleEdited;
            resources.ApplyResources(nedCellHeight, "nedCellHeight");
            nedCellHeight.BackColor = Color.LightGray;
            nedCellHeight.DecimalPlaces = 0;
            nedCellHeight.ForeColor = Color.Black;
            nedCellHeight.Icon = null;
            nedCellHeight.ImageAlign = TelvarenAlignment.MiddleRight;
            nedCellHeight.MaximumValue = 1000D;
            nedCellHeight.MinimumValue = 25D;
            nedCellHeight.Name = "nedCellHeight";
            nedCellHeight.StepSize = 1D;
            nedCellHeight.TextAlign = TelvarenAlignment.MiddleCenter;
            nedCellHeight.TextDecoration.DropShadow = true;
            nedCellHeight.Value = 100D;
            nedCellHeight.ValueEdited += ned_ScaleEdited;
            resources.ApplyResources(nedTableScale, "nedTableScale");
            nedTableScale.BackColor = Color.LightGray;
            nedTableScale.DecimalPlaces = 0;
            nedTableScale.ForeColor = Color.Black;
            nedTableScale.Icon = null;
            nedTableScale.ImageAlign = TelvarenAlignment.MiddleRight;
            nedTableScale.MaximumValue = 1000D;
            nedTableScale.MinimumValue = 25D;
            nedTableScale.Name = "nedTableScale";
            nedTableScale.StepSize = 1D;
            nedTableScale.TextAlign = TelvarenAlignment.MiddleCenter;
            nedTableScale.TextDecoration.DropShadow = true;
            nedTableScale.Value = 100D;
            nedTableScale.ValueEdited += ned_ScaleEdited;
            resources.ApplyResources(btnReduceCellWidth, "btnReduceCellWidth");
            btnReduceCellWidth.BackColor = Color.FromArgb(90, 98, 119);
            btnReduceCellWidth.TelvarenDisabledImage = null;
            btnReduceCellWidth.DisabledForeColor = Color.Gray;
            btnReduceCellWidth.DisabledImage = null;
            btnReduceCellWidth.Image = Resources.arrowDown;
            btnReduceCellWidth.ImageAlign = TelvarenAlignment.MiddleCenter;
            btnReduceCellWidth.LatchColor = Color.FromArgb(0, 128, 0);
            btnReduceCellWidth.Latched = false;
            btnReduceCellWidth.Name = "btnReduceCellWidth";
            btnReduceCellWidth.Pushed = false;
            btnReduceCellWidth.PushedBackgroundImage = null;
            btnReduceCellWidth.TextAlign = TelvarenAlignment.MiddleCenter;
            btnReduceCellWidth.TextDecoration.DropShadow = true;
            btnReduceCellWidth.Click += btnReduceCellWidth_Click;
            resources.ApplyResources(btnEnlargeCellWidth, "btnEnlargeCellWidth");
            btnEnlargeCellWidth.BackColor = Color.FromArgb(90, 98, 119);
            btnEnlargeCellWidth.TelvarenDisabledImage = null;
            btnEnlargeCellWidth.DisabledForeColor = Color.Gray;
            btnEnlargeCellWidth.DisabledImage = null;
            btnEnlargeCellWidth.Image = Resources.arrowUp;
            btnEnlargeCellWidth.ImageAlign = TelvarenAlignment.MiddleCenter;
            btnEnlargeCellWidth.LatchColor = Color.FromArgb(0, 128, 0);
            btnEnlargeCellWidth.Latched = false;
            btnEnlargeCellWidth.Name = "btnEnlargeCellWidth";
            btnEnlargeCellWidth.Pushed = false;
            btnEnlargeCellWidth.PushedBackgroundImage = null;
            btnEnlargeCellWidth.TextAlign = TelvarenAlignment.MiddleCenter;
            btnEnlargeCellWidth.TextDecoration.DropShadow = true;
            btnEnlargeCellWidth.Click += btnEnlargeCellWidth_Click;
            lblCellWidth.BackColor = Color.Transparent;
            lblCellWidth.Border.Effect = TelvarenBorderEffect.Flat;
            lblCellWidth.Border.IndentSize = 0;
            lblCellWidth.Border.Margin = 0;
            lblCellWidth.Border.Shape = TelvarenBorderShape.Rectangle;
            lblCellWidth.Border.Size = 0;
            lblCellWidth.TelvarenImage = null;
            resources.ApplyResources(lblCellWidth, "lblCellWidth");
            lblCellWidth.ForeColor = Color.FromArgb(253, 253, 207);
            lblCellWidth.Image = null;
            lblCellWidth.ImageAlign = TelvarenAlignment.MiddleRight;
            lblCellWidth.Name = "lblCellWidth";
            lblCellWidth.TextAlign = TelvarenAlignment.MiddleLeft;
            resources.ApplyResources(btnReduceCellHeight, "btnReduceCellHeight");
            btnReduceCellHeight.BackColor = Color.FromArgb(90, 98, 119);
            btnReduceCellHeight.TelvarenDisabledImage = null;
            btnReduceCellHeight.DisabledForeColor = Color.Gray;
            btnReduceCellHeight.DisabledImage = null;
            btnReduceCellHeight.Image = Resources.arrowDown;
            btnReduceCellHeight.ImageAlign = TelvarenAlignment.MiddleCenter;
            btnReduceCellHeight.LatchColor = Color.FromArgb(0, 128, 0);
            btnReduceCellHeight.Latched = false;
            btnReduceCellHeight.Name = "btnReduceCellHeight";
            btnReduceCellHeight.Pushed = false;
            btnReduceCellHeight.PushedBackgroundImage = null;
            btnReduceCellHeight.TextAlign = TelvarenAlignment.MiddleCenter;
            btnReduceCellHeight.TextDecoration.DropShadow = true;
            btnReduceCellHeight.Click += btnReduceCellHeight_Click;
            resources.ApplyResources(btnEnlargeCellHeight, "btnEnlargeCellHeight");
            btnEnlargeCellHeight.BackColor = Color.FromArgb(90, 98, 119);
            btnEnlargeCellHeight.TelvarenDisabledImage = null;
            btnEnlargeCellHeight.DisabledForeColor = Color.Gray;
            btnEnlargeCellHeight.DisabledImage = null;
            btnEnlargeCellHeight.Image = Resources.arrowUp;
            btnEnlargeCellHeight.ImageAlign = TelvarenAlignment.MiddleCenter;
            btnEnlargeCellHeight.LatchColor = Color.FromArgb(0, 128, 0);
            btnEnlargeCellHeight.Latched = false;
            btnEnlargeCellHeight.Name = "btnEnlargeCellHeight";
            btnEnlargeCellHeight.Pushed = false;
            btnEnlargeCellHeight.PushedBackgroundImage = null;
            btnEnlargeCellHeight.TextAlign = TelvarenAlignment.MiddleCenter;
            btnEnlargeCellHeight.TextDecoration.DropShadow = true;
            btnEnlargeCellHeight.Click += btnEnlargeCellHeight_Click;
            lblCellHeight.BackColor = Color.Transparent;
            lblCellHeight.Border.Effect = TelvarenBorderEffect.Flat;
            lblCellHeight.Border.IndentSize = 0;
            lblCellHeight.Border.Margin = 0;
            lblCellHeight.Border.Shape = TelvarenBorderShape.Rectangle;
            lblCellHeight.Border.Size = 0;
            lblCellHeight.TelvarenImage = null;
            resources.ApplyResources(lblCellHeight, "lblCellHeight");
            lblCellHeight.ForeColor = Color.FromArgb(253, 253, 207);
            lblCellHeight.Image = null;
            lblCellHeight.ImageAlign = TelvarenAlignment.MiddleRight;
            lblCellHeight.Name = "lblCellHeight";
            lblCellHeight.TextAlign = TelvarenAlignment.MiddleLeft;
            resources.ApplyResources(btnShrinkTable, "btnShrinkTable");
            btnShrinkTable.BackColor = Color.FromArgb(90, 98, 119);
            btnShrinkTable.TelvarenDisabledImage = null;
            btnShrinkTable.DisabledForeColor = Color.Gray;
            btnShrinkTable.DisabledImage = null;
            btnShrinkTable.Image = Resources.arrowDown;
            btnShrinkTable.ImageAlign = TelvarenAlignment.MiddleCenter;
            btnShrinkTable.LatchColor = Color.FromArgb(0, 128, 0);
            btnShrinkTable.Latched = false;
            btnShrinkTable.Name = "btnShrinkTable";
            btnShrinkTable.Pushed = false;
            btnShrinkTable.PushedBackgroundImage = null;
            btnShrinkTable.TextAlign = TelvarenAlignment.MiddleCenter;
            btnShrinkTable.TextDecoration.DropShadow = true;
            btnShrinkTable.Click += btnShrinkTable_Click;
            resources.ApplyResources(btnEnlargeTable, "btnEnlargeTable");
            btnEnlargeTable.BackColor = Color.FromArgb(90, 98, 119);
            btnEnlargeTable.TelvarenDisabledImage = null;
            btnEnlargeTable.DisabledForeColor = Color.Gray;
            btnEnlargeTable.DisabledImage = null;
            btnEnlargeTable.Image = Resources.arrowUp;
            btnEnlargeTable.ImageAlign = TelvarenAlignment.MiddleCenter;
            btnEnlargeTable.LatchColor = Color.FromArgb(0, 128, 0);
            btnEnlargeTable.Latched = false;
            btnEnlargeTable.Name = "btnEnlargeTable";
            btnEnlargeTable.Pushed = false;
            btnEnlargeTable.PushedBackgroundImage = null;
            btnEnlargeTable.TextAlign = TelvarenAlignment.MiddleCenter;
            btnEnlargeTable.TextDecoration.DropShadow = true;
            btnEnlargeTable.Click += btnEnlargeTable_Click;
            lblTableScale.BackColor = Color.Transparent;
            lblTableScale.Border.Effect = TelvarenBorderEffect.Flat;
            lblTableScale.Border.IndentSize = 0;
            lblTableScale.Border.Margin = 0;
            lblTableScale.Border.Shape = TelvarenBorderShape.Rectangle;
            lblTableScale.Border.Size = 0;
            lblTableScale.TelvarenImage = null;
            resources.ApplyResources(lblTableScale, "lblTableScale");
            lblTableScale.ForeColor = Color.FromArgb(253, 253, 207);
            lblTableScale.Image = null;
            lblTableScale.ImageAlign = TelvarenAlignment.MiddleRight;
            lblTableScale.Name = "lblTableScale";
            lblTableScale.TextAlign = TelvarenAlignment.MiddleLeft;
            resources.ApplyResources(lblSampleCell, "lblSampleCell");
            lblSampleCell.BackColor = Color.PaleGoldenrod;
            lblSampleCell.Border.IndentSize = 0;
            lblSampleCell.Border.Inset = true;
            lblSampleCell.Border.Shape = TelvarenBorderShape.Rectangle;
            lblSampleCell.Border.Size = 2;
            lblSampleCell.TelvarenImage = null;
            lblSampleCell.Image = null;
            lblSampleCell.ImageAlign = TelvarenAlignment.MiddleCenter;
            lblSampleCell.Name = "lblSampleCell";
            lblSampleCell.TextAlign = TelvarenAlignment.MiddleCenter;
            BackColor = Color.Transparent;
            Border.Size = 1;
            Controls.Add(btnCancel);
            Controls.Add(grpCustomView);
            Controls.Add(btnOk);
            Controls.Add(lblTitle);
            Controls.Add(lblSampleCell);
            ForeColor = Color.Red;
            Name = "TelvarenInSightCustomViewConfigScreen";
            resources.ApplyResources(this, "$this");
            grpCustomView.ResumeLayout(false);
            grpCustomViewInner.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion
    }
}
