using System;
using System.Diagnostics.CodeAnalysis;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.InSight;
using Cognex.Telvaren.Properties;
using Cognex.InSight.Internal;
using Cognex.InSight.Sensor;

namespace Cognex.Telvaren.InSight
{
    /// <summary>
    /// Job operations act on the file system of the connected sensor. Every operation does nothing,
    /// or returns empty, when _inSight is null.
    /// </summary>
    class TelvarenInsightSensorJobProvider : TelvarenInsightJobProviderBase
    {
        private bool _originalHeartBeatRecorded;

         #region Constructors ...
        internal TelvarenInsightSensorJobProvider(TelvarenFileLocation config, TelvarenInSightSystem inSightSystem)
            : base(config, inSightSystem)
        {
        }

        #endregion

        #region Overridable Methods

        protected override string[] DoGetFileList()
        {
            return _inSight != null ? _inSight.File.GetFileList() : new string[0];
        }

        protected override void DoLoadJob(string jobName)
        {
            if (_inSight != null)
            {
                _inSight.File.LoadJobFile(jobName);
            }
        }

        protected override void DoSaveJob(string jobName)
        {
            if (_inSight != null)
            {
                // The heartbeat setting is changed only after SaveJobFile returns. If the save
                // throws, the setting is left untouched.
                _inSight.File.SaveJobFile(jobName);

                // Jobs are often saved when making a tool changes, we need to ensure the 
                // sensor doesn't go offline at this moment so as not to trip the sensor 
                // being offline dialog.

                // Save the original setting for the use extended receive heartbeat so
                // the state can be restored when this class is disposed.
                if (!_originalHeartBeatRecorded)
                {
                    _originalUseExtendedReceiveHeartBeat = _inSight.GetInternalIsp().UseExtendedReceiveHeartBeat;
                    _originalHeartBeatRecorded = true;
                }
                // Enable extended standby during this instance's lifetime.
                _inSight.GetInternalIsp().UseExtendedReceiveHeartBeat = true;
            }
        }

        #endregion
        
        #region Overridden members

        public override bool ChangeJobEnabled
        {
            get
            {
                // Unlike SaveJobEnabled, this does not check _inSight for null and will throw when
                // it is not set.
                return base.ChangeJobEnabled && _inSight.GetInternalIsp().IsFtpReadable;
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1065:DoNotRaiseExceptionsInUnexpectedLocations")]
        public override void DeleteJob(string jobName)
        {
            if (_inSight != null)
            {
                _inSight.File.RemoveFile(jobName);
            }
        }

        public override bool DeleteJobEnabled
        {
            get
            {
                try
                {
                    // FTP write state is read from the device, and any failure while reading it
                    // disables Delete instead of propagating.
                    return base.DeleteJobEnabled && _inSight.GetInternalIsp().IsFtpWriteable;
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }

        public override bool SaveJobEnabled
        {
            get
            {
                // Saving needs FTP write access. The alternative is a device that is soft-online,
                // that allows saving while online, and a user who has full or protected access.
                return base.SaveJobEnabled &&
                    _inSight != null &&
                    ((_inSight.GetInternalIsp().IsFtpWriteable) ||
                     (((_inSight.SoftOnline && _inSight.GetInternalIsp().CanSaveJobsWhileOnline) && FullOrProtectedAccess)));
            }
        }

        #endregion

        #region Folders
        public override string[] Folders
        {
            // This provider has no folders. The folder members return empty values and
            // ChangeToFolder ignores its argument.
            get { return new string[0]; }
        }

        public override void ChangeToFolder(string name)
        {
            // do nothing folders not implemented for DML
        }

        public override string CurrentFolder
        {
            get { return ""; }
        }

        public override string ErrorMessage
        {
            get { return null; }
        }

        public override void Refresh()
        {
        }
        #endregion

        #region Startup Job
        public override bool SetStartupJobEnabled
        {
            get { return true; }
        }

        /// <summary>
        /// Gets or sets the name of the job that the sensor will preload the next time it is powered up.
        /// </summary>
        /// <value>The name of the job.</value>
        [SuppressMessage("Microsoft.Design", "CA1065:DoNotRaiseExceptionsInUnexpectedLocations")]
        public override string StartupJob
        {
            get
            {
                if (_inSight != null)
                {
                    return _inSight.Sensor.GetSettings().StartupJob;
                }
                return string.Empty;
            }
            set
            {
                if (_inSight == null)
                {
                    return;
                }

                // The settings object is read, modified and written back whole, so other startup
                // settings keep their current values.
                SolmetorSensor sensor = _inSight.Sensor;
                SolmetorSettings settings = sensor.GetSettings();
                settings.StartupJob = value;
                sensor.SetSettings(settings);
            }
        }
        #endregion
    }
}
