/*
 * A WinForms user control that shows one machine status object as read-only, centred text boxes,
 * each beside a label, in a table inside a group box. The constructor builds this layout;
 * assigning Status copies each status value into its box and makes the control visible. Assigning
 * null only hides the control. Setting Text also sets the group box caption.
 */
using System.Globalization;
using System.Reflection;
using System.ComponentModel;
using System.Resources;
using TelvarenMachineStatus = Cognex.InSight.Internal.SolmetorMachineStatus;


namespace Cognex.InSight.StatusView
{
	/// <summary>
	/// Displays the data of a <see cref="TelvarenMachineStatus"/> object
	/// in read-only fields.
	/// </summary>
	public class MachineStatusControl : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Never assigned in InitializeComponent, so it stays null here and Dispose skips it.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private Cognex.InSight.Controls.UI.GroupBox grpBuffer;
		private Cognex.InSight.Controls.UI.TextBox txtJobLoadTime;
		private Cognex.InSight.Controls.UI.TextBox txtCurrentJob;
		private Cognex.InSight.Controls.UI.TextBox txtTimeAndDate;
		private Cognex.InSight.Controls.UI.TextBox txtOnlineStatus;
		private Cognex.InSight.Controls.UI.TextBox txtPCName;
		private Cognex.InSight.Controls.UI.TextBox txtUserName;
		private Cognex.InSight.Controls.UI.TextBox txtData;
		private Cognex.InSight.Controls.UI.Label lblTimeAndDate;
		private Cognex.InSight.Controls.UI.Label lblData;
		private Cognex.InSight.Controls.UI.Label lblPCName;
		private Cognex.InSight.Controls.UI.Label lblUserName;
		private Cognex.InSight.Controls.UI.Label lblJobLoadTime;
		private Cognex.InSight.Controls.UI.Label lblCurrentJob;
		private Cognex.InSight.Controls.UI.Label lblOnlineStatus;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
		/// <summary>
		/// The last assigned status object, returned unchanged by the Status getter; null while the
		/// control is hidden.
		/// </summary>
		private TelvarenMachineStatus mStatus;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only managed cleanup is guarded by disposing; base.Dispose runs in both cases so the
			// base control can release its own resources.
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MachineStatusControl));
            this.grpBuffer = new Cognex.InSight.Controls.UI.GroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.txtData = new Cognex.InSight.Controls.UI.TextBox();
            this.lblData = new Cognex.InSight.Controls.UI.Label();
            this.txtPCName = new Cognex.InSight.Controls.UI.TextBox();
            this.lblTimeAndDate = new Cognex.InSight.Controls.UI.Label();
            this.txtUserName = new Cognex.InSight.Controls.UI.TextBox();
            this.lblPCName = new Cognex.InSight.Controls.UI.Label();
            this.txtJobLoadTime = new Cognex.InSight.Controls.UI.TextBox();
            this.lblOnlineStatus = new Cognex.InSight.Controls.UI.Label();
            this.txtCurrentJob = new Cognex.InSight.Controls.UI.TextBox();
            this.lblUserName = new Cognex.InSight.Controls.UI.Label();
            this.txtOnlineStatus = new Cognex.InSight.Controls.UI.TextBox();
            this.txtTimeAndDate = new Cognex.InSight.Controls.UI.TextBox();
            this.lblCurrentJob = new Cognex.InSight.Controls.UI.Label();
            this.lblJobLoadTime = new Cognex.InSight.Controls.UI.Label();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.grpBuffer)).BeginInit();
            this.grpBuffer.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPCName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblTimeAndDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPCName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtJobLoadTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblOnlineStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCurrentJob)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblUserName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOnlineStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTimeAndDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCurrentJob)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblJobLoadTime)).BeginInit();
            this.tableLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpBuffer
            // 
            this.grpBuffer.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.grpBuffer.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.grpBuffer, "grpBuffer");
            this.grpBuffer.Name = "grpBuffer";
            this.grpBuffer.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("grpBuffer.RootElement.Padding")));
            this.grpBuffer.TabStop = false;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.txtData, 2, 6);
            this.tableLayoutPanel1.Controls.Add(this.lblData, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.txtPCName, 2, 5);
            this.tableLayoutPanel1.Controls.Add(this.lblTimeAndDate, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.txtUserName, 2, 4);
            this.tableLayoutPanel1.Controls.Add(this.lblPCName, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.txtJobLoadTime, 2, 3);
            this.tableLayoutPanel1.Controls.Add(this.lblOnlineStatus, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.txtCurrentJob, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblUserName, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.txtOnlineStatus, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.txtTimeAndDate, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblCurrentJob, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblJobLoadTime, 0, 3);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // txtData
            // 
            resources.ApplyResources(this.txtData, "txtData");
            this.txtData.Multiline = true;
            this.txtData.Name = "txtData";
            this.txtData.ReadOnly = true;
            this.txtData.TabStop = false;
            this.txtData.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblData
            // 
            resources.ApplyResources(this.lblData, "lblData");
            this.lblData.BackColor = System.Drawing.Color.Transparent;
            this.lblData.Name = "lblData";
            // 
            // txtPCName
            // 
            resources.ApplyResources(this.txtPCName, "txtPCName");
            this.txtPCName.Name = "txtPCName";
            this.txtPCName.ReadOnly = true;
            this.txtPCName.TabStop = false;
            this.txtPCName.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblTimeAndDate
            // 
            resources.ApplyResources(this.lblTimeAndDate, "lblTimeAndDate");
            this.lblTimeAndDate.BackColor = System.Drawing.Color.Transparent;
            this.lblTimeAndDate.Name = "lblTimeAndDate";
            // 
            // txtUserName
            // 
            resources.ApplyResources(this.txtUserName, "txtUserName");
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.ReadOnly = true;
            this.txtUserName.TabStop = false;
            this.txtUserName.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblPCName
            // 
            resources.ApplyResources(this.lblPCName, "lblPCName");
            this.lblPCName.BackColor = System.Drawing.Color.Transparent;
            this.lblPCName.Name = "lblPCName";
            // 
            // txtJobLoadTime
            // 
            resources.ApplyResources(this.txtJobLoadTime, "txtJobLoadTime");
            this.txtJobLoadTime.Name = "txtJobLoadTime";
            this.txtJobLoadTime.ReadOnly = true;
            this.txtJobLoadTime.TabStop = false;
            this.txtJobLoadTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblOnlineStatus
            // 
            resources.ApplyResources(this.lblOnlineStatus, "lblOnlineStatus");
            this.lblOnlineStatus.BackColor = System.Drawing.Color.Transparent;
            this.lblOnlineStatus.Name = "lblOnlineStatus";
            // 
            // txtCurrentJob
            // 
            resources.ApplyResources(this.txtCurrentJob, "txtCurrentJob");
            this.txtCurrentJob.Name = "txtCurrentJob";
            this.txtCurrentJob.ReadOnly = true;
            this.txtCurrentJob.TabStop = false;
            this.txtCurrentJob.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblUserName
            // 
            resources.ApplyResources(this.lblUserName, "lblUserName");
            this.lblUserName.BackColor = System.Drawing.Color.Transparent;
            this.lblUserName.Name = "lblUserName";
            // 
            // txtOnlineStatus
            // 
            resources.ApplyResources(this.txtOnlineStatus, "txtOnlineStatus");
            this.txtOnlineStatus.Name = "txtOnlineStatus";
            this.txtOnlineStatus.ReadOnly = true;
            this.txtOnlineStatus.TabStop = false;
            this.txtOnlineStatus.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtTimeAndDate
            // 
            resources.ApplyResources(this.txtTimeAndDate, "txtTimeAndDate");
            this.txtTimeAndDate.Name = "txtTimeAndDate";
            this.txtTimeAndDate.ReadOnly = true;
            this.txtTimeAndDate.TabStop = false;
            this.txtTimeAndDate.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblCurrentJob
            // 
            resources.ApplyResources(this.lblCurrentJob, "lblCurrentJob");
            this.lblCurrentJob.BackColor = System.Drawing.Color.Transparent;
            this.lblCurrentJob.Name = "lblCurrentJob";
            // 
            // lblJobLoadTime
            // 
            resources.ApplyResources(this.lblJobLoadTime, "lblJobLoadTime");
            this.lblJobLoadTime.BackColor = System.Drawing.Color.Transparent;
            this.lblJobLoadTime.Name = "lblJobLoadTime";
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.grpBuffer, 0, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // MachineStatusControl
            // 
            this.Controls.Add(this.tableLayoutPanel2);
            this.Name = "MachineStatusControl";
            resources.ApplyResources(this, "$this");
            ((System.ComponentModel.ISupportInitialize)(this.grpBuffer)).EndInit();
            this.grpBuffer.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPCName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblTimeAndDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblPCName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtJobLoadTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblOnlineStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCurrentJob)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblUserName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOnlineStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTimeAndDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblCurrentJob)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblJobLoadTime)).EndInit();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

        /// <summary>
        /// Initializes a new <see cref="MachineStatusControl"/> instance.
        /// </summary>
        public MachineStatusControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

		}

		/// <summary>
		/// Gets or sets the text of this control, which is also shown
		/// as the caption of its group box.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Always )]
		[Browsable( true )]
		public override string Text
		{
			get
			{
				return base.Text;
			}
			set
			{
				base.Text = value;
				// The getter reads only base.Text, so the caption and the control text stay equal
				// only because every set goes through here.
				grpBuffer.Text = value;
			}
		}

		/// <summary>
		/// Gets or sets this control's associated 
		/// <see cref="TelvarenMachineStatus"/> object.  Setting this 
		/// member updates the GUI with current <see cref="TelvarenMachineStatus"/> 
		/// data.  Setting it to null hides the control.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Always )]
		[Browsable( false )]
		public TelvarenMachineStatus Status
		{
			get
			{
				return mStatus;
			}
			set
			{
				mStatus = value;

				if(mStatus != null)
				{
					// A new ResourceManager is made on each non-null assignment. Its base name is
					// the executing assembly's name followed by ".Resources.StatusView", and it
					// looks up the Online and Offline strings there.
					ResourceManager rm = new ResourceManager(Assembly.GetExecutingAssembly().GetName().Name + ".Resources.StatusView", typeof(MachineStatusControl).Assembly);

					this.Visible = true; 

					txtTimeAndDate.Text = mStatus.CurrentDateTime.ToString( CultureInfo.CurrentCulture );

					// Online turns the box lime; offline restores the default system control
					// colour, so switching back clears the highlight.
					if(mStatus.Online)
					{
						txtOnlineStatus.Text = rm.GetString("Online");
						txtOnlineStatus.BackColor = System.Drawing.Color.Lime;
					}
					else
					{
						txtOnlineStatus.Text = rm.GetString("Offline");
                        txtOnlineStatus.BackColor = System.Drawing.SystemColors.Control;
					}

					txtCurrentJob.Text = mStatus.ActiveJob;
					txtJobLoadTime.Text = mStatus.JobLoadDateTime.ToString( CultureInfo.CurrentCulture );
					txtUserName.Text = mStatus.Username;
					txtPCName.Text = mStatus.Machine;
					txtData.Text = mStatus.UserData;
					//Refresh
					grpBuffer.Refresh( );
				}
				else
				{
					// The text boxes keep the previous status values; the next non-null assignment
					// overwrites every field before the control is shown again.
					this.Visible = false;
				}
			}
		}

	}
}
