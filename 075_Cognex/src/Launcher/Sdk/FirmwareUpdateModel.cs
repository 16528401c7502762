/*
 * Holds the state of one firmware update: the firmware files on offer and the one chosen, the
 * target device, an optional backup or restore step, the progress state and the verification
 * result. The Device and BackupRestore setters keep BackupRestore.Device pointing at the current
 * Device, whichever of the two is set first. Copy rebuilds each part through its copy constructor.
 */
using System.Collections.Generic;

namespace Cognex.Launcher.Sdk
{
    public class FirmwareUpdateModel
    {
        /// <summary>
        /// Each state has its own value, so states can be told apart once stored or compared.
        /// </summary>
        public enum State
        {
            NotReady = 0x00,
            Ready = 0x01,
            Updating = 0x02,
            Failed = 0x03,
            /// <summary>
            /// Cancelled is 4 and Updated is 5, so the numeric order differs from the declaration
            /// order.
            /// </summary>
            Updated = 0x05,
            Cancelled = 0x04
        }

        public enum VerificationResults
        {
            /// <summary>
            /// The only negative member; NotTested is zero and so is the default for a new model.
            /// </summary>
            VerificationFailure = -1,
            NotTested = 0x00,
            Verified = 0x01,
        }
        public List<FirmwareFileModel> AvailableFirmwareFiles { get; set; } = new List<FirmwareFileModel>();
        public FirmwareFileModel SelectedFirmwareFile { get; set; }
        DeviceModel mDevice;
        public DeviceModel Device
        {
            get { return mDevice; }
            set
            {
                mDevice = value;
                if (BackupRestore != null)
                {
                    BackupRestore.Device = value;
                }
            }
        }
        public BackupRestoreModel BackupRestore
        {
            get { return _backupRestoreModel; }
            set
            {
                _backupRestoreModel = value;
                if (_backupRestoreModel != null)
                {
                    _backupRestoreModel.Device = Device;
                }
            }
        }

        public State CurrentState { get; set; }
        public VerificationResults VerificationTestResults { get; set; }
        BackupRestoreModel _backupRestoreModel;

        public FirmwareUpdateModel()
        {
        }

        public FirmwareUpdateModel(FirmwareUpdateModel toCopy)
        {
            Copy(toCopy);
        }

        public void Copy(FirmwareUpdateModel toCopy)
        {
            // A null source list leaves this model's list as it was rather than clearing it.
            if (toCopy.AvailableFirmwareFiles != null)
                AvailableFirmwareFiles = toCopy.AvailableFirmwareFiles.ConvertAll(file => new FirmwareFileModel(file));
            // Cleared first so a null source selection yields null; otherwise the selection is a
            // new instance, separate from the copied list entries.
            SelectedFirmwareFile = null;
            if (toCopy.SelectedFirmwareFile != null)
                SelectedFirmwareFile = new FirmwareFileModel(toCopy.SelectedFirmwareFile);
            VerificationTestResults = toCopy.VerificationTestResults;
            CurrentState = toCopy.CurrentState;
            // A null source device keeps this model's Device. Device is set before BackupRestore
            // so the BackupRestore setter attaches the copied device to the copied backup/restore
            // model.
            if (toCopy.Device != null)
                Device = new DeviceModel(toCopy.Device);

            if (toCopy.BackupRestore != null)
                BackupRestore = new BackupRestoreModel(toCopy.BackupRestore);
            else
                BackupRestore = null;
        }
    }
}
