namespace Cognex.InSight.Controls.Display.Resources {
    using System;
    
    
    internal partial class InSightDisplay {

        internal static string FormatStringDialogCharacterCount {
            get {
                return ResourceManager.GetString("FormatStringDialogCharacterCount", resourceCulture);
            }
        }
        
        internal static string FormatStringDialogColumnHeaderCells {
            get {
                return ResourceManager.GetString("FormatStringDialogColumnHeaderCells", resourceCulture);
            }
        }
        
        internal static string FormatStringDialogColumnHeaderName {
            get {
                return ResourceManager.GetString("FormatStringDialogColumnHeaderName", resourceCulture);
            }
        }
        
        internal static string FormatStringDialogHelpTopic {
            get {
                return ResourceManager.GetString("FormatStringDialogHelpTopic", resourceCulture);
            }
        }
        
        internal static string FormatStringError {
            get {
                return ResourceManager.GetString("FormatStringError", resourceCulture);
            }
        }
        
        internal static string FormulaControllerAllAvailableFunctions {
            get {
                return ResourceManager.GetString("FormulaControllerAllAvailableFunctions", resourceCulture);
            }
        }
        
        internal static string FormulaEditor_All {
            get {
                return ResourceManager.GetString("FormulaEditor.All", resourceCulture);
            }
        }
        
        internal static string FormulaEditor_VisionTools {
            get {
                return ResourceManager.GetString("FormulaEditor.VisionTools", resourceCulture);
            }
        }
        
        internal static string FormulaEditorHelpKeyword {
            get {
                return ResourceManager.GetString("FormulaEditorHelpKeyword", resourceCulture);
            }
        }
        
        internal static string FormulaEditorHelpTopic {
            get {
                return ResourceManager.GetString("FormulaEditorHelpTopic", resourceCulture);
            }
        }
        
        internal static string Formulas {
            get {
                return ResourceManager.GetString("Formulas", resourceCulture);
            }
        }
        
        internal static string Freeze {
            get {
                return ResourceManager.GetString("Freeze", resourceCulture);
            }
        }
        
        internal static string Freeze_on_Fail {
            get {
                return ResourceManager.GetString("Freeze_on_Fail", resourceCulture);
            }
        }
        
        internal static string French {
            get {
                return ResourceManager.GetString("French", resourceCulture);
            }
        }
        
        internal static string FromSensorInvalidCrc {
            get {
                return ResourceManager.GetString("FromSensorInvalidCrc", resourceCulture);
            }
        }
        
        internal static string FromSensorInvalidSize {
            get {
                return ResourceManager.GetString("FromSensorInvalidSize", resourceCulture);
            }
        }
        
        internal static string FromSensorMissingSizeAttr {
            get {
                return ResourceManager.GetString("FromSensorMissingSizeAttr", resourceCulture);
            }
        }
        
        internal static string FromSensorMissingTag {
            get {
                return ResourceManager.GetString("FromSensorMissingTag", resourceCulture);
            }
        }
        
        internal static string FTP_R {
            get {
                return ResourceManager.GetString("FTP_R", resourceCulture);
            }
        }
        
        internal static string FTP_W {
            get {
                return ResourceManager.GetString("FTP_W", resourceCulture);
            }
        }
        
        internal static string FtpSettingsDialogHelpTopic {
            get {
                return ResourceManager.GetString("FtpSettingsDialogHelpTopic", resourceCulture);
            }
        }
        
        internal static string FtpSettingsDialogTitle {
            get {
                return ResourceManager.GetString("FtpSettingsDialogTitle", resourceCulture);
            }
        }
        
        internal static string Full {
            get {
                return ResourceManager.GetString("Full", resourceCulture);
            }
        }
        
        internal static string FXSeries {
            get {
                return ResourceManager.GetString("FXSeries", resourceCulture);
            }
        }
        
        internal static string General {
            get {
                return ResourceManager.GetString("General", resourceCulture);
            }
        }
        
        internal static string GeneralIseCaption {
            get {
                return ResourceManager.GetString("GeneralIseCaption", resourceCulture);
            }
        }
        
        internal static string GeneralStringError {
            get {
                return ResourceManager.GetString("GeneralStringError", resourceCulture);
            }
        }
        
