namespace Cognex.Designer.Spreadsheet.ViDi.IDE.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Resources {

        static global::System.Resources.ResourceManager resourceMan;

        static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Cognex.Designer.Spreadsheet.ViDi.IDE.Properties.Resources", typeof(Resources).Assembly);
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

        public static string AboutViDi_MenuHeader {
            get {
                return ResourceManager.GetString("AboutViDi_MenuHeader", resourceCulture);
            }
        }

        public static string AcceptingChanges {
            get {
                return ResourceManager.GetString("AcceptingChanges", resourceCulture);
            }
        }

        public static string AddingImageFormatString {
            get {
                return ((string)(ResourceManager.GetString("AddingImageFormatString", resourceCulture)));
            }
        }

        public static string AddingImages {
            get {
                return ResourceManager.GetString("AddingImages", resourceCulture);
            }
        }

        public static string AnExceptionOccurredWhilePerformingTheOperation {
            get {
                return ResourceManager.GetString("AnExceptionOccurredWhilePerformingTheOperation", resourceCulture);
            }
        }

        public static string Cancel {
            get {
                return ResourceManager.GetString("Cancel", resourceCulture);
            }
        }

        public static string CancellingChanges {
            get {
                return ResourceManager.GetString("CancellingChanges", resourceCulture);
            }
        }

        public static string CannotCreateWorkspaceWithoutTrainingLicense {
            get {
                return ResourceManager.GetString("CannotCreateWorkspaceWithoutTrainingLicense", resourceCulture);
            }
        }

        public static string CannotExport_ValidViDiTrainingLicenseNeeded {
            get {
                return ResourceManager.GetString("CannotExport_ValidViDiTrainingLicenseNeeded", resourceCulture);
            }
        }

        public static string CannotExportWorkspaceWithoutTrainingLicense {
            get {
                return ((string)(ResourceManager.GetString("CannotExportWorkspaceWithoutTrainingLicense", resourceCulture)));
            }
        }

        public static string CannotImportWorkspaceWithoutTrainingLicense {
            get {
                return ((string)(ResourceManager.GetString("CannotImportWorkspaceWithoutTrainingLicense", resourceCulture)));
            }
        }

        public static string CannotLaunchViDiEditor {
            get {
                return ((string)(ResourceManager.GetString("CannotLaunchViDiEditor", resourceCulture)));
            }
        }

        public static string Cloning {
            get {
                return ResourceManager.GetString("Cloning", resourceCulture);
            }
        }

        public static string Complete {
            get {
                return ((string)(ResourceManager.GetString("Complete", resourceCulture)));
            }
        }

        public static string CouldNotCloneWorkspaceCaption {
            get {
                return ResourceManager.GetString("CouldNotCloneWorkspaceCaption", resourceCulture);
            }
        }

        public static string CountNotCloneWorkspaceMessage {
            get {
                return ((string)(ResourceManager.GetString("CountNotCloneWorkspaceMessage", resourceCulture)));
            }
        }

        public static string CountNotCloneWorkspaceNoTraining {
            get {
                return ResourceManager.GetString("CountNotCloneWorkspaceNoTraining", resourceCulture);
            }
        }

        public static string CreateViDiReadWorkspaceMessage {
            get {
                return ((string)(ResourceManager.GetString("CreateViDiReadWorkspaceMessage", resourceCulture)));
            }
        }

        public static string CreatingRuntimeWorkspace {
            get {
                return ((string)(ResourceManager.GetString("CreatingRuntimeWorkspace", resourceCulture)));
            }
        }

        public static string DatabaseOverviewHeading {
            get {
                return ((string)(ResourceManager.GetString("DatabaseOverviewHeading", resourceCulture)));
            }
        }

        public static string DeletingEmptyViDiWorkspaces {
            get {
                return ResourceManager.GetString("DeletingEmptyViDiWorkspaces", resourceCulture);
            }
        }

        public static string DeployingViDiWorkspace {
            get {
                return ((string)(ResourceManager.GetString("DeployingViDiWorkspace", resourceCulture)));
            }
        }

        public static string DeterminingIfWorkspaceIsStale {
            get {
                return ResourceManager.GetString("DeterminingIfWorkspaceIsStale", resourceCulture);
            }
        }

        public static string DisabledToolTipDueToNoTrainingLicense {
            get {
                return ResourceManager.GetString("DisabledToolTipDueToNoTrainingLicense", resourceCulture);
            }
        }

