/*
 * Edits the device's discrete input and output settings through a DiscreteSettingsModel bound to a
 * grid. Settings are loaded when the control becomes active and committed when it becomes
 * inactive. Activation reads the sensor settings, the boolean signals and the input and output
 * snippets into the model, and hides the device-settings menu items. Deactivation applies the
 * model, writes the settings to an offline sensor, records an undo step when something changed,
 * and then clears the model. Most state-control members are stored by name through the base
 * class's GetField and SetField, and the grid is enabled only for users with modify permission on
 * "IS.CFG".
 */
namespace Cognex.InSight.EZBuilderView.ContextPane
{
    using Cognex.Explorer;
    using Cognex.InSight;
    using Cognex.InSight.Controls;
    using Cognex.InSight.Controls.Display;
    using Cognex.InSight.Controls.Display.EZBuilder;
    using Cognex.InSight.Controls.Display.Internal;
    using Cognex.InSight.Controls.UI.Controls;
    using Cognex.InSight.EZBuilderView.Resources;
    using Cognex.InSight.EZBuilderView.UserAccess;
    using Cognex.InSight.Internal;
    using Cognex.InSight.Sensor;
    using Cognex.InSight.UserAccess;
    using Cognex.InSight.UserAccess.Internal;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Design;
    using System.Windows.Forms;

    public class BaseSetUpIOControl : BaggedUserControl, IEasyBuilderStateControl, IDisposable, IDiscreteSettingsModelView, IUndoIOChangesControl, IFenvavelPermissionBasedUsingEasyBuilder, IFenvavelPermissionBased
    {
        /// <summary>
        /// Set only while Init toggles Active, so that the forced deactivation skips writing
        /// settings to the sensor.
        /// </summary>
        private bool mUndoInitInProgress;
        private EasyBuilderSystem mEasyBuilderSystem;
        private EventHandler mSelectedToolChanged;
        private EventHandler mToolChanged;
        private EasyBuilderModeChange mModeChanged;
        private UndoIOChanges mUndo;
        private bool mActive;
        private DiscreteSettingsModel mModel;
        /// <summary>
        /// Recomputed on each activation from the system's SoftOnline flag. Settings are written
        /// back, and undo is captured, only while offline.
        /// </summary>
        private bool mIsOffline = true;
        private bool mHasPermissions = true;
        private IContainer components;
        private Cognex.InSight.Controls.Display.Internal.DiscreteSettingsGridControl gridLines;
        private string mDynamicHelpTopic = "InputsOutputs_Home.htm";
        private bool mCommit = true;

        public BaseSetUpIOControl()
        {
            this.InitializeComponent();
            // The model is constructed with this control as its view.
            this.mModel = new DiscreteSettingsModel(this, false);
        }

        /// <summary>
        /// Suppresses or restores the FTP, network, date/time, image, active-cells-limit and
        /// host-table editing items on the system display. Does nothing when there is no system,
        /// display or edit object.
        /// </summary>
        private void SuppressSettingsDialogMenuItems(bool suppress)
        {
            if ((this.mEasyBuilderSystem != null) && (this.mEasyBuilderSystem.Display != null))
            {
                SolmetorInSightDisplayEdit edit = this.mEasyBuilderSystem.Display.Edit;
                if (edit != null)
                {
                    edit.EditFtpSettings.Suppressed = suppress;
                    edit.EditNetworkSettings.Suppressed = suppress;
                    edit.EditDateTimeSettings.Suppressed = suppress;
                    edit.EditImageSettings.Suppressed = suppress;
                    edit.EditActiveCellsLimit.Suppressed = suppress;
                    edit.EditHostTableSettings.Suppressed = suppress;
                }
            }
        }

        internal void UpdateDirtyFlag(bool dirty)
        {
            this.mModel.UpdateDirtyFlag(dirty);
        }