        internal static string GeneralTabPage {
            get {
                return ResourceManager.GetString("GeneralTabPage", resourceCulture);
            }
        }
        
        internal static string Geometric {
            get {
                return ResourceManager.GetString("Geometric", resourceCulture);
            }
        }
        
        internal static string German {
            get {
                return ResourceManager.GetString("German", resourceCulture);
            }
        }
        
        internal static string GifImage {
            get {
                return ResourceManager.GetString("GifImage", resourceCulture);
            }
        }
        
        internal static string GoodFolderName {
            get {
                return ResourceManager.GetString("GoodFolderName", resourceCulture);
            }
        }
        
        internal static string GoToControllerNotAValidReference {
            get {
                return ResourceManager.GetString("GoToControllerNotAValidReference", resourceCulture);
            }
        }
        
        internal static string GoToDialogHelpTopic {
            get {
                return ResourceManager.GetString("GoToDialogHelpTopic", resourceCulture);
            }
        }
        
        internal static string GraphicNotEditableException {
            get {
                return ResourceManager.GetString("GraphicNotEditableException", resourceCulture);
            }
        }
        
        internal static string GraphicsAreOutsideBounds {
            get {
                return ResourceManager.GetString("GraphicsAreOutsideBounds", resourceCulture);
            }
        }
        
        internal static string GreyscalePixelStatusFormat {
            get {
                return ResourceManager.GetString("GreyscalePixelStatusFormat", resourceCulture);
            }
        }
        
        internal static string Grid {
            get {
                return ResourceManager.GetString("Grid", resourceCulture);
            }
        }
        
        internal static string GridOpacityDialogHelpTopic {
            get {
                return ResourceManager.GetString("GridOpacityDialogHelpTopic", resourceCulture);
            }
        }
        
        internal static string GridSpacingLabel {
            get {
                return ResourceManager.GetString("GridSpacingLabel", resourceCulture);
            }
        }
        
        internal static string GuiConnectionsDialogTitle {
            get {
                return ResourceManager.GetString("GuiConnectionsDialogTitle", resourceCulture);
            }
        }
        
        internal static string Half {
            get {
                return ResourceManager.GetString("Half", resourceCulture);
            }
        }
        
        internal static string Hardware {
            get {
                return ResourceManager.GetString("Hardware", resourceCulture);
            }
        }
        
        internal static string Height {
            get {
                return ResourceManager.GetString("Height", resourceCulture);
            }
        }
        
        internal static string Hex {
            get {
                return ResourceManager.GetString("Hex", resourceCulture);
            }
        }
        
        internal static string HexadecimalUnits {
            get {
                return ResourceManager.GetString("HexadecimalUnits", resourceCulture);
            }
        }
        
        internal static string HistogramChartGreyValueLabel {
            get {
                return ResourceManager.GetString("HistogramChartGreyValueLabel", resourceCulture);
            }
        }
        
        internal static string HostIPAddressRangeError_NoArgs {
            get {
                return ResourceManager.GetString("HostIPAddressRangeError_NoArgs", resourceCulture);
            }
        }
        
        internal static string HostNameError {
            get {
                return ResourceManager.GetString("HostNameError", resourceCulture);
            }
        }
        
        internal static string HostNameInvalid {
            get {
                return ResourceManager.GetString("HostNameInvalid", resourceCulture);
            }
        }
        
        internal static string HostsFile {
            get {
                return ResourceManager.GetString("HostsFile", resourceCulture);
            }
        }
        
        internal static string HSI {
            get {
                return ResourceManager.GetString("HSI", resourceCulture);
            }
        }
        
        internal static string HtmlBreak {
            get {
                return ResourceManager.GetString("HtmlBreak", resourceCulture);
            }
        }
        
        internal static string HtmlFile {
            get {
                return ResourceManager.GetString("HtmlFile", resourceCulture);
            }
        }
        
        internal static string I_O_Expansion_Module {
            get {
                return ResourceManager.GetString("I_O_Expansion_Module", resourceCulture);
            }
        }
        
        internal static string Image {
            get {
                return ResourceManager.GetString("Image", resourceCulture);
            }
        }
        
        internal static string ImageBrushesCategory {
            get {
                return ResourceManager.GetString("ImageBrushesCategory", resourceCulture);
            }
        }
        
        internal static string ImageBufferCount {
            get {
                return ResourceManager.GetString("ImageBufferCount", resourceCulture);
            }
        }
        
