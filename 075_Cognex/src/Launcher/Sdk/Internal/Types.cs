using Newtonsoft.Json;

namespace Cognex.Launcher.Sdk.Internal
{
    /// <summary>
    /// Extension for CancellationToken to run task
    /// </summary>
    public static class TaskExtentions
    {
        /// <summary>
        /// Returns a task that becomes canceled when the token fires, for use with Task.WhenAny
        /// alongside real work. A token that is already canceled cancels it at once. A token that
        /// can never be canceled leaves it pending forever.
        /// </summary>
        public static System.Threading.Tasks.Task AsTask(this System.Threading.CancellationToken cancellationToken)
        {
            var tcs = new System.Threading.Tasks.TaskCompletionSource<object>();
            cancellationToken.Register(() => tcs.TrySetCanceled());
            return tcs.Task;
        }
    }

    /// <summary>
    /// Class hold firmware update product informations.
    /// </summary>
    public class ProductInfo
    {
        /// <summary>
        /// Unique identification of product
        /// </summary>
        [JsonProperty(PropertyName = "productId", NullValueHandling = NullValueHandling.Ignore)]
        public string ProductID { set; get; }

        /// <summary>
        /// Model Name of product to update
        /// </summary>
        [JsonProperty(PropertyName = "model", NullValueHandling = NullValueHandling.Ignore)]
        public string Model { set; get; }

        /// <summary>
        /// Minimum version required to update this product
        /// </summary>
        [JsonProperty(PropertyName = "minFirmwareVersion", NullValueHandling = NullValueHandling.Ignore)]
        public string MinVersion { set; get; }

        /// <summary>
        /// Version of bootloader on product
        /// </summary>
        [JsonProperty(PropertyName = "bootVersion", NullValueHandling = NullValueHandling.Ignore)]
        public string BootVersion { set; get; }

        /// <summary>
        /// Version of failsafe firmware on product
        /// </summary>
        [JsonProperty(PropertyName = "failsafeVersion", NullValueHandling = NullValueHandling.Ignore)]
        public string FailSafeVersion { set; get; }

        /// <summary>
        /// Version string of product
        /// </summary>
        [JsonProperty(PropertyName = "versionStr", NullValueHandling = NullValueHandling.Ignore)]
        public string VersionStr { set; get; }

        /// <summary>
        /// Description of firmware contents
        /// </summary>
        [JsonProperty(PropertyName = "description", NullValueHandling = NullValueHandling.Ignore)]
        public string Description { set; get; }

        /// <summary>
        /// Unique identification of product version
        /// </summary>
        [JsonProperty(PropertyName = "version", NullValueHandling = NullValueHandling.Ignore)]
        public string VersionID { set; get; }

        /// <summary>
        /// Identification version of patch(optional)
        /// </summary>
        [JsonProperty(PropertyName = "patchVersion", NullValueHandling = NullValueHandling.Ignore)]
        public string PatchVersionID { set; get; }

        /// <summary>
        /// Reserved information, if applicable
        /// </summary>
        [JsonProperty(PropertyName = "meta", NullValueHandling = NullValueHandling.Ignore)]
        public string Meta { set; get; }

        /// <summary>
        /// Constructor
        /// </summary>
        public ProductInfo()
        {
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        public ProductInfo(ProductInfo toCopy)
        {
            // Shallow copy; a null toCopy throws NullReferenceException. Every member is an
            // optional JSON key left out when null, so a copy serializes the same as its source.
            Copy(toCopy);
        }

        /// <summary>
        /// Copy data members from another instance.
        /// </summary>
        /// <param name="toCopy">The ProductInfo to copy</param>
        public void Copy(ProductInfo toCopy)
        {
            // Strings are immutable, so sharing references with toCopy behaves the same as copying
            // the values.
            this.ProductID = toCopy.ProductID;
            this.Model = toCopy.Model;
            this.MinVersion = toCopy.MinVersion;
            this.BootVersion = toCopy.BootVersion;
            this.FailSafeVersion = toCopy.FailSafeVersion;
            this.VersionStr = toCopy.VersionStr;
            this.Description = toCopy.Description;
            this.VersionID = toCopy.VersionID;
            this.PatchVersionID = toCopy.PatchVersionID;
            this.Meta = toCopy.Meta;
        }
    }


    /// <summary>
    /// Backup Restore State
    /// </summary>
    public class BackupRestoreState
    {
        /// <summary>
        /// State of the backup restore
        /// </summary>
        [JsonProperty(PropertyName = "state")]
        public BackupRestoreStates State { set; get; }

        /// <summary>
        /// User identification of the backup restore, if applicable.
        /// </summary>
        [JsonProperty(PropertyName = "user", NullValueHandling = NullValueHandling.Ignore)]
        public string User { set; get; }

