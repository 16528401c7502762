namespace Cognex.VisionPro.QuickBuild.Implementation.Internal
{
    using System;

    public partial class
        CogAcqFifoPropertyBagEditorCtl: System.Windows.Forms.UserControl
    {
     
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CogAcqFifoPropertyBagEditorCtl));
            this.ctmProperties = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.dbsProperties = new System.Windows.Forms.BindingSource(this.components);
            this.pnlProperties = new System.Windows.Forms.Panel();
            this.grdProperties = new System.Windows.Forms.DataGridView();
            this.colProperty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tbrProperties = new System.Windows.Forms.ToolStrip();
            this.tbbAdd = new System.Windows.Forms.ToolStripButton();
            this.tbrPropertiesAddSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.tbbRemove = new System.Windows.Forms.ToolStripButton();
            this.tbrPropertiesRemoveSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.tbbUp = new System.Windows.Forms.ToolStripButton();
            this.tbbDown = new System.Windows.Forms.ToolStripButton();
            ((System.ComponentModel.ISupportInitialize)(this.dbsProperties)).BeginInit();
            this.pnlProperties.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdProperties)).BeginInit();
            this.tbrProperties.SuspendLayout();
            this.SuspendLayout();
            // 
            // ctmProperties
            // 
            this.ctmProperties.Name = "contextMenuStrip";
            this.ctmProperties.Size = new System.Drawing.Size(61, 4);
            // 
            // pnlProperties
            // 
            this.pnlProperties.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlProperties.BackColor = System.Drawing.SystemColors.WindowFrame;
            this.pnlProperties.Controls.Add(this.grdProperties);
            this.pnlProperties.Controls.Add(this.tbrProperties);
            this.pnlProperties.Location = new System.Drawing.Point(0, 0);
            this.pnlProperties.Name = "pnlProperties";
            this.pnlProperties.Padding = new System.Windows.Forms.Padding(1, 1, 1, 0);
            this.pnlProperties.Size = new System.Drawing.Size(513, 312);
            this.pnlProperties.TabIndex = 27;
            // 
            // grdProperties
            // 
            this.grdProperties.AllowUserToResizeRows = false;
            this.grdProperties.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdProperties.AutoGenerateColumns = false;
            this.grdProperties.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.grdProperties.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colProperty,
            this.colValue});
            this.grdProperties.DataSource = this.dbsProperties;
            this.grdProperties.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.grdProperties.GridColor = System.Drawing.SystemColors.WindowFrame;
            this.grdProperties.Location = new System.Drawing.Point(0, 24);
            this.grdProperties.MultiSelect = false;
            this.grdProperties.Name = "grdProperties";
            this.grdProperties.RowHeadersVisible = false;
            this.grdProperties.RowHeadersWidth = 15;
            this.grdProperties.RowTemplate.ReadOnly = true;
            this.grdProperties.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.grdProperties.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.grdProperties.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.grdProperties.ShowCellToolTips = false;
            this.grdProperties.Size = new System.Drawing.Size(513, 288);
            this.grdProperties.TabIndex = 3;
            // 
            // colProperty
            // 
            this.colProperty.DataPropertyName = "Caption";
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            this.colProperty.DefaultCellStyle = dataGridViewCellStyle1;
            this.colProperty.HeaderText = "Property";
            this.colProperty.Name = "colProperty";
            this.colProperty.ReadOnly = true;
            this.colProperty.Width = 200;
            // 
            // colValue
            // 
            this.colValue.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colValue.DataPropertyName = "Value";
            this.colValue.HeaderText = "Value";
            this.colValue.MinimumWidth = 125;
            this.colValue.Name = "colValue";
            // 
            // tbrProperties
            // 
            this.tbrProperties.BackColor = System.Drawing.SystemColors.ControlLight;
            this.tbrProperties.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tbrProperties.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tbbAdd,
            this.tbrPropertiesAddSeparator,
            this.tbbRemove,
            this.tbrPropertiesRemoveSeparator,
            this.tbbUp,
            this.tbbDown});
            this.tbrProperties.Location = new System.Drawing.Point(1, 1);
            this.tbrProperties.Name = "tbrProperties";
            this.tbrProperties.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.tbrProperties.Size = new System.Drawing.Size(511, 25);
            this.tbrProperties.TabIndex = 2;
            // 
            // tbbAdd
            // 
            this.tbbAdd.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbbAdd.Image = ((System.Drawing.Image)(resources.GetObject("tbbAdd.Image")));
            this.tbbAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbbAdd.Name = "tbbAdd";
            this.tbbAdd.Size = new System.Drawing.Size(23, 22);
            this.tbbAdd.Text = "toolStripButton1";
            this.tbbAdd.ToolTipText = "Add New";
            this.tbbAdd.Click += new System.EventHandler(this.Add_Click);
            // 
            // tbrPropertiesAddSeparator
            // 
            this.tbrPropertiesAddSeparator.Name = "tbrPropertiesAddSeparator";
            this.tbrPropertiesAddSeparator.Size = new System.Drawing.Size(6, 25);
            // 
            // tbbRemove
            // 
            this.tbbRemove.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbbRemove.Image = ((System.Drawing.Image)(resources.GetObject("tbbRemove.Image")));
            this.tbbRemove.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbbRemove.Name = "tbbRemove";
            this.tbbRemove.Size = new System.Drawing.Size(23, 22);
            this.tbbRemove.Text = "toolStripButton1";
            this.tbbRemove.ToolTipText = "Delete";
            this.tbbRemove.Click += new System.EventHandler(this.Remove_Click);
            // 
            // tbrPropertiesRemoveSeparator
            // 
            this.tbrPropertiesRemoveSeparator.Name = "tbrPropertiesRemoveSeparator";
            this.tbrPropertiesRemoveSeparator.Size = new System.Drawing.Size(6, 25);
            // 
            // tbbUp
            // 
            this.tbbUp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbbUp.Image = ((System.Drawing.Image)(resources.GetObject("tbbUp.Image")));
            this.tbbUp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbbUp.Name = "tbbUp";
            this.tbbUp.Size = new System.Drawing.Size(23, 22);
            this.tbbUp.Text = "tbbUp";
            this.tbbUp.ToolTipText = "Move Up";
            this.tbbUp.Click += new System.EventHandler(this.Up_Click);
            // 
            // tbbDown
            // 
            this.tbbDown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbbDown.Image = ((System.Drawing.Image)(resources.GetObject("tbbDown.Image")));
            this.tbbDown.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbbDown.Name = "tbbDown";
            this.tbbDown.Size = new System.Drawing.Size(23, 22);
            this.tbbDown.Text = "tbbDown";
            this.tbbDown.ToolTipText = "Move Down";
            this.tbbDown.Click += new System.EventHandler(this.Down_Click);
            // 
            // CogAcqFifoPropertyBagEditorCtl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlProperties);
            this.Name = "CogAcqFifoPropertyBagEditorCtl";
            this.Size = new System.Drawing.Size(513, 312);
            ((System.ComponentModel.ISupportInitialize)(this.dbsProperties)).EndInit();
            this.pnlProperties.ResumeLayout(false);
            this.pnlProperties.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdProperties)).EndInit();
            this.tbrProperties.ResumeLayout(false);
            this.tbrProperties.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ContextMenuStrip ctmProperties;
        private System.Windows.Forms.BindingSource dbsProperties;
        private System.Windows.Forms.Panel pnlProperties;
        private System.Windows.Forms.DataGridView grdProperties;
        private System.Windows.Forms.ToolStrip tbrProperties;
        private System.Windows.Forms.ToolStripButton tbbAdd;
        private System.Windows.Forms.ToolStripSeparator tbrPropertiesAddSeparator;
        private System.Windows.Forms.ToolStripButton tbbRemove;
        private System.Windows.Forms.ToolStripSeparator tbrPropertiesRemoveSeparator;
        private System.Windows.Forms.ToolStripButton tbbUp;
        private System.Windows.Forms.ToolStripButton tbbDown;
        private System.Windows.Forms.DataGridViewTextBoxColumn colProperty;
        private System.Windows.Forms.DataGridViewTextBoxColumn colValue;

    }

}