        internal static string ImageDisplayCategory {
            get {
                return ResourceManager.GetString("ImageDisplayCategory", resourceCulture);
            }
        }
        
        internal static string ImageEditorCancelChangesPromptCaption {
            get {
                return ResourceManager.GetString("ImageEditorCancelChangesPromptCaption", resourceCulture);
            }
        }
        
        internal static string ImageEditorCancelChangesPromptMessage {
            get {
                return ResourceManager.GetString("ImageEditorCancelChangesPromptMessage", resourceCulture);
            }
        }
        
        internal static string ImageOnlyViewName {
            get {
                return ResourceManager.GetString("ImageOnlyViewName", resourceCulture);
            }
        }
        
        internal static string ImageScaleMustBePositiveException {
            get {
                return ResourceManager.GetString("ImageScaleMustBePositiveException", resourceCulture);
            }
        }
        
        internal static string ImageSettingsDialogHelpTopic {
            get {
                return ResourceManager.GetString("ImageSettingsDialogHelpTopic", resourceCulture);
            }
        }
        
        internal static string ImageSettingsDialogTitle {
            get {
                return ResourceManager.GetString("ImageSettingsDialogTitle", resourceCulture);
            }
        }
        
        internal static string ImageString {
            get {
                return ResourceManager.GetString("ImageString", resourceCulture);
            }
        }
        
        internal static string ImageWithGraphicsViewName {
            get {
                return ResourceManager.GetString("ImageWithGraphicsViewName", resourceCulture);
            }
        }
        
        internal static string ImportScript {
            get {
                return ResourceManager.GetString("ImportScript", resourceCulture);
            }
        }
        
        internal static string In_EasyView {
            get {
                return ResourceManager.GetString("In_EasyView", resourceCulture);
            }
        }
        
        internal static string Index {
            get {
                return ResourceManager.GetString("Index", resourceCulture);
            }
        }
        
        internal static string Initialized {
            get {
                return ResourceManager.GetString("Initialized", resourceCulture);
            }
        }
        
        internal static string InputsGroupName {
            get {
                return ResourceManager.GetString("InputsGroupName", resourceCulture);
            }
        }
        
        internal static string InsertEasyBuilderTag {
            get {
                return ResourceManager.GetString("InsertEasyBuilderTag", resourceCulture);
            }
        }
        
        internal static string InSightAdminUtilityNotFoundMessage {
            get {
                return ResourceManager.GetString("InSightAdminUtilityNotFoundMessage", resourceCulture);
            }
        }
        
        internal static string InSightDisplayCapsLockWarning {
            get {
                return ResourceManager.GetString("InSightDisplayCapsLockWarning", resourceCulture);
            }
        }
        
        internal static string InSightDisplayConnectionBreakConnectionPrompt {
            get {
                return ResourceManager.GetString("InSightDisplayConnectionBreakConnectionPrompt", resourceCulture);
            }
        }
        
        internal static string InSightDisplayConnectionPreviousConnectionAttemptError {
            get {
                return ResourceManager.GetString("InSightDisplayConnectionPreviousConnectionAttemptError", resourceCulture);
            }
        }
        
        internal static string InSightDisplayConnectionUnableToLink {
            get {
                return ResourceManager.GetString("InSightDisplayConnectionUnableToLink", resourceCulture);
            }
        }
        
        internal static string InSightDisplayContextMenuEditComment {
            get {
                return ResourceManager.GetString("InSightDisplayContextMenuEditComment", resourceCulture);
            }
        }
        
        internal static string InSightDisplayContextMenuEditFunction {
            get {
                return ResourceManager.GetString("InSightDisplayContextMenuEditFunction", resourceCulture);
            }
        }
        
        internal static string InSightDisplayContextMenuEditOpcTag {
            get {
                return ResourceManager.GetString("InSightDisplayContextMenuEditOpcTag", resourceCulture);
            }
        }
        
        internal static string InSightDisplayContextMenuInsertComment {
            get {
                return ResourceManager.GetString("InSightDisplayContextMenuInsertComment", resourceCulture);
            }
        }
        
        internal static string InSightDisplayContextMenuInsertFunction {
            get {
                return ResourceManager.GetString("InSightDisplayContextMenuInsertFunction", resourceCulture);
            }
        }
        
