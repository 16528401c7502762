using System;
using Cognex.Telvaren.ComponentModel;
using System.Windows.Forms;
using System.ComponentModel;
using Cognex.Telvaren.Services;
using System.Windows.Automation.Provider;
using System.IO;
using Cognex.Telvaren.Controls;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Geometry;

using Cognex.Telvaren.Diagnostics;
using System.Drawing;

using Cognex.Telvaren.View;
using Cognex.Telvaren.View.Implementation;

namespace Cognex.Telvaren.Controls
{
    /// <summary>
    /// Basic status display - either an active screen for the active sensor, or status with a notice
    /// about the active sensor
    /// </summary>
    public class TelvarenSystemStatusDisplay : TelvarenViewControl
    {
        #region Constructors
        /// <summary>
        /// Basic constructor
        /// </summary>
        public TelvarenSystemStatusDisplay()
            : base()
        {
            // The view is created with the field, so both constructors share the same view setup.
            this.View = _view;
            this.Size = new System.Drawing.Size(150, 200);
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="other"></param>
        public TelvarenSystemStatusDisplay(TelvarenCheckBox other)
            : base(other)
        {
            this.View = _view;
        }

        /// <summary>
        /// Implementation of cleanup code
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Clearing the system detaches every system and service handler so a disposed
                // control gets no callbacks.
                this.ConnectedSystem = null;
            }
            base.Dispose(disposing);
        }
        #endregion

        /// <summary>
        /// ITelvarenSystem that we are informing the user about
        /// </summary>
        public ITelvarenSystem ConnectedSystem
        {
            get
            {
                return this._connectedSystem;
            }
            set
            {
                // Old handlers are removed before the field changes, so the previous system stops
                // raising into this control.
                if (this._connectedSystem != null)
                {
                    _connectedSystem.SystemStateChanged -= new EventHandler(SomethingChanged);
                    _connectedSystem.ServicesChanged -= this.ConnectedSystem_ServicesChanged;
                }
                this._connectedSystem = value;
                if (this._connectedSystem != null)
                {
                    _connectedSystem.SystemStateChanged += new EventHandler(SomethingChanged);
                    _connectedSystem.ServicesChanged += this.ConnectedSystem_ServicesChanged;
                }
                // Service handlers are rebuilt for the new system and the view is refilled at
                // once.
                this.GetServices();
                //reassign colors and border - needed to refresh the selected layout if color was changed
                this.ForeColor = this.ForeColor;
                // Self-assignment re-applies the colours so the view picks them up for the new
                // system.
                this.BackColor = this.BackColor;
                this.Border = this.Border;
                _view.Refresh();
            }
        }

        /// <summary>
        /// Style used to show the status level of the connected system.
        /// </summary>
        [Browsable(false)]
        public TelvarenStatusLevelStyle StatusLevelStyle
        {
            get
            {
                return _view.StatusLevelStyle;
            }

            set
            {
                _view.StatusLevelStyle = value;
            }
        }

        #region Private methods
        private void ConnectedSystem_ServicesChanged(object sender, EventArgs e)
        {
            this.GetServices();
        }

        private void GetServices()
        {
            //if we already have services, go ahead and odl the event handlers
            if (this._changeJobService != null)
            {
                // Service handlers are dropped first so a service that went away stops updating
                // the display.
                this._changeJobService.ActiveJobNameChanged -= this.SomethingChanged;
                _changeJobService = null;
            }
            if (this._toolResultService != null)
            {
                this._toolResultService.ResultChanged -= this.SomethingChanged;
                _toolResultService = null;
            }
            if (this._connectedSystem != null)
            {
                //get the new services
                this._changeJobService = (ITelvarenChangeJobService)this._connectedSystem.GetService
                    (typeof(ITelvarenChangeJobService));
                //if we found services
                if (this._changeJobService != null)
                {
                    //add the event delegate
                    this._changeJobService.ActiveJobNameChanged +=
                         new EventHandler(this.SomethingChanged);
                }
                this._toolResultService = (ITelvarenToolResultService)this._connectedSystem.GetService
                    (typeof(ITelvarenToolResultService));
                //if we found services
                if (this._toolResultService != null)
                {
                    //add the event delegate
                    this._toolResultService.ResultChanged +=
                         new EventHandler(this.SomethingChanged);
                }

            }
            //call this to fillout our "state" with this infomration
            this.SomethingChanged(this, EventArgs.Empty);
        }