        /// <summary>
        /// Before disposing, the permission-update registration is moved from the current system to
        /// none.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
                this.RegisterPermissionsUpdateOnInsightChange(this.mEasyBuilderSystem, null);
            }
            base.Dispose(disposing);
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SolmetorSettings Settings
        {
            get
            {
                return this.mModel.Settings;
            }
            set
            {
                this.mModel.Settings = value;
            }
        }

        internal IDiscreteSettingsModelView Owner { get; set; }

        /// <summary>
        /// The permission registration is updated with the old and the new system before the field
        /// changes. The model always follows the same system.
        /// </summary>
        EasyBuilderSystem IEasyBuilderStateControl.EZSystem
        {
            get
            {
                return this.mEasyBuilderSystem;
            }
            set
            {
                this.RegisterPermissionsUpdateOnInsightChange(this.mEasyBuilderSystem, value);
                this.mEasyBuilderSystem = value;
                this.mModel.EZSystem = this.mEasyBuilderSystem;
            }
        }

        ISolmetorExplorer IEasyBuilderStateControl.Explorer
        {
            get
            {
                return base.GetField<ISolmetorExplorer>("Explorer");
            }
            set
            {
                base.SetField<ISolmetorExplorer>(value, "Explorer");
            }
        }

        FilmstripControl IEasyBuilderStateControl.FilmstripControl
        {
            get
            {
                return base.GetField<FilmstripControl>("FilmstripControl");
            }
            set
            {
                base.SetField<FilmstripControl>(value, "FilmstripControl");
            }
        }

        bool IEasyBuilderStateControl.Active
        {
            get
            {
                return this.mActive;
            }
            // Only a change of value does anything. Activation requires EZSystem to be assigned,
            // because its InSight is read without a null check on the system.
            set
            {
                if (this.mActive != value)
                {
                    this.mActive = value;
                    if (this.mActive)
                    {
                        this.UpdateDirtyFlag(false);
                        base.Enabled = true;
						if (this.mEasyBuilderSystem.InSight != null)
						{
							// An undo snapshot is taken only when the sensor is offline and not
							// node-locked. Otherwise mUndo stays null and deactivation records no
							// undo step.
							this.mIsOffline = !this.mEasyBuilderSystem.InSight.SoftOnline;
							this.mUndo = null;
							if (this.mIsOffline && !this.mEasyBuilderSystem.InSight.GetInternalIsp().IsNodeLocked)
							{
								this.mUndo = new UndoIOChanges(this.mEasyBuilderSystem.InSight, this);
							}
							this.SuppressSettingsDialogMenuItems(true);
							this.mModel.InSight = this.mEasyBuilderSystem.InSight;
							EasyBuilderSignals booleanSignals = this.mEasyBuilderSystem.GetBooleanSignals();
							// Adds an entry, named by a resource text and given an invalid cell
							// location, to the signal list before the model builds its programmed
							// data from it.
							booleanSignals.Add(Cognex.InSight.EZBuilderView.Resources.EZBuilderView.SetupOutputsSignalUndefined, SolmetorCellLocation.Invalid, true);
							this.mModel.InitializeProgrammedData(booleanSignals);
							this.mModel.SetInputSnippet(this.mEasyBuilderSystem.DiscreteInputs);
							this.mModel.SetOutputSnippet(this.mEasyBuilderSystem.DiscreteOutputs);
							// If the settings cannot be read because the sensor is disconnected,
							// locked or unreachable, the control is disabled instead of the
							// exception propagating. The model then keeps whatever settings it
							// had, which is null after a deactivation.
							try
							{
								this.Settings = this.mEasyBuilderSystem.InSight.Sensor.GetSettings();
							}
							catch (SolmetorNotConnectedException)
							{
								base.Enabled = false;
							}
							catch (SolmetorInSightLockedException)
							{
								base.Enabled = false;
							}
							catch (SolmetorNetworkException)
							{
								base.Enabled = false;
							}
						}
					}
					else
					{
						// The snippets are cleared before committing, on every deactivation.
						this.mModel.SetInputSnippet(null);
						this.mModel.SetOutputSnippet(null);
						// The commit is skipped when the Commit flag is off or no settings are
						// loaded, for example after a failed read on activation.
						if (this.mCommit && (this.mModel.Settings != null))
						{
							// A communication or null-argument failure in OnOK or in the sensor
							// write is swallowed, and the undo and cleanup steps below still run.
							try
							{
								this.mModel.OnOK();
								// Settings are pushed to the sensor only when it is offline and
								// Init is not in progress. The sensor's current serial port 1
								// settings are copied into the model's settings first, so this
								// write leaves that port as the sensor has it.
								if (((this.mIsOffline && !this.mUndoInitInProgress) && (this.mEasyBuilderSystem != null)) && ((this.mEasyBuilderSystem.InSight != null) && (this.mEasyBuilderSystem.InSight.Sensor != null)))
								{
									SolmetorSettings settings = this.mEasyBuilderSystem.InSight.Sensor.GetSettings();
									if (settings != null)
									{
										this.mModel.Settings.SetSerialPort1Settings(settings.SerialPort1Settings);
										this.mEasyBuilderSystem.InSight.Sensor.SetSettings(this.mModel.Settings);
									}
								}
							}
							catch (SolmetorCommunicationException)
							{
							}
							catch (ArgumentNullException)
							{
							}
							if ((this.mEasyBuilderSystem.InSight != null) && (this.mUndo != null))
							{
								try
								{
									this.mUndo.SaveState();
									// An undo step is added only when the model is dirty or the
									// snapshot reports changed settings, so a visit with no
									// changes leaves the undo history alone.
									if (this.mModel.IsDirty || this.mUndo.SettingsChanged)
									{
										this.mEasyBuilderSystem.InSight.GetInternalIsp().UndoHandler.AddUndo(this.mUndo);
									}
								}
								catch (SolmetorCommunicationException)
								{
								}
							}
						}
						// On every deactivation, committed or not, the model is detached from the
						// device, the settings are dropped, and the menu items hidden on
						// activation are restored.
						this.mModel.InSight = null;
						this.Settings = null;
						this.SuppressSettingsDialogMenuItems(false);
					}
				}
			}
		}

