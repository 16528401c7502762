/*
 * Strongly typed access to localized strings embedded in this assembly. A single ResourceManager
 * is created lazily on first use and cached in a static field. Each string property passes its own
 * key, together with the shared resourceCulture, to ResourceManager.GetString. When Culture has
 * never been set, that culture is null and each lookup resolves against the calling thread's
 * CurrentUICulture. Setting Culture once changes every later lookup through this class.
 */
namespace Cognex.Designer.Plugin.Properties
{
    using System;

    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Resources {

        /// <summary>
        /// Cache for the manager. It is null until the first read of ResourceManager, and every
        /// later lookup reuses the stored instance.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;

        /// <summary>
        /// Culture handed to every GetString call below. It stays null unless the Culture setter
        /// runs, and a null culture makes ResourceManager fall back to the current thread's
        /// CurrentUICulture.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;

        /// <summary>
        /// The constructor is internal and empty, and every member is static, so no instance is
        /// needed to read a string.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }

        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                // There is no lock around this check. Concurrent first calls may each build a
                // manager, but all of them use the same base name and assembly, so whichever one
                // is stored serves the same lookups.
                if ((resourceMan == null)) {
                    // The base name must equal the name under which the compiled resources are
                    // embedded in this assembly. If it does not, GetString throws
                    // MissingManifestResourceException instead of returning text.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Cognex.Designer.Plugin.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                // After the first call this returns the cached instance without touching the
                // assembly again.
                return resourceMan;
            }
        }

        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                // Null means no override is active and lookups follow each thread's UI culture.
                return resourceCulture;
            }
            set {
                // The field is static, so a culture set here applies to every thread that reads
                // these properties. Assigning null restores the per-thread behaviour.
                resourceCulture = value;
            }
        }

        /// <summary>
        /// The key literal, not the property name, decides which entry is read. Renaming only the
        /// property leaves the lookup unchanged, while changing only the key breaks it.
        /// </summary>
        public static string AbortStartupAndCloseImmediately {
            get {
                return ResourceManager.GetString("AbortStartupAndCloseImmediately", resourceCulture);
            }
        }

        public static string Apply {
            get {
                return ResourceManager.GetString("Apply", resourceCulture);
            }
        }

        public static string AttemptToResolveTheIssues {
            get {
                // The cast has no effect because GetString already returns string. Properties with
                // and without it behave the same.
                return ((string)(ResourceManager.GetString("AttemptToResolveTheIssues", resourceCulture)));
            }
        }

        public static string Cancel {
            get {
                return ResourceManager.GetString("Cancel", resourceCulture);
            }
        }

        /// <summary>
        /// The text is fetched on every read rather than cached, so a Culture change between two
        /// reads can yield two different translations.
        /// </summary>
        public static string CheckThat01Returns0 {
            get {
                return ResourceManager.GetString("CheckThat01Returns0", resourceCulture);
            }
        }

        public static string CheckThat0Returns0 {
            get {
                return ResourceManager.GetString("CheckThat0Returns0", resourceCulture);
            }
        }

        public static string CognexDesignerHasDetectedANewerVersionOfThe {
            get {
                return ResourceManager.GetString("CognexDesignerHasDetectedANewerVersionOfThe", resourceCulture);
            }
        }

        /// <summary>
        /// If the key is absent from every culture in the fallback chain, GetString returns null
        /// rather than throwing, and so does this property.
        /// </summary>
        public static string Company {
            get {
                return ResourceManager.GetString("Company", resourceCulture);
            }
        }

        public static string Continue {
            get {
                return ResourceManager.GetString("Continue", resourceCulture);
            }
        }

        public static string ContinueToLoadWithoutThePlugins {
            get {
                return ResourceManager.GetString("ContinueToLoadWithoutThePlugins", resourceCulture);
            }
        }

        /// <summary>
        /// Same lookup pattern as the other properties: the current resourceCulture is passed on
        /// each read.
        /// </summary>
        public static string CPU {
            get {
                return ((string)(ResourceManager.GetString("CPU", resourceCulture)));
            }
        }

        public static string DesignerPluginNotAvailable {
            get {
                return ResourceManager.GetString("DesignerPluginNotAvailable", resourceCulture);
            }
        }

        /// <summary>
        /// DesignerVersionCheck assigns this to its Name in the constructor. Name therefore keeps
        /// the text for whichever culture was active when the check was created, even if Culture
        /// changes later.
        /// </summary>
        public static string DisplayVersion {
            get {
                return ResourceManager.GetString("DisplayVersion", resourceCulture);
            }
        }

        public static string DuplicateDLLsDetected0 {
            get {
                return ResourceManager.GetString("DuplicateDLLsDetected0", resourceCulture);
            }
        }

        public static string DuplicatePluginsDLLs {
            get {
                return ResourceManager.GetString("DuplicatePluginsDLLs", resourceCulture);
            }
        }

        public static string Edit {
            get {
                return ResourceManager.GetString("Edit", resourceCulture);
            }
        }

        public static string ExecuteFile {
            get {
                return ResourceManager.GetString("ExecuteFile", resourceCulture);
            }
        }

        public static string Exit {
            get {
                return ((string)(ResourceManager.GetString("Exit", resourceCulture)));
            }
        }

        /// <summary>
        /// Each property read goes through ResourceManager, so the first read of any property here
        /// also triggers creation of the cached manager.
        /// </summary>
        public static string FailedToDetermineThePathToTheExePleaseEnsureThat {
            get {
                return ((string)(ResourceManager.GetString("FailedToDetermineThePathToTheExePleaseEnsureThat", resourceCulture)));
            }
        }

        public static string FailedToFindAnyApplicationsUsingUpgradeCode0 {
            get {
                return ResourceManager.GetString("FailedToFindAnyApplicationsUsingUpgradeCode0", resourceCulture);
            }
        }

        public static string FailedToFindFile0 {
            get {
                return ResourceManager.GetString("FailedToFindFile0", resourceCulture);
            }
        }

        public static string FailedToFindTheApplicationUsingProductCode0 {
            get {
                return ResourceManager.GetString("FailedToFindTheApplicationUsingProductCode0", resourceCulture);
            }
        }

        public static string FailedWhileRunning0WithErrorMessage1 {
            get {
                return ResourceManager.GetString("FailedWhileRunning0WithErrorMessage1", resourceCulture);
            }
        }

        public static string Filter {
            get {
                return ResourceManager.GetString("Filter", resourceCulture);
            }
        }

        public static string IfYouChooseToContinueThenSomePartsOfYourProjectMay {
            get {
                return ResourceManager.GetString("IfYouChooseToContinueThenSomePartsOfYourProjectMay", resourceCulture);
            }
        }

        public static string IncompatiblePluginsDetected {
            get {
                return ResourceManager.GetString("IncompatiblePluginsDetected", resourceCulture);
            }
        }

        public static string InstalledProductidentifiedBy0 {
            get {
                return ResourceManager.GetString("InstalledProductidentifiedBy0", resourceCulture);
            }
        }

        public static string InvalidCharactersDetectedInPluginConfiguration {
            get {
                return ResourceManager.GetString("InvalidCharactersDetectedInPluginConfiguration", resourceCulture);
            }
        }

        public static string LocatedAt {
            get {
                return ResourceManager.GetString("LocatedAt", resourceCulture);
            }
        }

        /// <summary>
        /// The key is looked up exactly as written, underscores included. A resource entry with a
        /// differently punctuated name would not match.
        /// </summary>
        public static string Major_Minor_Revision_Build {
            get {
                return ResourceManager.GetString("Major_Minor_Revision_Build", resourceCulture);
            }
        }

        public static string MayNotBeCompatibleWithThisProject {
            get {
                return ResourceManager.GetString("MayNotBeCompatibleWithThisProject", resourceCulture);
            }
        }

        public static string Message {
            get {
                return ResourceManager.GetString("Message", resourceCulture);
            }
        }

        public static string MissingTargetAPI {
            get {
                return ResourceManager.GetString("MissingTargetAPI", resourceCulture);
            }
        }

        public static string NoExecutableHasBeenSet {
            get {
                return ResourceManager.GetString("NoExecutableHasBeenSet", resourceCulture);
            }
        }

        public static string NoVersionSelected {
            get {
                return ResourceManager.GetString("NoVersionSelected", resourceCulture);
            }
        }

        public static string OK {
            get {
                return ResourceManager.GetString("OK", resourceCulture);
            }
        }

        /// <summary>
        /// The cast is redundant, as with the other cast properties. The key must still match the
        /// resource entry exactly.
        /// </summary>
        public static string OneOrMorePluginsCannotBeLoaded {
            get {
                return ((string)(ResourceManager.GetString("OneOrMorePluginsCannotBeLoaded", resourceCulture)));
            }
        }

        public static string PleaseEnsureThatAllPluginNamesAndCompanyNamesAreValid {
            get {
                return ResourceManager.GetString("PleaseEnsureThatAllPluginNamesAndCompanyNamesAreValid", resourceCulture);
            }
        }

        public static string PleaseSelectAnAlternativeToUse {
            get {
                return ((string)(ResourceManager.GetString("PleaseSelectAnAlternativeToUse", resourceCulture)));
            }
        }

        public static string PleaseSelectAVersionToUse {
            get {
                return ((string)(ResourceManager.GetString("PleaseSelectAVersionToUse", resourceCulture)));
            }
        }

        public static string PleaseSelectTheVersionYouWishToUse {
            get {
                return ((string)(ResourceManager.GetString("PleaseSelectTheVersionYouWishToUse", resourceCulture)));
            }
        }

        public static string PluginCompanyName0 {
            get {
                return ResourceManager.GetString("PluginCompanyName0", resourceCulture);
            }
        }

        public static string PluginErrorsExist {
            get {
                return ResourceManager.GetString("PluginErrorsExist", resourceCulture);
            }
        }

        public static string PluginIsNotInstalled {
            get {
                return ((string)(ResourceManager.GetString("PluginIsNotInstalled", resourceCulture)));
            }
        }

        /// <summary>
        /// RunCheck in DesignerVersionCheck places this text before a range suffix in LastMessage
        /// when the running version is above MaxVersion. For example, MinVersion "1.0" and
        /// MaxVersion "2.0" give the suffix " (1.0 - 2.0)". When both share Major.Minor, with min
        /// Build 0 or absent and max Build absent or 65535, the suffix shortens: for instance "2.1"
        /// to "2.1.65535" gives " (2.1)".
        /// </summary>
        public static string PluginMayNotBeCompatible {
            get {
                return ResourceManager.GetString("PluginMayNotBeCompatible", resourceCulture);
            }
        }

        public static string PluginName {
            get {
                return ResourceManager.GetString("PluginName", resourceCulture);
            }
        }

        public static string PluginName0 {
            get {
                return ((string)(ResourceManager.GetString("PluginName0", resourceCulture)));
            }
        }

        /// <summary>
        /// Lookups are case-sensitive by default, so the key must match the resource entry's letter
        /// case exactly.
        /// </summary>
        public static string PluginName01 {
            get {
                return ResourceManager.GetString("PluginName01", resourceCulture);
            }
        }

        public static string ProjectPluginConfigurator {
            get {
                return ResourceManager.GetString("ProjectPluginConfigurator", resourceCulture);
            }
        }

        public static string Reason0 {
            get {
                return ((string)(ResourceManager.GetString("Reason0", resourceCulture)));
            }
        }

        public static string SomePluginsHaveBeenEnabledButArentInstalledOr {
            get {
                return ResourceManager.GetString("SomePluginsHaveBeenEnabledButArentInstalledOr", resourceCulture);
            }
        }

        /// <summary>
        /// This key differs from the previous property's key only by its trailing characters, and
        /// each property resolves only its own entry.
        /// </summary>
        public static string SomePluginsHaveBeenEnabledButArentInstalledOr__2 {
            get {
                return ResourceManager.GetString("SomePluginsHaveBeenEnabledButArentInstalledOr__2", resourceCulture);
            }
        }

        public static string TargetAPI {
            get {
                return ResourceManager.GetString("TargetAPI", resourceCulture);
            }
        }

        public static string ThePluginHasNotBeenSignedCorrectly {
            get {
                return ResourceManager.GetString("ThePluginHasNotBeenSignedCorrectly", resourceCulture);
            }
        }

        public static string ThePluginIsNotInstalledOnThisMachine {
            get {
                return ResourceManager.GetString("ThePluginIsNotInstalledOnThisMachine", resourceCulture);
            }
        }

        /// <summary>
        /// RunCheck uses this prefix when the running version is below MinVersion and returns
        /// false. The range suffix is appended the same way as for PluginMayNotBeCompatible. If
        /// this lookup yields null, the concatenation still succeeds and LastMessage holds only the
        /// suffix.
        /// </summary>
        public static string ThePluginIsNotSupportedInThisVersion {
            get {
                return ResourceManager.GetString("ThePluginIsNotSupportedInThisVersion", resourceCulture);
            }
        }

        public static string ThePluginSupports32bitOnlyButYouAreRunningIn {
            get {
                return ResourceManager.GetString("ThePluginSupports32bitOnlyButYouAreRunningIn", resourceCulture);
            }
        }

        public static string ThePluginSupports64bitOnlyButYouAreRunningIn {
            get {
                return ResourceManager.GetString("ThePluginSupports64bitOnlyButYouAreRunningIn", resourceCulture);
            }
        }

        public static string TheVersionOfThePluginYouHaveSelectedMayNotBe {
            get {
                return ResourceManager.GetString("TheVersionOfThePluginYouHaveSelectedMayNotBe", resourceCulture);
            }
        }

        public static string UserHasChosenToCancelThePluginLoading {
            get {
                return ResourceManager.GetString("UserHasChosenToCancelThePluginLoading", resourceCulture);
            }
        }

        public static string UserHasExitedInsteadOfUpdatingThe0Plugin {
            get {
                return ResourceManager.GetString("UserHasExitedInsteadOfUpdatingThe0Plugin", resourceCulture);
            }
        }

        /// <summary>
        /// The string is returned exactly as stored, and any substitution into it happens
        /// elsewhere.
        /// </summary>
        public static string Value0IsNotValidAsA1 {
            get {
                return ((string)(ResourceManager.GetString("Value0IsNotValidAsA1", resourceCulture)));
            }
        }

        public static string Value0IsNotValidForNode1 {
            get {
                return ResourceManager.GetString("Value0IsNotValidForNode1", resourceCulture);
            }
        }

        /// <summary>
        /// DesignerVersionCheck stores this as its Condition in the constructor. It is read once
        /// there, like DisplayVersion for Name.
        /// </summary>
        public static string Version {
            get {
                return ((string)(ResourceManager.GetString("Version", resourceCulture)));
            }
        }

        public static string VersioningFormattingShouldHaveAMaximumOfFourDigits {
            get {
                return ResourceManager.GetString("VersioningFormattingShouldHaveAMaximumOfFourDigits", resourceCulture);
            }
        }

        public static string VersionsFound0AreNotWithin1And2 {
            get {
                return ResourceManager.GetString("VersionsFound0AreNotWithin1And2", resourceCulture);
            }
        }

        /// <summary>
        /// Entries may appear in any order in the resource file, since each lookup is by key alone.
        /// </summary>
        public static string EnumTypemustBeAnEnumerationType {
            get {
                return ResourceManager.GetString("EnumTypemustBeAnEnumerationType", resourceCulture);
            }
        }

        public static string IsNotFound {
            get {
                return ResourceManager.GetString("IsNotFound", resourceCulture);
            }
        }

        public static string Node {
            get {
                return ResourceManager.GetString("Node", resourceCulture);
            }
        }

        public static string YourPluginDeclarationsFileContainsMalformed {
            get {
                return ResourceManager.GetString("YourPluginDeclarationsFileContainsMalformed", resourceCulture);
            }
        }

        /// <summary>
        /// The trailing underscore in the key is significant to the lookup and must match the
        /// resource entry.
        /// </summary>
        public static string Model_is_null_ {
            get {
                return ResourceManager.GetString("Model_is_null_", resourceCulture);
            }
        }

        public static string SelectAProject {
            get {
                return ResourceManager.GetString("SelectAProject", resourceCulture);
            }
        }

        public static string Success {
            get {
                return ResourceManager.GetString("Success", resourceCulture);
            }
        }

        public static string SuccessfullyAppliedNewPluginSettingsToTheProject {
            get {
                return ResourceManager.GetString("SuccessfullyAppliedNewPluginSettingsToTheProject", resourceCulture);
            }
        }

        public static string TheFollowingDuplicatePluginsWillBeIgnored {
            get {
                return ResourceManager.GetString("TheFollowingDuplicatePluginsWillBeIgnored", resourceCulture);
            }
        }

        /// <summary>
        /// When Culture names a culture with no satellite entry for this key, ResourceManager falls
        /// back through parent cultures to the neutral resources before returning null.
        /// </summary>
        public static string Warning {
            get {
                return ResourceManager.GetString("Warning", resourceCulture);
            }
        }
    }
}