        public static string ErrorOccurred {
            get {
                return ResourceManager.GetString("ErrorOccurred", resourceCulture);
            }
        }

        public static string Exporting {
            get {
                return ((string)(ResourceManager.GetString("Exporting", resourceCulture)));
            }
        }

        public static string ExportingRuntimeWorkspaceStatusMessage {
            get {
                return ((string)(ResourceManager.GetString("ExportingRuntimeWorkspaceStatusMessage", resourceCulture)));
            }
        }

        public static string ExportViDiWorkspace {
            get {
                return ResourceManager.GetString("ExportViDiWorkspace", resourceCulture);
            }
        }

        public static string ExportViDiWorkspaceDescription {
            get {
                return ResourceManager.GetString("ExportViDiWorkspaceDescription", resourceCulture);
            }
        }

        public static string ExternalSizeFixtureReference {
            get {
                return ((string)(ResourceManager.GetString("ExternalSizeFixtureReference", resourceCulture)));
            }
        }

        public static string FixtureUpdate {
            get {
                return ResourceManager.GetString("FixtureUpdate", resourceCulture);
            }
        }

        public static string FixturingError {
            get {
                return ((string)(ResourceManager.GetString("FixturingError", resourceCulture)));
            }
        }

        public static string FixturingErrorTitle {
            get {
                return ResourceManager.GetString("FixturingErrorTitle", resourceCulture);
            }
        }

        public static string FixturingImageFormatString {
            get {
                return ResourceManager.GetString("FixturingImageFormatString", resourceCulture);
            }
        }

        public static string FixturingImages {
            get {
                return ((string)(ResourceManager.GetString("FixturingImages", resourceCulture)));
            }
        }

        public static string General {
            get {
                return ((string)(ResourceManager.GetString("General", resourceCulture)));
            }
        }

        public static string GeneratingRuntimeWorkspaces {
            get {
                return ((string)(ResourceManager.GetString("GeneratingRuntimeWorkspaces", resourceCulture)));
            }
        }

        public static string ImageDatabaseDropHint {
            get {
                return ResourceManager.GetString("ImageDatabaseDropHint", resourceCulture);
            }
        }

        public static string Importing {
            get {
                return ((string)(ResourceManager.GetString("Importing", resourceCulture)));
            }
        }

        public static string ImportViDiWorkspace {
            get {
                return ((string)(ResourceManager.GetString("ImportViDiWorkspace", resourceCulture)));
            }
        }

        public static string ImportViDiWorkspaceDescription {
            get {
                return ((string)(ResourceManager.GetString("ImportViDiWorkspaceDescription", resourceCulture)));
            }
        }

        public static string InformationNotAvailableWithoutTrainingLicense {
            get {
                return ((string)(ResourceManager.GetString("InformationNotAvailableWithoutTrainingLicense", resourceCulture)));
            }
        }

        public static string InitializeViDiReadWorkspace {
            get {
                return ((string)(ResourceManager.GetString("InitializeViDiReadWorkspace", resourceCulture)));
            }
        }

        public static string InitializingEmptyViDiWorkspace {
            get {
                return ResourceManager.GetString("InitializingEmptyViDiWorkspace", resourceCulture);
            }
        }

        public static string LaunchingTheViDiEditor {
            get {
                return ResourceManager.GetString("LaunchingTheViDiEditor", resourceCulture);
            }
        }

        public static string LoadingCellData {
            get {
                return ResourceManager.GetString("LoadingCellData", resourceCulture);
            }
        }

        public static string MenuPath_ImageDatabase {
            get {
                return ResourceManager.GetString("MenuPath_ImageDatabase", resourceCulture);
            }
        }

        public static string MenuPath_Tool {
            get {
                return ResourceManager.GetString("MenuPath_Tool", resourceCulture);
            }
        }

        public static string MenuPath_View {
            get {
                return ResourceManager.GetString("MenuPath_View", resourceCulture);
            }
        }

        public static string NoGPU_Notification {
            get {
                return ResourceManager.GetString("NoGPU_Notification", resourceCulture);
            }
        }

        public static string NoTrainingLicenseFound_CannotLaunchViDiEditor {
            get {
                return ((string)(ResourceManager.GetString("NoTrainingLicenseFound_CannotLaunchViDiEditor", resourceCulture)));
            }
        }