        internal static string InSightDisplayContextMenuInsertOpcTag {
            get {
                return ResourceManager.GetString("InSightDisplayContextMenuInsertOpcTag", resourceCulture);
            }
        }
        
        internal static string InSightDisplayExceptionCellExpressionReadOnly {
            get {
                return ResourceManager.GetString("InSightDisplayExceptionCellExpressionReadOnly", resourceCulture);
            }
        }
        
        internal static string InSightDisplayIncorrectPassword {
            get {
                return ResourceManager.GetString("InSightDisplayIncorrectPassword", resourceCulture);
            }
        }
        
        internal static string InSightDisplayInvalidOpcTagCaption {
            get {
                return ResourceManager.GetString("InSightDisplayInvalidOpcTagCaption", resourceCulture);
            }
        }
        
        internal static string InSightDisplayProtectJobMenuString {
            get {
                return ResourceManager.GetString("InSightDisplayProtectJobMenuString", resourceCulture);
            }
        }
        
        internal static string InSightDisplayRedoMenuString {
            get {
                return ResourceManager.GetString("InSightDisplayRedoMenuString", resourceCulture);
            }
        }
        
        internal static string InSightDisplayUnableToCompleteActionCaption {
            get {
                return ResourceManager.GetString("InSightDisplayUnableToCompleteActionCaption", resourceCulture);
            }
        }
        
        internal static string InSightDisplayUnableToOpenImage {
            get {
                return ResourceManager.GetString("InSightDisplayUnableToOpenImage", resourceCulture);
            }
        }
        
        internal static string InSightDisplayUnableToOpenJob {
            get {
                return ResourceManager.GetString("InSightDisplayUnableToOpenJob", resourceCulture);
            }
        }
        
        internal static string InSightDisplayUndoMenuString {
            get {
                return ResourceManager.GetString("InSightDisplayUndoMenuString", resourceCulture);
            }
        }
        
        internal static string InSightDisplayUnprotectJobLabel {
            get {
                return ResourceManager.GetString("InSightDisplayUnprotectJobLabel", resourceCulture);
            }
        }
        
        internal static string InSightDisplayUnprotectJobTitle {
            get {
                return ResourceManager.GetString("InSightDisplayUnprotectJobTitle", resourceCulture);
            }
        }
        
        internal static string InSightDisplayVerificationFailedCaption {
            get {
                return ResourceManager.GetString("InSightDisplayVerificationFailedCaption", resourceCulture);
            }
        }
        
        internal static string InSightImageDisplay {
            get {
                return ResourceManager.GetString("InSightImageDisplay", resourceCulture);
            }
        }
        
        internal static string InsufficientPermissions {
            get {
                return ResourceManager.GetString("InsufficientPermissions", resourceCulture);
            }
        }
        
        internal static string InvalidAddress {
            get {
                return ResourceManager.GetString("InvalidAddress", resourceCulture);
            }
        }
        
        internal static string InvalidAutoConnectStringForce {
            get {
                return ResourceManager.GetString("InvalidAutoConnectStringForce", resourceCulture);
            }
        }
        
        internal static string InvalidAutoConnectStringFormat {
            get {
                return ResourceManager.GetString("InvalidAutoConnectStringFormat", resourceCulture);
            }
        }
        
        internal static string InvalidCharactersInFileName {
            get {
                return ResourceManager.GetString("InvalidCharactersInFileName", resourceCulture);
            }
        }
        
        internal static string InvalidDevicesSetUp {
            get {
                return ResourceManager.GetString("InvalidDevicesSetUp", resourceCulture);
            }
        }
        
        internal static string InvalidDirectory {
            get {
                return ResourceManager.GetString("InvalidDirectory", resourceCulture);
            }
        }
        
        internal static string InvalidEntry {
            get {
                return ResourceManager.GetString("InvalidEntry", resourceCulture);
            }
        }
        
        internal static string InvalidExpression {
            get {
                return ResourceManager.GetString("InvalidExpression", resourceCulture);
            }
        }
        
        internal static string InvalidFileNameLength {
            get {
                return ResourceManager.GetString("InvalidFileNameLength", resourceCulture);
            }
        }
        
        internal static string InvalidFilePath {
            get {
                return ResourceManager.GetString("InvalidFilePath", resourceCulture);
            }
        }
        
