namespace Cognex.InSight.Controls.Display.Internal
{
    using System;
    using System.Drawing;
    using Telerik.WinControls.UI;

    public partial class PolygonEditControl
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        ///  Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.mSpinColumn = new global::Cognex.InSight.Controls.UI.NumericEdit();
            this.mLabelRow = new global::System.Windows.Forms.Label();
            this.mLabelColumn = new global::System.Windows.Forms.Label();
            this.mSpinRow = new global::Cognex.InSight.Controls.UI.NumericEdit();
            this.mButtonAdd = new global::Cognex.InSight.Controls.UI.Button();
            this.mButtonRemove = new global::Cognex.InSight.Controls.UI.Button();
            this.listView1 = new Cognex.InSight.Controls.UI.GridView();
            this.pnlLayout = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.mSpinColumn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mSpinRow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mButtonAdd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mButtonRemove)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.listView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.listView1.MasterTemplate)).BeginInit();
            this.pnlLayout.SuspendLayout();
            this.SuspendLayout();
            // 
            // mSpinColumn
            // 

            this.mSpinColumn.DecimalPlaces = 3;
            this.mSpinColumn.Name = "mSpinColumn";
            this.mSpinColumn.ValueChanged += new System.EventHandler(this.mSpinColumn_ValueChanged);
            // 
            // mLabelRow
            // 
            this.mLabelRow.AutoSize = true;
            this.mLabelRow.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mLabelRow.Location = new System.Drawing.Point(217, 0);
            this.mLabelRow.Name = "mLabelRow";
            this.mLabelRow.Size = new System.Drawing.Size(79, 21);
            this.mLabelRow.TabIndex = 0;
            this.mLabelRow.Text = "Row:";
            this.mLabelRow.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // mLabelColumn
            // 
            this.mLabelColumn.AutoSize = true;
            this.mLabelColumn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mLabelColumn.Location = new System.Drawing.Point(217, 51);
            this.mLabelColumn.Name = "mLabelColumn";
            this.mLabelColumn.Size = new System.Drawing.Size(79, 21);
            this.mLabelColumn.TabIndex = 1;
            this.mLabelColumn.Text = "Col:";
            this.mLabelColumn.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // mSpinRow
            // 
            this.mSpinRow.DecimalPlaces = 3;
            this.mSpinRow.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mSpinRow.Margin = new System.Windows.Forms.Padding(3, 10, 3, 10);
            this.mSpinRow.Name = "mSpinRow";
            this.mSpinRow.Size = new System.Drawing.Size(79, 21);
            this.mSpinRow.TabIndex = 2;
            this.mSpinRow.ValueChanged += new System.EventHandler(this.mSpinRow_ValueChanged);
            // 
            // mButtonAdd
            // 
            this.mButtonAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.mButtonAdd.AutoSize = true;
            this.mButtonAdd.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.mButtonAdd.Location = new System.Drawing.Point(217, 103);
            this.mButtonAdd.MinimumSize = new System.Drawing.Size(74, 24);
            this.mButtonAdd.Name = "mButtonAdd";
            this.mButtonAdd.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.mButtonAdd.RootElement.Padding = new System.Windows.Forms.Padding(1, 0, 1, 0);
            this.mButtonAdd.Size = new System.Drawing.Size(74, 24);
            this.mButtonAdd.TabIndex = 3;
            this.mButtonAdd.Click += new System.EventHandler(this.mButtonAdd_Click);
            // 
            // mButtonRemove
            // 
            this.mButtonRemove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.mButtonRemove.AutoSize = true;
            this.mButtonRemove.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.mButtonRemove.Location = new System.Drawing.Point(217, 133);
            this.mButtonRemove.MinimumSize = new System.Drawing.Size(74, 24);
            this.mButtonRemove.Name = "mButtonRemove";
            this.mButtonRemove.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.mButtonRemove.RootElement.Padding = new System.Windows.Forms.Padding(1, 0, 1, 0);
            this.mButtonRemove.Size = new System.Drawing.Size(74, 24);
            this.mButtonRemove.TabIndex = 4;
            this.mButtonRemove.Click += new System.EventHandler(this.mButtonRemove_Click);
            // 
            // listView1
            // 
            this.listView1.MasterTemplate.AllowCellContextMenu = false;
            this.listView1.MasterTemplate.AllowColumnHeaderContextMenu = false;
            this.listView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.listView1.Location = new System.Drawing.Point(3, 3);
            this.listView1.Margin = new System.Windows.Forms.Padding(3, 3, 10, 3);
            this.listView1.Name = "listView1";
            this.pnlLayout.SetRowSpan(this.listView1, 7);
            this.listView1.ShowCellToolTips = false;
            this.listView1.Size = new System.Drawing.Size(210, 176);
            this.listView1.TabIndex = 5;
            // 
            // pnlLayout
            // 
            this.pnlLayout.ColumnCount = 2;
            this.pnlLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.pnlLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.pnlLayout.Controls.Add(this.mButtonRemove, 1, 6);
            this.pnlLayout.Controls.Add(this.listView1, 0, 0);
            this.pnlLayout.Controls.Add(this.mButtonAdd, 1, 5);
            this.pnlLayout.Controls.Add(this.mSpinColumn, 1, 3);
            this.pnlLayout.Controls.Add(this.mLabelColumn, 1, 2);
            this.pnlLayout.Controls.Add(this.mSpinRow, 1, 1);
            this.pnlLayout.Controls.Add(this.mLabelRow, 1, 0);
            this.pnlLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlLayout.Location = new System.Drawing.Point(0, 0);
            this.pnlLayout.Name = "pnlLayout";
            // 
            // this.pnlLayout.RowStyles
            // 
            this.pnlLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pnlLayout.Size = new System.Drawing.Size(299, 187);
            this.pnlLayout.TabIndex = 6;
            // 
            // PolygonEditControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.pnlLayout);
            this.MinimumSize = new System.Drawing.Size(299, 187);
            this.Name = "PolygonEditControl";
            this.Size = new System.Drawing.Size(152, 168);
            ((System.ComponentModel.ISupportInitialize)(this.mSpinColumn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mSpinRow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mButtonAdd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mButtonRemove)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.listView1.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.listView1)).EndInit();
            this.pnlLayout.ResumeLayout(false);
            this.pnlLayout.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private global::Cognex.InSight.Controls.UI.NumericEdit mSpinColumn;
        private global::System.Windows.Forms.Label mLabelRow;
        private global::System.Windows.Forms.Label mLabelColumn;
        private global::Cognex.InSight.Controls.UI.NumericEdit mSpinRow;
        private global::Cognex.InSight.Controls.UI.Button mButtonAdd;
        private global::Cognex.InSight.Controls.UI.Button mButtonRemove;
        private Cognex.InSight.Controls.UI.GridView listView1;
        private System.Windows.Forms.TableLayoutPanel pnlLayout;
        
    }
}
