/*
 * Declares the contracts for a grid calibration wizard: enums for its state, step status and
 * allowed pose movement, and paired view and controller interfaces for setup, pose, results, print
 * and display, plus the hosting dialog. The display, pose, print, results and setup views each
 * receive their controller through Initialize. Most controller callbacks, such as
 * GridSpacingChanged or SizeChanged, take no arguments, so any new value has to be read back from
 * the matching view's properties. Pose, results and setup views share ICalibrateGridControlView,
 * while the dialog and print views share ICalibrateGridCommonView.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Xml;
using Cognex.InSight;
using Cognex.InSight.Internal;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Graphic;

namespace Cognex.InSight.Controls.Display.Internal
{
	/// <summary>
	/// Internal to the assembly while every other type here is public; the values take default
	/// numbering 0 through 3 in declared order.
	/// </summary>
	internal enum CalibrationState { SetupView, PoseView, ResultsView, PrintView }

	/// <summary>
	/// Each member is a single bit, so values combine with bitwise OR; for example SideToSide |
	/// Rotation is 0x05, and All is 0x07.
	/// </summary>
	[Flags]
	public enum SolmetorPoseLocationMovementFlags
	{
		SideToSide = 0x01,
		UpAndDown = 0x02,
		Rotation = 0x04,
		All = SideToSide | UpAndDown | Rotation
	}

	/// <summary>
	/// The explicit values 0 through 3 match what default numbering would give, so reordering the
	/// members would not change them.
	/// </summary>
	public enum WizardStepStatus
	{
		Valid = 0,
		Invalid = 1,
		NA = 2,
		None = 3
	}

	/// <summary>
	/// Shared by the dialog and print views, which are closed as a whole rather than shown inside a
	/// data area.
	/// </summary>
	public interface ICalibrateGridCommonView
	{
		void RaiseClosed();
		void Dispose();
	}

	/// <summary>
	/// Base for the pose, results and setup views, each placed in a rectangle, labelled with a step
	/// name and flagged valid or not.
	/// </summary>
	public interface ICalibrateGridControlView
	{
		Rectangle DataArea { get; set; }
		string Step { get; set; }
		bool Valid { get; set; }
		void Dispose();
	}

	/// <summary>
	/// Controls are shown by Type but hidden by int index, so callers need both the type and the
	/// position of a control.
	/// </summary>
	public interface ICalibrateGridDialogView : ICalibrateGridCommonView
	{
		void ShowControl(Type t);

		void ShowResultsStep();

        void ShowSetupStep();

		void HideControl(int index);

		void HideAllControls();

		void UpdateStatus();

		void SetStepStatus(WizardStepStatus Status);

		void SetTreeViewWidth();

		void ChangeSize();

		/// <summary>
		/// Untyped lists, so the interface puts no limit on what kinds of element they hold.
		/// </summary>
		IList CalibrateGridControls { get; set; }

		IList WizardSteps { get; set; }

		int StepType { get; }

		int StepIndex { get; }

		bool CalibrateEnabled { get; set; }

		string CancelText { get; set; }

		bool CancelEnabled { get; set; }

		bool OkEnabled { get; set; }

		string StartText { get; set; }

		bool StartEnabled { get; set; }

		/// <summary>
		/// Read-only here, unlike the settable DataArea on ICalibrateGridControlView.
		/// </summary>
		Rectangle DataArea { get; }

		Rectangle ControlArea { get; }

		Rectangle FullSize { get; }
	}


	public interface ICalibrateGridDisplayController
	{	
		SolmetorImage Image { get; set; }

		bool LiveAcquisitionActive { get; set; }

		void MouseMove(MouseEventArgs e);
	}


	/// <summary>
	/// Dialogs are passed as object, so the interface does not fix what a dialog must be.
	/// </summary>
	public interface ICalibrateGridDisplayView
	{
		void Initialize(ICalibrateGridDisplayController controller);

		SolmetorCellTag CellTag { get; set; }

		SolmetorCellLocation CurrentCell { get; }

		void Dispose();

		void OpenDialog(object dialog);

		void HideDialog(object dialog);

		void UnhideDialog(object dialog);

		SolmetorInSightDisplay Display { get; }

		Point[] AxisPt { get; set; }

		bool ShowAxis { get; set; }

		void ManualTrigger();

		void LiveMode();

		void OpenImage();

		/// <summary>
		/// One overload edits a single graphic and the other an array of editable graphics; both
		/// report completion through the handler.
		/// </summary>
		void EditGraphic(SolmetorGraphic graphic, SolmetorEditEventHandler completed);

		void EditGraphic(ISolmetorEditableGraphic[] graphics, SolmetorEditEventHandler completed);

		/// <summary>
		/// Besides the XML reader, the command status comes back as a 16-bit value through the out
		/// parameter.
		/// </summary>
		XmlNodeReader SendNativeModeCommand(string command, out Int16 status);
	}


	/// <summary>
	/// Callbacks from the pose view; feature selections arrive as int indices.
	/// </summary>
	public interface ICalibrateGridPoseController
	{
		void PoseXChanged();

		void PoseYChanged();

		void PoseAngleChanged();

		void FeatureCountChanged();

		void CheckPoseStatus();

		void ManualTrigger();

		void LiveMode();

		void OpenImage();

		void AdjustRegion();

		void SetOriginFeature(int index);

		void SetXAxisFeature(int index);

		void SetYAxisFeature(int index);

		void SizeChanged();
	}


	public interface ICalibrateGridPoseView : ICalibrateGridControlView
	{
		void Initialize(ICalibrateGridPoseController controller);

		bool AdjustRegionEnabled { get; set; }

		bool AxisSelectionEnabled { get; set; }

		bool OriginSelectionEnabled { get; set; }

		bool XAxisSelectionEnabled { get; set; }

		bool YAxisSelectionEnabled { get; set; }

		double PoseX { get; set; }

		double PoseY { get; set; }

		double PoseAngle { get; set; }

		int OriginIndex { get; set; }

		int XAxisIndex { get; set; }

		int YAxisIndex { get; set; }

		string ManualAcquireText { get; set; }

		SolmetorInSightDisplay Display { get; set; }

		SolmetorGraphic FeatureRegion { get; set; }

		/// <summary>
		/// Write-only, so the count can be pushed to the view but not read back from it.
		/// </summary>
		int FeatureCount { set; }
		
		/// <summary>
		/// Takes one switch each for x, y and angle rather than a SolmetorPoseLocationMovementFlags
		/// value.
		/// </summary>
		void SetLocationRestrictions(bool x, bool y, bool angle);

		void Paint();

		/// <summary>
		/// Features are passed as Object; two booleans choose whether the region and the pose
		/// coordinates are enabled.
		/// </summary>
		void ShowResults(Object features, String message, bool enableRegion, bool enablePoseCoordinates);

		void HideResults();

		void ShowAxes(int originIndex, int xAxisIndex, int yAxisIndex);
	}


	/// <summary>
	/// Unlike the setup view, grid unit is held as a SolmetorCalibrateGridUnit value instead of an
	/// int index.
	/// </summary>
	public interface ICalibrateGridPrintView : ICalibrateGridCommonView
	{
		void Initialize(ICalibrateGridPrintViewController controller);

		double GridSpacing { get; set; }

		SolmetorCalibrateGridType GridType { get; set; }

		SolmetorCalibrateGridUnit GridUnit { get; set; }

	}

	public interface ICalibrateGridPrintViewController
	{
		void Ok();
	}

	public interface ICalibrateGridResultsController
	{
		void SizeChanged();
	}


	/// <summary>
	/// Results view holding found and total feature counts and the average and maximum error.
	/// </summary>
	public interface ICalibrateGridResultsView : ICalibrateGridControlView
	{
		void Initialize(ICalibrateGridResultsController controller);

		int FeaturesFound { get; set; }

		double AvgError { get; set; }

		double MaxError { get; set; }

		int TotalFeatures { get; set; }

		Control GetBarControl();

		void Paint();

		int GetBottomControl();

		void ShowResults(Object features);

		bool ShowCalibrating { get; set; }

		void HideResults();

		SolmetorInSightDisplay Display { get; set; }
	}


	public interface ICalibrateGridSetupController
	{
		void GridSpacingChanged();

		void GridUnitIndexChanged();

		void GridTypeChanged();

		void PoseLocationModeChanged();

		void NumberOfPosesChanged();

		void NotesChanged();

		void PrintGrid();

        void SizeChanged();
    }
	
	
	/// <summary>
	/// GridUnitIndex is an int position, whereas the print view exposes the unit as an enum.
	/// </summary>
	public interface ICalibrateGridSetupView : ICalibrateGridControlView
	{
		void Initialize(ICalibrateGridSetupController controller);

		void ShowUnits(String[] units);

		void Paint();

		double GridSpacing { get; set; }

		bool GridSpacingEnabled { get; set; }

		bool GridUnitsEnabled { get; set; }

		SolmetorCalibrateGridType GridType { get; set; }

		int GridUnitIndex { get; set; }

		int NumberOfPoses { get; set; }

		bool MovementEnabled { get; set; }

		bool PoseLocationAutomatic { get; set; }

		string Notes { get; set; }

		SolmetorPoseLocationMovementFlags PoseLocationMovementFlags { get; set; }
	}
}
