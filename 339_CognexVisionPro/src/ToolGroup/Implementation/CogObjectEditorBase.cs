using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Cognex.VisionPro.ToolGroup.Implementation
{
	/// <summary>
	/// A standard control that allows the use to edit the public properties of an arbitrary object. 
	/// The object is wrapped in a System.Windows.Forms.PropertyGrid and the 
	/// user is allowed to adjust the displayed properties, just like they can in Visual Studio 
	/// when adjusting form properties.
	/// </summary>
	public class CogObjectEditorBase : Cognex.VisionPro.CogSyncObjectControlBase
	{
		private System.Windows.Forms.PropertyGrid propertyGrid;
		private System.Windows.Forms.Button refreshButton;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// the CogObjectEditorBase constructor
		/// </summary>
		public CogObjectEditorBase()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			localizeGUI();
		}

        /// <summary>
        /// Localize string in controls.
        /// </summary>
        private void localizeGUI()
        {
            refreshButton.Text = CogLocalizer.GetString(typeof(Implementation.Resources.CogResourceKeys), "RkbtnRefresh");
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Properties

		/// <summary>
		/// Gets or sets the subject of the edit control. This will be set to an object to edit it.
		/// </summary>
		public object Subject
		{
			get
			{
				return propertyGrid.SelectedObject;
			}
			set
			{
				// Setting null empties the property grid.
				propertyGrid.SelectedObject = value;
			}
		}

		/// <summary>
		/// Gets or sets the synchronization object. 
		/// </summary>
		public Cognex.VisionPro.Implementation.CogSyncObject SyncObject
		{
			get
			{
				return ( base.SyncObject);
			}
			set
			{
				// Hides the base member and forwards to it unchanged.
				base.SyncObject = value;
			}
		}

		#endregion

        /// <summary>
        /// Handle the user pressing Refresh. If the SyncObject is set, we need to be sure that
        /// we're in the same transaction that created the object in the first place. 
        /// </summary>
        private void refreshButton_Click(object sender, System.EventArgs e)
        {
            bool bLocked = false;

            // A thread already recorded as ThreadID counts as holding the lock, as the results
            // window arranges while it updates on the UI thread. Any other thread must win
            // TryLock. On failure the refresh is dropped with no retry.
            if ( (SyncObject != null) && (SyncObject.ThreadID != System.Threading.Thread.CurrentThread.ManagedThreadId) )
            {
                // Try to capture the tool sempahore
                // If we cannot get it, this refresh is tossed.
                bLocked = SyncObject.TryLock();

                // bLocked will be false if we couldn't lock it.
                if (bLocked == false)
                {
                    return;
                }
            }

            // Only a lock taken in this method is released here, even if Refresh throws.
            try
            {
                propertyGrid.Refresh();
            }
            finally
            {
                // Unlock if we locked it here in this method
                if (bLocked == true)
                {
                    SyncObject.Unlock();
                }
            }
        }

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() 
		{
			this.propertyGrid = new System.Windows.Forms.PropertyGrid();
			this.refreshButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// propertyGrid
			// 
			this.propertyGrid.CommandsVisibleIfAvailable = true;
			this.propertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.propertyGrid.LargeButtons = false;
			this.propertyGrid.LineColor = System.Drawing.SystemColors.ScrollBar;
			this.propertyGrid.Location = new System.Drawing.Point(0, 0);
			this.propertyGrid.Name = "propertyGrid";
			this.propertyGrid.Size = new System.Drawing.Size(488, 296);
			this.propertyGrid.TabIndex = 0;
			this.propertyGrid.Text = "propertyGrid";
			this.propertyGrid.ViewBackColor = System.Drawing.SystemColors.Window;
			this.propertyGrid.ViewForeColor = System.Drawing.SystemColors.WindowText;
			// 
			// refreshButton
			// 
			this.refreshButton.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
			this.refreshButton.AutoSize = true;
			this.refreshButton.Location = new System.Drawing.Point(390, 0);
			this.refreshButton.Name = "refreshButton";
			this.refreshButton.Size = new System.Drawing.Size(80, 20);
			this.refreshButton.TabIndex = 1;
			this.refreshButton.Text = "Refresh";
			this.refreshButton.Click += new System.EventHandler(this.refreshButton_Click);
			// 
			// CogObjectEditorBase
			// 
			this.Controls.Add(this.refreshButton);
			this.Controls.Add(this.propertyGrid);
			this.Name = "CogObjectEditorBase";
			this.Size = new System.Drawing.Size(488, 296);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