        internal static string InvalidHostName {
            get {
                return ResourceManager.GetString("InvalidHostName", resourceCulture);
            }
        }
        
        internal static string InvalidIpAddressFormat {
            get {
                return ResourceManager.GetString("InvalidIpAddressFormat", resourceCulture);
            }
        }
        
        internal static string InvalidPort_PortsEqual {
            get {
                return ResourceManager.GetString("InvalidPort_PortsEqual", resourceCulture);
            }
        }
        
        internal static string InvalidPort_ValidRange {
            get {
                return ResourceManager.GetString("InvalidPort_ValidRange", resourceCulture);
            }
        }
        
        internal static string InvalidPortNumber {
            get {
                return ResourceManager.GetString("InvalidPortNumber", resourceCulture);
            }
        }
        
        internal static string InvalidSecurePort_ValidRange {
            get {
                return ResourceManager.GetString("InvalidSecurePort_ValidRange", resourceCulture);
            }
        }
        
        internal static string InvalidSecurePortNumber {
            get {
                return ResourceManager.GetString("InvalidSecurePortNumber", resourceCulture);
            }
        }
        
        internal static string InvalidServerNameOrAddress {
            get {
                return ResourceManager.GetString("InvalidServerNameOrAddress", resourceCulture);
            }
        }
        
        internal static string InvalidStationName {
            get {
                return ResourceManager.GetString("InvalidStationName", resourceCulture);
            }
        }
        
        internal static string InvalidSymbolicTagEntry {
            get {
                return ResourceManager.GetString("InvalidSymbolicTagEntry", resourceCulture);
            }
        }
        
        internal static string InvalidUsername {
            get {
                return ResourceManager.GetString("InvalidUsername", resourceCulture);
            }
        }
        
        internal static string IODirectionColumn {
            get {
                return ResourceManager.GetString("IODirectionColumn", resourceCulture);
            }
        }
        
        internal static string IODirectionHeader {
            get {
                return ResourceManager.GetString("IODirectionHeader", resourceCulture);
            }
        }
        
        internal static string IOEdgeTypeHeader {
            get {
                return ResourceManager.GetString("IOEdgeTypeHeader", resourceCulture);
            }
        }
        
        internal static string IOExpansionModule {
            get {
                return ResourceManager.GetString("IOExpansionModule", resourceCulture);
            }
        }
        
        internal static string IOForceHeader {
            get {
                return ResourceManager.GetString("IOForceHeader", resourceCulture);
            }
        }
        
        internal static string IOJobResultHeader {
            get {
                return ResourceManager.GetString("IOJobResultHeader", resourceCulture);
            }
        }
        
        internal static string IOLineColumn {
            get {
                return ResourceManager.GetString("IOLineColumn", resourceCulture);
            }
        }
        
        internal static string IoModuleAlreadyOwned {
            get {
                return ResourceManager.GetString("IoModuleAlreadyOwned", resourceCulture);
            }
        }
        
        internal static string IOModuleAttachedFormat {
            get {
                return ResourceManager.GetString("IOModuleAttachedFormat", resourceCulture);
            }
        }
        
        internal static string IoModuleConfigurationDialogHelpTopic {
            get {
                return ResourceManager.GetString("IoModuleConfigurationDialogHelpTopic", resourceCulture);
            }
        }
        
        internal static string IoModuleConfigureNetworkDialogHelpTopic {
            get {
                return ResourceManager.GetString("IoModuleConfigureNetworkDialogHelpTopic", resourceCulture);
            }
        }
        
        internal static string IoModuleNotOnSubnet {
            get {
                return ResourceManager.GetString("IoModuleNotOnSubnet", resourceCulture);
            }
        }
        
        internal static string IONameHader {
            get {
                return ResourceManager.GetString("IONameHader", resourceCulture);
            }
        }
        
        internal static string IOSignalTypeHeader {
            get {
                return ResourceManager.GetString("IOSignalTypeHeader", resourceCulture);
            }
        }
        
        internal static string IOTypeHeader {
            get {
                return ResourceManager.GetString("IOTypeHeader", resourceCulture);
            }
        }
        
        internal static string IPAddressAlreadyExistsError {
            get {
                return ResourceManager.GetString("IPAddressAlreadyExistsError", resourceCulture);
            }
        }
        
