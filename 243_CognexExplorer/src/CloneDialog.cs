/*
 * Lets the user pick one source sensor and one or more destination sensors, then either copies
 * IPsec settings right away or closes with OK so the caller can read SourceSensor and
 * DestinationSensors. Both lists share the same enumerators, and each has its own filter.
 * Selecting a source repopulates the destination list so its filter runs against the new source,
 * and then re-evaluates whether Clone is enabled. The IPsec check box rebuilds mCloneTypes, which
 * the Clone click reads to choose between the two paths.
 */
using System;
using Cognex.InSight.Controls;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Controls.UI.Behavior;
using Cognex.InSight.Controls.Internal;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;
using Cognex.Explorer.Resources;
using Cognex.InSight.Controls.Display;

namespace Cognex.Explorer
{
	public class CloneDialog : Dialog, IHaveLayoutConstraints
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components;

		private SensorSelectControl lstSourceSensor;
		private SensorSelectControl lstDestinationSensors;
		private Cognex.InSight.Controls.UI.Label lblSourceSensor;
		private Cognex.InSight.Controls.UI.Label lblDestinationSensors;
		private Cognex.InSight.Controls.UI.Button btnCancel;
		private Cognex.InSight.Controls.UI.Button btnClone;
		private Cognex.InSight.Controls.UI.CheckBox chkIPsecClone;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;

		/// <summary>
		/// Flag set of clone kinds chosen in the dialog; rebuilt wholesale by UpdateCloneType on
		/// each check box change and read only by btnClone_Click.
		/// </summary>
		private CloneHelper.CloneType mCloneTypes;