        private void SomethingChanged(object sender, EventArgs e)
        {
            // Updates are batched so the view repaints once after all fields are set.
            this.BeginUpdate();
            try
            {
                _view.SystemName = GetFullSystemName();
                // With no system the name is drawn in dark red; otherwise in the control's
                // foreground colour.
                _view.SystemNameColor = this._connectedSystem == null
                    ? TelvarenColors.DarkRed : (TelvarenColor)this.ForeColor;

                if (this._connectedSystem == null)
                {
                    // In the designer a sample warning state and job name are shown instead of an
                    // empty display.
                    if (DesignMode)
                    {
                        _view.Message = null;
                        _view.StatusLevel = TelvarenStatusLevel.Warning;
                        _view.SystemState = TelvarenSystemState.Stopped_Online;
                        _view.JobName = Strings.JobName;
                        _view.Refresh();
                    }
                    else
                    {
                        _view.Message = String.Empty;
                    }
                }
                else if (this._connectedSystem.GetType() ==
                    typeof(Cognex.Telvaren.ComponentModel.Implementation.SystemGroup.TelvarenSystemGroup))
                {
                    // A system group shows only a prompt message; state, status and job are left
                    // unchanged.
                    _view.Message = Strings.TouchImage;
                }
                else
                {
                    _view.Message = null;

                    //if the system does not have the service, just return an empty result
                    ITelvarenToolResult toolResult = this._toolResultService == null ?
                        (ITelvarenToolResult)null :
                        this._toolResultService.Result;

                    // No result service or no result yet shows Idle.
                    _view.StatusLevel = toolResult == null ?
                        TelvarenStatusLevel.Idle : toolResult.StatusLevel;

                    _view.SystemState = this._connectedSystem == null ?
                        TelvarenSystemState.Offline : this._connectedSystem.SystemState;

                    _view.JobName = GetJobName();
                }
                return;
            }
            catch (Exception ex)
            {
                // Failures are logged rather than thrown, because this runs from event handlers of
                // the system and services.
                TelvarenApplication.LogCriticalException("SomethingChanged", ex);
                return;
            }
            finally
            {
                this.EndUpdate();
            }
        }

        private string GetFullSystemName()
        {
            string fullName;

            //get the system name
            if (_connectedSystem == null)
            {
                fullName = Strings.NOTCONNECTED;
            }
            else
            {
                fullName = _connectedSystem.DisplayName;

                //see if we can find a multi-camera sensor service
                ITelvarenMultiCameraSensorService multiCamService =
                    (ITelvarenMultiCameraSensorService)_connectedSystem.GetService
                        (typeof(ITelvarenMultiCameraSensorService));

                if (multiCamService != null)
                {
                    //Safety - don't try to use Camera Name until at least screen arrow has
                    //been initialized.
                    string activeCamName = multiCamService.ActiveCameraName;
                    // The camera name is appended only when set; example: "Line1" with camera
                    // "Cam2" gives "Line1.Cam2".
                    if (!string.IsNullOrEmpty(activeCamName))
                    {
                        //append the sensor name
                        fullName += "." + activeCamName;
                    }
                }
            }
            return fullName;
        }


        private string GetJobName()
        {
            string jobName = String.Empty;
            if (_changeJobService != null && !
                 String.IsNullOrEmpty(_changeJobService.ActiveJobName))
            {
                // Only the file name is kept, so a job path loses its directories.
                jobName = Path.GetFileName(_changeJobService.ActiveJobName);
                //clip extension
                if (_changeJobService.JobFileExtension != null)
                {
                    // Only a trailing extension is removed; example: "a.job" with ".job" gives "a".
                    jobName = jobName ?? String.Empty;
                    if (jobName.EndsWith(_changeJobService.JobFileExtension, StringComparison.Ordinal))
                        jobName = jobName.Substring(0, jobName.Length - _changeJobService.JobFileExtension.Length);
                }
            }
            return jobName;
        }

        /// <summary>
        /// Repaint as needed.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // The view is refreshed after the base resize so it lays out against the new size.
            _view.Refresh();
        }
        #endregion

        /// <summary>
        /// Retrieves or creates a Automation Provider class instance for supporting
        /// UI Automation properties or controlling UI elements without physical input. 
        /// </summary>
        public override IRawElementProviderFragment Provider
        {
            get
            {
                // The provider is created once on first use and reused after.
                return _provider ??
                        (_provider = CreateProvider("Cognex.Telvaren.Controls.UIA.TelvarenSystemStatusDisplayProvider"));
            }
        }

        #region Private / Protected Fields
        private ITelvarenSystem _connectedSystem;
        private ITelvarenChangeJobService _changeJobService;
        private ITelvarenToolResultService _toolResultService;
        private readonly TelvarenSystemStatusView _view = new TelvarenSystemStatusView();
        #endregion
    }
}