        internal static string IPAddressCannotBeBlankError {
            get {
                return ResourceManager.GetString("IPAddressCannotBeBlankError", resourceCulture);
            }
        }
        
        internal static string IQFSeries {
            get {
                return ResourceManager.GetString("IQFSeries", resourceCulture);
            }
        }
        
        internal static string IQRQLSeries {
            get {
                return ResourceManager.GetString("IQRQLSeries", resourceCulture);
            }
        }
        
        internal static string Italian {
            get {
                return ResourceManager.GetString("Italian", resourceCulture);
            }
        }
        
        internal static string Japanese {
            get {
                return ResourceManager.GetString("Japanese", resourceCulture);
            }
        }
        
        internal static string JarFile {
            get {
                return ResourceManager.GetString("JarFile", resourceCulture);
            }
        }
        
        internal static string Job {
            get {
                return ResourceManager.GetString("Job", resourceCulture);
            }
        }
        
        internal static string JobCustomFont1 {
            get {
                return ResourceManager.GetString("JobCustomFont1", resourceCulture);
            }
        }
        
        internal static string JobCustomFont2 {
            get {
                return ResourceManager.GetString("JobCustomFont2", resourceCulture);
            }
        }
        
        internal static string JobCustomFont3 {
            get {
                return ResourceManager.GetString("JobCustomFont3", resourceCulture);
            }
        }
        
        internal static string JobCustomFont4 {
            get {
                return ResourceManager.GetString("JobCustomFont4", resourceCulture);
            }
        }
        
        internal static string JobExternalResetCounters {
            get {
                return ResourceManager.GetString("JobExternalResetCounters", resourceCulture);
            }
        }
        
        internal static string JobFail {
            get {
                return ResourceManager.GetString("JobFail", resourceCulture);
            }
        }
        
        internal static string JobFailCount {
            get {
                return ResourceManager.GetString("JobFailCount", resourceCulture);
            }
        }
        
        internal static string JobFailures {
            get {
                return ResourceManager.GetString("JobFailures", resourceCulture);
            }
        }
        
        internal static string JobFile {
            get {
                return ResourceManager.GetString("JobFile", resourceCulture);
            }
        }
        
        internal static string JobFormatStringTagName {
            get {
                return ResourceManager.GetString("JobFormatStringTagName", resourceCulture);
            }
        }
        
        internal static string JobInspectionCompleted {
            get {
                return ResourceManager.GetString("JobInspectionCompleted", resourceCulture);
            }
        }
        
        internal static string JobInspectionCount {
            get {
                return ResourceManager.GetString("JobInspectionCount", resourceCulture);
            }
        }
        
        internal static string JobInspections {
            get {
                return ResourceManager.GetString("JobInspections", resourceCulture);
            }
        }
        
        internal static string JobMissingArg {
            get {
                return ResourceManager.GetString("JobMissingArg", resourceCulture);
            }
        }
        
        internal static string JobOCRMaxFont {
            get {
                return ResourceManager.GetString("JobOCRMaxFont", resourceCulture);
            }
        }
        
        internal static string JobPass {
            get {
                return ResourceManager.GetString("JobPass", resourceCulture);
            }
        }
        
        internal static string JobPassCount {
            get {
                return ResourceManager.GetString("JobPassCount", resourceCulture);
            }
        }
        
        internal static string JobPasses {
            get {
                return ResourceManager.GetString("JobPasses", resourceCulture);
            }
        }
        
        internal static string JobResetCounters {
            get {
                return ResourceManager.GetString("JobResetCounters", resourceCulture);
            }
        }
        
        internal static string JobRobot {
            get {
                return ResourceManager.GetString("JobRobot", resourceCulture);
            }
        }
        
        internal static string JobRobotFormatStringTagName {
            get {
                return ResourceManager.GetString("JobRobotFormatStringTagName", resourceCulture);
            }
        }
        
        internal static string JobSizeDisplayTitle {
            get {
                return ResourceManager.GetString("JobSizeDisplayTitle", resourceCulture);
            }
        }
        
        internal static string JobStatus {
            get {
                return ResourceManager.GetString("JobStatus", resourceCulture);
            }
        }
        
        internal static string JPEG_files____jpg_ {
            get {
                return ResourceManager.GetString("JPEG_files____jpg_", resourceCulture);
            }
        }
        