		bool IEasyBuilderStateControl.Commit
		{
			get
			{
				return this.mCommit;
			}
			set
			{
				this.mCommit = value;
			}
		}

		EasyBuilderTool IEasyBuilderStateControl.SelectedTool
		{
			get
			{
				return base.GetField<EasyBuilderTool>("SelectedTool");
			}
			set
			{
				base.SetField<EasyBuilderTool>(value, "SelectedTool");
			}
		}

		event EventHandler IEasyBuilderStateControl.SelectedToolChanged
		{
			add
			{
				this.mSelectedToolChanged += value;
			}
			remove
			{
				this.mSelectedToolChanged -= value;
			}
		}

		event EventHandler IEasyBuilderStateControl.ToolChanged
		{
			add
			{
				this.mToolChanged += value;
			}
			remove
			{
				this.mToolChanged -= value;
			}
		}

		bool IEasyBuilderStateControl.SelectedToolGraphicsOnly
		{
			get
			{
				return base.GetField<bool>("SelectedToolGraphicsOnly");
			}
			set
			{
				base.SetField<bool>(value, "SelectedToolGraphicsOnly");
			}
		}

		bool IEasyBuilderStateControl.ShowImmediateFeedback
		{
			get
			{
				return base.GetField<bool>("ShowImmediateFeedback");
			}
			set
			{
				base.SetField<bool>(value, "ShowImmediateFeedback");
			}
		}

		SolmetorAction IEasyBuilderStateControl.EditToolAction
		{
			get
			{
				return base.GetField<SolmetorAction>("EditToolAction");
			}
			set
			{
				base.SetField<SolmetorAction>(value, "EditToolAction");
			}
		}

		bool IEasyBuilderStateControl.ResultsEnabled
		{
			get
			{
				return true;
			}
		}

