/*
 * Row model for one sensor in a firmware update list: it wraps a FirmwareUpdateModel and raises
 * property-change notifications for the values a view binds to. ModelType, NewVersion and
 * StatusOrError compute their text on each read from the wrapped model's Device flags, so no
 * copies of device state are stored for them. ClearStatus resets the device's operation fields and
 * CopyStatus pulls progress fields from another DeviceModel. Update pushes progress and version
 * text into a progress bar element, which the object reaches by handing itself out through
 * ProgressBar.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Net.Sockets;
using Cognex.Controls.ViewModel;
using Cognex.Explorer.ServiceModel;
using ExplorerResources = Cognex.Explorer.Resources.Explorer;
using Cognex.InSight;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Controls.UI.Controls.GridHelpers;
using Cognex.Launcher.Sdk;
using Telerik.WinControls.UI;

namespace Cognex.Explorer
{
    // ReSharper disable once InconsistentNaming
    [CLSCompliant(false)]
    public class FirmwareUpdateWorkingSensorModel : BaseNotifyPropertyChanged, IProgressBarElement
    {
        #region private fields

        private bool mSelected;
        private string mModelType;
        private Bitmap mModelImage;
        private string mCurrentVersion;
        private FirmwareUpdateModel mInnerModel;

        #endregion

        #region public properties USED

        public FirmwareUpdateWorkingSensorModel()
        {
        }

        public bool Selected
        {
            get { return this.mSelected; }
            set
            {
                this.mSelected = value;
                this.FirePropertyChanged("Selected");
            }
        }

        /// <summary>
        /// When the wrapped device is in fail-safe mode, the stored model name is inserted into the
        /// faulted format string; otherwise it is returned as stored.
        /// </summary>
        public string ModelType
        {
            get
            {
                if (this.mInnerModel != null && this.mInnerModel.Device != null && this.mInnerModel.Device.InFailSafeMode)
                {
                    return string.Format(ExplorerResources.FirmwareUpdateWorkingSensorModel_ModelType_Faulted__0_, mModelType);
                }
                else
                {
                    return this.mModelType;
                }
            }
            // A value containing the substring AT70 is replaced by a fixed display name; any other
            // value is stored unchanged. A null value throws here, because Contains is called on
            // it.
            set
            {
                if (value.Contains("AT70"))
                {
                    mModelType = "Advantage100/102";
                }
                else
                {
                    mModelType = value;
                }

                this.FirePropertyChanged("ModelType");
            }
        }

        public Bitmap ModelImage
        {
            get { return this.mModelImage; }
            set
            {
                this.mModelImage = value;
                this.FirePropertyChanged("ModelImage");
            }
        }

        public string CurrentVersion
        {
            get { return this.mCurrentVersion; }
            set
            {
                this.mCurrentVersion = value;
                this.FirePropertyChanged("CurrentVersion");
            }
        }

        public FirmwareUpdateModel InnerModel
        {
            get
            {
                return this.mInnerModel;
            }
            set
            {
                this.mInnerModel = value;
                this.FirePropertyChanged("InnerModel");
            }
        }

        /// <summary>
        /// Returns this object, so a binder can reach the IProgressBarElement implementation
        /// (Update) through a property.
        /// </summary>
        public IProgressBarElement ProgressBar
        {
            get { return this; }
        }

        #endregion

        #region internal properties

        /// <summary>
        /// This Device is separate from InnerModel.Device; the getters and methods in this class
        /// read only InnerModel.Device.
        /// </summary>
        internal IInSightModel Device { get; set; }

        internal bool WasInFailSafe { get; set; }

        internal bool FirmwareUpdateComplete { get; set; }

        #endregion

        #region public properties NEED TO KEEP UPDATED

        /// <summary>
        /// Decided in order. Until device information has been read, it shows Cancelled or
        /// Evaluating. After that, a supported upgrade shows the selected firmware file name or the
        /// no-firmware text. An unsupported one explains why: invalid login first, then a hardware
        /// type of zero, then plain not supported.
        /// </summary>
        public string NewVersion
        {
            get
            {
                if (this.mInnerModel != null && this.mInnerModel.Device != null && this.mInnerModel.Device.InformationReadFromCogNamer)
                {
                    if (this.mInnerModel.Device.UpgradeSupported)
                    {
                        if (this.mInnerModel.SelectedFirmwareFile != null)
                        {
                            return this.mInnerModel.SelectedFirmwareFile.Name;
                        }
                        else
                        {
                            return ExplorerResources.FirmwareUpdateWorkingSensorModel_NewVersion_No_firmware_available;
                        }
                    }
                    else if (this.mInnerModel.Device.InvalidLoginToDetermineSupport)
                    {
                        return ExplorerResources.FirmwareUpdateWorkingSensorModel_NewVersion_NA__invalid_login;
                    }
                    else if (this.mInnerModel.Device.HwType == 0)
                    {
                        return ExplorerResources.FirmwareUpdateWorkingSensorModel_NewVersion_NA__Type_not_determined;
                    }
                    else
                    {
                        return ExplorerResources.FirmwareUpdateWorkingSensorModel_NewVersion_Not_Supported;
                    }
                }
                else
                {
                    if (this.mInnerModel != null && this.mInnerModel.Device != null && this.mInnerModel.Device.Cancelled)
                    {
                        return ExplorerResources.FirmwareUpdateWorkingSensorModel_NewVersion_Cancelled;
                    }

                    return ExplorerResources.FirmwareUpdateWorkingSensorModel_NewVersion_Evaluating;
                }
            }
            // Selects the first available firmware file whose Name equals the value; a name with
            // no match sets the selection to null. InnerModel must be set.
            set
            {
                this.mInnerModel.SelectedFirmwareFile =
                    this.mInnerModel.AvailableFirmwareFiles.FirstOrDefault(
                        file => file.Name == value);
            }
        }

        /// <summary>
        /// Shows the device's OperationStatus unless OperationError is set. In that case the error
        /// message wins, and when that message is blank the inner exception picks the text: a
        /// SocketException gives the communication error and anything else gives the generic
        /// unexpected error.
        /// </summary>
        public string StatusOrError
        {
            get
            {
                if (mInnerModel == null || mInnerModel.Device == null)
                {
                    return ExplorerResources.FirmwareUpdateWorkingSensorModel_NewVersion_Evaluating;
                }

                string result = mInnerModel.Device.OperationStatus;
                if (mInnerModel.Device.OperationError != null)
                {
                    result = mInnerModel.Device.OperationErrorMessage;
                    if (string.IsNullOrWhiteSpace(result))
                    {
                        var innerException = mInnerModel.Device.OperationError.InnerException;
                        if (innerException is SocketException)
                        {
                            result = ExplorerResources.CommunicationError;
                        }
                        else
                        {
                            result = ExplorerResources.AnUnexpectedError;
                        }
                    }
                }

                return result;
            }
        }

        /// <summary>
        /// Clears the completion flag and the device's error, progress, updating, status and
        /// rebooting fields, so StatusOrError afterwards reads an empty status. A missing
        /// InnerModel or Device leaves the device fields untouched.
        /// </summary>
        public void ClearStatus()
        {
            FirmwareUpdateComplete = false;
            if (mInnerModel != null)
            {
                if (mInnerModel.Device != null)
                {
                    mInnerModel.Device.OperationError = null;
                    mInnerModel.Device.OperationProgress = 0;
                    mInnerModel.Device.Updating = false;
                    mInnerModel.Device.OperationStatus = string.Empty;
                    mInnerModel.Device.Rebooting = false;
                }
            }
        }

        /// <summary>
        /// Copies progress, updating, status and rebooting from the other model but not
        /// OperationError, so an error already recorded here survives the copy.
        /// </summary>
        public void CopyStatus(DeviceModel updatedModel)
        {
            if (mInnerModel != null && mInnerModel.Device != null)
            {
                mInnerModel.Device.OperationProgress = updatedModel.OperationProgress;
                mInnerModel.Device.Updating = updatedModel.Updating;
                mInnerModel.Device.OperationStatus = updatedModel.OperationStatus;
                mInnerModel.Device.Rebooting = updatedModel.Rebooting;
            }
        }

        /// <summary>
        /// Passes the device progress with the bar's minimum and maximum through SolmetorMath.Clamp
        /// before assigning Value1, then labels the bar with NewVersion. InnerModel and its Device
        /// must be set.
        /// </summary>
        public void Update(RadProgressBarElement progressBar)
        {
            var minimum = progressBar.Minimum;
            var maximum = progressBar.Maximum;
            var progress = mInnerModel.Device.OperationProgress;
            progressBar.Value1 = SolmetorMath.Clamp(progress, minimum, maximum);
            progressBar.Text = NewVersion;
        }
        #endregion
    }
}