        internal static string JpegImage {
            get {
                return ResourceManager.GetString("JpegImage", resourceCulture);
            }
        }
        
        internal static string Kernel {
            get {
                return ResourceManager.GetString("Kernel", resourceCulture);
            }
        }
        
        internal static string KernelDialogHelpTopic {
            get {
                return ResourceManager.GetString("KernelDialogHelpTopic", resourceCulture);
            }
        }
        
        internal static string Kilobytes {
            get {
                return ResourceManager.GetString("Kilobytes", resourceCulture);
            }
        }
        
        internal static string Korean {
            get {
                return ResourceManager.GetString("Korean", resourceCulture);
            }
        }
        
        internal static string Label {
            get {
                return ResourceManager.GetString("Label", resourceCulture);
            }
        }
        
        internal static string LabelCannotBeTheFormat1 {
            get {
                return ResourceManager.GetString("LabelCannotBeTheFormat1", resourceCulture);
            }
        }
        
        internal static string LabelCannotBeTheFormat2 {
            get {
                return ResourceManager.GetString("LabelCannotBeTheFormat2", resourceCulture);
            }
        }
        
        internal static string LabelCannotEndWith {
            get {
                return ResourceManager.GetString("LabelCannotEndWith", resourceCulture);
            }
        }
        
        internal static string LabelLength {
            get {
                return ResourceManager.GetString("LabelLength", resourceCulture);
            }
        }
        
        internal static string LableCannotStartWith {
            get {
                return ResourceManager.GetString("LableCannotStartWith", resourceCulture);
            }
        }
        
        internal static string Language {
            get {
                return ResourceManager.GetString("Language", resourceCulture);
            }
        }
        
        internal static string LargePictureConfirmation {
            get {
                return ResourceManager.GetString("LargePictureConfirmation", resourceCulture);
            }
        }
        
        internal static string LastPlusLastFailedViewHViewName {
            get {
                return ResourceManager.GetString("LastPlusLastFailedViewHViewName", resourceCulture);
            }
        }
        
        internal static string LastPlusLastFailedViewVViewName {
            get {
                return ResourceManager.GetString("LastPlusLastFailedViewVViewName", resourceCulture);
            }
        }
        
        internal static string Left {
            get {
                return ResourceManager.GetString("Left", resourceCulture);
            }
        }
        
        internal static string LicensingDialogHelpTopic {
            get {
                return ResourceManager.GetString("LicensingDialogHelpTopic", resourceCulture);
            }
        }
        
        internal static string LicensingErrorCaption {
            get {
                return ResourceManager.GetString("LicensingErrorCaption", resourceCulture);
            }
        }
        
        internal static string LicensingTitle {
            get {
                return ResourceManager.GetString("LicensingTitle", resourceCulture);
            }
        }
        
        internal static string LightDM300HighPowered {
            get {
                return ResourceManager.GetString("LightDM300HighPowered", resourceCulture);
            }
        }
        
        internal static string LightDM300Standard {
            get {
                return ResourceManager.GetString("LightDM300Standard", resourceCulture);
            }
        }
        
        internal static string LightSettings {
            get {
                return ResourceManager.GetString("LightSettings", resourceCulture);
            }
        }
        
        internal static string LightTorch {
            get {
                return ResourceManager.GetString("LightTorch", resourceCulture);
            }
        }
        
        internal static string Line {
            get {
                return ResourceManager.GetString("Line", resourceCulture);
            }
        }
        
        internal static string Line_Feed__LF_ {
            get {
                return ResourceManager.GetString("Line_Feed__LF_", resourceCulture);
            }
        }
        
        internal static string LineCellDefaultName {
            get {
                return ResourceManager.GetString("LineCellDefaultName", resourceCulture);
            }
        }
        
        internal static string LineDirectionInput {
            get {
                return ResourceManager.GetString("LineDirectionInput", resourceCulture);
            }
        }
        
        internal static string LineDirectionOutput {
            get {
                return ResourceManager.GetString("LineDirectionOutput", resourceCulture);
            }
        }
        
        internal static string LineEndColumn {
            get {
                return ResourceManager.GetString("LineEndColumn", resourceCulture);
            }
        }
        
