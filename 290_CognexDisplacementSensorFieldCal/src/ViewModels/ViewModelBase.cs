/*
 * A base view model that raises property-change notifications and lets a view be told to close
 * through a bindable flag. It also exposes sensor-setup checks read from shared configuration.
 * Setting the system state writes both the local property and the state-machine singleton before
 * notifying listeners.
 */
using Cognex.DisplacementSensorFieldCalibrator.Models;
using Cognex.FieldCalibrationApplication.Core;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Threading;

namespace Cognex.DisplacementSensorFieldCalibrator.ViewModels
{
    public class ViewModelBase : INotifyPropertyChanged
    {
        private bool? _CloseWindowFlag;
        public SystemStateMachine.eState SystemState { get; set; }

        #region Event Handlers
        public event PropertyChangedEventHandler PropertyChanged;
        protected void RaisePropertyChangedEvent(string propertyName)
        {
            // With no subscribers the event is null and the call does nothing.
            if (PropertyChanged != null)
            {
                PropertyChangedEventArgs e = new PropertyChangedEventArgs(propertyName);
                PropertyChanged(this, e);
            }
        }
        #endregion

        #region Public Properties

        public bool? CloseWindowFlag
        {
            get => _CloseWindowFlag;
            set
            {
                _CloseWindowFlag = value;
                RaisePropertyChangedEvent(nameof(CloseWindowFlag));
            }
        }

        public bool IsSingleSensorSetup => Utility.IsSingleSensorSetup;
        public bool IsMultiSensorSetup => !Utility.IsSingleSensorSetup;
        /// <summary>
        /// True when the configured sensor's family is anything other than DS_925x.
        /// </summary>
        public bool DoesNotUse_DS_925_Sensors => SensorFamily.DS_925x != SensorHandler.GetSensorFamily(SystemConfig.Instance.CognexSensor);
        #endregion

        #region Public Methods

        public virtual void CloseWindow(bool? result = true)
        {
            // Queued at Background priority, so the flag changes after pending higher-priority
            // dispatcher work rather than during this call.
            Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Background, (Action)delegate ()
            {
                // Toggles the flag: null or false becomes true, and true becomes false. Every call
                // therefore changes the value and fires a notification.
                CloseWindowFlag = CloseWindowFlag is null
                    ? true
                    : CloseWindowFlag is null
                        ? null
                        : !CloseWindowFlag;
            });
        }

        public virtual void SetSystemState(SystemStateMachine.eState state)
        {
            SystemState = state;
            // Only SystemState is notified, and the singleton already holds the new state when
            // listeners see the change.
            SystemStateMachine.Instance.CurrentState = state;
            RaisePropertyChangedEvent(nameof(SystemState));
        }
        #endregion
    }
}
