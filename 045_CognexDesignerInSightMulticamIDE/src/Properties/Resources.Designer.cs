namespace Cognex.Designer.InSight.Multicam.IDE.Properties {
    using System;
    using System.Text;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Windows.Markup;
    
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    public class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Cognex.Designer.InSight.Multicam.IDE.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string _ConfigureInSight {
            get {
                return ((string)(ResourceManager.GetString("_ConfigureInSight", resourceCulture)));
            }
        }
        
        public static string _LiveVideo {
            get {
                return ((string)(ResourceManager.GetString("_LiveVideo", resourceCulture)));
            }
        }
        
        public static string _SwitchCameraModel {
            get {
                return ((string)(ResourceManager.GetString("_SwitchCameraModel", resourceCulture)));
            }
        }
        
        public static string CameraBlock {
            get {
                return ((string)(ResourceManager.GetString("CameraBlock", resourceCulture)));
            }
        }
        
        public static string CameraModel {
            get {
                return ResourceManager.GetString("CameraModel", resourceCulture);
            }
        }
        
        public static string Close {
            get {
                return ((string)(ResourceManager.GetString("Close", resourceCulture)));
            }
        }
        
        public static string ConnectingInRunModeMayReducePerformance {
            get {
                return ResourceManager.GetString("ConnectingInRunModeMayReducePerformance", resourceCulture);
            }
        }
        
        public static string ContinuouslyAcquireFromAllCameras {
            get {
                return ((string)(ResourceManager.GetString("ContinuouslyAcquireFromAllCameras", resourceCulture)));
            }
        }
        
        public static string ControllerCanNotBeConnectedToInTheCurrentState {
            get {
                return ((string)(ResourceManager.GetString("ControllerCanNotBeConnectedToInTheCurrentState", resourceCulture)));
            }
        }
        
        public static string DefinesTheEastLightBankEnable {
            get {
                return ResourceManager.GetString("DefinesTheEastLightBankEnable", resourceCulture);
            }
        }
        
        public static string DefinesTheNorthLightBankEnable {
            get {
                return ((string)(ResourceManager.GetString("DefinesTheNorthLightBankEnable", resourceCulture)));
            }
        }
        
        public static string DefinesTheSouthLightBankEnable {
            get {
                return ((string)(ResourceManager.GetString("DefinesTheSouthLightBankEnable", resourceCulture)));
            }
        }
        
        public static string DefinesTheWestLightBankEnable {
            get {
                return ((string)(ResourceManager.GetString("DefinesTheWestLightBankEnable", resourceCulture)));
            }
        }
        
        public static string Edit {
            get {
                return ResourceManager.GetString("Edit", resourceCulture);
            }
        }
        
        public static string EditRegionButton {
            get {
                return ResourceManager.GetString("EditRegionButton", resourceCulture);
            }
        }
        
        public static string ExecutingCompleted {
            get {
                return ((string)(ResourceManager.GetString("ExecutingCompleted", resourceCulture)));
            }
        }
        
        public static string ExecutingPleaseWait {
            get {
                return ResourceManager.GetString("ExecutingPleaseWait", resourceCulture);
            }
        }
        
        public static string FocusButtonText {
            get {
                return ((string)(ResourceManager.GetString("FocusButtonText", resourceCulture)));
            }
        }
        
        public static string ForSynchronizedAcquisitionsTriggerModeMustBe {
            get {
                return ((string)(ResourceManager.GetString("ForSynchronizedAcquisitionsTriggerModeMustBe", resourceCulture)));
            }
        }
        
        public static string LoadingPleaseWait {
            get {
                return ((string)(ResourceManager.GetString("LoadingPleaseWait", resourceCulture)));
            }
        }
        
        public static string Manual_Acquire {
            get {
                return ((string)(ResourceManager.GetString("Manual_Acquire", resourceCulture)));
            }
        }
        
        public static string ManuallyAcquireFromAllCameras {
            get {
                return ResourceManager.GetString("ManuallyAcquireFromAllCameras", resourceCulture);
            }
        }
        
        public static string OpenWebHMIMenuPathPosition {
            get {
                return ((string)(ResourceManager.GetString("OpenWebHMIMenuPathPosition", resourceCulture)));
            }
        }
        
        public static string WebHMI {
            get {
                return ((string)(ResourceManager.GetString("WebHMI", resourceCulture)));
            }
        }
        
        public static string OK {
            get {
                return ((string)(ResourceManager.GetString("OK", resourceCulture)));
            }
        }
        
        public static string PasswordRequired {
            get {
                return ResourceManager.GetString("PasswordRequired", resourceCulture);
            }
        }
        
        public static string ShowSaturationForAllCameras {
            get {
                return ((string)(ResourceManager.GetString("ShowSaturationForAllCameras", resourceCulture)));
            }
        }
        
        public static string String {
            get {
                return ((string)(ResourceManager.GetString("String", resourceCulture)));
            }
        }
        
        public static string TasksWithMultipleExternallyTriggeredCamerasShould {
            get {
                return ((string)(ResourceManager.GetString("TasksWithMultipleExternallyTriggeredCamerasShould", resourceCulture)));
            }
        }
        
        public static string TheProjectsCameraModel0IsDifferentThanThe {
            get {
                return ResourceManager.GetString("TheProjectsCameraModel0IsDifferentThanThe", resourceCulture);
            }
        }
        
        public static string TheProjectsCameraModelHasBeenSwitchedTo0Please {
            get {
                return ResourceManager.GetString("TheProjectsCameraModelHasBeenSwitchedTo0Please", resourceCulture);
            }
        }
        
        public static string TileDisplays {
            get {
                return ((string)(ResourceManager.GetString("TileDisplays", resourceCulture)));
            }
        }
        
        public static string TriggerMode0TriggerDelay1Ms {
            get {
                return ((string)(ResourceManager.GetString("TriggerMode0TriggerDelay1Ms", resourceCulture)));
            }
        }
        
        public static string UnableToLoad0 {
            get {
                return ResourceManager.GetString("UnableToLoad0", resourceCulture);
            }
        }
        
        public static string LabelImageAcquisition {
            get {
                return ResourceManager.GetString("LabelImageAcquisition", resourceCulture);
            }
        }
        
        public static string Menu_ReferenceHelp {
            get {
                return ResourceManager.GetString("Menu_ReferenceHelp", resourceCulture);
            }
        }
        
        public static string WhiteBalanceButtonText {
            get {
                return ((string)(ResourceManager.GetString("WhiteBalanceButtonText", resourceCulture)));
            }
        }
        
        public static string SelectCameras {
            get {
                return ResourceManager.GetString("SelectCameras", resourceCulture);
            }
        }
        
        public static string ImagePreview {
            get {
                return ResourceManager.GetString("ImagePreview", resourceCulture);
            }
        }
        
        public static string DoesNotContainSpreadsheet {
            get {
                return ResourceManager.GetString("DoesNotContainSpreadsheet", resourceCulture);
            }
        }
        
        public static string ModelMismatch2 {
            get {
                return ResourceManager.GetString("ModelMismatch2", resourceCulture);
            }
        }
        
        public static string MissingJobCamera {
            get {
                return ResourceManager.GetString("MissingJobCamera", resourceCulture);
            }
        }
        
        public static string MissingJobCameraStarfish {
            get {
                return ResourceManager.GetString("MissingJobCameraStarfish", resourceCulture);
            }
        }
        
        public static string NoDeviceAssignedToSpreadsheet {
            get {
                return ResourceManager.GetString("NoDeviceAssignedToSpreadsheet", resourceCulture);
            }
        }
        
        public static string NotSupportedJobType {
            get {
                return ResourceManager.GetString("NotSupportedJobType", resourceCulture);
            }
        }
        
        public static string NotSupportedJobVersion {
            get {
                return ResourceManager.GetString("NotSupportedJobVersion", resourceCulture);
            }
        }
        
        public static string CannotFindTaskInSequence {
            get {
                return ResourceManager.GetString("CannotFindTaskInSequence", resourceCulture);
            }
        }
        
        public static string Deploying {
            get {
                return ResourceManager.GetString("Deploying", resourceCulture);
            }
        }
        
        public static string Error {
            get {
                return ResourceManager.GetString("Error", resourceCulture);
            }
        }
        
        public static string ExecutingGetImage {
            get {
                return ResourceManager.GetString("ExecutingGetImage", resourceCulture);
            }
        }
        
        public static string ExecutingInspection {
            get {
                return ResourceManager.GetString("ExecutingInspection", resourceCulture);
            }
        }
        
        public static string ExportError {
            get {
                return ResourceManager.GetString("ExportError", resourceCulture);
            }
        }
        
        public static string ExportRuntimeJobCaption {
            get {
                return ResourceManager.GetString("ExportRuntimeJobCaption", resourceCulture);
            }
        }
        
        public static string ExportingCaption {
            get {
                return ResourceManager.GetString("ExportingCaption", resourceCulture);
            }
        }
        
        public static string ExportingJob {
            get {
                return ResourceManager.GetString("ExportingJob", resourceCulture);
            }
        }
        
        public static string FailureWhenTryingToEstablishConnectionToDocumentFile {
            get {
                return ResourceManager.GetString("FailureWhenTryingToEstablishConnectionToDocumentFile", resourceCulture);
            }
        }
        
        public static string GeneratingJob {
            get {
                return ResourceManager.GetString("GeneratingJob", resourceCulture);
            }
        }
        
        public static string High {
            get {
                return ResourceManager.GetString("High", resourceCulture);
            }
        }
        
        public static string Low {
            get {
                return ResourceManager.GetString("Low", resourceCulture);
            }
        }
        
        public static string JobGeneratorError {
            get {
                return ResourceManager.GetString("JobGeneratorError", resourceCulture);
            }
        }
        
        public static string JobGeneratorWarning {
            get {
                return ResourceManager.GetString("JobGeneratorWarning", resourceCulture);
            }
        }
        
        public static string LogMessageException {
            get {
                return ResourceManager.GetString("LogMessageException", resourceCulture);
            }
        }
        
        public static string OneOrMoreErrorsOccuredWhileExportingPleaseReview {
            get {
                return ResourceManager.GetString("OneOrMoreErrorsOccuredWhileExportingPleaseReview", resourceCulture);
            }
        }
        
        public static string OnlyCameraTypesSupported {
            get {
                return ResourceManager.GetString("OnlyCameraTypesSupported", resourceCulture);
            }
        }
        
        public static string Playback {
            get {
                return ResourceManager.GetString("Playback", resourceCulture);
            }
        }
        
        public static string StartupAbortedBecauseTheUserCanceledLogin {
            get {
                return ResourceManager.GetString("StartupAbortedBecauseTheUserCanceledLogin", resourceCulture);
            }
        }
        
        public static string DefaultLayoutFileName {
            get {
                return ResourceManager.GetString("DefaultLayoutFileName", resourceCulture);
            }
        }
        
        public static string OfflineLayoutFileName {
            get {
                return ResourceManager.GetString("OfflineLayoutFileName", resourceCulture);
            }
        }
        
        public static string Load {
            get {
                return ResourceManager.GetString("Load", resourceCulture);
            }
        }
        
        public static string InSightMulticamCameraUID {
            get {
                return ResourceManager.GetString("InSightMulticamCameraUID", resourceCulture);
            }
        }
    }
}