        internal static string LineEndRow {
            get {
                return ResourceManager.GetString("LineEndRow", resourceCulture);
            }
        }
        
        internal static string LineEndX {
            get {
                return ResourceManager.GetString("LineEndX", resourceCulture);
            }
        }
        
        internal static string LineEndY {
            get {
                return ResourceManager.GetString("LineEndY", resourceCulture);
            }
        }
        
        internal static string LinePropertyName {
            get {
                return ResourceManager.GetString("LinePropertyName", resourceCulture);
            }
        }
        
        internal static string LineShape {
            get {
                return ResourceManager.GetString("LineShape", resourceCulture);
            }
        }
        
        internal static string LineStartColumn {
            get {
                return ResourceManager.GetString("LineStartColumn", resourceCulture);
            }
        }
        
        internal static string LineStartRow {
            get {
                return ResourceManager.GetString("LineStartRow", resourceCulture);
            }
        }
        
        internal static string LineStartX {
            get {
                return ResourceManager.GetString("LineStartX", resourceCulture);
            }
        }
        
        internal static string LineStartY {
            get {
                return ResourceManager.GetString("LineStartY", resourceCulture);
            }
        }
        
        internal static string LinksSnippetFull {
            get {
                return ResourceManager.GetString("LinksSnippetFull", resourceCulture);
            }
        }
        
        internal static string Listening {
            get {
                return ResourceManager.GetString("Listening", resourceCulture);
            }
        }
        
        internal static string LoadFromDisk {
            get {
                return ResourceManager.GetString("LoadFromDisk", resourceCulture);
            }
        }
        
        internal static string LocalCustomPrivileges {
            get {
                return ResourceManager.GetString("LocalCustomPrivileges", resourceCulture);
            }
        }
        
        internal static string LocalStationModuleType {
            get {
                return ResourceManager.GetString("LocalStationModuleType", resourceCulture);
            }
        }
        
        internal static string LowLightModeNotSupportedForHeight {
            get {
                return ResourceManager.GetString("LowLightModeNotSupportedForHeight", resourceCulture);
            }
        }
        
        internal static string MaskAreaBrushText {
            get {
                return ResourceManager.GetString("MaskAreaBrushText", resourceCulture);
            }
        }
        
        internal static string MaskedRegionDefaultName {
            get {
                return ResourceManager.GetString("MaskedRegionDefaultName", resourceCulture);
            }
        }
        
        internal static string MaskedRegionShape {
            get {
                return ResourceManager.GetString("MaskedRegionShape", resourceCulture);
            }
        }
        
        internal static string MaskStartEnd {
            get {
                return ResourceManager.GetString("MaskStartEnd", resourceCulture);
            }
        }
        
        internal static string Master {
            get {
                return ResourceManager.GetString("Master", resourceCulture);
            }
        }
        
        internal static string MasterSingleArg {
            get {
                return ResourceManager.GetString("MasterSingleArg", resourceCulture);
            }
        }
        
        internal static string MaxImageError {
            get {
                return ResourceManager.GetString("MaxImageError", resourceCulture);
            }
        }
        
        internal static string MaxImageHeightChanged {
            get {
                return ResourceManager.GetString("MaxImageHeightChanged", resourceCulture);
            }
        }
        
        internal static string MaximizeRegion {
            get {
                return ResourceManager.GetString("MaximizeRegion", resourceCulture);
            }
        }
        
        internal static string Maximum_Value {
            get {
                return ResourceManager.GetString("Maximum_Value", resourceCulture);
            }
        }
        
        internal static string MCDeviceResetWarning {
            get {
                return ResourceManager.GetString("MCDeviceResetWarning", resourceCulture);
            }
        }
        
        internal static string MCProtocol_FXSeries {
            get {
                return ResourceManager.GetString("MCProtocol.FXSeries", resourceCulture);
            }
        }
        
        internal static string MCProtocol_QLSeries {
            get {
                return ResourceManager.GetString("MCProtocol.QLSeries", resourceCulture);
            }
        }
        
        internal static string MCProtocol_UnknownFrame {
            get {
                return ResourceManager.GetString("MCProtocol.UnknownFrame", resourceCulture);
            }
        }
        
        internal static string MCProtocolScanner_Command {
            get {
                return ResourceManager.GetString("MCProtocolScanner.Command", resourceCulture);
            }
        }
    }
}