		event EasyBuilderModeChange IEasyBuilderStateControl.ModeChanged
		{
			add
			{
				this.mModeChanged += value;
			}
			remove
			{
				this.mModeChanged -= value;
			}
		}

		void IEasyBuilderStateControl.FireModeChanged(EasyBuilderMode mode)
		{
			// Copied to a local before the null check, so a concurrent unsubscribe cannot null the
			// delegate between the check and the call.
			EasyBuilderModeChange mModeChanged = this.mModeChanged;
			if (mModeChanged != null)
			{
				mModeChanged(this, mode);
			}
		}

		string IEasyBuilderStateControl.DynamicHelpTopic
		{
			get
			{
				return this.mDynamicHelpTopic;
			}
			set
			{
				this.mDynamicHelpTopic = value;
			}
		}

		/// <summary>
		/// Reloads the page only when it is active. mUndo is cleared first so the forced
		/// deactivation adds no undo step, and mUndoInitInProgress keeps it from writing settings.
		/// Reactivation then rereads the sensor and may take a fresh snapshot.
		/// </summary>
		void IUndoIOChangesControl.Init()
		{
			IEasyBuilderStateControl stateControl = this;
			if (stateControl.Active)
			{
				this.mUndoInitInProgress = true;
				this.mUndo = null;
				stateControl.Active = false;
				stateControl.Active = true;
				this.mUndoInitInProgress = false;
			}
		}

		/// <summary>
		/// Stores whether the InSight user may modify "IS.CFG" and enables the grid to match.
		/// inSightUser is dereferenced, so it must not be null.
		/// </summary>
		public void UpdatePermissions(ISolmetorConnectedUser inSightUser, ISolmetorConnectedUser explorerUser)
		{
			this.mHasPermissions = inSightUser.HasModifyPermission("IS.CFG");
			this.gridLines.Enabled = this.mHasPermissions;
		}

		/// <summary>
		/// A sender that is not an EasyBuilderSystem is passed on as null.
		/// </summary>
		void IFenvavelPermissionBasedUsingEasyBuilder.UpdatePermissionsOnInsightChange(object sender, EventArgs notUsed)
		{
			((IFenvavelPermissionBasedUsingEasyBuilder) this).UpdatePermissionFromEasyBuilderSystem(sender as EasyBuilderSystem);
		}

		/// <summary>
		/// Forwarded to Owner. With no Owner, reading gives false and writes are ignored.
		/// </summary>
		bool IDiscreteSettingsModelView.DeEnergizeOutputsWhileOffline
		{
			get
			{
				return ((this.Owner != null) ? this.Owner.DeEnergizeOutputsWhileOffline : false);
			}
			set
			{
				if (this.Owner != null)
				{
					this.Owner.DeEnergizeOutputsWhileOffline = value;
				}
			}
		}

		bool IDiscreteSettingsModelView.DeEnergizeOutputsWhileOfflineEnabled
		{
			set
			{
				if (this.Owner != null)
				{
					this.Owner.DeEnergizeOutputsWhileOfflineEnabled = value;
				}
			}
		}

		/// <summary>
		/// Binds the grid to the model created in the constructor.
		/// </summary>
		void IDiscreteSettingsModelView.Initialize()
		{
			this.gridLines.BindModel(this.mModel);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BaseSetUpIOControl));
			this.gridLines = new Cognex.InSight.Controls.Display.Internal.DiscreteSettingsGridControl();
			this.SuspendLayout();

			resources.ApplyResources(this.gridLines, "gridLines");
			this.gridLines.Name = "gridLines";

			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.gridLines);
			this.Name = "BaseSetUpIOControl";
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Explicit interface members that pass Visible and Enabled straight through to the
		/// control's own properties.
		/// </summary>
		bool IEasyBuilderStateControl.Visible
		{
			get
			{
				return Visible;
			}
			set
			{
				Visible = value;
			}
		}

		bool IEasyBuilderStateControl.Enabled
		{
			get
			{
				return Enabled;
			}
			set
			{
				Enabled = value;
			}
		}
	}
}