		/// <summary> clean up any resources being used. </summary>
		protected override void Dispose(bool disposing)
		{
			// Owned components are released only on an explicit Dispose, not from a finalizer;
			// components may be null because nothing shown assigns it.
			if (disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CloneDialog));
			this.lblSourceSensor = new Cognex.InSight.Controls.UI.Label();
			this.lblDestinationSensors = new Cognex.InSight.Controls.UI.Label();
			this.btnClone = new Cognex.InSight.Controls.UI.Button();
			this.btnCancel = new Cognex.InSight.Controls.UI.Button();
			this.chkIPsecClone = new Cognex.InSight.Controls.UI.CheckBox();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
			this.lstSourceSensor = new Cognex.Explorer.SensorSelectControl();
			this.lstDestinationSensors = new Cognex.Explorer.SensorSelectControl();
			((System.ComponentModel.ISupportInitialize)(this.lblSourceSensor)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lblDestinationSensors)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnClone)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkIPsecClone)).BeginInit();
			this.tableLayoutPanel1.SuspendLayout();
			this.tableLayoutPanel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// lblSourceSensor
			// 
			this.lblSourceSensor.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.lblSourceSensor, "lblSourceSensor");
			this.lblSourceSensor.Name = "lblSourceSensor";
			this.lblSourceSensor.RootElement.AccessibleDescription = resources.GetString("lblSourceSensor.RootElement.AccessibleDescription");
			this.lblSourceSensor.RootElement.AccessibleName = resources.GetString("lblSourceSensor.RootElement.AccessibleName");
			this.lblSourceSensor.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("lblSourceSensor.RootElement.Alignment")));
			this.lblSourceSensor.RootElement.AngleTransform = ((float)(resources.GetObject("lblSourceSensor.RootElement.AngleTransform")));
			this.lblSourceSensor.RootElement.FlipText = ((bool)(resources.GetObject("lblSourceSensor.RootElement.FlipText")));
			this.lblSourceSensor.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("lblSourceSensor.RootElement.Margin")));
			this.lblSourceSensor.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("lblSourceSensor.RootElement.Padding")));
			this.lblSourceSensor.RootElement.Text = resources.GetString("lblSourceSensor.RootElement.Text");
			this.lblSourceSensor.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("lblSourceSensor.RootElement.TextOrientation")));
			// 
			// lblDestinationSensors
			// 
			this.lblDestinationSensors.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.lblDestinationSensors, "lblDestinationSensors");
			this.lblDestinationSensors.Name = "lblDestinationSensors";
			this.lblDestinationSensors.RootElement.AccessibleDescription = resources.GetString("lblDestinationSensors.RootElement.AccessibleDescription");
			this.lblDestinationSensors.RootElement.AccessibleName = resources.GetString("lblDestinationSensors.RootElement.AccessibleName");
			this.lblDestinationSensors.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("lblDestinationSensors.RootElement.Alignment")));
			this.lblDestinationSensors.RootElement.AngleTransform = ((float)(resources.GetObject("lblDestinationSensors.RootElement.AngleTransform")));
			this.lblDestinationSensors.RootElement.FlipText = ((bool)(resources.GetObject("lblDestinationSensors.RootElement.FlipText")));
			this.lblDestinationSensors.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("lblDestinationSensors.RootElement.Margin")));
			this.lblDestinationSensors.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("lblDestinationSensors.RootElement.Padding")));
			this.lblDestinationSensors.RootElement.Text = resources.GetString("lblDestinationSensors.RootElement.Text");
			this.lblDestinationSensors.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("lblDestinationSensors.RootElement.TextOrientation")));
			// 
			// btnClone
			// 
			resources.ApplyResources(this.btnClone, "btnClone");
			this.btnClone.Name = "btnClone";
			this.btnClone.RootElement.AccessibleDescription = resources.GetString("btnClone.RootElement.AccessibleDescription");
			this.btnClone.RootElement.AccessibleName = resources.GetString("btnClone.RootElement.AccessibleName");
			this.btnClone.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("btnClone.RootElement.Alignment")));
			this.btnClone.RootElement.AngleTransform = ((float)(resources.GetObject("btnClone.RootElement.AngleTransform")));
			this.btnClone.RootElement.FlipText = ((bool)(resources.GetObject("btnClone.RootElement.FlipText")));
			this.btnClone.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("btnClone.RootElement.Margin")));
			this.btnClone.RootElement.MinSize = new System.Drawing.Size(74, 24);
			this.btnClone.RootElement.Text = resources.GetString("btnClone.RootElement.Text");
			this.btnClone.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("btnClone.RootElement.TextOrientation")));
			this.btnClone.Click += new System.EventHandler(this.btnClone_Click);
			// 
			// btnCancel
			// 
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.RootElement.AccessibleDescription = resources.GetString("btnCancel.RootElement.AccessibleDescription");
			this.btnCancel.RootElement.AccessibleName = resources.GetString("btnCancel.RootElement.AccessibleName");
			this.btnCancel.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("btnCancel.RootElement.Alignment")));
			this.btnCancel.RootElement.AngleTransform = ((float)(resources.GetObject("btnCancel.RootElement.AngleTransform")));
			this.btnCancel.RootElement.FlipText = ((bool)(resources.GetObject("btnCancel.RootElement.FlipText")));
			this.btnCancel.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("btnCancel.RootElement.Margin")));
			this.btnCancel.RootElement.MinSize = new System.Drawing.Size(74, 24);
			this.btnCancel.RootElement.Text = resources.GetString("btnCancel.RootElement.Text");
			this.btnCancel.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("btnCancel.RootElement.TextOrientation")));
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// chkIPsecClone
			// 
			resources.ApplyResources(this.chkIPsecClone, "chkIPsecClone");
			this.chkIPsecClone.Name = "chkIPsecClone";
			this.chkIPsecClone.RootElement.AccessibleDescription = resources.GetString("chkIPsecClone.RootElement.AccessibleDescription");
			this.chkIPsecClone.RootElement.AccessibleName = resources.GetString("chkIPsecClone.RootElement.AccessibleName");
			this.chkIPsecClone.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("chkIPsecClone.RootElement.Alignment")));
			this.chkIPsecClone.RootElement.AngleTransform = ((float)(resources.GetObject("chkIPsecClone.RootElement.AngleTransform")));
			this.chkIPsecClone.RootElement.FlipText = ((bool)(resources.GetObject("chkIPsecClone.RootElement.FlipText")));
			this.chkIPsecClone.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("chkIPsecClone.RootElement.Margin")));
			this.chkIPsecClone.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("chkIPsecClone.RootElement.Padding")));
			this.chkIPsecClone.RootElement.Text = resources.GetString("chkIPsecClone.RootElement.Text");
			this.chkIPsecClone.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("chkIPsecClone.RootElement.TextOrientation")));
			this.chkIPsecClone.CheckedChanged += new System.EventHandler(this.chkIPsecClone_CheckedChanged);
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this.lblSourceSensor, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.lblDestinationSensors, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this.lstSourceSensor, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.lstDestinationSensors, 1, 1);
			this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 2);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			// 
			// tableLayoutPanel2
			// 
			resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
			this.tableLayoutPanel1.SetColumnSpan(this.tableLayoutPanel2, 2);
			this.tableLayoutPanel2.Controls.Add(this.btnClone, 2, 0);
			this.tableLayoutPanel2.Controls.Add(this.chkIPsecClone, 0, 0);
			this.tableLayoutPanel2.Controls.Add(this.btnCancel, 3, 0);
			this.tableLayoutPanel2.Name = "tableLayoutPanel2";
			// 
			// lstSourceSensor
			// 
			resources.ApplyResources(this.lstSourceSensor, "lstSourceSensor");
			this.lstSourceSensor.MultiSelect = false;
			this.lstSourceSensor.Name = "lstSourceSensor";
			this.lstSourceSensor.SelectedSensorsChanged += new System.EventHandler(this.lstSourceSensor_SelectedSensorsChanged);
			// 
			// lstDestinationSensors
			// 
			resources.ApplyResources(this.lstDestinationSensors, "lstDestinationSensors");
			this.lstDestinationSensors.MultiSelect = true;
			this.lstDestinationSensors.Name = "lstDestinationSensors";
			this.lstDestinationSensors.SelectedSensorsChanged += new System.EventHandler(this.lstDestinationSensors_SelectedSensorsChanged);
			// 
			// CloneDialog
			// 
			this.AcceptButton = this.btnClone;
			resources.ApplyResources(this, "$this");
			this.CancelButton = this.btnCancel;
			this.Controls.Add(this.tableLayoutPanel1);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CloneDialog";
			this.RootElement.AccessibleDescription = resources.GetString("CloneDialog.RootElement.AccessibleDescription");
			this.RootElement.AccessibleName = resources.GetString("CloneDialog.RootElement.AccessibleName");
			this.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("CloneDialog.RootElement.Alignment")));
			this.RootElement.AngleTransform = ((float)(resources.GetObject("CloneDialog.RootElement.AngleTransform")));
			this.RootElement.ApplyShapeToControl = true;
			this.RootElement.FlipText = ((bool)(resources.GetObject("CloneDialog.RootElement.FlipText")));
			this.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("CloneDialog.RootElement.Margin")));
			this.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("CloneDialog.RootElement.Padding")));
			this.RootElement.Text = resources.GetString("CloneDialog.RootElement.Text");
			this.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("CloneDialog.RootElement.TextOrientation")));
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.CloneDialog_HelpRequested);
			((System.ComponentModel.ISupportInitialize)(this.lblSourceSensor)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lblDestinationSensors)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnClone)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkIPsecClone)).EndInit();
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.tableLayoutPanel2.ResumeLayout(false);
			this.tableLayoutPanel2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Initializes a new instance of the <see cref="CloneDialog"/> class. 
		/// </summary>
		public CloneDialog() : this(null)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="CloneDialog"/> class. 
		/// </summary>
		public CloneDialog(ISolmetorDeviceEnumerator[] sensorEnumerators)
		{
			InitializeComponent();

			// Both lists receive the same enumerator array, which is null when the parameterless
			// constructor is used.
			lstSourceSensor.DeviceEnumerators      = sensorEnumerators;
			// The filter delegate is called per sensor whenever the list populates, so it decides
			// what the user can pick at all.
			lstSourceSensor.Filter                 = FilterSourceSensors;

			lstDestinationSensors.DeviceEnumerators = sensorEnumerators;
			lstDestinationSensors.Filter            = FilterDestinationSensors;
		}

		/// <summary>
		/// Filter sensors to only the allowed sensors, used for the source sensors
		/// </summary>
		/// <param name="sensor"></param>
		/// <returns>true if the sensor passes the filter</returns>
		private bool FilterSourceSensors(ISolmetorDevice sensor)
		{
			return sensor.IsAllowed(SolmetorDeviceExplorerAction.ToggleEdit);
		}


		/// <summary>
		/// Filter sensors to only the allowed sensors, used for the destination sensors
		/// </summary>
		/// <param name="sensor"></param>
		/// <returns>true if the sensor passes the filter</returns>
		private bool FilterDestinationSensors(ISolmetorDevice sensor)
		{
			ISolmetorDevice[] sourceSensors = lstSourceSensor.SelectedSensors;

			// The family and self checks apply only when exactly one source is selected; with no
			// source selected, every editable sensor is listed as a destination.
			if (sourceSensors.Length == 1)
			{
				ISolmetorDevice sourceSensor = sourceSensors[0];

				// Compares exact runtime types, so a subclass of the source's device type is
				// rejected too.
				if (!sourceSensor.GetType().Equals(sensor.GetType()))
				{
					// only clone designs between same family of products
					return false;
				}

				// String.Equals here is ordinal and case-sensitive; any other sensor sharing the
				// source's name is also excluded.
				if (sourceSensor.Name.Equals(sensor.Name))
				{
					// can't clone back to itself
					return false;
				}

				return sensor.IsAllowed(SolmetorDeviceExplorerAction.ToggleEdit);
			}

			return sensor.IsAllowed(SolmetorDeviceExplorerAction.ToggleEdit);
		}

		/// <summary>
		/// Gets the source sensor
		/// </summary>
		public ISolmetorDevice SourceSensor
		{
			get
			{
				ISolmetorDevice sourceSensor = null;

				ISolmetorDevice[] sourceSensors = lstSourceSensor.SelectedSensors;

				// Returns null unless exactly one sensor is selected, e.g. for zero selections.
				if (sourceSensors.Length == 1)
				{
					sourceSensor = sourceSensors[0];
				}

				return sourceSensor;
			}
		}


		/// <summary>
		/// Gets the destination sensors
		/// </summary>
		public ISolmetorDevice[] DestinationSensors
		{
			get
			{
				return lstDestinationSensors.SelectedSensors;
			}
		}


		/// <summary>
		/// Called when source sensor selected changes
		/// </summary>
		private void lstSourceSensor_SelectedSensorsChanged(object sender, EventArgs e)
		{
			// Repopulating re-runs FilterDestinationSensors against the new source, dropping
			// sensors of another type and the source itself.
			lstDestinationSensors.PopulateView();
			UpdateCloneEnabled();
		}


		/// <summary>
		/// Called when the selected destination sensors change
		/// </summary>
		private void lstDestinationSensors_SelectedSensorsChanged(object sender, EventArgs e)
		{
			UpdateCloneEnabled();
		}


		/// <summary>
		/// Called when the IPsec clone check box changes
		/// </summary>
		private void chkIPsecClone_CheckedChanged(object sender, EventArgs e)
		{
			UpdateCloneType();
		}


		/// <summary>
		/// Updates the types of clones to perform
		/// </summary>
		private void UpdateCloneType()
		{
			CloneHelper.CloneType cloneTypes = CloneHelper.CloneType.None;

			if (chkIPsecClone.Checked)
			{
				cloneTypes |= CloneHelper.CloneType.IPsec;
			}

			mCloneTypes = cloneTypes;	
		}

		/// <summary>
		/// Updates the enabled state of the ok button
		/// </summary>
		private void UpdateCloneEnabled()
		{
			// Example: one source and three destinations enables Clone; one source and zero
			// destinations, or no source, disables it.
			btnClone.Enabled =  lstSourceSensor.SelectedSensors.Length == 1 &&
                                lstDestinationSensors.SelectedSensors.Length != 0;
		}

		/// <summary>
		/// Called when cancel button clicked
		/// </summary>
		private void btnCancel_Click(object sender, EventArgs e)
		{
			Close();
		}


		/// <summary>
		/// Called when clone button clicked
		/// </summary>
		private void btnClone_Click(object sender, EventArgs e)
		{
			// The IPsec path does the copy inside the dialog instead of handing the selection back
			// to the caller.
			if ((mCloneTypes & CloneHelper.CloneType.IPsec) == CloneHelper.CloneType.IPsec)
			{
				Cursor oldCursor = this.Cursor;
				try
				{
					Cursor = Cursors.WaitCursor;

					// Indexing [0] relies on Clone being enabled only while exactly one source is
					// selected.
					CloneHelper.CloneIPsecSettings(lstSourceSensor.SelectedSensors[0],
						lstDestinationSensors.SelectedSensors);
				}
				catch (Exception ex)
				{
					// The cursor is restored before the message box so the error is not shown
					// under a wait cursor; finally restores it again on every path.
					Cursor = oldCursor;

					Trace.TraceError("Failed to clone IPsec settings: {0}", ex.Message);

					SolmetorMessageBox.Show(
						string.Format(Cognex.Explorer.Resources.Explorer.CloneIPsecFailed, ex.Message),
						string.Empty,
						MessageBoxButtons.OK,
						MessageBoxIcon.Error );

				}
				finally
				{
					Cursor = oldCursor;
				}
			}
			else
			{
				// Only this path sets OK, which tells the caller to use SourceSensor and
				// DestinationSensors.
				this.DialogResult = DialogResult.OK;
			}

			// Closes in both paths, including after a failed IPsec copy.
			Close();
		}

		private void CloneDialog_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
			SolmetorHelpProvider.ShowHelp(hlpevent, Cognex.Explorer.Resources.Explorer.CloneToDialogHelpTopic);
		}

        protected override SpecificDialogOptions GetDialogOptions()
        {
            // The dialog supplies its own Clone and Cancel buttons, so the base panel is
            // suppressed.
            return SpecificDialogOptions.NoOkayCancelPanel;
        }

		#region IHaveLayoutConstraints Members

        LayoutConstraints IHaveLayoutConstraints.GetLayoutConstraints()
        {
			return new LayoutConstraints() { ButtonsShouldAutosize = true};
        }

		#endregion
	}
}