        /// <summary>
        /// The location of the user (IPv4 address), if applicable.
        /// </summary>
        [JsonProperty(PropertyName = "userLocation", NullValueHandling = NullValueHandling.Ignore)]
        public string UserLocation { set; get; }

        /// <summary>
        /// Total size in bytes of the file to be backed up or restored, if available.
        /// </summary>
        [JsonProperty(PropertyName = "fileSize", NullValueHandling = NullValueHandling.Ignore)]
        public int? FileSize { set; get; }

        /// <summary>
        /// Percent of the file backup or restored, if available.
        /// </summary>
        [JsonProperty(PropertyName = "percent", NullValueHandling = NullValueHandling.Ignore)]
        public int? Percent { set; get; }

        /// <summary>
        /// Error code if applicable
        /// </summary>
        [JsonProperty(PropertyName = "error", NullValueHandling = NullValueHandling.Ignore)]
        public int? Error { set; get; }

        /// <summary>
        /// Logs filename generated during backup restore process
        /// </summary>
        [JsonProperty(PropertyName = "logFiles", NullValueHandling = NullValueHandling.Ignore)]
        public string[] LogFiles { set; get; }

        /// <summary>
        /// Constructor
        /// </summary>
        public BackupRestoreState()
        {
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        public BackupRestoreState(BackupRestoreState toCopy)
        {
            // As with ProductInfo, toCopy must not be null.
            Copy(toCopy);
        }

        /// <summary>
        /// Copy data members from another instance.
        /// </summary>
        /// <param name="toCopy">The BackupState to copy</param>
        public void Copy(BackupRestoreState toCopy)
        {
            this.User = toCopy.User;
            this.UserLocation = toCopy.UserLocation;
            // State has no null handling setting, so it is always written to JSON. The nullable
            // members below are left out when null.
            this.State = toCopy.State;
            // Nullable ints copy by value. A null size or percent stays null, meaning the device
            // did not report it.
            this.FileSize = toCopy.FileSize;
            this.Percent = toCopy.Percent;
            this.Error = toCopy.Error;
            this.LogFiles = toCopy.LogFiles == null ? null : (string[])toCopy.LogFiles.Clone();
            
        }
    }

    /// <summary>
    /// Firmware Update State
    /// </summary>
    public class FirmwareUpdateState
    {
        /// <summary>
        /// State of firmware update
        /// </summary>
        [JsonProperty(PropertyName = "state")]
        public FirmwareUpdateStates State { set; get; }

        /// <summary>
        /// User identification of firmware update, if applicable.
        /// </summary>
        [JsonProperty(PropertyName = "user", NullValueHandling = NullValueHandling.Ignore)]
        public string User { set; get; }

        /// <summary>
        /// The location of user(IPv4 address), if applicable.
        /// </summary>
        [JsonProperty(PropertyName = "userLocation", NullValueHandling = NullValueHandling.Ignore)]
        public string UserLocation { set; get; }

        /// <summary>
        /// Total size in bytes of the file that will be written to the camera flash, if available.
        /// </summary>
        [JsonProperty(PropertyName = "fileSize", NullValueHandling = NullValueHandling.Ignore)]
        public int? FileSize { set; get; }

        /// <summary>
        /// Product identification.
        /// </summary>
        [JsonProperty( PropertyName = "productId", NullValueHandling = NullValueHandling.Ignore)]
        public string ProductId { set; get; }

        /// <summary>
        /// Version of the product firmware of the file
        /// </summary>
        [JsonProperty(PropertyName = "version", NullValueHandling = NullValueHandling.Ignore)]
        public string Version { set; get; }

        /// <summary>
        /// Percent of flash write when device is writing to flash, if available.
        /// </summary>
        [JsonProperty(PropertyName = "percentFlashWrite", NullValueHandling = NullValueHandling.Ignore)]
        public int? PercentFlashWrite { set; get; }

        /// <summary>
        /// Error code if applicable
        /// </summary>
        [JsonProperty(PropertyName = "error", NullValueHandling = NullValueHandling.Ignore)]
        public int? Error { set; get; }

        /// <summary>
        /// Camera status information if available
        /// </summary>
        [JsonProperty(PropertyName = "cameraStatus", NullValueHandling = NullValueHandling.Ignore)]
        public CameraUpdateStatus[] CameraUpdate { set; get; }

        /// <summary>
        /// Logs filename generated during update process
        /// </summary>
        [JsonProperty(PropertyName = "logFiles", NullValueHandling = NullValueHandling.Ignore)]
        public string[] LogFiles { set; get; }