        public static string NoViDiTrainingLicense {
            get {
                return ((string)(ResourceManager.GetString("NoViDiTrainingLicense", resourceCulture)));
            }
        }

        public static string NoViDiTrainingLicense_NoWorkspaceCreatedForThisCell {
            get {
                return ((string)(ResourceManager.GetString("NoViDiTrainingLicense_NoWorkspaceCreatedForThisCell", resourceCulture)));
            }
        }

        public static string NoViDiTrainingLicenseFound {
            get {
                return ResourceManager.GetString("NoViDiTrainingLicenseFound", resourceCulture);
            }
        }

        public static string OpeningTheViDiReadPropertySheet {
            get {
                return ResourceManager.GetString("OpeningTheViDiReadPropertySheet", resourceCulture);
            }
        }

        public static string OpenViDiEditorButtonText {
            get {
                return ResourceManager.GetString("OpenViDiEditorButtonText", resourceCulture);
            }
        }

        public static string OperationUnsuccssfulLogMessage {
            get {
                return ResourceManager.GetString("OperationUnsuccssfulLogMessage", resourceCulture);
            }
        }

        public static string PossibleLossOfLabelsWhenFixturingWarningMessage {
            get {
                return ResourceManager.GetString("PossibleLossOfLabelsWhenFixturingWarningMessage", resourceCulture);
            }
        }

        public static string PossibleLossOfLabelsWhenFixturingWarningTitle {
            get {
                return ((string)(ResourceManager.GetString("PossibleLossOfLabelsWhenFixturingWarningTitle", resourceCulture)));
            }
        }

        public static string ProcessingImageFormatString {
            get {
                return ((string)(ResourceManager.GetString("ProcessingImageFormatString", resourceCulture)));
            }
        }

        public static string ReloadingViDiWorkspace {
            get {
                return ((string)(ResourceManager.GetString("ReloadingViDiWorkspace", resourceCulture)));
            }
        }

        public static string Runtime {
            get {
                return ((string)(ResourceManager.GetString("Runtime", resourceCulture)));
            }
        }

        public static string RuntimeOnlyCell {
            get {
                return ((string)(ResourceManager.GetString("RuntimeOnlyCell", resourceCulture)));
            }
        }

        public static string RuntimeWorkspaceNumberFormatString {
            get {
                return ((string)(ResourceManager.GetString("RuntimeWorkspaceNumberFormatString", resourceCulture)));
            }
        }

        public static string SaveWhileTraining {
            get {
                return ((string)(ResourceManager.GetString("SaveWhileTraining", resourceCulture)));
            }
        }

        public static string SendingRuntimeWorkspace {
            get {
                return ((string)(ResourceManager.GetString("SendingRuntimeWorkspace", resourceCulture)));
            }
        }

        public static string SynchronizingRuntimeWorkspaces {
            get {
                return ResourceManager.GetString("SynchronizingRuntimeWorkspaces", resourceCulture);
            }
        }

        public static string SynchronizingWorkspaces {
            get {
                return ResourceManager.GetString("SynchronizingWorkspaces", resourceCulture);
            }
        }

        public static string ToolParametersHeading {
            get {
                return ((string)(ResourceManager.GetString("ToolParametersHeading", resourceCulture)));
            }
        }

        public static string UpdateTrainingFixtures {
            get {
                return ((string)(ResourceManager.GetString("UpdateTrainingFixtures", resourceCulture)));
            }
        }

        public static string UpdateTrainingFixturesDescription {
            get {
                return ((string)(ResourceManager.GetString("UpdateTrainingFixturesDescription", resourceCulture)));
            }
        }

        public static string UploadingWorkspaceMessage {
            get {
                return ResourceManager.GetString("UploadingWorkspaceMessage", resourceCulture);
            }
        }

        public static string ViDi_ImageDatabase_MenuHeader {
            get {
                return ResourceManager.GetString("ViDi_ImageDatabase_MenuHeader", resourceCulture);
            }
        }

        public static string ViDi_Tool_MenuHeader {
            get {
                return ResourceManager.GetString("ViDi_Tool_MenuHeader", resourceCulture);
            }
        }

        public static string ViDi_View_MenuHeader {
            get {
                return ((string)(ResourceManager.GetString("ViDi_View_MenuHeader", resourceCulture)));
            }
        }

