using System.Collections.Generic;
using Cognex.VisionPro;
using Cognex.DisplacementSensorFieldCalibrator.Models;

namespace Cognex.DisplacementSensorFieldCalibrator.ViewModels
{
    /// <summary>
    /// Setup step that finds the sensors on the network; the select-sensors dialog is shown automatically until
    /// it has been displayed once.
    /// </summary>
    public class SetupSensorsControlViewModel : ViewModelBase
    {
        private MainViewControlViewModel _mainViewControlViewModel;
        private bool _autoShowSelectSensorDialog;
        private bool _selectSensorsDialogAlreadyDisplayed;

        public SetupSensorsControlViewModel(MainViewControlViewModel mainViewControlViewModel)
        {
            _mainViewControlViewModel = mainViewControlViewModel;
        }

        public bool AutoShowSelectSensorDialog
        {
            get { return _autoShowSelectSensorDialog; }
            set
            {
                _autoShowSelectSensorDialog = value;
                RaisePropertyChangedEvent("AutoShowSelectSensorDialog");
            }
        }

        public bool SelectSensorsDialogAlreadyDisplayed
        {
            get { return _selectSensorsDialogAlreadyDisplayed; }
            set
            {
                _selectSensorsDialogAlreadyDisplayed = value;
                RaisePropertyChangedEvent("SelectSensorsDialogAlreadyDisplayed");
            }
        }

        /// <summary>
        /// Lists the frame grabbers (sensors) found on the network into SystemConfig; the same grabbers are the
        /// ones disconnected when the application quits.
        /// </summary>
        public void GetFrameGrabbersOnTheNetwork()
        {
            List<ICogFrameGrabber> frameGrabbers = new List<ICogFrameGrabber>();
            foreach (ICogFrameGrabber frameGrabber in new CogFrameGrabbers())
            {
                frameGrabbers.Add(frameGrabber);
            }
            SystemConfig.Instance.List_ICogFrameGrabbers = frameGrabbers;
            SystemConfig.Instance.List_ICogFrameGrabbersToDispose = frameGrabbers;
        }
    }
}
