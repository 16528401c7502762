/*
 * Contract for the grid-calibration dialog shell. A presenter toggles its calibrate, cancel, OK
 * and clear buttons and sets their captions. It reports validity for the setup step, each pose and
 * the results step, and switches which step control is shown, including by control type.
 */
using System;

namespace Cognex.InSight.Controls.Display.CalibrateGrid
{
	public interface ICalibrateGridDialogView : ICalibrateGridCommonView
	{
        bool CalibrateEnabled { get; set; }

        string CancelText { get; set; }

        bool CancelEnabled { get; set; }

        bool OkEnabled { get; set; }

        string ClearText { get; set; }

        bool ClearEnabled { get; set; }

        void SetNumberOfPoses(int numberOfPoses);
		
		void SetSetupStatus(bool valid);
		
		void SetPoseStatus(int poseIndex, bool valid);
		
		void SetResultsStatus(bool valid);

		void ShowControl(Type t);
		
		void ShowSetupStep();

        void ShowResultsStep();

		void HideAllControls();
        void SetTreeViewWidth();
    }
}
