using Cognex.DisplacementSensorFieldCalibrator.Helpers;
using Cognex.DisplacementSensorFieldCalibrator.Models;
using System.Windows.Input;

namespace Cognex.DisplacementSensorFieldCalibrator.ViewModels
{
    /// <summary>
    /// First setup step: choose a motion system and move on to sensor setup.
    /// </summary>
    public class SetupMotionInitialViewModel : ViewModelBase
    {
        MainViewControlViewModel _mainViewControlViewModel;
        eMotionControlSystemType _motionType;
        ICommand _selectMotionCommand;

        public SetupMotionInitialViewModel(MainViewControlViewModel mainWindowViewModel)
        {
            this._mainViewControlViewModel = mainWindowViewModel;


            this._selectMotionCommand = new DelegateCommand(

                          () =>
                          {
                              // save whatever was selected in subsequent sensors setup
                              SystemConfig.Instance.MotionControlSystemType = MotionType;

                              // handle eLinearStage. Defaulting linear stage as plugin
                              if ((MotionType == eMotionControlSystemType.LinearStage) || (MotionType == eMotionControlSystemType.MultiAxisRobot)) // if the user selected linear stage as the motion device
                              {
                                  // configure to default linear stage plugin
                                  SystemConfig.Instance.LinearStageType = eLinearStageType.ControlledByPlugin;
                              }

                              // Navigation happens only after the config is written, so the next
                              // page sees the selection.
                              _mainViewControlViewModel.MyContentString("SetupSensorsControlViewModel");
                          },

                          () =>
                          {
                              // NoData means nothing chosen yet; the command stays disabled until
                              // a real motion type is set.
                              if (MotionType == eMotionControlSystemType.NoData)
                              // This member allows you to determine execution of realted action.
                              // in this case, the button is disabled (deactivated) until a motion control is selected  
                              {
                                  return false;
                              }
                              else
                              {
                                  return true;
                              }
                          }
                          );

            
        }

        // member property
        public eMotionControlSystemType MotionType
        {
            get
            {
                return _motionType;
            }
            // Raising the change lets the bound view update; the command's enabled state is
            // re-evaluated by the command, not here.
            set
            {
                // init of property
                _motionType = value;

                // this raises the event
                RaisePropertyChangedEvent("MotionType");
            }
        }


        // member property
        public ICommand SelectMotionCommand
        {
            get
            {
                return _selectMotionCommand;
            }
            private set
            {
                _selectMotionCommand = value;
            }
        }
    }
}
