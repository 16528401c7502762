/*
 * Puts an I/O module display, a checkbox for de-energizing outputs while offline, and an embedded
 * output-setup control into one panel, and passes nearly every output-line call straight to the
 * embedded control. The EZSystem setter ties things together: it gives the system to the embedded
 * control, points the module display at the system's InSight value, subscribes to two system
 * events and refreshes permissions. Subject goes to both the embedded control and the module
 * display so they show the same settings. Setting Active to true checks the connection and enables
 * or disables the panel. Only user edits of the checkbox mark settings dirty.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Cognex.Common;
using Cognex.InSight;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.EZBuilderView.Controls;
using Cognex.InSight.EZBuilderView.UserAccess;
using Cognex.InSight.Sensor;
using Cognex.InSight.UserAccess.Internal;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.UserAccess;

namespace Cognex.InSight.EZBuilderView.ContextPane
{
	/// <summary>
	/// A User Control for setting Output Trigger Type and Output Trigger Item ("Programmed")
	/// </summary>
	public partial class SetUpOutputsControl : UserControl, IDiscreteOutputView, IUndoIOChangesControl, IFenvavelPermissionBasedUsingEasyBuilder
	{
		/// <summary>
		/// Stops a second Dispose call from repeating cleanup and unsubscribing twice.
		/// </summary>
		private bool disposed = false; // Suppress Finalize unless Finalize is used
		/// <summary>
		/// Holds the system whose events this control subscribes to; the EZSystem getter reads the
		/// embedded control's copy instead, and the setter keeps the two the same.
		/// </summary>
		private EasyBuilderSystem mEZSystem = null;

		/// <summary>
		/// Create a <see cref="SetUpOutputsControl" /> object
		/// </summary>
		public SetUpOutputsControl()
		{
			// Must run first, because it creates ioModuleCtrl and wires the checkbox handler that
			// the lines below and the DeEnergizeOutputsWhileOffline setter rely on.
			InitializeComponent();

			var simpleColorScheme = EasyBuilderControlFactory.SimpleColorScheme;

			this.ioModuleCtrl.ConfigureModuleClicked += new SolmetorIoConfigureModuleEventHandler(ioModuleCtrl_ConfigureModuleClicked);
			// Replaces the SystemColors.Control background that InitializeComponent gave the
			// module display.
			this.ioModuleCtrl.BackColor = System.Drawing.Color.Transparent;
		}

		/// <summary>
		/// Finalize method
		/// </summary>
		~SetUpOutputsControl()
		{
			// Passes false so the finalizer never touches managed members such as the system or
			// child controls.
			Dispose(false);
		}

		/// <summary>
		/// Clean up used resources
		/// </summary>
		/// <param name="disposing">Whether to dispose the component</param>
		protected override void Dispose(bool disposing)
		{
			if (!this.disposed)
			{
				// Setting EZSystem to null runs its setter, which unsubscribes from the old
				// system's events and clears the module display's InSight, so the system no longer
				// calls into a disposed control.
				if (disposing)
				{
					// Clean up references to this object
					this.EZSystem = null;
					// A newly built delegate still removes the original handler, because delegate
					// equality compares the target and the method.
					this.ioModuleCtrl.ConfigureModuleClicked -= new SolmetorIoConfigureModuleEventHandler(ioModuleCtrl_ConfigureModuleClicked);

					if (components != null)
					{
						components.Dispose();
					}
				}
				this.disposed = true;
				GC.SuppressFinalize(this);
			}
			// Runs on every call, even when this control's own cleanup was already done.
			base.Dispose(disposing);
		}

		public SolmetorSettings Subject
		{
			get { return this.baseSetUpOutputsControl1.Subject; }
			// Both children get the same settings object, so the module display and the output
			// grid show the same configuration.
			set
			{
				this.baseSetUpOutputsControl1.Subject = value;
				this.ioModuleCtrl.Settings = value;
			}
		}

		ISetUpInputsControl ISetUpOutputsControl.SetupInputsControlObject
		{
			get { return this.baseSetUpOutputsControl1.SetupInputsControlObject; }
			set { this.baseSetUpOutputsControl1.SetupInputsControlObject = value; }
		}

		/// <summary>
		/// This method and each member down to ClearForcedComboBoxLists pass their line index and
		/// value to the embedded control unchanged.
		/// </summary>
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public void SetDetailsButtonEnable(int outputLineIndex, bool enable)
		{
			baseSetUpOutputsControl1.SetDetailsButtonEnable(outputLineIndex, enable);
		}

		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public void SetLineNumberLabelEnable(int outputLineIndex, bool enable)
		{
			baseSetUpOutputsControl1.SetLineNumberLabelEnable(outputLineIndex, enable);
		}

		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public void SetNameTextboxEnable(int outputLineIndex, bool enable)
		{
			baseSetUpOutputsControl1.SetNameTextboxEnable(outputLineIndex, enable);
		}

		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public void SetTypeComboBoxEnable(int outputLineIndex, bool enable)
		{
			baseSetUpOutputsControl1.SetTypeComboBoxEnable(outputLineIndex, enable);
		}

		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public void SetProgrammedComboBoxEnable(int outputLineIndex, bool enable)
		{
			this.baseSetUpOutputsControl1.SetProgrammedComboBoxEnable(outputLineIndex, enable);
		}

		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public void SetForcedComboBoxEnable(int outputLineIndex, bool enable)
		{
			this.baseSetUpOutputsControl1.SetForcedComboBoxEnable(outputLineIndex, enable);
		}

		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public void SetOutputLineName(int outputLineIndex, string name)
		{
			this.baseSetUpOutputsControl1.SetOutputLineName(outputLineIndex, name);
		}

		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public void ClearOutputLineName(int outputLineIndex)
		{
			this.baseSetUpOutputsControl1.ClearOutputLineName(outputLineIndex);
		}

		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public void SetOutputLineSignalItem(int outputLineIndex, string signalName)
		{
			this.baseSetUpOutputsControl1.SetOutputLineSignalItem(outputLineIndex, signalName);
		}

		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public void SetOutputLineForceValue(int outputLineIndex, DiscreteIOForce value)
		{
			this.baseSetUpOutputsControl1.SetOutputLineForceValue(outputLineIndex, value);
		}

		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public void SetOutputLineType(int outputLineIndex, SolmetorOutputType outputType)
		{
			this.baseSetUpOutputsControl1.SetOutputLineType(outputLineIndex, outputType);
		}

		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public void SetValidOutputTypeItems(int outputLineIndex, IEnumerable<SolmetorOutputTypeDisplayItem> items)
		{
			this.baseSetUpOutputsControl1.SetValidOutputTypeItems(outputLineIndex, items);
		}

		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public void ClearComboBoxOutputTypeLists(int outputLineIndex)
		{
			this.baseSetUpOutputsControl1.ClearComboBoxOutputTypeLists(outputLineIndex);
		}

		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public void SetValidProgrammedItems(int outputLineIndex, IEnumerable<FormatElement> elements)
		{
			this.baseSetUpOutputsControl1.SetValidProgrammedItems(outputLineIndex, elements);
		}

		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public void SetValidForceItems(int outputLineIndex, IEnumerable<DiscreteIOForceDisplayItem> items)
		{
			this.baseSetUpOutputsControl1.SetValidForceItems(outputLineIndex, items);
		}

		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public void ClearProgrammedComboBoxLists(int outputLineIndex)
		{
			this.baseSetUpOutputsControl1.ClearProgrammedComboBoxLists(outputLineIndex);
		}

		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public void ClearForcedComboBoxLists(int outputLineIndex)
		{
			this.baseSetUpOutputsControl1.ClearForcedComboBoxLists(outputLineIndex);
		}

		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public bool DeEnergizeOutputsWhileOffline
		{
			get { return chkDeEnergizeOutputsWhileOffline.Checked; }
			set
			{
				// Detaching the handler first keeps a programmatic update from marking settings
				// dirty; it is attached again right after, so only user clicks reach
				// UpdateDirtyFlag.
				chkDeEnergizeOutputsWhileOffline.CheckedChanged -= chkDeEnergizeOutputsWhileOffline_CheckedChanged;
				chkDeEnergizeOutputsWhileOffline.Checked = value;
				chkDeEnergizeOutputsWhileOffline.CheckedChanged += chkDeEnergizeOutputsWhileOffline_CheckedChanged;
			}
		}

		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public bool DeEnergizeOutputsWhileOfflineEnabled
		{
			// Write-only; UpdatePermissions also writes this same Enabled flag, so whichever runs
			// last decides.
			set { chkDeEnergizeOutputsWhileOffline.Enabled = value; }
		}

		#region IDiscreteOutputView Members

		/// <summary>
		/// Explicit implementations, reachable only through the IDiscreteOutputView interface; they
		/// bracket a batch of updates on the embedded control.
		/// </summary>
		void IDiscreteOutputView.BeginInit()
		{
			baseSetUpOutputsControl1.BeginInit();
		}

		void IDiscreteOutputView.EndInit()
		{
			baseSetUpOutputsControl1.EndInit();
		}

		#endregion

		/// <summary>
		/// Gets or sets the <see cref="T:EasyBuilderSystem" /> to display
		/// </summary>
		/// <value>a <see cref="T:EasyBuilderSystem" /> or <see langword="null" /></value>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public EasyBuilderSystem EZSystem
		{
			get { return baseSetUpOutputsControl1.EZSystem; }
			set
			{
				// Detaches from the old system before replacing it, so a swapped-out system stops
				// raising events into this control.
				if (this.mEZSystem != null)
				{
					// Clear reference to this object
					this.ioModuleCtrl.InSight = null;

					this.mEZSystem.InSightChanged -= this.mEZSystem_InSightChanged;
					this.mEZSystem.InSightLiveAcquisitionChanged -= this.EZSystem_InSightLiveAcquisitionChanged;
				}

				this.mEZSystem = value;

				// The getter reads back from the embedded control, so this assignment is what
				// makes EZSystem return the new value.
				this.baseSetUpOutputsControl1.EZSystem = this.mEZSystem;

				// A null value leaves no subscriptions and leaves the module display with a null
				// InSight.
				if (this.mEZSystem != null)
				{
					this.ioModuleCtrl.InSight = this.mEZSystem.InSight;

					this.mEZSystem.InSightChanged += this.mEZSystem_InSightChanged;
					this.mEZSystem.InSightLiveAcquisitionChanged += this.EZSystem_InSightLiveAcquisitionChanged;
				}

				// Also runs when value is null, so permissions are refreshed for a cleared system
				// too.
				this.UpdatePermissionFromEasyBuilderSystem(this.mEZSystem);
			}
		}

		private void EZSystem_InSightLiveAcquisitionChanged(object sender, EventArgs eventArgs)
		{
			if (this.EZSystem != null)
			{
				// The output grid can be edited only while live acquisition is off: live on gives
				// Enabled false.
				baseSetUpOutputsControl1.Enabled = !this.EZSystem.InSightLiveAcquisition;
				this.UpdatePermissionFromEasyBuilderSystem(this.mEZSystem);
			}
		}

		private void mEZSystem_InSightChanged(object sender, EventArgs e)
		{
			if (this.mEZSystem != null)
			{
				// Keeps the module display on the system's current InSight value after the system
				// reports a change.
				this.ioModuleCtrl.InSight = this.mEZSystem.InSight;
			}
			// Runs even when no system is set.
			this.UpdatePermissionFromEasyBuilderSystem(this.mEZSystem);
		}

		/// <summary>
		/// Get/set whether or not the panel is active.  It should be set to true before setting the subject.
		/// </summary>
		/// <value>
		/// <c>true</c> if active otherwise <c>false</c>
		/// </value>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool Active
		{
			get { return this.baseSetUpOutputsControl1.Active; }
			set
			{
				// Setting false only forwards the flag; the Enabled state of this control is then
				// left as it was.
				this.baseSetUpOutputsControl1.Active = value;
				if (this.baseSetUpOutputsControl1.Active)
				{
					try
					{
						// With no system or no InSight value, the whole panel is disabled, not
						// just the grid.
						if (this.mEZSystem == null || this.mEZSystem.InSight == null)
						{
							this.Enabled = false;
						}
						else
						{
							// Pushes the embedded control's current subject to the module display
							// again, so the two match once the panel is active.
							this.ioModuleCtrl.Settings = this.baseSetUpOutputsControl1.Subject;
							this.Enabled = true;

							this.baseSetUpOutputsControl1.Enabled = !this.EZSystem.InSightLiveAcquisition;
							this.UpdatePermissionFromEasyBuilderSystem(this.mEZSystem);
						}
					}
					catch (SolmetorNotConnectedException)
					{
						this.Enabled = false;
					}
					catch (SolmetorInSightLockedException)
					{
						this.Enabled = false;
					}
					catch (SolmetorNetworkException)
					{
						this.Enabled = false;
					}
				}
			}
		}

		/// <summary>
		/// Get/set whether or not the panel will commit subject changes.
		/// </summary>
		/// <value>
		/// <c>true</c> if settings changes should be commited otherwise <c>false</c>
		/// </value>
		/// <remarks>Setting the value to <c>true</c> will commit the changes.</remarks>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool Commit
		{
			// Forwarded as-is; per the embedded control's contract, setting true commits pending
			// changes.
			get { return this.baseSetUpOutputsControl1.Commit; }
			set { this.baseSetUpOutputsControl1.Commit = value; }
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public EasyBuilderTool SelectedTool
		{
			get { return baseSetUpOutputsControl1.SelectedTool; }
			set { baseSetUpOutputsControl1.SelectedTool = value; }
		}

		public event EventHandler SelectedToolChanged
		{
			// Handlers are attached directly to the embedded control's event, so removal has to go
			// through this same accessor pair.
			add { baseSetUpOutputsControl1.SelectedToolChanged += value; }
			remove { baseSetUpOutputsControl1.SelectedToolChanged -= value; }
		}

		public bool ResultsEnabled
		{
			get { return baseSetUpOutputsControl1.ResultsEnabled; }
		}

		public event EasyBuilderModeChange ModeChanged
		{
			add { this.baseSetUpOutputsControl1.ModeChanged += value; }
			remove { this.baseSetUpOutputsControl1.ModeChanged -= value; }
		}

		public void FireModeChanged(EasyBuilderMode mode)
		{
			baseSetUpOutputsControl1.FireModeChanged(mode);
		}

		#region Event Handling

		/// <summary>
		/// Mark the settings as changed when the checkbox changes
		/// </summary>
		void chkDeEnergizeOutputsWhileOffline_CheckedChanged(object sender, EventArgs e)
		{
			// Only reached by user edits, because the DeEnergizeOutputsWhileOffline setter
			// detaches this handler while it writes.
			this.baseSetUpOutputsControl1.UpdateDirtyFlag(true);
		}

		void ioModuleCtrl_ConfigureModuleClicked(object sender, SolmetorIoConfigureModuleEventArgs e)
		{
			// A null subject from the module display is ignored; otherwise the Subject setter
			// updates both the grid and the module display.
			if (null != e.Subject)
				this.Subject = e.Subject;
		}
		#endregion

		#region IDisplayPermissionUpdate Members

		public void UpdatePermissions(ISolmetorConnectedUser inSightUser, ISolmetorConnectedUser explorerUser)
		{
			// Example: with the permission granted and live acquisition off, the checkbox is
			// enabled; with live acquisition on it is disabled anyway; with no system set, the
			// permission alone decides.
			chkDeEnergizeOutputsWhileOffline.Enabled = inSightUser.HasModifyPermission("IS.CFG")
				&& (this.mEZSystem == null || !this.mEZSystem.InSightLiveAcquisition);
		}

		#endregion

		#region IFenvavelPermissionBasedUsingEasyBuilder Members

		void IFenvavelPermissionBasedUsingEasyBuilder.UpdatePermissionsOnInsightChange(
			object sender,
			EventArgs notUsed)
		{
			// The sender is cast with as, so a sender of any other type passes null on.
			this.UpdatePermissionFromEasyBuilderSystem(sender as EasyBuilderSystem);
		}

		#endregion

		#region IEasyBuilderStateControl Members

		/// <summary>
		/// Maps the interface members onto the control's own Visible and Enabled properties.
		/// </summary>
		bool IEasyBuilderStateControl.Visible
		{
			get { return Visible; }
			set { Visible = value; }
		}

		bool IEasyBuilderStateControl.Enabled
		{
			get { return Enabled; }
			set { Enabled = value; }
		}

		#endregion
	}
}