        /// <summary>
        /// Constructor
        /// </summary>
        public FirmwareUpdateState()
        {
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        public FirmwareUpdateState(FirmwareUpdateState toCopy)
        {
            // toCopy must not be null.
            Copy(toCopy);
        }

        /// <summary>
        /// Copy data members from another instance.
        /// </summary>
        /// <param name="toCopy">The FirmwareState to copy</param>
        public void Copy(FirmwareUpdateState toCopy)
        {
            this.User = toCopy.User;
            this.UserLocation = toCopy.UserLocation;
            this.State = toCopy.State;
            this.FileSize = toCopy.FileSize;
            this.ProductId = toCopy.ProductId;
            this.Version = toCopy.Version;
            this.PercentFlashWrite = toCopy.PercentFlashWrite;
            this.Error = toCopy.Error;
            this.LogFiles = toCopy.LogFiles == null ? null : (string[])toCopy.LogFiles.Clone();
            // The array is cloned so the two states do not share it. Its entries are structs, so
            // each is copied by value and edits to one state's entries do not reach the other.
            // When toCopy has no camera array, this instance keeps whatever array it already held.
            if (toCopy.CameraUpdate != null)
            {
                this.CameraUpdate =new CameraUpdateStatus[toCopy.CameraUpdate.Length];
                toCopy.CameraUpdate.CopyTo(this.CameraUpdate, 0);
            }
        }
    }

    /// <summary>
    /// Camera firmware update state
    /// </summary>
    public struct CameraUpdateStatus
    {
        /// <summary>
        /// Identification of the camera being updated.
        /// </summary>
        [JsonProperty(PropertyName = "cameraId", NullValueHandling = NullValueHandling.Ignore)]
        public int? CameraId { set; get; }

        /// <summary>
        /// % updated of selected camera.
        /// </summary>
        [JsonProperty(PropertyName = "percentUpdated", NullValueHandling = NullValueHandling.Ignore)]
        public int? Percent { set; get; }

        /// <summary>
        /// Error code if applicable.
        /// </summary>
        [JsonProperty(PropertyName = "error", NullValueHandling = NullValueHandling.Ignore)]
        public int? Error { set; get; }

        /// <summary>
        /// Model of selected camera.
        /// </summary>
        [JsonProperty(PropertyName = "model", NullValueHandling = NullValueHandling.Ignore)]
        public string Model { set; get; }

        /// <summary>
        /// Product ID of selected camera.
        /// </summary>
        [JsonProperty(PropertyName = "productId", NullValueHandling = NullValueHandling.Ignore)]
        public string ProductId { set; get; }

        /// <summary>
        /// Version of selected camera.
        /// </summary>
        [JsonProperty(PropertyName = "versionStr", NullValueHandling = NullValueHandling.Ignore)]
        public string Version { set; get; }

        /// <summary>
        /// Input the last 6 bytes of the camera MAC address
        /// </summary>
        [JsonProperty(PropertyName = "macAddr", NullValueHandling = NullValueHandling.Ignore)]
        public string MacAddress { set; get; }

        /// <summary>
        /// Serial number of the selected camera.
        /// </summary>
        [JsonProperty(PropertyName = "serial", NullValueHandling = NullValueHandling.Ignore)]
        public string SerialNumber { set; get; }

        /// <summary>A copy of this status (all its members are values or strings).</summary>
        public CameraUpdateStatus Clone()
        {
            return this;
        }
    }

    /// <summary>
    /// Url endpoints class for extendible url assignments.
    /// </summary>
    public class UrlEndPoints
    {
        /// <summary>
        /// Default tcp port used on the device
        /// </summary>
        public const ushort DefaultMaintenancePort = 8084;
        
        /// <summary>
        /// /maintenance/v1/System/Firmware/Update/State
        /// </summary>
        public static string FirmwareUpdateState = @"System/Firmware/Update/State";

        /// <summary>
        /// /maintenance/v1/System/Firmware/Update/Status
        /// </summary>
        public static string FirmwareUpdateStatus = @"System/Firmware/Update/Status";

        /// <summary>
        /// /maintenance/v1/Overlord/Logs/sysupdsvr.trc
        /// </summary>
        public static string FirmwareUpdateLog = @"Overlord/Logs/sysupdsvr.trc";
        /// <summary>
        /// /maintenance/v1/Overlord/Logs/camenum.trc
        /// </summary>
        public static string CameraFirmwareUpdateLog = @"Overlord/Logs/camenum.trc";

        /// <summary>
        /// /maintenance/v1/System/Firmware/Update/Package
        /// </summary>
        public static string FirmwareUpdateFile = @"System/Firmware/Update/Package";

        /// <summary>
        /// /maintenance/v1/System/Backup/State
        /// </summary>
        public static string BackupState = @"System/Backup/State";

