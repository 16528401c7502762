namespace Cognex.Explorer
{
    partial class BackupRestoreGridView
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
            if( disposing )
            {
                if( this.components != null )
                {
                    this.components.Dispose( );
                }
                if( !this.mRefreshFilter.IsDisposed )
                {
                    this.mRefreshFilter.Dispose( );
                }
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent( )
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( BackupRestoreGridView ) );
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel( );
            this.gridView = new Cognex.InSight.Controls.UI.NamedItemGridView();
            this.txtListFilter = new Cognex.InSight.Controls.UI.TextBox();
            this.tableLayoutPanel1.SuspendLayout( );
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView.MasterTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtListFilter)).BeginInit();
            this.SuspendLayout( );
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources( this.tableLayoutPanel1, "tableLayoutPanel1" );
            this.tableLayoutPanel1.Controls.Add( this.gridView, 0, 1 );
            this.tableLayoutPanel1.Controls.Add( this.txtListFilter, 0, 0 );
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // gridView
            // 
            resources.ApplyResources(this.gridView, "gridView");
            // 
            // 
            // 
            this.gridView.MasterTemplate.AllowCellContextMenu = false;
            this.gridView.MasterTemplate.AllowColumnHeaderContextMenu = false;
            this.gridView.Name = "gridView";
            // 
            // 
            // 
            this.gridView.RootElement.AccessibleDescription = resources.GetString("gridView.RootElement.AccessibleDescription");
            this.gridView.RootElement.AccessibleName = resources.GetString("gridView.RootElement.AccessibleName");
            this.gridView.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("gridView.RootElement.Alignment")));
            this.gridView.RootElement.AngleTransform = ((float)(resources.GetObject("gridView.RootElement.AngleTransform")));
            this.gridView.RootElement.FlipText = ((bool)(resources.GetObject("gridView.RootElement.FlipText")));
            this.gridView.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("gridView.RootElement.Margin")));
            this.gridView.RootElement.Text = resources.GetString("gridView.RootElement.Text");
            this.gridView.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("gridView.RootElement.TextOrientation")));
            this.gridView.ShowNoDataText = false;
            // 
            // txtListFilter
            // 
            resources.ApplyResources(this.txtListFilter, "txtListFilter");
            this.txtListFilter.Name = "txtListFilter";
            // 
            // 
            // 
            this.txtListFilter.RootElement.AccessibleDescription = resources.GetString("txtListFilter.RootElement.AccessibleDescription");
            this.txtListFilter.RootElement.AccessibleName = resources.GetString("txtListFilter.RootElement.AccessibleName");
            this.txtListFilter.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("txtListFilter.RootElement.Alignment")));
            this.txtListFilter.RootElement.AngleTransform = ((float)(resources.GetObject("txtListFilter.RootElement.AngleTransform")));
            this.txtListFilter.RootElement.FlipText = ((bool)(resources.GetObject("txtListFilter.RootElement.FlipText")));
            this.txtListFilter.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("txtListFilter.RootElement.Margin")));
            this.txtListFilter.RootElement.Text = resources.GetString("txtListFilter.RootElement.Text");
            this.txtListFilter.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("txtListFilter.RootElement.TextOrientation")));
            // 
            // BackupRestoreGridView
            // 
            resources.ApplyResources( this, "$this" );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add( this.tableLayoutPanel1 );
            this.Name = "BackupRestoreGridView";
            this.tableLayoutPanel1.ResumeLayout( false );
            this.tableLayoutPanel1.PerformLayout( );
            ((System.ComponentModel.ISupportInitialize)(this.gridView.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtListFilter)).EndInit();
            this.ResumeLayout( false );

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private Cognex.InSight.Controls.UI.TextBox txtListFilter;
        private Cognex.InSight.Controls.UI.NamedItemGridView gridView;
    }
}