        public static string ViDi_Workspace_MenuHeader {
            get {
                return ResourceManager.GetString("ViDi_Workspace_MenuHeader", resourceCulture);
            }
        }

        public static string ViDiDeploymentStatusMessage {
            get {
                return ((string)(ResourceManager.GetString("ViDiDeploymentStatusMessage", resourceCulture)));
            }
        }

        public static string ViDiDocumentEditor_OnClose_Cannot_close_the_editor {
            get {
                return ((string)(ResourceManager.GetString("ViDiDocumentEditor_OnClose_Cannot_close_the_editor", resourceCulture)));
            }
        }

        public static string ViDiDocumentEditor_OnClose_Training_in_progress {
            get {
                return ((string)(ResourceManager.GetString("ViDiDocumentEditor_OnClose_Training_in_progress", resourceCulture)));
            }
        }

        public static string ViDiEditorTitle {
            get {
                return ResourceManager.GetString("ViDiEditorTitle", resourceCulture);
            }
        }

        public static string ViDiLicenseWarniningHeading {
            get {
                return ((string)(ResourceManager.GetString("ViDiLicenseWarniningHeading", resourceCulture)));
            }
        }

        public static string ViDiPathTooLong_Heading {
            get {
                return ResourceManager.GetString("ViDiPathTooLong_Heading", resourceCulture);
            }
        }

        public static string ViDiPathTooLong_MessageFormatString {
            get {
                return ((string)(ResourceManager.GetString("ViDiPathTooLong_MessageFormatString", resourceCulture)));
            }
        }

        public static string ViDiStreamSelectionDialog_MessageFormatString {
            get {
                return ((string)(ResourceManager.GetString("ViDiStreamSelectionDialog_MessageFormatString", resourceCulture)));
            }
        }

        public static string ViDiStreamSelectionDialog_StreamDropDownLabel {
            get {
                return ResourceManager.GetString("ViDiStreamSelectionDialog_StreamDropDownLabel", resourceCulture);
            }
        }

        public static string ViDiStreamSelectionDialog_Title {
            get {
                return ((string)(ResourceManager.GetString("ViDiStreamSelectionDialog_Title", resourceCulture)));
            }
        }

        public static string ViDiToolCurrentlyTraining {
            get {
                return ((string)(ResourceManager.GetString("ViDiToolCurrentlyTraining", resourceCulture)));
            }
        }

        public static string ViDiTrainingLicenseNotFoundOnCellCreationWarningMessage {
            get {
                return ((string)(ResourceManager.GetString("ViDiTrainingLicenseNotFoundOnCellCreationWarningMessage", resourceCulture)));
            }
        }

        public static string ViDiTrainingLicenseNotFoundWarningMessage {
            get {
                return ((string)(ResourceManager.GetString("ViDiTrainingLicenseNotFoundWarningMessage", resourceCulture)));
            }
        }

        public static string ViDiViewModel_ImportErrorFormatMessage {
            get {
                return ((string)(ResourceManager.GetString("ViDiViewModel_ImportErrorFormatMessage", resourceCulture)));
            }
        }

        public static string ViDiViewModel_ImportErrorTitle {
            get {
                return ((string)(ResourceManager.GetString("ViDiViewModel_ImportErrorTitle", resourceCulture)));
            }
        }

        public static string WorkspaceCouldNotBeReloaded {
            get {
                return ResourceManager.GetString("WorkspaceCouldNotBeReloaded", resourceCulture);
            }
        }

        public static string WorkspaceFilesFileFilter {
            get {
                return ((string)(ResourceManager.GetString("WorkspaceFilesFileFilter", resourceCulture)));
            }
        }

        public static string WorkspaceNotFoundCaption {
            get {
                return ResourceManager.GetString("WorkspaceNotFoundCaption", resourceCulture);
            }
        }

        public static string WorkspaceNotFoundMessage {
            get {
                return ((string)(ResourceManager.GetString("WorkspaceNotFoundMessage", resourceCulture)));
            }
        }

        public static string WorkspaceNumberFormatString {
            get {
                return ResourceManager.GetString("WorkspaceNumberFormatString", resourceCulture);
            }
        }

        public static string WorkspacesTitle {
            get {
                return ((string)(ResourceManager.GetString("WorkspacesTitle", resourceCulture)));
            }
        }
    }
}
