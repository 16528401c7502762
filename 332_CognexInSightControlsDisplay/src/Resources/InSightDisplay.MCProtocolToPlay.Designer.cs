namespace Cognex.InSight.Controls.Display.Resources {
    internal partial class InSightDisplay {
        
        internal static string MCProtocolScanner_CommandAddress {
            get {
                return ResourceManager.GetString("MCProtocolScanner.CommandAddress", resourceCulture);
            }
        }
        
        internal static string MCProtocolScanner_CommandDescription {
            get {
                return ResourceManager.GetString("MCProtocolScanner.CommandDescription", resourceCulture);
            }
        }
        
        internal static string MCProtocolScanner_CommandLength {
            get {
                return ResourceManager.GetString("MCProtocolScanner.CommandLength", resourceCulture);
            }
        }
        
        internal static string MCProtocolScanner_CommandResult {
            get {
                return ResourceManager.GetString("MCProtocolScanner.CommandResult", resourceCulture);
            }
        }
        
        internal static string MCProtocolScanner_CommandResultAddress {
            get {
                return ResourceManager.GetString("MCProtocolScanner.CommandResultAddress", resourceCulture);
            }
        }
        
        internal static string MCProtocolScanner_CommandResultDescription {
            get {
                return ResourceManager.GetString("MCProtocolScanner.CommandResultDescription", resourceCulture);
            }
        }
        
        internal static string MCProtocolScanner_CommandResultLength {
            get {
                return ResourceManager.GetString("MCProtocolScanner.CommandResultLength", resourceCulture);
            }
        }
        
        internal static string MCProtocolScanner_Control {
            get {
                return ResourceManager.GetString("MCProtocolScanner.Control", resourceCulture);
            }
        }
        
        internal static string MCProtocolScanner_ControlAddress {
            get {
                return ResourceManager.GetString("MCProtocolScanner.ControlAddress", resourceCulture);
            }
        }
        
        internal static string MCProtocolScanner_ControlDescription {
            get {
                return ResourceManager.GetString("MCProtocolScanner.ControlDescription", resourceCulture);
            }
        }
        
        internal static string MCProtocolScanner_DestinationModule {
            get {
                return ResourceManager.GetString("MCProtocolScanner.DestinationModule", resourceCulture);
            }
        }
        
        internal static string MCProtocolScanner_HostPort {
            get {
                return ResourceManager.GetString("MCProtocolScanner.HostPort", resourceCulture);
            }
        }
        
        internal static string MCProtocolScanner_InputAddress {
            get {
                return ResourceManager.GetString("MCProtocolScanner.InputAddress", resourceCulture);
            }
        }
        
        internal static string MCProtocolScanner_InputLength {
            get {
                return ResourceManager.GetString("MCProtocolScanner.InputLength", resourceCulture);
            }
        }
        
        internal static string MCProtocolScanner_IPAddress {
            get {
                return ResourceManager.GetString("MCProtocolScanner.IPAddress", resourceCulture);
            }
        }
        
        internal static string MCProtocolScanner_NetworkNumber {
            get {
                return ResourceManager.GetString("MCProtocolScanner.NetworkNumber", resourceCulture);
            }
        }
        
        internal static string MCProtocolScanner_OutputAddress {
            get {
                return ResourceManager.GetString("MCProtocolScanner.OutputAddress", resourceCulture);
            }
        }
        
        internal static string MCProtocolScanner_OutputLength {
            get {
                return ResourceManager.GetString("MCProtocolScanner.OutputLength", resourceCulture);
            }
        }
        
        internal static string MCProtocolScanner_PCNumber {
            get {
                return ResourceManager.GetString("MCProtocolScanner.PCNumber", resourceCulture);
            }
        }
        
        internal static string MCProtocolScanner_PLCInput {
            get {
                return ResourceManager.GetString("MCProtocolScanner.PLCInput", resourceCulture);
            }
        }
        
        internal static string MCProtocolScanner_PLCInputDescription {
            get {
                return ResourceManager.GetString("MCProtocolScanner.PLCInputDescription", resourceCulture);
            }
        }
        
        internal static string MCProtocolScanner_PLCOutput {
            get {
                return ResourceManager.GetString("MCProtocolScanner.PLCOutput", resourceCulture);
            }
        }
        
        internal static string MCProtocolScanner_PLCOutputDescription {
            get {
                return ResourceManager.GetString("MCProtocolScanner.PLCOutputDescription", resourceCulture);
            }
        }
        
        internal static string MCProtocolScanner_PollInterval {
            get {
                return ResourceManager.GetString("MCProtocolScanner.PollInterval", resourceCulture);
            }
        }
        
        internal static string MCProtocolScanner_Status {
            get {
                return ResourceManager.GetString("MCProtocolScanner.Status", resourceCulture);
            }
        }
        
        internal static string MCProtocolScanner_StatusAddress {
            get {
                return ResourceManager.GetString("MCProtocolScanner.StatusAddress", resourceCulture);
            }
        }
        
        internal static string MCProtocolScanner_StatusDescription {
            get {
                return ResourceManager.GetString("MCProtocolScanner.StatusDescription", resourceCulture);
            }
        }
        
        internal static string MCProtocolScanner_Timeout {
            get {
                return ResourceManager.GetString("MCProtocolScanner.Timeout", resourceCulture);
            }
        }
        
        internal static string MCProtocolScanner_WriteResults {
            get {
                return ResourceManager.GetString("MCProtocolScanner.WriteResults", resourceCulture);
            }
        }
        
        internal static string MeasureRegionInstructions {
            get {
                return ResourceManager.GetString("MeasureRegionInstructions", resourceCulture);
            }
        }
        
        internal static string MenuDelete {
            get {
                return ResourceManager.GetString("MenuDelete", resourceCulture);
            }
        }
        
        internal static string MenuDeleteEllipses {
            get {
                return ResourceManager.GetString("MenuDeleteEllipses", resourceCulture);
            }
        }
        
        internal static string MenuInsert {
            get {
                return ResourceManager.GetString("MenuInsert", resourceCulture);
            }
        }
        
        internal static string MenuInsertEllipses {
            get {
                return ResourceManager.GetString("MenuInsertEllipses", resourceCulture);
            }
        }
        
        internal static string MenuProtectJob {
            get {
                return ResourceManager.GetString("MenuProtectJob", resourceCulture);
            }
        }
        
        internal static string MenuUnprotectJob {
            get {
                return ResourceManager.GetString("MenuUnprotectJob", resourceCulture);
            }
        }
        
        internal static string Message {
            get {
                return ResourceManager.GetString("Message", resourceCulture);
            }
        }
        
        internal static string MessageBoxErrorTitle {
            get {
                return ResourceManager.GetString("MessageBoxErrorTitle", resourceCulture);
            }
        }
        
        internal static string MessageBoxMessageTitle {
            get {
                return ResourceManager.GetString("MessageBoxMessageTitle", resourceCulture);
            }
        }
        
        internal static string MessageBoxWarningTitle {
            get {
                return ResourceManager.GetString("MessageBoxWarningTitle", resourceCulture);
            }
        }
        
        internal static string Minimum_Value {
            get {
                return ResourceManager.GetString("Minimum_Value", resourceCulture);
            }
        }
        
        internal static string MissingIpAddress {
            get {
                return ResourceManager.GetString("MissingIpAddress", resourceCulture);
            }
        }
        
        internal static string MelvirixRobotProtocol {
            get {
                return ResourceManager.GetString("MelvirixRobotProtocol", resourceCulture);
            }
        }
        
        internal static string MnemonicClose {
            get {
                return ResourceManager.GetString("MnemonicClose", resourceCulture);
            }
        }
        
        internal static string ModbusService {
            get {
                return ResourceManager.GetString("ModbusService", resourceCulture);
            }
        }
        
        internal static string ModbusTCPServerEnable {
            get {
                return ResourceManager.GetString("ModbusTCPServerEnable", resourceCulture);
            }
        }
        
        internal static string ModuleFormat {
            get {
                return ResourceManager.GetString("ModuleFormat", resourceCulture);
            }
        }
        
        internal static string Monitor {
            get {
                return ResourceManager.GetString("Monitor", resourceCulture);
            }
        }
        
        internal static string MovePointBrushText {
            get {
                return ResourceManager.GetString("MovePointBrushText", resourceCulture);
            }
        }
        
        internal static string MsgWaiterProgressStatusText {
            get {
                return ResourceManager.GetString("MsgWaiterProgressStatusText", resourceCulture);
            }
        }
        
        internal static string Name {
            get {
                return ResourceManager.GetString("Name", resourceCulture);
            }
        }
        
        internal static string NearMaximumExpressionLength {
            get {
                return ResourceManager.GetString("NearMaximumExpressionLength", resourceCulture);
            }
        }
        
        internal static string NeedFENVAVELModifyCredentials {
            get {
                return ResourceManager.GetString("NeedFENVAVELModifyCredentials", resourceCulture);
            }
        }
        
        internal static string Negative {
            get {
                return ResourceManager.GetString("Negative", resourceCulture);
            }
        }
        
        internal static string NetworkSettings_AutoNegotiate {
            get {
                return ResourceManager.GetString("NetworkSettings_AutoNegotiate", resourceCulture);
            }
        }
        
        internal static string NetworkSettings_Link_1000Full {
            get {
                return ResourceManager.GetString("NetworkSettings_Link_1000Full", resourceCulture);
            }
        }
        
        internal static string NetworkSettings_Link_100Full {
            get {
                return ResourceManager.GetString("NetworkSettings_Link_100Full", resourceCulture);
            }
        }
        
        internal static string NetworkSettings_Link_100Half {
            get {
                return ResourceManager.GetString("NetworkSettings_Link_100Half", resourceCulture);
            }
        }
        
        internal static string NetworkSettings_Link_10Full {
            get {
                return ResourceManager.GetString("NetworkSettings_Link_10Full", resourceCulture);
            }
        }
        
        internal static string NetworkSettings_Link_10Half {
            get {
                return ResourceManager.GetString("NetworkSettings_Link_10Half", resourceCulture);
            }
        }
        
        internal static string NetworkSettings_LinkModeWarning {
            get {
                return ResourceManager.GetString("NetworkSettings_LinkModeWarning", resourceCulture);
            }
        }
        
        internal static string NetworkSettingsDialogHelpTopic {
            get {
                return ResourceManager.GetString("NetworkSettingsDialogHelpTopic", resourceCulture);
            }
        }
        
        internal static string NetworkSettingsDialogTitle {
            get {
                return ResourceManager.GetString("NetworkSettingsDialogTitle", resourceCulture);
            }
        }
        
        internal static string None {
            get {
                return ResourceManager.GetString("None", resourceCulture);
            }
        }
        
        internal static string NoneFixture {
            get {
                return ResourceManager.GetString("NoneFixture", resourceCulture);
            }
        }
        
        internal static string NoOpc {
            get {
                return ResourceManager.GetString("NoOpc", resourceCulture);
            }
        }
        
        internal static string Normal {
            get {
                return ResourceManager.GetString("Normal", resourceCulture);
            }
        }
        
        internal static string NormalBrushText {
            get {
                return ResourceManager.GetString("NormalBrushText", resourceCulture);
            }
        }
        
        internal static string NotSupportedOnPcsWithMoreThanOneIpvAddressOrAdapter {
            get {
                return ResourceManager.GetString("NotSupportedOnPcsWithMoreThanOneIpvAddressOrAdapter", resourceCulture);
            }
        }
        
        internal static string NumberOfDevicesColumn {
            get {
                return ResourceManager.GetString("NumberOfDevicesColumn", resourceCulture);
            }
        }
        
        internal static string OcrImageCannotBeEditedWarning {
            get {
                return ResourceManager.GetString("OcrImageCannotBeEditedWarning", resourceCulture);
            }
        }
        
        internal static string OcrImageEditingNotSupportedWarning {
            get {
                return ResourceManager.GetString("OcrImageEditingNotSupportedWarning", resourceCulture);
            }
        }
        
        internal static string OcrMaxAutoSegmentResult {
            get {
                return ResourceManager.GetString("OcrMaxAutoSegmentResult", resourceCulture);
            }
        }
        
        internal static string OcrMaxAutoTuneButton {
            get {
                return ResourceManager.GetString("OcrMaxAutoTuneButton", resourceCulture);
            }
        }
        
        internal static string OcrMaxAutoTuneDisabledExternalSettings {
            get {
                return ResourceManager.GetString("OcrMaxAutoTuneDisabledExternalSettings", resourceCulture);
            }
        }
        
        internal static string OcrMaxAutoTuneExportError {
            get {
                return ResourceManager.GetString("OcrMaxAutoTuneExportError", resourceCulture);
            }
        }
        
        internal static string OcrMaxAutoTuneFilesFilter {
            get {
                return ResourceManager.GetString("OcrMaxAutoTuneFilesFilter", resourceCulture);
            }
        }
        
        internal static string OcrMaxAutoTuneImportError {
            get {
                return ResourceManager.GetString("OcrMaxAutoTuneImportError", resourceCulture);
            }
        }
        
        internal static string OcrMaxAutoTuneRecordName {
            get {
                return ResourceManager.GetString("OcrMaxAutoTuneRecordName", resourceCulture);
            }
        }
        
        internal static string OcrMaxCannotUseCurrentAsModelError {
            get {
                return ResourceManager.GetString("OcrMaxCannotUseCurrentAsModelError", resourceCulture);
            }
        }
        
        internal static string OcrMaxClearFontWarning {
            get {
                return ResourceManager.GetString("OcrMaxClearFontWarning", resourceCulture);
            }
        }
        
        internal static string OcrMaxDiagnosticsGroupAcceptedChars {
            get {
                return ResourceManager.GetString("OcrMaxDiagnosticsGroupAcceptedChars", resourceCulture);
            }
        }
        
        internal static string OcrMaxDiagnosticsGroupAcceptedFrags {
            get {
                return ResourceManager.GetString("OcrMaxDiagnosticsGroupAcceptedFrags", resourceCulture);
            }
        }
        
        internal static string OcrMaxDiagnosticsGroupMainline {
            get {
                return ResourceManager.GetString("OcrMaxDiagnosticsGroupMainline", resourceCulture);
            }
        }
        
        internal static string OcrMaxDiagnosticsGroupRejectedChars {
            get {
                return ResourceManager.GetString("OcrMaxDiagnosticsGroupRejectedChars", resourceCulture);
            }
        }
        
        internal static string OcrMaxDiagnosticsGroupRejectedFrags {
            get {
                return ResourceManager.GetString("OcrMaxDiagnosticsGroupRejectedFrags", resourceCulture);
            }
        }
        
        internal static string OcrMaxDiagnosticsItemAngle {
            get {
                return ResourceManager.GetString("OcrMaxDiagnosticsItemAngle", resourceCulture);
            }
        }
        
        internal static string OcrMaxDiagnosticsItemCharPitch {
            get {
                return ResourceManager.GetString("OcrMaxDiagnosticsItemCharPitch", resourceCulture);
            }
        }
        
        internal static string OcrMaxDiagnosticsItemCharSkew {
            get {
                return ResourceManager.GetString("OcrMaxDiagnosticsItemCharSkew", resourceCulture);
            }
        }
        
        internal static string OcrMaxDiagnosticsItemContrast {
            get {
                return ResourceManager.GetString("OcrMaxDiagnosticsItemContrast", resourceCulture);
            }
        }
        
        internal static string OcrMaxDiagnosticsItemDistToMainline {
            get {
                return ResourceManager.GetString("OcrMaxDiagnosticsItemDistToMainline", resourceCulture);
            }
        }
        
        internal static string OcrMaxDiagnosticsItemHeight {
            get {
                return ResourceManager.GetString("OcrMaxDiagnosticsItemHeight", resourceCulture);
            }
        }
        
        internal static string OcrMaxDiagnosticsItemIntercharGap {
            get {
                return ResourceManager.GetString("OcrMaxDiagnosticsItemIntercharGap", resourceCulture);
            }
        }
        
        internal static string OcrMaxDiagnosticsItemIntracharGap {
            get {
                return ResourceManager.GetString("OcrMaxDiagnosticsItemIntracharGap", resourceCulture);
            }
        }
        
        internal static string OcrMaxDiagnosticsItemSize {
            get {
                return ResourceManager.GetString("OcrMaxDiagnosticsItemSize", resourceCulture);
            }
        }
        
        internal static string OcrMaxDiagnosticsItemWidth {
            get {
                return ResourceManager.GetString("OcrMaxDiagnosticsItemWidth", resourceCulture);
            }
        }
        
        internal static string OcrMaxDiagnosticsNoValueEntry {
            get {
                return ResourceManager.GetString("OcrMaxDiagnosticsNoValueEntry", resourceCulture);
            }
        }
        
        internal static string OcrMaxDialogDiagnosticsTab {
            get {
                return ResourceManager.GetString("OcrMaxDialogDiagnosticsTab", resourceCulture);
            }
        }
        
        internal static string OcrMaxDialogFieldingTab {
            get {
                return ResourceManager.GetString("OcrMaxDialogFieldingTab", resourceCulture);
            }
        }
        
        internal static string OcrMaxDialogFontTab {
            get {
                return ResourceManager.GetString("OcrMaxDialogFontTab", resourceCulture);
            }
        }
        
        internal static string OcrMaxDialogHelpTopic {
            get {
                return ResourceManager.GetString("OcrMaxDialogHelpTopic", resourceCulture);
            }
        }
        
        internal static string OcrMaxDialogResultsTab {
            get {
                return ResourceManager.GetString("OcrMaxDialogResultsTab", resourceCulture);
            }
        }
        
        internal static string OcrMaxDialogSegmentationTab {
            get {
                return ResourceManager.GetString("OcrMaxDialogSegmentationTab", resourceCulture);
            }
        }
        
        internal static string OcrMaxExportError {
            get {
                return ResourceManager.GetString("OcrMaxExportError", resourceCulture);
            }
        }
        
        internal static string OcrMaxExternalSettingsReference {
            get {
                return ResourceManager.GetString("OcrMaxExternalSettingsReference", resourceCulture);
            }
        }
        
        internal static string OcrMaxFieldingCharacterCount {
            get {
                return ResourceManager.GetString("OcrMaxFieldingCharacterCount", resourceCulture);
            }
        }
        
        internal static string OcrMaxFieldingCharDefinition {
            get {
                return ResourceManager.GetString("OcrMaxFieldingCharDefinition", resourceCulture);
            }
        }
        
        internal static string OcrMaxFieldingDecimalDescription {
            get {
                return ResourceManager.GetString("OcrMaxFieldingDecimalDescription", resourceCulture);
            }
        }
        
        internal static string OcrMaxFieldingLength {
            get {
                return ResourceManager.GetString("OcrMaxFieldingLength", resourceCulture);
            }
        }
        
        internal static string OcrMaxFieldingLowerCaseDescription {
            get {
                return ResourceManager.GetString("OcrMaxFieldingLowerCaseDescription", resourceCulture);
            }
        }
        
        internal static string OcrMaxFieldingLowerHexDescription {
            get {
                return ResourceManager.GetString("OcrMaxFieldingLowerHexDescription", resourceCulture);
            }
        }
        
        internal static string OcrMaxFieldingOctalDescription {
            get {
                return ResourceManager.GetString("OcrMaxFieldingOctalDescription", resourceCulture);
            }
        }
        
        internal static string OcrMaxFieldingUpperCaseDescription {
            get {
                return ResourceManager.GetString("OcrMaxFieldingUpperCaseDescription", resourceCulture);
            }
        }
        
        internal static string OcrMaxFieldingUpperHexDescription {
            get {
                return ResourceManager.GetString("OcrMaxFieldingUpperHexDescription", resourceCulture);
            }
        }
        
        internal static string OcrMaxFieldingUserDefinedDescription {
            get {
                return ResourceManager.GetString("OcrMaxFieldingUserDefinedDescription", resourceCulture);
            }
        }
        
        internal static string OcrMaxFieldingWildcardDescription {
            get {
                return ResourceManager.GetString("OcrMaxFieldingWildcardDescription", resourceCulture);
            }
        }
        
        internal static string OcrMaxFieldingWildcardValue {
            get {
                return ResourceManager.GetString("OcrMaxFieldingWildcardValue", resourceCulture);
            }
        }
        
        internal static string OcrMaxFilesFilter {
            get {
                return ResourceManager.GetString("OcrMaxFilesFilter", resourceCulture);
            }
        }
        
        internal static string OcrMaxFontNameLengthError {
            get {
                return ResourceManager.GetString("OcrMaxFontNameLengthError", resourceCulture);
            }
        }
        
        internal static string OcrMaxImportError {
            get {
                return ResourceManager.GetString("OcrMaxImportError", resourceCulture);
            }
        }
        
        internal static string OcrMaxResultsConfused {
            get {
                return ResourceManager.GetString("OcrMaxResultsConfused", resourceCulture);
            }
        }
        
        internal static string OcrMaxResultsConfusedMismatch {
            get {
                return ResourceManager.GetString("OcrMaxResultsConfusedMismatch", resourceCulture);
            }
        }
        
        internal static string OcrMaxResultsFailed {
            get {
                return ResourceManager.GetString("OcrMaxResultsFailed", resourceCulture);
            }
        }
        
        internal static string OcrMaxResultsIgnored {
            get {
                return ResourceManager.GetString("OcrMaxResultsIgnored", resourceCulture);
            }
        }
        
        internal static string OcrMaxResultsMismatch {
            get {
                return ResourceManager.GetString("OcrMaxResultsMismatch", resourceCulture);
            }
        }
        
        internal static string OcrMaxResultsNotFound {
            get {
                return ResourceManager.GetString("OcrMaxResultsNotFound", resourceCulture);
            }
        }
        
        internal static string OcrMaxResultsPass {
            get {
                return ResourceManager.GetString("OcrMaxResultsPass", resourceCulture);
            }
        }
        
        internal static string OcrMaxResultsRead {
            get {
                return ResourceManager.GetString("OcrMaxResultsRead", resourceCulture);
            }
        }
        
        internal static string OcrMaxResultsValidationFailed {
            get {
                return ResourceManager.GetString("OcrMaxResultsValidationFailed", resourceCulture);
            }
        }
        
        internal static string OcrMaxSegmentationAdvancedGroup {
            get {
                return ResourceManager.GetString("OcrMaxSegmentationAdvancedGroup", resourceCulture);
            }
        }
        
        internal static string OcrMaxSettingsCellInUseWarning {
            get {
                return ResourceManager.GetString("OcrMaxSettingsCellInUseWarning", resourceCulture);
            }
        }
        
        internal static string OcrMaxTrainingStringRequired {
            get {
                return ResourceManager.GetString("OcrMaxTrainingStringRequired", resourceCulture);
            }
        }
        
        internal static string OctalUnits {
            get {
                return ResourceManager.GetString("OctalUnits", resourceCulture);
            }
        }
        
        internal static string OcvAddCharsDialogTitle {
            get {
                return ResourceManager.GetString("OcvAddCharsDialogTitle", resourceCulture);
            }
        }
        
        internal static string OcvFontMainDialogTitle {
            get {
                return ResourceManager.GetString("OcvFontMainDialogTitle", resourceCulture);
            }
        }
        
        internal static string OcvFontMainRootNode {
            get {
                return ResourceManager.GetString("OcvFontMainRootNode", resourceCulture);
            }
        }
        
        internal static string OcvImageSetupDialogTitle {
            get {
                return ResourceManager.GetString("OcvImageSetupDialogTitle", resourceCulture);
            }
        }
        
        internal static string OcvOcrAddCharactersDialogHelpTopic {
            get {
                return ResourceManager.GetString("OcvOcrAddCharactersDialogHelpTopic", resourceCulture);
            }
        }
        
        internal static string OcvOcrFontTrainingDialogHelpTopic {
            get {
                return ResourceManager.GetString("OcvOcrFontTrainingDialogHelpTopic", resourceCulture);
            }
        }
        
        internal static string OcvOcrImageSetupDialogHelpTopic {
            get {
                return ResourceManager.GetString("OcvOcrImageSetupDialogHelpTopic", resourceCulture);
            }
        }
        
        internal static string OcvRebuildModelImageWarning {
            get {
                return ResourceManager.GetString("OcvRebuildModelImageWarning", resourceCulture);
            }
        }
        
        internal static string OcvRebuildModelImageWarningCaption {
            get {
                return ResourceManager.GetString("OcvRebuildModelImageWarningCaption", resourceCulture);
            }
        }
        
        internal static string OcvRelabelEditedCharWarning {
            get {
                return ResourceManager.GetString("OcvRelabelEditedCharWarning", resourceCulture);
            }
        }
        
        internal static string OcvRelabelEditedCharWarningCaption {
            get {
                return ResourceManager.GetString("OcvRelabelEditedCharWarningCaption", resourceCulture);
            }
        }
        
        internal static string Odd {
            get {
                return ResourceManager.GetString("Odd", resourceCulture);
            }
        }
        
        internal static string Off {
            get {
                return ResourceManager.GetString("Off", resourceCulture);
            }
        }
        
        internal static string OffGreen {
            get {
                return ResourceManager.GetString("OffGreen", resourceCulture);
            }
        }
        
        internal static string OffRed {
            get {
                return ResourceManager.GetString("OffRed", resourceCulture);
            }
        }
        
        internal static string OffsetColumn {
            get {
                return ResourceManager.GetString("OffsetColumn", resourceCulture);
            }
        }
        
        internal static string OK___NG {
            get {
                return ResourceManager.GetString("OK___NG", resourceCulture);
            }
        }
        
        internal static string OmniFontDialogTitle {
            get {
                return ResourceManager.GetString("OmniFontDialogTitle", resourceCulture);
            }
        }
        
        internal static string OmniFontTrainDialogHelpTopic {
            get {
                return ResourceManager.GetString("OmniFontTrainDialogHelpTopic", resourceCulture);
            }
        }
        
        internal static string On {
            get {
                return ResourceManager.GetString("On", resourceCulture);
            }
        }
        
        internal static string OneOrMoreValuesWereEnteredIncorrectly {
            get {
                return ResourceManager.GetString("OneOrMoreValuesWereEnteredIncorrectly", resourceCulture);
            }
        }
        
        internal static string Online_Job_Save {
            get {
                return ResourceManager.GetString("Online_Job_Save", resourceCulture);
            }
        }
        
        internal static string Online_Offline {
            get {
                return ResourceManager.GetString("Online_Offline", resourceCulture);
            }
        }
        
        internal static string OPC {
            get {
                return ResourceManager.GetString("OPC", resourceCulture);
            }
        }
        
        internal static string OpcTagConfirmMultipleDeleteMessage {
            get {
                return ResourceManager.GetString("OpcTagConfirmMultipleDeleteMessage", resourceCulture);
            }
        }
        
        internal static string OpcTagConfirmSingleDeleteMessage {
            get {
                return ResourceManager.GetString("OpcTagConfirmSingleDeleteMessage", resourceCulture);
            }
        }
        
        internal static string OpcTagDialogDuplicateTagErrorProvider {
            get {
                return ResourceManager.GetString("OpcTagDialogDuplicateTagErrorProvider", resourceCulture);
            }
        }
        
        internal static string OpcTagDialogHelpTopic {
            get {
                return ResourceManager.GetString("OpcTagDialogHelpTopic", resourceCulture);
            }
        }
        
        internal static string OpcTagDialogInvalidCharactersErrorProvider {
            get {
                return ResourceManager.GetString("OpcTagDialogInvalidCharactersErrorProvider", resourceCulture);
            }
        }
        
        internal static string OpcTagDialogMayNotBeCellNameErrorProvider {
            get {
                return ResourceManager.GetString("OpcTagDialogMayNotBeCellNameErrorProvider", resourceCulture);
            }
        }
        
        internal static string OpcTagDialogMayNotBePredefinedTagErrorProvider {
            get {
                return ResourceManager.GetString("OpcTagDialogMayNotBePredefinedTagErrorProvider", resourceCulture);
            }
        }
        
        internal static string OpcTagDialogMayNotStartWithDigitErrorProvider {
            get {
                return ResourceManager.GetString("OpcTagDialogMayNotStartWithDigitErrorProvider", resourceCulture);
            }
        }
        
        internal static string OpcTagEditorDialogTitle {
            get {
                return ResourceManager.GetString("OpcTagEditorDialogTitle", resourceCulture);
            }
        }
        
        internal static string OpcTagEmptyCellErrorProvider {
            get {
                return ResourceManager.GetString("OpcTagEmptyCellErrorProvider", resourceCulture);
            }
        }
        
        internal static string OpcTagMultipleTagsOnCellErrorProvider {
            get {
                return ResourceManager.GetString("OpcTagMultipleTagsOnCellErrorProvider", resourceCulture);
            }
        }
        
        internal static string OpcTagNewTagString {
            get {
                return ResourceManager.GetString("OpcTagNewTagString", resourceCulture);
            }
        }
        
        internal static string OpcTagStringLengthErrorProvider {
            get {
                return ResourceManager.GetString("OpcTagStringLengthErrorProvider", resourceCulture);
            }
        }
        
        internal static string OpcTagStringLengthErrorProviderAfter41 {
            get {
                return ResourceManager.GetString("OpcTagStringLengthErrorProviderAfter41", resourceCulture);
            }
        }
        
        internal static string OpcTagTooltip {
            get {
                return ResourceManager.GetString("OpcTagTooltip", resourceCulture);
            }
        }
        
        internal static string Operation {
            get {
                return ResourceManager.GetString("Operation", resourceCulture);
            }
        }
        
        internal static string Operator {
            get {
                return ResourceManager.GetString("Operator", resourceCulture);
            }
        }
        
        internal static string Optimized {
            get {
                return ResourceManager.GetString("Optimized", resourceCulture);
            }
        }
        
        internal static string Order {
            get {
                return ResourceManager.GetString("Order", resourceCulture);
            }
        }
        
        internal static string OutputTypeStringsPassFail {
            get {
                return ResourceManager.GetString("OutputTypeStringsPassFail", resourceCulture);
            }
        }
        
        internal static string OutputTypeStringsPassFailCell {
            get {
                return ResourceManager.GetString("OutputTypeStringsPassFailCell", resourceCulture);
            }
        }
        
        internal static string OverallPassFailDialogHelpTopic {
            get {
                return ResourceManager.GetString("OverallPassFailDialogHelpTopic", resourceCulture);
            }
        }
        
        internal static string PanBrushText {
            get {
                return ResourceManager.GetString("PanBrushText", resourceCulture);
            }
        }
        
        internal static string Part {
            get {
                return ResourceManager.GetString("Part", resourceCulture);
            }
        }
        
        internal static string Pass {
            get {
                return ResourceManager.GetString("Pass", resourceCulture);
            }
        }
        
        internal static string PassAndFailResults {
            get {
                return ResourceManager.GetString("PassAndFailResults", resourceCulture);
            }
        }
        
        internal static string Passive {
            get {
                return ResourceManager.GetString("Passive", resourceCulture);
            }
        }
        
        internal static string PassResults {
            get {
                return ResourceManager.GetString("PassResults", resourceCulture);
            }
        }
        
        internal static string PassResultsToolTip {
            get {
                return ResourceManager.GetString("PassResultsToolTip", resourceCulture);
            }
        }
        
        internal static string Pause {
            get {
                return ResourceManager.GetString("Pause", resourceCulture);
            }
        }
        
        internal static string Pause_on_Fail {
            get {
                return ResourceManager.GetString("Pause_on_Fail", resourceCulture);
            }
        }
        
        internal static string PC {
            get {
                return ResourceManager.GetString("PC", resourceCulture);
            }
        }
        
        internal static string PermissionToolTip {
            get {
                return ResourceManager.GetString("PermissionToolTip", resourceCulture);
            }
        }
        
        internal static string PictureLinkedFrom {
            get {
                return ResourceManager.GetString("PictureLinkedFrom", resourceCulture);
            }
        }
        
        internal static string PictureStoredInJobBytes {
            get {
                return ResourceManager.GetString("PictureStoredInJobBytes", resourceCulture);
            }
        }
        
        internal static string Pixel {
            get {
                return ResourceManager.GetString("Pixel", resourceCulture);
            }
        }
        
        internal static string Play {
            get {
                return ResourceManager.GetString("Play", resourceCulture);
            }
        }
        
        internal static string PlaybackError {
            get {
                return ResourceManager.GetString("PlaybackError", resourceCulture);
            }
        }
        
        internal static string PlaybackFilenameContainsInvalidChars {
            get {
                return ResourceManager.GetString("PlaybackFilenameContainsInvalidChars", resourceCulture);
            }
        }
        
        internal static string PlaybackFileNotFound {
            get {
                return ResourceManager.GetString("PlaybackFileNotFound", resourceCulture);
            }
        }
        
        internal static string PlaybackFolderDoesNotExistErrorProvider {
            get {
                return ResourceManager.GetString("PlaybackFolderDoesNotExistErrorProvider", resourceCulture);
            }
        }
        
        internal static string PlayFirst {
            get {
                return ResourceManager.GetString("PlayFirst", resourceCulture);
            }
        }
        
        internal static string PlayLast {
            get {
                return ResourceManager.GetString("PlayLast", resourceCulture);
            }
        }
    }
}
