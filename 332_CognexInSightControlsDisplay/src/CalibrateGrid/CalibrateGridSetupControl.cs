/*
 * Shows and edits the setup settings for grid calibration: grid type, spacing, units, number of
 * poses, lens distortion model, pose movement and notes. A controller given through Initialize
 * writes values in through the ICalibrateGridSetupView properties and reads them back. Each
 * property setter that raises a change event sets mBlockEvents first, so the controller's own
 * writes do not echo back to it. Only user edits reach the controller, as calls such as
 * GridSpacingChanged, and the controller then reads the current values through the same
 * properties.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Controls.UI.Behavior;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Controls.Display.CalibrateGrid
{
	[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling",
		Justification = "[Issue: X-Ref-UI/1][Owner: jdoe][16Jan07]")]
	internal partial class CalibrateGridSetupControl : CalibrateGridControl, ICalibrateGridSetupView,
		IHaveLayoutConstraints
	{
		public CalibrateGridSetupControl()
		{
			// Field initializers run before this body, so mGridTypes and mLensDistortionModels are
			// already filled when the combo boxes are loaded below.
			InitializeComponent();
			mBlockEvents = false;
			ShowGridTypes(mGridTypes);
			ShowDistortionModels(mLensDistortionModels);
		}

		void ShowGridTypes(string[] types)
		{
			// Clearing first lets the list be reloaded without duplicate entries.
			cboGridType.Items.SafeClear();
			cboGridType.Items.AddRange(types);
			// Update the combobox's length so that the longest item is fully visible
			SizeComboWidth(cboGridType, types);
		}

		void ShowDistortionModels(string[] models)
		{
			cboLensDistortion.Items.SafeClear();
			cboLensDistortion.Items.AddRange(models);
			// Update the combobox's length so that the longest item is fully visible
			SizeComboWidth(cboLensDistortion, models);
		}

		#region ICalibrateGridSetupView Members

		/// <summary>
		/// The event handlers call mController without a null check, so this must be called before
		/// the user can change any control.
		/// </summary>
		void ICalibrateGridSetupView.Initialize(ICalibrateGridSetupController controller)
		{
			mController = controller;
		}

		void ICalibrateGridSetupView.ShowUnits(string[] units)
		{
			cboGridUnits.Items.SafeClear();
			cboGridUnits.Items.AddRange(units);
			// Update the combobox's length so that the longest item is fully visible
			SizeComboWidth(cboGridUnits, units);
		}

		double ICalibrateGridSetupView.GridSpacing
		{
			// The decimal from the control is converted to double. Convert.ToDecimal in the setter
			// throws OverflowException for NaN, infinity or values beyond decimal's range.
			get { return Convert.ToDouble(numGridSpacing.Value); }
			set {
				mBlockEvents = true;
				numGridSpacing.Value = Convert.ToDecimal(value);
				mBlockEvents = false;
			}
		}

		bool ICalibrateGridSetupView.GridUnitsEnabled
		{
			get { return cboGridUnits.Enabled; }
			set {
				mBlockEvents = true;
				cboGridUnits.Enabled = value;
				mBlockEvents = false;
			}
		}

		int ICalibrateGridSetupView.GridUnitIndex
		{
			get { return cboGridUnits.SelectedIndex; }
			set {
				mBlockEvents = true;
				cboGridUnits.SelectedIndex = value;
				mBlockEvents = false;
			}
		}

		SolmetorCalibrateGridType ICalibrateGridSetupView.GridType
		{
			get
			{
				// The index follows the order of mGridTypes: 1, 2 and 3 map to named types, and 0,
				// or any other index such as -1 for no selection, maps to ComplexWithSpacing.
				switch (cboGridType.SelectedIndex)
				{
					case 1:
						return SolmetorCalibrateGridType.OutlineBlacksSimplePattern;
					case 2:
						return SolmetorCalibrateGridType.SimpleNoSpacing;
					case 3:
						return SolmetorCalibrateGridType.DotGridWithSpacing;
					default:
						return SolmetorCalibrateGridType.ComplexWithSpacing;
				}
			}
			set
			{
				// This setter does not set mBlockEvents, so the selection change still runs
				// cboGridType_SelectedIndexChanged and notifies the controller.
				switch (value)
				{
					case SolmetorCalibrateGridType.OutlineBlacksSimplePattern:
						cboGridType.SelectedIndex = 1;
						break;
					case SolmetorCalibrateGridType.SimpleNoSpacing:
						cboGridType.SelectedIndex = 2;
						break;
					case SolmetorCalibrateGridType.DotGridWithSpacing:
						cboGridType.SelectedIndex = 3;
						break;
					default:
						cboGridType.SelectedIndex = 0;
						break;
				}
			}
		}

		SolmetorCalibrateDistortionModel ICalibrateGridSetupView.LensDistortionModel
		{
			get
			{
				// Index 1 is the second entry of mLensDistortionModels. Index 0, or no selection,
				// gives RadialLensDistortion.
				switch (cboLensDistortion.SelectedIndex)
				{
					case 1:
						return SolmetorCalibrateDistortionModel.PerspectiveOnly;
					default:
						return SolmetorCalibrateDistortionModel.RadialLensDistortion;
				}
			}

			set {
				if (value == SolmetorCalibrateDistortionModel.PerspectiveOnly)
				{
					cboLensDistortion.SelectedIndex = 1;
					return;
                }

                cboLensDistortion.SelectedIndex = 0;
			}
		}

		int ICalibrateGridSetupView.NumberOfPoses
		{
			get { return Convert.ToInt32(numNumberOfPoses.Value); }
			set {
				mBlockEvents = true;
				// The int is widened to decimal for the control, whose designer range is 1 to 30.
				numNumberOfPoses.Value = Convert.ToInt32(value);
				mBlockEvents = false;
			}
		}

		bool ICalibrateGridSetupView.MovementEnabled
		{
			get { return grpPoseLocations.Enabled; }
			set { grpPoseLocations.Enabled = value; }
		}

		bool ICalibrateGridSetupView.PoseLocationAutomatic
		{
			get { return optPoseLocationsAutomatic.Checked; }
			// Both radio buttons are set explicitly, and the check boxes are updated here, because
			// the CheckedChanged handler that would do it is suppressed by mBlockEvents.
			set {
				mBlockEvents = true;
				optPoseLocationsAutomatic.Checked = value;
				optPoseLocationsUserSpecified.Checked = !value;
				EnableCheckBoxes();
				mBlockEvents = false;
			}
		}

		/// <summary>
		/// The movement check boxes can be used only in user-specified mode. In automatic mode all
		/// three are disabled but keep their checked state.
		/// </summary>
		void EnableCheckBoxes()
		{
			chkSideToSide.Enabled = optPoseLocationsUserSpecified.Checked;
			chkUpAndDown.Enabled = optPoseLocationsUserSpecified.Checked;
			chkRotation.Enabled = optPoseLocationsUserSpecified.Checked;
		}

		SolmetorPoseLocationMovementFlags ICalibrateGridSetupView.PoseLocationMovementFlags
		{
			get
			{
				// The flags are built from the three check boxes. For example, with side-to-side
				// and rotation checked the result is SideToSide | Rotation, and with none checked
				// it stays None.
				var result = SolmetorPoseLocationMovementFlags.None;
				if (chkSideToSide.Checked)
				{
					result |= SolmetorPoseLocationMovementFlags.SideToSide;
				}
				if (chkUpAndDown.Checked)
				{
					result |= SolmetorPoseLocationMovementFlags.UpAndDown;
				}
				if (chkRotation.Checked)
				{
					result |= SolmetorPoseLocationMovementFlags.Rotation;
				}
				return result;
			}
			set {
				mBlockEvents = true;
				// Each box is checked when its bit is set in value. Bits outside these three flags
				// are ignored.
				chkSideToSide.Checked = (value & SolmetorPoseLocationMovementFlags.SideToSide) != 0;
				chkUpAndDown.Checked = (value & SolmetorPoseLocationMovementFlags.UpAndDown) != 0;
				chkRotation.Checked = (value & SolmetorPoseLocationMovementFlags.Rotation) != 0;
				mBlockEvents = false;
			}
		}

		string ICalibrateGridSetupView.Notes
		{
			// The notes travel as RTF markup, not plain text, so formatting survives the round
			// trip.
			get { return txtNotes.Rtf; }
			set {
				mBlockEvents = true;
				txtNotes.Rtf = value;
				mBlockEvents = false;
			}
		}

		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Dropping the controller reference means no handler can call into it after
				// disposal. The components container owns manualControlSizer1.
				mController = null;
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		public override string Step
		{
			// The step caption is stored in the setup label's text.
			get { return lblSetup.Text; }
			set { lblSetup.Text = value; }
		}

		void numGridSpacing_ValueChanged(object sender, EventArgs e)
		{
			if (mBlockEvents) return;

			mController.GridSpacingChanged();
		}

		void cboGridUnits_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (mBlockEvents) return;

			mController.GridUnitIndexChanged();
		}

		void numNumberOfPoses_ValueChanged(object sender, EventArgs e)
		{
			if (mBlockEvents) return;

			mController.NumberOfPosesChanged();
		}

		void cboGridType_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (mBlockEvents) return;

			mController.GridTypeChanged();
		}

		void cboLensDistortionModel_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (mBlockEvents) return;

			mController.LensDistortionModelChanged();
		}

		void btnPrintGrid_Click(object sender, EventArgs e)
		{
			// This has no mBlockEvents check because no setter raises a click.
			mController.PrintGrid();
		}

		private void optPoseLocationsAutomatic_CheckedChanged(object sender, EventArgs e)
		{
			if (mBlockEvents) return;

			EnableCheckBoxes();
			mController.PoseLocationModeChanged();
		}

		/// <summary>
		/// Shared by all three movement check boxes. The controller is only told that the mode
		/// changed and reads PoseLocationMovementFlags itself.
		/// </summary>
		void Motion_CheckedChanged(object sender, EventArgs e)
		{
			if (mBlockEvents) return;

			mController.PoseLocationModeChanged();
		}

		private void txtNotes_TextChanged(object sender, EventArgs e)
		{
			if (mBlockEvents) return;

			mController.NotesChanged();
		}

		private void NumericUpDown_Leave(object sender, EventArgs e)
		{
			var value = ((NumericEdit) sender).Value;
		}

		private ICalibrateGridSetupController mController;
		private bool mBlockEvents;
		/// <summary>
		/// The order must match the index mapping in ICalibrateGridSetupView.GridType.
		/// </summary>
		private readonly string[] mGridTypes =
		{
			Resources.InSightDisplay.CalibGridCheckerboardWith,
			Resources.InSightDisplay.CalibGridCheckerboardNo,
			Resources.InSightDisplay.CalibGridDotsWith,
			Resources.InSightDisplay.CalibGridDotsNo
		};

		readonly string[] mLensDistortionModels =
		{
			Resources.InSightDisplay.RadialLensDistortion,
			Resources.InSightDisplay.ProjectionLensDistortion
		};



		#region IHaveLayoutConstraints Members

		LayoutConstraints IHaveLayoutConstraints.GetLayoutConstraints()
		{
			// This asks the hosting layout to autosize its buttons for this step.
			var result = new LayoutConstraints {ButtonsShouldAutosize = true};
			return result;
		}

		#endregion
	}
}