        /// <summary>
        /// /maintenance/v1/System/Backup/File
        /// </summary>
        public static string BackupFile = @"System/Backup/File";

        /// <summary>
        /// /maintenance/v1/Overlord/Logs/sysupdsvr.trc;
        /// </summary>
        public static string BackupLog = @"Overlord/Logs/sysupdsvr.trc";


        /// <summary>
        /// Url to retrieve product information from the target device  
        /// </summary>
        public static string ProductInfo = @"System/Info";

        /// <summary>
        /// /maintenance/v1/System/Firmware/Update/Log/
        /// </summary>
        public static string FirmwareUpdateLogFileRoot = @"System/Firmware/Update/Log";

        /// <summary>
        /// /maintenance/v1/System/Backup/Log/
        /// </summary>
        public static string BackupRestoreLogFileRoot = @"System/Backup/Log";

        /// <summary>
        /// Inserted as given, with no scheme or brackets added. For ip "cam1", ProductInfoUrl is
        /// "cam1:8084/System/Info"; an IPv6 literal must already carry its brackets.
        /// </summary>
        private string mIpAddress;
        private ushort mMaintenancePort = DefaultMaintenancePort;

        /// <summary>
        /// Url constructor of maintenance api
        /// </summary>
        /// <param name="ip">IP address of device</param>
        /// <param name="maintenancePort"></param>
        public UrlEndPoints(string ip,ushort maintenancePort = DefaultMaintenancePort)
        {
            // Neither value is checked. A null ip formats as empty, giving ":8084/System/Info",
            // and port 0 is accepted.
            mIpAddress = ip; 
            mMaintenancePort = maintenancePort;
        }

        /// <summary>
        /// /maintenance/v1/System/Info
        /// </summary>
        public string ProductInfoUrl
        {
            // Each getter reads the public static path at call time, so reassigning a path field
            // changes the URLs of every instance from then on.
            get { return string.Format("{0}:{1}/{2}", mIpAddress, mMaintenancePort, ProductInfo); }
        }

        /// <summary>
        /// /maintenance/v1/System/Firmware/Update/Status
        /// </summary>
        public string FirmwareUpdateStatusUrl
        {
            get { return string.Format("{0}:{1}/{2}", mIpAddress, mMaintenancePort, FirmwareUpdateStatus); }
        }

        /// <summary>
        /// /maintenance/v1/System/Firmware/Update/State
        /// </summary>
        public string FirmwareUpdateStateUrl
        {
            get { return string.Format("{0}:{1}/{2}", mIpAddress, mMaintenancePort, FirmwareUpdateState); }
        }

        /// <summary>
        /// /maintenance/v1/Overlord/Logs/sysupdsvr.trc
        /// </summary>
        public string FirmwareUpdateLogUrl
        {
            get { return string.Format("{0}:{1}/{2}", mIpAddress, mMaintenancePort, FirmwareUpdateLog); }
        }

        /// <summary>
        /// /maintenance/v1/System/Firmware/Update/Package
        /// </summary>
        public string FirmwareUpdateFileUrl
        {
            get { return string.Format("{0}:{1}/{2}", mIpAddress, mMaintenancePort, FirmwareUpdateFile); }
        }

        /// <summary>
        /// /maintenance/v1/System/Backup/Status
        /// </summary>
        public string BackupStatusUrl
        {
            get { return string.Format("{0}:{1}/{2}", mIpAddress, mMaintenancePort, BackupStatus); }
        }

        /// <summary>
        /// Static initializers run before any instance getter, so declaring this after
        /// BackupStatusUrl does not affect the value it returns.
        /// </summary>
        public static string BackupStatus = @"System/Backup/Status";

        /// <summary>
        /// /system/gige/cameras: the GigE cameras and their configuration (read, and written with a put),
        /// as the platform's maintenance server serves them
        /// </summary>
        public static string GigACameras = @"System/GigE/Cameras";

        /// <summary>
        /// /maintenance/v1/System/Backup/State
        /// </summary>
        public string BackupStateUrl
        {
            get { return string.Format("{0}:{1}/{2}", mIpAddress, mMaintenancePort, BackupState); }
        }

        /// <summary>
        /// /maintenance/v1/Overlord/Logs/sysupdsvr.trc
        /// </summary>
        public string BackupLogUrl
        {
            get { return string.Format("{0}:{1}/{2}", mIpAddress, mMaintenancePort, BackupLog); }
        }

        /// <summary>
        /// /maintenance/v1/System/Backup/File
        /// </summary>
        public string BackupFileUrl
        {
            get { return string.Format("{0}:{1}/{2}", mIpAddress, mMaintenancePort, BackupFile); }
        }
    }
}
