/*
 * Exposes text entries from the assembly's embedded resources as static string properties, each of
 * which fetches one named entry through a single shared ResourceManager. The manager is built on
 * the first read of any property and kept in a static field for the life of the process, so every
 * later read reuses it and its per-culture resource cache. Each property passes one fixed key and
 * the optional culture held in a second static field to ResourceManager.GetString. Assigning
 * Culture changes the language of every read that follows, while leaving it null makes lookups
 * follow the calling thread's CurrentUICulture. No string is cached here: each property read
 * performs a fresh lookup, and a culture without its own entry falls back through its parent
 * cultures to the neutral resources.
 */
namespace Cognex.Explorer.Resources {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Explorer {
        
        /// <summary>
        /// Holds the manager once it has been created. It is null until the first read of
        /// ResourceManager, which every string property triggers. It is never reset, so the base
        /// name and assembly it was built with stay fixed for the rest of the process.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// Culture passed to every lookup. It starts null, and ResourceManager.GetString treats a
        /// null culture as the current thread's CurrentUICulture, so by default each thread sees
        /// text in its own UI language. Because the field is static, one assignment overrides that
        /// choice for all threads and all properties at once.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        /// <summary>
        /// The constructor is internal and empty, and every member is static, so an instance
        /// carries no state and none is needed to read any string. The suppression attribute
        /// silences the analyzer rule about private code that is never called.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Explorer() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            // Builds the manager lazily on first access, and later reads return the stored
            // instance. This means all properties share one manager and the resource sets it has
            // already loaded for each culture.
            get {
                // ReferenceEquals compares references directly, so no operator overload can affect
                // the null test. Two threads reading this property for the first time at the same
                // moment can both pass the test and both construct a manager. The field then keeps
                // whichever assignment runs last, and both instances read the same resources from
                // the same assembly.
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The base name has to equal the manifest name of the embedded resources in
                    // this type's assembly. If it does not, construction still succeeds, but the
                    // first GetString call throws MissingManifestResourceException. Satellite
                    // assemblies for other cultures are looked up relative to the same assembly.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Cognex.Explorer.Resources.Explorer", typeof(Explorer).Assembly);
                    // The field is written only after the constructor has returned. If
                    // construction throws, the field stays null and the next access tries again
                    // from the start.
                    resourceMan = temp;
                }
                // Returns the stored manager. After a racing first call, this can be an instance
                // that another thread created.
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                // Returns the override, which is null until some code assigns one. Null means
                // lookups use the calling thread's CurrentUICulture.
                return resourceCulture;
            }
            set {
                // Assigning null brings back per-thread CurrentUICulture lookups. A new value
                // takes effect on the next property read, while strings that were already
                // retrieved keep their old text. Controls that were labelled earlier therefore
                // keep their old language unless they read the properties again.
                resourceCulture = value;
            }
        }
        
        /// <summary>
        /// Every string property in this class works the same way: it reads resourceCulture
        /// directly, which gives the same value as Culture, and asks the manager for one fixed key.
        /// GetString returns null when no culture in the fallback chain has the key, so callers get
        /// null rather than an exception for an absent entry. It throws InvalidOperationException
        /// if the entry exists but does not hold a string.
        /// </summary>
        internal static string AccessManagementCategory {
            get {
                // The manager compares keys case-sensitively because IgnoreCase is left at its
                // default of false. This literal must therefore match the entry name exactly,
                // including capitalisation and any separators.
                return ResourceManager.GetString("AccessManagementCategory", resourceCulture);
            }
        }
        
        /// <summary>
        /// The lookup runs again on every read. A caller that reads the same property twice, with
        /// Culture changed in between, gets the text for two different cultures.
        /// </summary>
        internal static string AddingTheDeviceInformationToTheServer {
            get {
                return ResourceManager.GetString("AddingTheDeviceInformationToTheServer", resourceCulture);
            }
        }

        /// <summary>
        /// A C# identifier cannot contain a dot, so an entry whose name contains dots is exposed
        /// with underscores in their place, while the key passed to GetString keeps the dots. The
        /// property name plays no part in the lookup, so renaming the entry means editing this
        /// literal.
        /// </summary>
        internal static string AddSensors_AddPrompt {
            get {
                // The key uses a dot where the property name has an underscore, so searching the
                // resource file for the property name will not find this entry.
                return ResourceManager.GetString("AddSensors.AddPrompt", resourceCulture);
            }
        }

        /// <summary>
        /// Like the other AddSensors members, this key uses the dotted form. The shared prefix only
        /// groups the names and has no meaning to ResourceManager, which treats each key as a flat
        /// string.
        /// </summary>
        internal static string AddSensors_FlashLights {
            get {
                return ResourceManager.GetString("AddSensors.FlashLights", resourceCulture);
            }
        }

        internal static string AddSensors_ResetToFactory {
            get {
                return ResourceManager.GetString("AddSensors.ResetToFactory", resourceCulture);
            }
        }

        /// <summary>
        /// This is a distinct entry from the other AddSensors keys. Each culture's resources can
        /// hold their own text for it, and a culture without an entry falls back to its parent
        /// culture and then to the neutral resources.
        /// </summary>
        internal static string AddSensors_SetNetworkSuccess {
            get {
                return ResourceManager.GetString("AddSensors.SetNetworkSuccess", resourceCulture);
            }
        }

        internal static string AddSensors_StopFlashing {
            get {
                return ResourceManager.GetString("AddSensors.StopFlashing", resourceCulture);
            }
        }
        
        /// <summary>
        /// This name has no separator, so the key and the property name are the same text. The
        /// HelpTopic ending is just part of the key, and the value is whatever text the chosen
        /// culture's resources hold.
        /// </summary>
        internal static string AddSensorsDialogHelpTopic {
            get {
                return ResourceManager.GetString("AddSensorsDialogHelpTopic", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key repeats the property name exactly, including its mixed capitalisation. Any
        /// change to the resource name must keep both in step, because lookups are case-sensitive.
        /// </summary>
        internal static string AddToFENVAVELDialogHelpTopic {
            get {
                return ResourceManager.GetString("AddToFENVAVELDialogHelpTopic", resourceCulture);
            }
        }
        
        internal static string AddToCNSDialogHelpTopic {
            get {
                return ResourceManager.GetString("AddToCNSDialogHelpTopic", resourceCulture);
            }
        }
        
        /// <summary>
        /// The underscore in this property name is also present in the key, unlike in the
        /// AddSensors group, where underscores stand for dots. An underscore in a property name
        /// therefore does not show by itself which separator the entry name uses.
        /// </summary>
        internal static string AddToCognexNetworkServerFailed_NotUpToDate {
            get {
                return ResourceManager.GetString("AddToCognexNetworkServerFailed_NotUpToDate", resourceCulture);
            }
        }
        
        /// <summary>
        /// Each of the AdminPassword entries is looked up on its own. A culture can supply
        /// translated text for some of them and inherit the neutral text for the rest.
        /// </summary>
        internal static string AdminPasswordConfirmPasswordMismatchError {
            get {
                return ResourceManager.GetString("AdminPasswordConfirmPasswordMismatchError", resourceCulture);
            }
        }
        
        internal static string AdminPasswordDialogHelpTopic {
            get {
                return ResourceManager.GetString("AdminPasswordDialogHelpTopic", resourceCulture);
            }
        }
        
        /// <summary>
        /// A lookup that finds nothing in the requested culture or any of its parents returns null.
        /// Code that puts this text into a message has to cope with a null value if the entry is
        /// ever removed.
        /// </summary>
        internal static string AdminPasswordInvalidPasswordError {
            get {
                return ResourceManager.GetString("AdminPasswordInvalidPasswordError", resourceCulture);
            }
        }
        
        internal static string AdminPasswordOldPasswordMatchError {
            get {
                return ResourceManager.GetString("AdminPasswordOldPasswordMatchError", resourceCulture);
            }
        }
        
        /// <summary>
        /// All and AllNodeText are separate entries, even though one name begins with the other.
        /// ResourceManager matches whole keys only, so neither lookup can return the other's text.
        /// </summary>
        internal static string All {
            get {
                return ResourceManager.GetString("All", resourceCulture);
            }
        }
        
        internal static string AllNodeText {
            get {
                return ResourceManager.GetString("AllNodeText", resourceCulture);
            }
        }
        
        /// <summary>
        /// Short keys like this one have no group prefix. Each key must be unique within the
        /// resource set, because a duplicate name cannot be stored twice in one resource file.
        /// </summary>
        internal static string AnUnexpectedError {
            get {
                return ResourceManager.GetString("AnUnexpectedError", resourceCulture);
            }
        }
        
        internal static string ApplicationSteps {
            get {
                return ResourceManager.GetString("ApplicationSteps", resourceCulture);
            }
        }
        
        /// <summary>
        /// This reads the same culture override as every other property. Setting Culture before the
        /// read is enough to get this text in another language.
        /// </summary>
        internal static string AttachedToServer {
            get {
                return ResourceManager.GetString("AttachedToServer", resourceCulture);
            }
        }
        
        /// <summary>
        /// Column header text is looked up on each read like all other entries. A grid that builds
        /// its columns once keeps the language that was in effect at that moment.
        /// </summary>
        internal static string BackupDateColumn {
            get {
                return ResourceManager.GetString("BackupDateColumn", resourceCulture);
            }
        }
        
        internal static string BackupDialogHelpTopic {
            get {
                return ResourceManager.GetString("BackupDialogHelpTopic", resourceCulture);
            }
        }
        
        /// <summary>
        /// Colour names such as Black and Blue are looked up like any other text, so their value
        /// depends on the culture in effect. Code that needs a culture-independent identifier for a
        /// colour cannot rely on this value staying the same across cultures.
        /// </summary>
        internal static string Black {
            get {
                return ResourceManager.GetString("Black", resourceCulture);
            }
        }
        
        /// <summary>
        /// Blue and LightBlue are separate keys, so changing the text of one does not change the
        /// other.
        /// </summary>
        internal static string Blue {
            get {
                return ResourceManager.GetString("Blue", resourceCulture);
            }
        }
        
        /// <summary>
        /// The Fenvavel prefix appears in two capitalisations across these keys: Fenvavel and
        /// FENVAVEL. Lookups are case-sensitive, so each literal must keep the exact form that its
        /// own entry uses.
        /// </summary>
        internal static string FenvavelAddingTheEmulatorInformationToTheServer {
            get {
                return ResourceManager.GetString("FenvavelAddingTheEmulatorInformationToTheServer", resourceCulture);
            }
        }
        
        /// <summary>
        /// The all-capitals prefix here differs from the mixed-case one on the neighbouring key.
        /// The two forms name different entries and cannot be swapped.
        /// </summary>
        internal static string FENVAVELAddSensorGenericError {
            get {
                return ResourceManager.GetString("FENVAVELAddSensorGenericError", resourceCulture);
            }
        }
        
        internal static string FENVAVELAddSensorLoginError {
            get {
                return ResourceManager.GetString("FENVAVELAddSensorLoginError", resourceCulture);
            }
        }
        
        /// <summary>
        /// However long the key is, ResourceManager treats it as one opaque string. Only an exact
        /// match returns the text.
        /// </summary>
        internal static string FenvavelAddTheLocalEmulatorToCognexDirectoryServerAndSwitchModes {
            get {
                return ResourceManager.GetString("FenvavelAddTheLocalEmulatorToCognexDirectoryServerAndSwitchModes", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key is the entire long identifier. Any edit to the resource name, even of a single
        /// character, must be repeated here, or the property returns null.
        /// </summary>
        internal static string FenvavelAreYouSureYouWantToRemoveTheseInsightsFromTheServerIfTheInsightIsStillAttachedToThisServerRemovingItWillPreventAnyoneFromLoggingIn {
            get {
                return ResourceManager.GetString("FenvavelAreYouSureYouWantToRemoveTheseInsightsFromTheServerIfTheInsightIsStillAttachedToThisServerRemovingItWillPreventAnyoneFromLoggingIn", resourceCulture);
            }
        }
        
        /// <summary>
        /// The ErrorProvider ending is part of the key and has no special meaning for the lookup.
        /// The value is plain text for the chosen culture.
        /// </summary>
        internal static string FENVAVELBlankPasswordErrorProvider {
            get {
                return ResourceManager.GetString("FENVAVELBlankPasswordErrorProvider", resourceCulture);
            }
        }
        
        internal static string FenvavelClassicUserMode {
            get {
                return ResourceManager.GetString("FenvavelClassicUserMode", resourceCulture);
            }
        }
        
        internal static string FenvavelCleanupServer {
            get {
                return ResourceManager.GetString("FenvavelCleanupServer", resourceCulture);
            }
        }
        
        /// <summary>
        /// FenvavelCloneFail, FenvavelCloneNotSupported and FenvavelCloneTo are three independent
        /// keys that share a prefix. Each can fall back to neutral text on its own.
        /// </summary>
        internal static string FenvavelCloneFail {
            get {
                return ResourceManager.GetString("FenvavelCloneFail", resourceCulture);
            }
        }
        
        internal static string FenvavelCloneNotSupported {
            get {
                return ResourceManager.GetString("FenvavelCloneNotSupported", resourceCulture);
            }
        }
        
        internal static string FenvavelCloneTo {
            get {
                return ResourceManager.GetString("FenvavelCloneTo", resourceCulture);
            }
        }
        
        /// <summary>
        /// The all-capitals prefix here sits between mixed-case neighbours. The spelling of each
        /// key has to be checked one by one against the resource file.
        /// </summary>
        internal static string FENVAVELConnectionSuccess {
            get {
                return ResourceManager.GetString("FENVAVELConnectionSuccess", resourceCulture);
            }
        }
        
        internal static string FENVAVELDeviceProtection {
            get {
                return ResourceManager.GetString("FENVAVELDeviceProtection", resourceCulture);
            }
        }
        
        internal static string FenvavelDNSWarning {
            get {
                return ResourceManager.GetString("FenvavelDNSWarning", resourceCulture);
            }
        }
        
        internal static string FenvavelEnterServerInformation {
            get {
                return ResourceManager.GetString("FenvavelEnterServerInformation", resourceCulture);
            }
        }
        
        internal static string FenvavelErrorAddingTheDeviceToCognexDirectoryServer {
            get {
                return ResourceManager.GetString("FenvavelErrorAddingTheDeviceToCognexDirectoryServer", resourceCulture);
            }
        }
        
        /// <summary>
        /// The executable name is part of the key only. Reading this property returns text and
        /// starts nothing.
        /// </summary>
        internal static string FenvavelErrorFailedToOpenIExploreExe {
            get {
                return ResourceManager.GetString("FenvavelErrorFailedToOpenIExploreExe", resourceCulture);
            }
        }
        
        internal static string FENVAVELErrorOccurredRemovingTheInsightFromTheCognexDirectoryServer {
            get {
                return ResourceManager.GetString("FENVAVELErrorOccurredRemovingTheInsightFromTheCognexDirectoryServer", resourceCulture);
            }
        }
        
        /// <summary>
        /// FenvavelErrorSwitchToFenvavelMode and FenvavelErrorSwitchToClassicMode are parallel
        /// entries. Each needs its own translation, or a culture will show neutral text for the one
        /// it lacks.
        /// </summary>
        internal static string FenvavelErrorSwitchToFenvavelMode {
            get {
                return ResourceManager.GetString("FenvavelErrorSwitchToFenvavelMode", resourceCulture);
            }
        }
        
        internal static string FenvavelErrorSwitchToClassicMode {
            get {
                return ResourceManager.GetString("FenvavelErrorSwitchToClassicMode", resourceCulture);
            }
        }
        
        internal static string FenvavelEvaluating {
            get {
                return ResourceManager.GetString("FenvavelEvaluating", resourceCulture);
            }
        }
        
        internal static string FenvavelFailedToAddTheEmulatorToTheServer {
            get {
                return ResourceManager.GetString("FenvavelFailedToAddTheEmulatorToTheServer", resourceCulture);
            }
        }

        internal static string FenvavelFailedToRemove {
            get {
                return ResourceManager.GetString("FenvavelFailedToRemove", resourceCulture);
            }
        }
        
        internal static string FENVAVELFullProtection {
            get {
                return ResourceManager.GetString("FENVAVELFullProtection", resourceCulture);
            }
        }
        
        /// <summary>
        /// Three keys share a long prefix and differ only in their endings. This lookup uses the
        /// full key, so a shared prefix never causes one entry's text to be returned for another.
        /// </summary>
        internal static string FenvavelInCognexDirectoryServerModeButNotAttachedToThisServer {
            get {
                return ResourceManager.GetString("FenvavelInCognexDirectoryServerModeButNotAttachedToThisServer", resourceCulture);
            }
        }

        internal static string FenvavelInCognexDirectoryServerModeCannotBeRemovedFromTheServer {
            get {
                return ResourceManager.GetString("FenvavelInCognexDirectoryServerModeCannotBeRemovedFromTheServer", resourceCulture);
            }
        }
        
        internal static string FenvavelInCognexDirectoryServerModeServerUnknown {
            get {
                return ResourceManager.GetString("FenvavelInCognexDirectoryServerModeServerUnknown", resourceCulture);
            }
        }

        internal static string FenvavelInSightVersionNotSupported {
            get {
                return ResourceManager.GetString("FenvavelInSightVersionNotSupported", resourceCulture);
            }
        }
        
        /// <summary>
        /// This long key has to match character for character, like every other key here. Its
        /// length makes no difference to how the lookup is done.
        /// </summary>
        internal static string FenvavelInsightVisionSystemsCannotBeAddedToTheCognexDirectoryServerBecauseTheProductInformationIsNotLoadedOrUpToDate {
            get {
                return ResourceManager.GetString("FenvavelInsightVisionSystemsCannotBeAddedToTheCognexDirectoryServerBecauseTheProductInformationIsNotLoadedOrUpToDate", resourceCulture);
            }
        }

        internal static string FenvavelLocalEmulatorIsAlreadyInClassicMode {
            get {
                return ResourceManager.GetString("FenvavelLocalEmulatorIsAlreadyInClassicMode", resourceCulture);
            }
        }
        
        internal static string FenvavelLocalEmulatorIsAlreadyInCognexDirectoryMode {
            get {
                return ResourceManager.GetString("FenvavelLocalEmulatorIsAlreadyInCognexDirectoryMode", resourceCulture);
            }
        }
        
        /// <summary>
        /// The all-capitals prefix is used here even though the surrounding LocalEmulator keys use
        /// mixed case. The literal follows the entry name as it stands.
        /// </summary>
        internal static string FENVAVELLocalEmulatorSwitchSuccessfulRestarting {
            get {
                return ResourceManager.GetString("FENVAVELLocalEmulatorSwitchSuccessfulRestarting", resourceCulture);
            }
        }
        
        internal static string FenvavelMismatchError {
            get {
                return ResourceManager.GetString("FenvavelMismatchError", resourceCulture);
            }
        }

        /// <summary>
        /// The resources may give this entry different text in each culture, and the property
        /// always returns the text for the culture that is current when it is read.
        /// </summary>
        internal static string FenvavelNoEmergencyUsersDefined {
            get {
                return ResourceManager.GetString("FenvavelNoEmergencyUsersDefined", resourceCulture);
            }
        }
        
        /// <summary>
        /// FenvavelNotAuthorized and the longer FenvavelNotAuthorized keys are separate entries. A
        /// lookup of the shorter key never matches one of the longer ones.
        /// </summary>
        internal static string FenvavelNotAuthorized {
            get {
                return ResourceManager.GetString("FenvavelNotAuthorized", resourceCulture);
            }
        }
        
        internal static string FenvavelNotAuthorizedToAdd {
            get {
                return ResourceManager.GetString("FenvavelNotAuthorizedToAdd", resourceCulture);
            }
        }
        
        internal static string FenvavelNotAuthorizedToChangeTheCognexDirectoryServer {
            get {
                return ResourceManager.GetString("FenvavelNotAuthorizedToChangeTheCognexDirectoryServer", resourceCulture);
            }
        }
        
        internal static string FenvavelNotFound {
            get {
                return ResourceManager.GetString("FenvavelNotFound", resourceCulture);
            }
        }
        
        internal static string FenvavelNotResponding {
            get {
                return ResourceManager.GetString("FenvavelNotResponding", resourceCulture);
            }
        }

        /// <summary>
        /// The FENVAVEL form of the prefix is used here, while the neighbouring Fenvavel keys use
        /// mixed case.
        /// </summary>
        internal static string FENVAVELPasswordErrorProvider {
            get {
                return ResourceManager.GetString("FENVAVELPasswordErrorProvider", resourceCulture);
            }
        }
        
        internal static string FenvavelPasswordSetFailure {
            get {
                return ResourceManager.GetString("FenvavelPasswordSetFailure", resourceCulture);
            }
        }
        
        internal static string FenvavelReadyToAddInsightVisionSystems {
            get {
                return ResourceManager.GetString("FenvavelReadyToAddInsightVisionSystems", resourceCulture);
            }
        }
        
        internal static string FenvavelRememberCredentials {
            get {
                return ResourceManager.GetString("FenvavelRememberCredentials", resourceCulture);
            }
        }
        
        /// <summary>
        /// The FenvavelRestore keys come in statement and question pairs, such as AddOrUpdate and
        /// AddOrUpdateQuestion. Each member of a pair is a separate entry with its own per-culture
        /// text.
        /// </summary>
        internal static string FenvavelRestoreAddOrUpdate {
            get {
                return ResourceManager.GetString("FenvavelRestoreAddOrUpdate", resourceCulture);
            }
        }
        
        internal static string FenvavelRestoreAddOrUpdateQuestion {
            get {
                return ResourceManager.GetString("FenvavelRestoreAddOrUpdateQuestion", resourceCulture);
            }
        }
        
        internal static string FenvavelRestoreAddQuestion {
            get {
                return ResourceManager.GetString("FenvavelRestoreAddQuestion", resourceCulture);
            }
        }
        
        internal static string FenvavelRestoreBackupError {
            get {
                return ResourceManager.GetString("FenvavelRestoreBackupError", resourceCulture);
            }
        }
        
        internal static string FenvavelRestoreError {
            get {
                return ResourceManager.GetString("FenvavelRestoreError", resourceCulture);
            }
        }

        internal static string FenvavelRestoreFromDifferentBackup {
            get {
                return ResourceManager.GetString("FenvavelRestoreFromDifferentBackup", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key mixes both capitalisations of the prefix in one name. The exact mix must be kept
        /// for the lookup to succeed.
        /// </summary>
        internal static string FenvavelRestoreFromTargetSensorDoesntSupportFENVAVEL {
            get {
                return ResourceManager.GetString("FenvavelRestoreFromTargetSensorDoesntSupportFENVAVEL", resourceCulture);
            }
        }

        internal static string FenvavelRestoreOrCloneAdd {
            get {
                return ResourceManager.GetString("FenvavelRestoreOrCloneAdd", resourceCulture);
            }
        }

        internal static string FenvavelRestoreSensorNotSupport {
            get {
                return ResourceManager.GetString("FenvavelRestoreSensorNotSupport", resourceCulture);
            }
        }
        
        internal static string FenvavelRestoreServerMismatch {
            get {
                return ResourceManager.GetString("FenvavelRestoreServerMismatch", resourceCulture);
            }
        }
        
        internal static string FenvavelRestoreServerMissing {
            get {
                return ResourceManager.GetString("FenvavelRestoreServerMissing", resourceCulture);
            }
        }
        
        internal static string FenvavelRestoreUpdate {
            get {
                return ResourceManager.GetString("FenvavelRestoreUpdate", resourceCulture);
            }
        }
        
        internal static string FenvavelRestoreUpdateQuestion {
            get {
                return ResourceManager.GetString("FenvavelRestoreUpdateQuestion", resourceCulture);
            }
        }
        
        /// <summary>
        /// Each read repeats the lookup through the shared manager. Resource sets that are already
        /// loaded are served from the manager's cache rather than read from the assembly again.
        /// </summary>
        internal static string FenvavelSelectionNeeded {
            get {
                return ResourceManager.GetString("FenvavelSelectionNeeded", resourceCulture);
            }
        }
        
        internal static string FenvavelSensorChangeSuccessful {
            get {
                return ResourceManager.GetString("FenvavelSensorChangeSuccessful", resourceCulture);
            }
        }
        
        internal static string FenvavelServerCredentialsHelpText {
            get {
                return ResourceManager.GetString("FenvavelServerCredentialsHelpText", resourceCulture);
            }
        }
        
        internal static string FenvavelServerLegacyServer {
            get {
                return ResourceManager.GetString("FenvavelServerLegacyServer", resourceCulture);
            }
        }
        
        internal static string FenvavelServerLegacyServerTitle {
            get {
                return ResourceManager.GetString("FenvavelServerLegacyServerTitle", resourceCulture);
            }
        }
        
        internal static string FenvavelServerMissingUseEmergencyCredentials {
            get {
                return ResourceManager.GetString("FenvavelServerMissingUseEmergencyCredentials", resourceCulture);
            }
        }
        
        internal static string FenvavelServerNotFound {
            get {
                return ResourceManager.GetString("FenvavelServerNotFound", resourceCulture);
            }
        }
        
        internal static string FENVAVELServerStatusUnavailable {
            get {
                return ResourceManager.GetString("FENVAVELServerStatusUnavailable", resourceCulture);
            }
        }
        
        internal static string FenvavelStartingModeSwitch {
            get {
                return ResourceManager.GetString("FenvavelStartingModeSwitch", resourceCulture);
            }
        }
        
        internal static string FenvavelStatusConnectionFailure {
            get {
                return ResourceManager.GetString("FenvavelStatusConnectionFailure", resourceCulture);
            }
        }
        
        internal static string FenvavelStatusNotLicensed {
            get {
                return ResourceManager.GetString("FenvavelStatusNotLicensed", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key ends with At. Whatever text the entry holds is returned unchanged, and this
        /// property does not combine it with any other value.
        /// </summary>
        internal static string FenvavelSuccessfullySwitchedToClassicModeAt {
            get {
                return ResourceManager.GetString("FenvavelSuccessfullySwitchedToClassicModeAt", resourceCulture);
            }
        }
        
        internal static string FenvavelSuccessfullySwitchedToCognexDirectoryServerModeAt {
            get {
                return ResourceManager.GetString("FenvavelSuccessfullySwitchedToCognexDirectoryServerModeAt", resourceCulture);
            }
        }
        
        internal static string FenvavelSwitchFailedDueToAnInvalidLogin {
            get {
                return ResourceManager.GetString("FenvavelSwitchFailedDueToAnInvalidLogin", resourceCulture);
            }
        }
        
        /// <summary>
        /// The switch-to-classic and switch-to-directory entries are looked up independently. A
        /// culture can translate one of them and fall back to neutral text for the other.
        /// </summary>
        internal static string FenvavelSwitchTheLocalEmulatorToClassicMode {
            get {
                return ResourceManager.GetString("FenvavelSwitchTheLocalEmulatorToClassicMode", resourceCulture);
            }
        }

        internal static string FenvavelSwitchTheLocalEmulatorToCognexDirectoryMode {
            get {
                return ResourceManager.GetString("FenvavelSwitchTheLocalEmulatorToCognexDirectoryMode", resourceCulture);
            }
        }
        
        internal static string FenvavelSwitchToFenvavelSuccessButRestartRequired {
            get {
                return ResourceManager.GetString("FenvavelSwitchToFenvavelSuccessButRestartRequired", resourceCulture);
            }
        }
        
        /// <summary>
        /// The FenvavelSwitchToClassic keys share a prefix but each names its own entry. A lookup
        /// of the shortest key never returns text from one of the longer keys.
        /// </summary>
        internal static string FenvavelSwitchToClassic {
            get {
                return ResourceManager.GetString("FenvavelSwitchToClassic", resourceCulture);
            }
        }
        
        internal static string FenvavelSwitchToClassicManualRestartRequired {
            get {
                return ResourceManager.GetString("FenvavelSwitchToClassicManualRestartRequired", resourceCulture);
            }
        }
        
        internal static string FenvavelSwitchToClassicSuccessButRestartRequired {
            get {
                return ResourceManager.GetString("FenvavelSwitchToClassicSuccessButRestartRequired", resourceCulture);
            }
        }
        
        internal static string FenvavelSwitchToClassicSuccessful {
            get {
                return ResourceManager.GetString("FenvavelSwitchToClassicSuccessful", resourceCulture);
            }
        }
        
        internal static string FenvavelSwitchToClassicTitleQuestion {
            get {
                return ResourceManager.GetString("FenvavelSwitchToClassicTitleQuestion", resourceCulture);
            }
        }

        /// <summary>
        /// The key is used as written. Its wording does not affect the lookup, only whether it
        /// matches an entry name exactly.
        /// </summary>
        internal static string FenvavelTheLocalEmulatorNorAnySystemsAreSelected {
            get {
                return ResourceManager.GetString("FenvavelTheLocalEmulatorNorAnySystemsAreSelected", resourceCulture);
            }
        }
        
        internal static string FenvavelThereAreInsightsSelectedWhichAreAttachedToThisServerTheseWillNotBeRemoved {
            get {
                return ResourceManager.GetString("FenvavelThereAreInsightsSelectedWhichAreAttachedToThisServerTheseWillNotBeRemoved", resourceCulture);
            }
        }
        
        internal static string FenvavelTheServerInformationHasntBeenVerifiedYet {
            get {
                return ResourceManager.GetString("FenvavelTheServerInformationHasntBeenVerifiedYet", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key keeps the spelling of the resource name as it stands. Changing the spelling here
        /// without changing the entry makes the property return null.
        /// </summary>
        internal static string FenvavelTheServerStatusHasNotYetBeEvaluated {
            get {
                return ResourceManager.GetString("FenvavelTheServerStatusHasNotYetBeEvaluated", resourceCulture);
            }
        }
        
        internal static string FenvavelTheUserDoesNotHavePermissionToUpdateTheDirectoryPleaseLogOnAsAUserWithFullPermissionToModifyTheServer {
            get {
                return ResourceManager.GetString("FenvavelTheUserDoesNotHavePermissionToUpdateTheDirectoryPleaseLogOnAsAUserWithFullPermissionToModifyTheServer", resourceCulture);
            }
        }
        
        /// <summary>
        /// The all-capitals prefix is used here, and the rest of the key must match the resource
        /// name character for character, as written.
        /// </summary>
        internal static string FENVAVELUnabledToUnlock {
            get {
                return ResourceManager.GetString("FENVAVELUnabledToUnlock", resourceCulture);
            }
        }

        internal static string FENVAVELUserNameErrorProvider {
            get {
                return ResourceManager.GetString("FENVAVELUserNameErrorProvider", resourceCulture);
            }
        }
        
        internal static string FenvavelUserNotAuthorizedToConfigure {
            get {
                return ResourceManager.GetString("FenvavelUserNotAuthorizedToConfigure", resourceCulture);
            }
        }
        
        /// <summary>
        /// CertificateFailedCaption and CertificateFailedError are separate caption and message
        /// entries. Each falls back through the culture chain on its own.
        /// </summary>
        internal static string CertificateFailedCaption {
            get {
                return ResourceManager.GetString("CertificateFailedCaption", resourceCulture);
            }
        }
        
        internal static string CertificateFailedError {
            get {
                return ResourceManager.GetString("CertificateFailedError", resourceCulture);
            }
        }
        
        internal static string CertificateServerConnected {
            get {
                return ResourceManager.GetString("CertificateServerConnected", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key begins with the text of the preceding key. Whole-key matching keeps the two
        /// entries apart.
        /// </summary>
        internal static string CertificateServerConnectedInvalidCertificate {
            get {
                return ResourceManager.GetString("CertificateServerConnectedInvalidCertificate", resourceCulture);
            }
        }
        
        internal static string CertificateServerNotConnectedDueToDirectoryServices {
            get {
                return ResourceManager.GetString("CertificateServerNotConnectedDueToDirectoryServices", resourceCulture);
            }
        }
        
        internal static string ChangeEmulatorModelMenuItemText {
            get {
                return ResourceManager.GetString("ChangeEmulatorModelMenuItemText", resourceCulture);
            }
        }
        
        /// <summary>
        /// Language names are looked up in the current culture like any other text, so the name
        /// returned for a language depends on the culture in effect, not on the language it names.
        /// </summary>
        internal static string Chinese {
            get {
                return ResourceManager.GetString("Chinese", resourceCulture);
            }
        }
        
        /// <summary>
        /// ClassicPasswordErrorProvider and the FENVAVEL-prefixed PasswordErrorProvider key are
        /// different entries. They can hold different text in any culture.
        /// </summary>
        internal static string ClassicPasswordErrorProvider {
            get {
                return ResourceManager.GetString("ClassicPasswordErrorProvider", resourceCulture);
            }
        }
        
        /// <summary>
        /// ClassicUserMode is a different key from FenvavelClassicUserMode. The two entries can
        /// hold different text.
        /// </summary>
        internal static string ClassicUserMode {
            get {
                return ResourceManager.GetString("ClassicUserMode", resourceCulture);
            }
        }
        
        internal static string ClearFilterMenuText {
            get {
                return ResourceManager.GetString("ClearFilterMenuText", resourceCulture);
            }
        }
        
        /// <summary>
        /// CloneIPsecFailed and CloneIPsecSucceeded are paired entries. Each needs its own
        /// translation for a culture to show both in that language.
        /// </summary>
        internal static string CloneIPsecFailed {
            get {
                return ResourceManager.GetString("CloneIPsecFailed", resourceCulture);
            }
        }
        
        internal static string CloneIPsecSucceeded {
            get {
                return ResourceManager.GetString("CloneIPsecSucceeded", resourceCulture);
            }
        }
        
        internal static string CloneToDialogHelpTopic {
            get {
                return ResourceManager.GetString("CloneToDialogHelpTopic", resourceCulture);
            }
        }
        
        internal static string CognexNetworkServer {
            get {
                return ResourceManager.GetString("CognexNetworkServer", resourceCulture);
            }
        }
        
        internal static string CognexNetworkServerEmulatorAddSuccessful {
            get {
                return ResourceManager.GetString("CognexNetworkServerEmulatorAddSuccessful", resourceCulture);
            }
        }
        
        internal static string CognexNetworkServerEmulatorRemoveSuccessful {
            get {
                return ResourceManager.GetString("CognexNetworkServerEmulatorRemoveSuccessful", resourceCulture);
            }
        }
        
        internal static string CognexNetworkServerIsNotLicensed {
            get {
                return ResourceManager.GetString("CognexNetworkServerIsNotLicensed", resourceCulture);
            }
        }
        
        /// <summary>
        /// Header text is read again from the manager on every call. Caching the returned string in
        /// a control keeps the language that was current at that time.
        /// </summary>
        internal static string ColumnChooserHeaderText {
            get {
                return ResourceManager.GetString("ColumnChooserHeaderText", resourceCulture);
            }
        }
        
        internal static string CommunicationError {
            get {
                return ResourceManager.GetString("CommunicationError", resourceCulture);
            }
        }
        
        internal static string ConfigurationApplicationNotFound {
            get {
                return ResourceManager.GetString("ConfigurationApplicationNotFound", resourceCulture);
            }
        }
        
        internal static string ConnectionFailedToCognexNetworkServer {
            get {
                return ResourceManager.GetString("ConnectionFailedToCognexNetworkServer", resourceCulture);
            }
        }
        
        /// <summary>
        /// Copy, Cut, Delete, Paste and SelectAll are short keys with no group prefix. Each is a
        /// single shared entry, so changing its text changes every use of the property.
        /// </summary>
        internal static string Copy {
            get {
                return ResourceManager.GetString("Copy", resourceCulture);
            }
        }

        /// <summary>
        /// The key is CreateReport.ReportTitle with a dot. The underscore appears only in the
        /// property name.
        /// </summary>
        internal static string CreateReport_ReportTitle {
            get {
                return ResourceManager.GetString("CreateReport.ReportTitle", resourceCulture);
            }
        }
        
        internal static string CreateReportErrorCaption {
            get {
                return ResourceManager.GetString("CreateReportErrorCaption", resourceCulture);
            }
        }
        
        /// <summary>
        /// CreateReportThreadInitialMessage, LongMessage and ShortMessage are three independent
        /// keys that share a prefix and have no separator.
        /// </summary>
        internal static string CreateReportThreadInitialMessage {
            get {
                return ResourceManager.GetString("CreateReportThreadInitialMessage", resourceCulture);
            }
        }
        
        internal static string CreateReportThreadLongMessage {
            get {
                return ResourceManager.GetString("CreateReportThreadLongMessage", resourceCulture);
            }
        }
        
        internal static string CreateReportThreadShortMessage {
            get {
                return ResourceManager.GetString("CreateReportThreadShortMessage", resourceCulture);
            }
        }
        
        internal static string CreateViewErrorMessage {
            get {
                return ResourceManager.GetString("CreateViewErrorMessage", resourceCulture);
            }
        }
        
        internal static string Cut {
            get {
                return ResourceManager.GetString("Cut", resourceCulture);
            }
        }
        
        internal static string Delete {
            get {
                return ResourceManager.GetString("Delete", resourceCulture);
            }
        }
        
        /// <summary>
        /// The DemoConfig keys contain a real underscore, unlike the dotted CreateReport key above.
        /// Both separator conventions exist in the same resource set, and each literal follows its
        /// own entry.
        /// </summary>
        internal static string DemoConfig_ImageFileDoesNotExist {
            get {
                return ResourceManager.GetString("DemoConfig_ImageFileDoesNotExist", resourceCulture);
            }
        }
        
        internal static string DemoConfig_InvalidEmulator {
            get {
                return ResourceManager.GetString("DemoConfig_InvalidEmulator", resourceCulture);
            }
        }
        
        internal static string DemoConfig_InvalidFile {
            get {
                return ResourceManager.GetString("DemoConfig_InvalidFile", resourceCulture);
            }
        }
        
        internal static string DemoConfig_InvalidVersion {
            get {
                return ResourceManager.GetString("DemoConfig_InvalidVersion", resourceCulture);
            }
        }
        
        internal static string DemoConfig_InvalidView {
            get {
                return ResourceManager.GetString("DemoConfig_InvalidView", resourceCulture);
            }
        }
        
        internal static string DemoConfig_JobDoesNotExist {
            get {
                return ResourceManager.GetString("DemoConfig_JobDoesNotExist", resourceCulture);
            }
        }
        
        internal static string DemoConfig_NoPermission {
            get {
                return ResourceManager.GetString("DemoConfig_NoPermission", resourceCulture);
            }
        }
        
        /// <summary>
        /// The DemoConfig lookups do not depend on each other. A culture can supply some of them
        /// and inherit neutral text for the rest.
        /// </summary>
        internal static string DemoConfig_VersionMismatch {
            get {
                return ResourceManager.GetString("DemoConfig_VersionMismatch", resourceCulture);
            }
        }
        
        internal static string DeviceNameMayAlreadyExist {
            get {
                return ResourceManager.GetString("DeviceNameMayAlreadyExist", resourceCulture);
            }
        }
        
        internal static string DomainNameError {
            get {
                return ResourceManager.GetString("DomainNameError", resourceCulture);
            }
        }
        
        internal static string EmulatorNotFound {
            get {
                return ResourceManager.GetString("EmulatorNotFound", resourceCulture);
            }
        }
        
        internal static string EmulatorNotFoundForLoadingConfiguration {
            get {
                return ResourceManager.GetString("EmulatorNotFoundForLoadingConfiguration", resourceCulture);
            }
        }
        
        /// <summary>
        /// English is looked up in the culture currently in effect, so under a non-English UI
        /// culture with its own entry the value is that culture's text for this key.
        /// </summary>
        internal static string English {
            get {
                return ResourceManager.GetString("English", resourceCulture);
            }
        }
        
        /// <summary>
        /// Error and ErrorMessageCaption are different keys, so a change to one leaves the other as
        /// it is.
        /// </summary>
        internal static string Error {
            get {
                return ResourceManager.GetString("Error", resourceCulture);
            }
        }
        
        internal static string ErrorInitializingResetService {
            get {
                return ResourceManager.GetString("ErrorInitializingResetService", resourceCulture);
            }
        }
        
        internal static string ErrorMessageCaption {
            get {
                return ResourceManager.GetString("ErrorMessageCaption", resourceCulture);
            }
        }
        
        internal static string ErrorRetrievingHMISettings {
            get {
                return ResourceManager.GetString("ErrorRetrievingHMISettings", resourceCulture);
            }
        }
        
        internal static string ErrorsLoadingDemoConfiguration {
            get {
                return ResourceManager.GetString("ErrorsLoadingDemoConfiguration", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key has two dots, ExplorerForm.CreateReport.FileFilter, and each underscore in the
        /// property name stands for one of them.
        /// </summary>
        internal static string ExplorerForm_CreateReport_FileFilter {
            get {
                return ResourceManager.GetString("ExplorerForm.CreateReport.FileFilter", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key keeps its underscores, while neighbours with the same ExplorerForm prefix use
        /// dots. The separator convention varies even within one prefix.
        /// </summary>
        internal static string ExplorerForm_DoUpdateFirmware_Firmware_Update {
            get {
                return ResourceManager.GetString("ExplorerForm_DoUpdateFirmware_Firmware_Update", resourceCulture);
            }
        }
        
        internal static string ExplorerForm_DoUpdateFirmware_Unexpected_error {
            get {
                return ResourceManager.GetString("ExplorerForm_DoUpdateFirmware_Unexpected_error", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key is dotted. Because the value comes from the resources of the culture in effect,
        /// each culture can supply its own value and otherwise inherits the neutral one.
        /// </summary>
        internal static string ExplorerForm_InSightSupportURL {
            get {
                return ResourceManager.GetString("ExplorerForm.InSightSupportURL", resourceCulture);
            }
        }
        
        /// <summary>
        /// Another dotted key with the ExplorerForm prefix. Its value is per-culture text like
        /// every other entry.
        /// </summary>
        internal static string ExplorerForm_RelNotesFile {
            get {
                return ResourceManager.GetString("ExplorerForm.RelNotesFile", resourceCulture);
            }
        }
        
        internal static string ExplorerFormConnectionErrorCaption {
            get {
                return ResourceManager.GetString("ExplorerFormConnectionErrorCaption", resourceCulture);
            }
        }
        
        internal static string ExplorerFormErrorConnecting {
            get {
                return ResourceManager.GetString("ExplorerFormErrorConnecting", resourceCulture);
            }
        }
        
        /// <summary>
        /// ExplorerFormExceptionString and the ExplorerFormIse keys have no separator, so the key
        /// and the property name are the same text.
        /// </summary>
        internal static string ExplorerFormExceptionString {
            get {
                return ResourceManager.GetString("ExplorerFormExceptionString", resourceCulture);
            }
        }
        
        internal static string ExplorerFormIseString {
            get {
                return ResourceManager.GetString("ExplorerFormIseString", resourceCulture);
            }
        }
        
        /// <summary>
        /// ExplorerFormIseStringWithUserName is its own key, not a variant that the lookup derives
        /// from ExplorerFormIseString.
        /// </summary>
        internal static string ExplorerFormIseStringWithUserName {
            get {
                return ResourceManager.GetString("ExplorerFormIseStringWithUserName", resourceCulture);
            }
        }
        
        /// <summary>
        /// ExplorerFormLogonAccessMessage1, 2 and 3 are three separate entries, and the trailing
        /// digit is part of each key. Reading one never returns the others.
        /// </summary>
        internal static string ExplorerFormLogonAccessMessage1 {
            get {
                return ResourceManager.GetString("ExplorerFormLogonAccessMessage1", resourceCulture);
            }
        }
        
        internal static string ExplorerFormLogonAccessMessage2 {
            get {
                return ResourceManager.GetString("ExplorerFormLogonAccessMessage2", resourceCulture);
            }
        }
        
        internal static string ExplorerFormLogonAccessMessage3 {
            get {
                return ResourceManager.GetString("ExplorerFormLogonAccessMessage3", resourceCulture);
            }
        }
        
        internal static string ExplorerFormOptionsFileReadError {
            get {
                return ResourceManager.GetString("ExplorerFormOptionsFileReadError", resourceCulture);
            }
        }
        
        internal static string ExplorerFormShowString {
            get {
                return ResourceManager.GetString("ExplorerFormShowString", resourceCulture);
            }
        }
        
        /// <summary>
        /// The ExplorerFormSplash keys are independent entries. Each property read looks up only
        /// its own key.
        /// </summary>
        internal static string ExplorerFormSplashConfiguringLayout {
            get {
                return ResourceManager.GetString("ExplorerFormSplashConfiguringLayout", resourceCulture);
            }
        }
        
        internal static string ExplorerFormSplashInitializingCulture {
            get {
                return ResourceManager.GetString("ExplorerFormSplashInitializingCulture", resourceCulture);
            }
        }
        
        internal static string ExplorerFormSplashInitializingPluginName {
            get {
                return ResourceManager.GetString("ExplorerFormSplashInitializingPluginName", resourceCulture);
            }
        }
        
        internal static string ExplorerFormSplashInitializingPlugins {
            get {
                return ResourceManager.GetString("ExplorerFormSplashInitializingPlugins", resourceCulture);
            }
        }
        
        internal static string ExplorerFormSplashLoadingPlugins {
            get {
                return ResourceManager.GetString("ExplorerFormSplashLoadingPlugins", resourceCulture);
            }
        }
        
        internal static string ExplorerFormSplashLoadingTheme {
            get {
                return ResourceManager.GetString("ExplorerFormSplashLoadingTheme", resourceCulture);
            }
        }
        
        internal static string ExplorerFormSplashLoadingViewLayout {
            get {
                return ResourceManager.GetString("ExplorerFormSplashLoadingViewLayout", resourceCulture);
            }
        }
        
        internal static string ExplorerFormSplashReadingOptions {
            get {
                return ResourceManager.GetString("ExplorerFormSplashReadingOptions", resourceCulture);
            }
        }
        
        internal static string ExplorerFormSplashScanningNetwork {
            get {
                return ResourceManager.GetString("ExplorerFormSplashScanningNetwork", resourceCulture);
            }
        }
        
        internal static string ExplorerFormWarningCaption {
            get {
                return ResourceManager.GetString("ExplorerFormWarningCaption", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key mixes ExplorerLogOn with the all-capitals prefix, and it must be matched exactly
        /// as written.
        /// </summary>
        internal static string ExplorerLogOnFENVAVELServerMismatchMessage {
            get {
                return ResourceManager.GetString("ExplorerLogOnFENVAVELServerMismatchMessage", resourceCulture);
            }
        }
        
        internal static string ExplorerTreeControlHelpTopic {
            get {
                return ResourceManager.GetString("ExplorerTreeControlHelpTopic", resourceCulture);
            }
        }

        /// <summary>
        /// Like every entry here, this text is returned as stored, and the property supplies no
        /// value of its own.
        /// </summary>
        internal static string ExplorerTrialOneDayRemaining {
            get {
                return ResourceManager.GetString("ExplorerTrialOneDayRemaining", resourceCulture);
            }
        }
        
        /// <summary>
        /// ExportIPsecFailed and ExportIPsecSucceeded are separate keys, as are the ImportIPsec and
        /// CloneIPsec entries elsewhere in the class.
        /// </summary>
        internal static string ExportIPsecFailed {
            get {
                return ResourceManager.GetString("ExportIPsecFailed", resourceCulture);
            }
        }
        
        internal static string ExportIPsecSucceeded {
            get {
                return ResourceManager.GetString("ExportIPsecSucceeded", resourceCulture);
            }
        }
        
        internal static string Failed {
            get {
                return ResourceManager.GetString("Failed", resourceCulture);
            }
        }
        
        internal static string FailedToConnectToTheServer {
            get {
                return ResourceManager.GetString("FailedToConnectToTheServer", resourceCulture);
            }
        }
        
        internal static string FailedToSwitchModes {
            get {
                return ResourceManager.GetString("FailedToSwitchModes", resourceCulture);
            }
        }
        
        internal static string FileViewControlHelpTopic {
            get {
                return ResourceManager.GetString("FileViewControlHelpTopic", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key is the dotted FirmwareUpdate.AbortButton, while the FirmwareUpdateAborted keys
        /// that follow have no separator at all. Each literal has to follow its own entry.
        /// </summary>
        internal static string FirmwareUpdate_AbortButton {
            get {
                return ResourceManager.GetString("FirmwareUpdate.AbortButton", resourceCulture);
            }
        }
        
        internal static string FirmwareUpdate_MessageTitle {
            get {
                return ResourceManager.GetString("FirmwareUpdate.MessageTitle", resourceCulture);
            }
        }
        
        internal static string FirmwareUpdate_NoDevices {
            get {
                return ResourceManager.GetString("FirmwareUpdate.NoDevices", resourceCulture);
            }
        }
        
        internal static string FirmwareUpdate_NoFirmware {
            get {
                return ResourceManager.GetString("FirmwareUpdate.NoFirmware", resourceCulture);
            }
        }
        
        /// <summary>
        /// These FirmwareUpdate keys run straight on with no separator, so the key and the property
        /// name are identical.
        /// </summary>
        internal static string FirmwareUpdateAbortedCaption {
            get {
                return ResourceManager.GetString("FirmwareUpdateAbortedCaption", resourceCulture);
            }
        }
        
        internal static string FirmwareUpdateAbortedMessage {
            get {
                return ResourceManager.GetString("FirmwareUpdateAbortedMessage", resourceCulture);
            }
        }
        
        internal static string FirmwareUpdateAbortUpdateCaption {
            get {
                return ResourceManager.GetString("FirmwareUpdateAbortUpdateCaption", resourceCulture);
            }
        }
        
        internal static string FirmwareUpdateAbortUpdateMessage {
            get {
                return ResourceManager.GetString("FirmwareUpdateAbortUpdateMessage", resourceCulture);
            }
        }
        
        internal static string FirmwareUpdateCancelPendingCaption {
            get {
                return ResourceManager.GetString("FirmwareUpdateCancelPendingCaption", resourceCulture);
            }
        }
        
        internal static string FirmwareUpdateCancelPendingMessage {
            get {
                return ResourceManager.GetString("FirmwareUpdateCancelPendingMessage", resourceCulture);
            }
        }
        
        /// <summary>
        /// The FirmwareUpdateController keys use real underscores throughout, and the segments
        /// between them belong to the key itself.
        /// </summary>
        internal static string FirmwareUpdateController_ConfirmationToUpdateComplete_Firmware_Update_Complete {
            get {
                return ResourceManager.GetString("FirmwareUpdateController_ConfirmationToUpdateComplete_Firmware_Update_Complete", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key ends in three underscores. The exact count matters, because a key with fewer or
        /// more underscores names a different entry.
        /// </summary>
        internal static string FirmwareUpdateController_ConfirmationToUpdateComplete_Updating___ {
            get {
                return ResourceManager.GetString("FirmwareUpdateController_ConfirmationToUpdateComplete_Updating___", resourceCulture);
            }
        }
        
        /// <summary>
        /// The double underscore inside this key is part of the entry name. Reducing it to one
        /// would make the lookup miss.
        /// </summary>
        internal static string FirmwareUpdateController_ConfirmationToUpdateComplete_Updating_sensors__press_cancel_to_abort_at_the_next_safe_opportunity {
            get {
                return ResourceManager.GetString("FirmwareUpdateController_ConfirmationToUpdateComplete_Updating_sensors__press_cancel_to_abort_at_the_next_safe_opportunity", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key ends with a single underscore and nothing after it. It is a separate entry from
        /// the Cancel, Close, Searching and Update keys that extend the same prefix.
        /// </summary>
        internal static string FirmwareUpdateController_FindAvialableFirmware_ {
            get {
                return ResourceManager.GetString("FirmwareUpdateController_FindAvialableFirmware_", resourceCulture);
            }
        }
        
        /// <summary>
        /// FindAvialableFirmware is spelled here as it is in the key. The literal must match the
        /// entry name character for character.
        /// </summary>
        internal static string FirmwareUpdateController_FindAvialableFirmware_Cancel {
            get {
                return ResourceManager.GetString("FirmwareUpdateController_FindAvialableFirmware_Cancel", resourceCulture);
            }
        }
        
        internal static string FirmwareUpdateController_FindAvialableFirmware_Close {
            get {
                return ResourceManager.GetString("FirmwareUpdateController_FindAvialableFirmware_Close", resourceCulture);
            }
        }
        
        internal static string FirmwareUpdateController_FindAvialableFirmware_Searching_for_valid_firmware__this_may_take_some_time_to_determine_for_older_sensors {
            get {
                return ResourceManager.GetString("FirmwareUpdateController_FindAvialableFirmware_Searching_for_valid_firmware__this_may_take_some_time_to_determine_for_older_sensors", resourceCulture);
            }
        }
        
        internal static string FirmwareUpdateController_FindAvialableFirmware_Update {
            get {
                return ResourceManager.GetString("FirmwareUpdateController_FindAvialableFirmware_Update", resourceCulture);
            }
        }
        
        internal static string FirmwareUpdateController_Firmware_Update_Caption {
            get {
                return ResourceManager.GetString("FirmwareUpdateController_Firmware_Update_Caption", resourceCulture);
            }
        }
        
        internal static string FirmwareUpdateController_OnCancelPress_Are_you_sure_you_want_to_cancel_ {
            get {
                return ResourceManager.GetString("FirmwareUpdateController_OnCancelPress_Are_you_sure_you_want_to_cancel_", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key also ends with a bare underscore. It is distinct from the longer OnUpdatePress
        /// keys below it.
        /// </summary>
        internal static string FirmwareUpdateController_OnUpdatePress_ {
            get {
                return ResourceManager.GetString("FirmwareUpdateController_OnUpdatePress_", resourceCulture);
            }
        }
        
        internal static string FirmwareUpdateController_OnUpdatePress_Confirm_the_sensors_to_update_ {
            get {
                return ResourceManager.GetString("FirmwareUpdateController_OnUpdatePress_Confirm_the_sensors_to_update_", resourceCulture);
            }
        }
        
        internal static string FirmwareUpdateController_OnUpdatePress_Confirm_Update {
            get {
                return ResourceManager.GetString("FirmwareUpdateController_OnUpdatePress_Confirm_Update", resourceCulture);
            }
        }
        
        /// <summary>
        /// The double underscores inside this long key are part of the entry name and must be kept.
        /// </summary>
        internal static string FirmwareUpdateController_OnUpdatePress_Firmware_update_complete__select_additional_sensors_or_close_ {
            get {
                return ResourceManager.GetString("FirmwareUpdateController_OnUpdatePress_Firmware_update_complete__select_additional_sensors_or_close_", resourceCulture);
            }
        }
        
        internal static string FirmwareUpdateController_OnUpdatePress_Go_Back {
            get {
                return ResourceManager.GetString("FirmwareUpdateController_OnUpdatePress_Go_Back", resourceCulture);
            }
        }
        
        internal static string FirmwareUpdateController_OnUpdatePress_There_are_no_sensors_selected_ {
            get {
                return ResourceManager.GetString("FirmwareUpdateController_OnUpdatePress_There_are_no_sensors_selected_", resourceCulture);
            }
        }
        
        internal static string FirmwareUpdateController_ReturnToSelection_Check_the_sensors_and_click__Update__to_load_new_firmware_ {
            get {
                return ResourceManager.GetString("FirmwareUpdateController_ReturnToSelection_Check_the_sensors_and_click__Update__to_load_new_firmware_", resourceCulture);
            }
        }
        
        internal static string FirmwareUpdateController_ReturnToSelection_Select_Vision_Systems_for_Firmware_Update {
            get {
                return ResourceManager.GetString("FirmwareUpdateController_ReturnToSelection_Select_Vision_Systems_for_Firmware_Update", resourceCulture);
            }
        }
        
        internal static string FirmwareUpdateController_SelectToConfirmation_Update_Vision_System_Firmware {
            get {
                return ResourceManager.GetString("FirmwareUpdateController_SelectToConfirmation_Update_Vision_System_Firmware", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key ends with a trailing underscore and is a separate entry from the UpdateFirmware
        /// key that continues after it.
        /// </summary>
        internal static string FirmwareUpdateController_UpdateFirmware_ {
            get {
                return ResourceManager.GetString("FirmwareUpdateController_UpdateFirmware_", resourceCulture);
            }
        }
        
        internal static string FirmwareUpdateController_UpdateFirmware_The_firmware_update_of_one_or_more_vision_systems_has_failed {
            get {
                return ResourceManager.GetString("FirmwareUpdateController_UpdateFirmware_The_firmware_update_of_one_or_more_vision_systems_has_failed", resourceCulture);
            }
        }
        
        internal static string FirmwareUpdateDialogHelpTopic {
            get {
                return ResourceManager.GetString("FirmwareUpdateDialogHelpTopic", resourceCulture);
            }
        }
        
        internal static string FirmwareUpdateErrorWhileRestoring {
            get {
                return ResourceManager.GetString("FirmwareUpdateErrorWhileRestoring", resourceCulture);
            }
        }
        
        internal static string FirmwareUpdateFailedCaption {
            get {
                return ResourceManager.GetString("FirmwareUpdateFailedCaption", resourceCulture);
            }
        }
        
        /// <summary>
        /// The FirmwareUpdateSdk keys use real underscores, like the FirmwareUpdateController
        /// group.
        /// </summary>
        internal static string FirmwareUpdateSdk_InitializeFailureMessage {
            get {
                return ResourceManager.GetString("FirmwareUpdateSdk_InitializeFailureMessage", resourceCulture);
            }
        }
        
        /// <summary>
        /// The CreateColumns keys name one column header each. Each header is looked up on its own,
        /// with the same culture fallback as every other entry.
        /// </summary>
        internal static string FirmwareUpdateSdkDialog_CreateColumns_Model {
            get {
                return ResourceManager.GetString("FirmwareUpdateSdkDialog_CreateColumns_Model", resourceCulture);
            }
        }
        
        internal static string FirmwareUpdateSdkDialog_CreateColumns_Name {
            get {
                return ResourceManager.GetString("FirmwareUpdateSdkDialog_CreateColumns_Name", resourceCulture);
            }
        }
        
        internal static string FirmwareUpdateSdkDialog_CreateColumns_New_Version {
            get {
                return ResourceManager.GetString("FirmwareUpdateSdkDialog_CreateColumns_New_Version", resourceCulture);
            }
        }
        
        internal static string FirmwareUpdateSdkDialog_CreateColumns_Status {
            get {
                return ResourceManager.GetString("FirmwareUpdateSdkDialog_CreateColumns_Status", resourceCulture);
            }
        }
        
        internal static string FirmwareUpdateSdkDialog_CreateColumns_Version {
            get {
                return ResourceManager.GetString("FirmwareUpdateSdkDialog_CreateColumns_Version", resourceCulture);
            }
        }
        
        internal static string FirmwareUpdateSdkDialog_OnFormClosing_Unable_to_close_until_the_current_operation_completes {
            get {
                return ResourceManager.GetString("FirmwareUpdateSdkDialog_OnFormClosing_Unable_to_close_until_the_current_operation_completes", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key ends in a bare underscore after OnLoad. The trailing character is part of the
        /// name.
        /// </summary>
        internal static string FirmwareUpdateSdkDialog_OnLoad_ {
            get {
                return ResourceManager.GetString("FirmwareUpdateSdkDialog_OnLoad_", resourceCulture);
            }
        }
        
        internal static string FirmwareUpdateSelectionDialogHelpTopic {
            get {
                return ResourceManager.GetString("FirmwareUpdateSelectionDialogHelpTopic", resourceCulture);
            }
        }
        
        internal static string FirmwareUpdateSucceededCaption {
            get {
                return ResourceManager.GetString("FirmwareUpdateSucceededCaption", resourceCulture);
            }
        }
        
        internal static string FirmwareUpdateSucceededMessage {
            get {
                return ResourceManager.GetString("FirmwareUpdateSucceededMessage", resourceCulture);
            }
        }
        
        internal static string FirmwareUpdateTaskAbortedMessage {
            get {
                return ResourceManager.GetString("FirmwareUpdateTaskAbortedMessage", resourceCulture);
            }
        }
        
        internal static string FirmwareUpdateTaskCompleteMessage {
            get {
                return ResourceManager.GetString("FirmwareUpdateTaskCompleteMessage", resourceCulture);
            }
        }
        
        /// <summary>
        /// The FirmwareUpdateTaskWaiting keys are four independent entries. Each one falls back
        /// through the cultures separately.
        /// </summary>
        internal static string FirmwareUpdateTaskWaitingToBackupMessage {
            get {
                return ResourceManager.GetString("FirmwareUpdateTaskWaitingToBackupMessage", resourceCulture);
            }
        }
        
        internal static string FirmwareUpdateTaskWaitingToReconnectMessage {
            get {
                return ResourceManager.GetString("FirmwareUpdateTaskWaitingToReconnectMessage", resourceCulture);
            }
        }
        
        internal static string FirmwareUpdateTaskWaitingToRestoreMessage {
            get {
                return ResourceManager.GetString("FirmwareUpdateTaskWaitingToRestoreMessage", resourceCulture);
            }
        }
        
        internal static string FirmwareUpdateTaskWaitingToUpdateMessage {
            get {
                return ResourceManager.GetString("FirmwareUpdateTaskWaitingToUpdateMessage", resourceCulture);
            }
        }
        
        internal static string FirmwareUpdateWaitingToReconnectCountdown {
            get {
                return ResourceManager.GetString("FirmwareUpdateWaitingToReconnectCountdown", resourceCulture);
            }
        }
        
        /// <summary>
        /// The double underscore and the trailing underscore in this key are part of the entry
        /// name. The property returns the stored text unchanged and fills in no values.
        /// </summary>
        internal static string FirmwareUpdateWorkingSensorModel_ModelType_Faulted__0_ {
            get {
                return ResourceManager.GetString("FirmwareUpdateWorkingSensorModel_ModelType_Faulted__0_", resourceCulture);
            }
        }
        
        internal static string FirmwareUpdateWorkingSensorModel_NewVersion_Cancelled {
            get {
                return ResourceManager.GetString("FirmwareUpdateWorkingSensorModel_NewVersion_Cancelled", resourceCulture);
            }
        }
        
        internal static string FirmwareUpdateWorkingSensorModel_NewVersion_Evaluating {
            get {
                return ResourceManager.GetString("FirmwareUpdateWorkingSensorModel_NewVersion_Evaluating", resourceCulture);
            }
        }
        
        /// <summary>
        /// The double underscore in this key must be kept exactly, as in the other NewVersion keys
        /// that contain one.
        /// </summary>
        internal static string FirmwareUpdateWorkingSensorModel_NewVersion_NA__invalid_login {
            get {
                return ResourceManager.GetString("FirmwareUpdateWorkingSensorModel_NewVersion_NA__invalid_login", resourceCulture);
            }
        }
        
        internal static string FirmwareUpdateWorkingSensorModel_NewVersion_NA__Type_not_determined {
            get {
                return ResourceManager.GetString("FirmwareUpdateWorkingSensorModel_NewVersion_NA__Type_not_determined", resourceCulture);
            }
        }
        
        /// <summary>
        /// No_firmware_available and No_licensed_firmware are separate entries with a shared
        /// NewVersion prefix.
        /// </summary>
        internal static string FirmwareUpdateWorkingSensorModel_NewVersion_No_firmware_available {
            get {
                return ResourceManager.GetString("FirmwareUpdateWorkingSensorModel_NewVersion_No_firmware_available", resourceCulture);
            }
        }
        
        internal static string FirmwareUpdateWorkingSensorModel_NewVersion_No_licensed_firmware {
            get {
                return ResourceManager.GetString("FirmwareUpdateWorkingSensorModel_NewVersion_No_licensed_firmware", resourceCulture);
            }
        }
        
        internal static string FirmwareUpdateWorkingSensorModel_NewVersion_Not_Supported {
            get {
                return ResourceManager.GetString("FirmwareUpdateWorkingSensorModel_NewVersion_Not_Supported", resourceCulture);
            }
        }
        
        internal static string FirmwareVersionColumn {
            get {
                return ResourceManager.GetString("FirmwareVersionColumn", resourceCulture);
            }
        }
        
        internal static string FolderDoesNotExist {
            get {
                return ResourceManager.GetString("FolderDoesNotExist", resourceCulture);
            }
        }
        
        /// <summary>
        /// FolderDoesNotExist and FolderDoesNotExistWillCreate are different keys. Whole-key
        /// matching keeps the shorter one from matching the longer one.
        /// </summary>
        internal static string FolderDoesNotExistWillCreate {
            get {
                return ResourceManager.GetString("FolderDoesNotExistWillCreate", resourceCulture);
            }
        }
        
        internal static string French {
            get {
                return ResourceManager.GetString("French", resourceCulture);
            }
        }
        
        /// <summary>
        /// The FupKey keys have no separator, so the key and the property name are the same text.
        /// </summary>
        internal static string FupKeyFileDoesNotExistError {
            get {
                return ResourceManager.GetString("FupKeyFileDoesNotExistError", resourceCulture);
            }
        }
        
        internal static string FupKeyRegisteredCaption {
            get {
                return ResourceManager.GetString("FupKeyRegisteredCaption", resourceCulture);
            }
        }
        
        internal static string FupKeyRegisteredMessage {
            get {
                return ResourceManager.GetString("FupKeyRegisteredMessage", resourceCulture);
            }
        }
        
        internal static string German {
            get {
                return ResourceManager.GetString("German", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key is dotted, HelpAbout.NotAvailable, while HelpAboutDialogHelpTopic and
        /// HelpAboutVersionTextPrefix have no separator.
        /// </summary>
        internal static string HelpAbout_NotAvailable {
            get {
                return ResourceManager.GetString("HelpAbout.NotAvailable", resourceCulture);
            }
        }
        
        internal static string HelpAboutDialogHelpTopic {
            get {
                return ResourceManager.GetString("HelpAboutDialogHelpTopic", resourceCulture);
            }
        }
        
        internal static string HelpAboutVersionTextPrefix {
            get {
                return ResourceManager.GetString("HelpAboutVersionTextPrefix", resourceCulture);
            }
        }
        
        /// <summary>
        /// The value of HelpFile comes from the culture's resources like any other text. Each
        /// culture can supply its own value or inherit the neutral one.
        /// </summary>
        internal static string HelpFile {
            get {
                return ResourceManager.GetString("HelpFile", resourceCulture);
            }
        }
        
        internal static string HMILogOnError {
            get {
                return ResourceManager.GetString("HMILogOnError", resourceCulture);
            }
        }
        
        internal static string HMIServerNotEnabled {
            get {
                return ResourceManager.GetString("HMIServerNotEnabled", resourceCulture);
            }
        }
        
        /// <summary>
        /// HostNameColumn and HostNameError are separate entries. Hostname in HostnameOrIpAddress
        /// uses a lower-case n, which is a different key because lookups are case-sensitive.
        /// </summary>
        internal static string HostNameColumn {
            get {
                return ResourceManager.GetString("HostNameColumn", resourceCulture);
            }
        }
        
        internal static string HostNameError {
            get {
                return ResourceManager.GetString("HostNameError", resourceCulture);
            }
        }
        
        internal static string HostnameOrIpAddress {
            get {
                return ResourceManager.GetString("HostnameOrIpAddress", resourceCulture);
            }
        }
        
        internal static string HostServer {
            get {
                return ResourceManager.GetString("HostServer", resourceCulture);
            }
        }
        
        /// <summary>
        /// HttpConnection and HttpsConnection are two keys, and each returns only its own text.
        /// </summary>
        internal static string HttpConnection {
            get {
                return ResourceManager.GetString("HttpConnection", resourceCulture);
            }
        }
        
        internal static string HttpsConnection {
            get {
                return ResourceManager.GetString("HttpsConnection", resourceCulture);
            }
        }
        
        internal static string ImageString {
            get {
                return ResourceManager.GetString("ImageString", resourceCulture);
            }
        }
        
        internal static string ImportIPsecSucceeded {
            get {
                return ResourceManager.GetString("ImportIPsecSucceeded", resourceCulture);
            }
        }
        
        /// <summary>
        /// IncompatibleIPAddress and IncompatibleSubnetMask are looked up independently of each
        /// other.
        /// </summary>
        internal static string IncompatibleIPAddress {
            get {
                return ResourceManager.GetString("IncompatibleIPAddress", resourceCulture);
            }
        }
        
        internal static string IncompatibleSubnetMask {
            get {
                return ResourceManager.GetString("IncompatibleSubnetMask", resourceCulture);
            }
        }

        internal static string InsightAdminUtilityCouldntBeFound {
            get {
                return ResourceManager.GetString("InsightAdminUtilityCouldntBeFound", resourceCulture);
            }
        }
        
        internal static string InSightFiles {
            get {
                return ResourceManager.GetString("InSightFiles", resourceCulture);
            }
        }
        
        internal static string InSightNetwork {
            get {
                return ResourceManager.GetString("InSightNetwork", resourceCulture);
            }
        }
        
        internal static string InsufficientPermissionToUpdateServer {
            get {
                return ResourceManager.GetString("InsufficientPermissionToUpdateServer", resourceCulture);
            }
        }
        
        /// <summary>
        /// Keys in this area write IP in capitals, while IpAddressRangeError_NoArgs writes Ip. Each
        /// literal must keep its own form.
        /// </summary>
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
        
        internal static string IPAddressColumn {
            get {
                return ResourceManager.GetString("IPAddressColumn", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key contains an underscore that belongs to the entry name and does not stand for a
        /// dot. It also uses Ip rather than IP.
        /// </summary>
        internal static string IpAddressRangeError_NoArgs {
            get {
                return ResourceManager.GetString("IpAddressRangeError_NoArgs", resourceCulture);
            }
        }
        
        /// <summary>
        /// IPColumn and IPAddressColumn are separate entries. Neither lookup can return the other's
        /// text.
        /// </summary>
        internal static string IPColumn {
            get {
                return ResourceManager.GetString("IPColumn", resourceCulture);
            }
        }
        
        internal static string IPSecNotSupported {
            get {
                return ResourceManager.GetString("IPSecNotSupported", resourceCulture);
            }
        }
        
        internal static string Japanese {
            get {
                return ResourceManager.GetString("Japanese", resourceCulture);
            }
        }
        
        /// <summary>
        /// The JobCompare keys are dotted, such as JobCompare.AuditTagStatus, and the underscore
        /// appears only in each property name.
        /// </summary>
        internal static string JobCompare_AuditTagStatus {
            get {
                return ResourceManager.GetString("JobCompare.AuditTagStatus", resourceCulture);
            }
        }
        
        internal static string JobCompare_BinaryData {
            get {
                return ResourceManager.GetString("JobCompare.BinaryData", resourceCulture);
            }
        }
        
        internal static string JobCompare_CameraFirmwareVersion {
            get {
                return ResourceManager.GetString("JobCompare.CameraFirmwareVersion", resourceCulture);
            }
        }
        
        internal static string JobCompare_CameraModel {
            get {
                return ResourceManager.GetString("JobCompare.CameraModel", resourceCulture);
            }
        }
        
        internal static string JobCompare_CellAdded {
            get {
                return ResourceManager.GetString("JobCompare.CellAdded", resourceCulture);
            }
        }
        
        internal static string JobCompare_CellRemoved {
            get {
                return ResourceManager.GetString("JobCompare.CellRemoved", resourceCulture);
            }
        }
        
        internal static string JobCompare_CellState {
            get {
                return ResourceManager.GetString("JobCompare.CellState", resourceCulture);
            }
        }
        
        internal static string JobCompare_Comment {
            get {
                return ResourceManager.GetString("JobCompare.Comment", resourceCulture);
            }
        }
        
        internal static string JobCompare_CompareJobs {
            get {
                return ResourceManager.GetString("JobCompare.CompareJobs", resourceCulture);
            }
        }
        
        /// <summary>
        /// JobCompare.Disabled and JobCompare.Enabled are separate entries. A culture needs both to
        /// show either state in its own language.
        /// </summary>
        internal static string JobCompare_Disabled {
            get {
                return ResourceManager.GetString("JobCompare.Disabled", resourceCulture);
            }
        }
        
        internal static string JobCompare_EasyBuilderTag {
            get {
                return ResourceManager.GetString("JobCompare.EasyBuilderTag", resourceCulture);
            }
        }
        
        internal static string JobCompare_EasyViewTagStatus {
            get {
                return ResourceManager.GetString("JobCompare.EasyViewTagStatus", resourceCulture);
            }
        }
        
        internal static string JobCompare_Enabled {
            get {
                return ResourceManager.GetString("JobCompare.Enabled", resourceCulture);
            }
        }
        
        internal static string JobCompare_EnterJobLocation {
            get {
                return ResourceManager.GetString("JobCompare.EnterJobLocation", resourceCulture);
            }
        }
        
        internal static string JobCompare_Expression {
            get {
                return ResourceManager.GetString("JobCompare.Expression", resourceCulture);
            }
        }
        
        internal static string JobCompare_FailedToCompare {
            get {
                return ResourceManager.GetString("JobCompare.FailedToCompare", resourceCulture);
            }
        }
        
        internal static string JobCompare_FailedToLoadJob {
            get {
                return ResourceManager.GetString("JobCompare.FailedToLoadJob", resourceCulture);
            }
        }
        
        /// <summary>
        /// JobCompare.FailedToLoadJob and JobCompare.FailedToLoadJobCaption are different keys,
        /// even though one begins with the other.
        /// </summary>
        internal static string JobCompare_FailedToLoadJobCaption {
            get {
                return ResourceManager.GetString("JobCompare.FailedToLoadJobCaption", resourceCulture);
            }
        }
        
        internal static string JobCompare_FailedToSavedResults {
            get {
                return ResourceManager.GetString("JobCompare.FailedToSavedResults", resourceCulture);
            }
        }
        
        internal static string JobCompare_FailureMessage {
            get {
                return ResourceManager.GetString("JobCompare.FailureMessage", resourceCulture);
            }
        }
        
        internal static string JobCompare_GenericLocation {
            get {
                return ResourceManager.GetString("JobCompare.GenericLocation", resourceCulture);
            }
        }
        
        internal static string JobCompare_IdenticalMessage {
            get {
                return ResourceManager.GetString("JobCompare.IdenticalMessage", resourceCulture);
            }
        }
        
        internal static string JobCompare_IdenticalTitle {
            get {
                return ResourceManager.GetString("JobCompare.IdenticalTitle", resourceCulture);
            }
        }
        
        /// <summary>
        /// JobCompare.JobALocation and JobCompare.JobBLocation differ by one letter. Each literal
        /// has to keep its own letter.
        /// </summary>
        internal static string JobCompare_JobALocation {
            get {
                return ResourceManager.GetString("JobCompare.JobALocation", resourceCulture);
            }
        }
        
        internal static string JobCompare_JobBLocation {
            get {
                return ResourceManager.GetString("JobCompare.JobBLocation", resourceCulture);
            }
        }
        
        internal static string JobCompare_JobFileFormat {
            get {
                return ResourceManager.GetString("JobCompare.JobFileFormat", resourceCulture);
            }
        }
        
        internal static string JobCompare_JobFormatVersion {
            get {
                return ResourceManager.GetString("JobCompare.JobFormatVersion", resourceCulture);
            }
        }
        
        internal static string JobCompare_JobNotFound {
            get {
                return ResourceManager.GetString("JobCompare.JobNotFound", resourceCulture);
            }
        }
        
        internal static string JobCompare_MissingJob {
            get {
                return ResourceManager.GetString("JobCompare.MissingJob", resourceCulture);
            }
        }
        
        internal static string JobCompare_Name {
            get {
                return ResourceManager.GetString("JobCompare.Name", resourceCulture);
            }
        }
        
        internal static string JobCompare_OpcTagStatus {
            get {
                return ResourceManager.GetString("JobCompare.OpcTagStatus", resourceCulture);
            }
        }
        
        /// <summary>
        /// The JobCompare.PassFail keys are separate entries that share a dotted prefix. Each is
        /// looked up in full.
        /// </summary>
        internal static string JobCompare_PassFailCellLocation {
            get {
                return ResourceManager.GetString("JobCompare.PassFailCellLocation", resourceCulture);
            }
        }
        
        internal static string JobCompare_PassFailNoCell {
            get {
                return ResourceManager.GetString("JobCompare.PassFailNoCell", resourceCulture);
            }
        }
        
        internal static string JobCompare_PassFailOnError {
            get {
                return ResourceManager.GetString("JobCompare.PassFailOnError", resourceCulture);
            }
        }
        
        internal static string JobCompare_PassFailOnNegative {
            get {
                return ResourceManager.GetString("JobCompare.PassFailOnNegative", resourceCulture);
            }
        }
        
        internal static string JobCompare_PassFailOnPosition {
            get {
                return ResourceManager.GetString("JobCompare.PassFailOnPosition", resourceCulture);
            }
        }
        
        internal static string JobCompare_PassFailOnPositive {
            get {
                return ResourceManager.GetString("JobCompare.PassFailOnPositive", resourceCulture);
            }
        }
        
        internal static string JobCompare_PassFailOnStruct {
            get {
                return ResourceManager.GetString("JobCompare.PassFailOnStruct", resourceCulture);
            }
        }
        
        internal static string JobCompare_PassFailOnZero {
            get {
                return ResourceManager.GetString("JobCompare.PassFailOnZero", resourceCulture);
            }
        }
        
        internal static string JobCompare_Saved {
            get {
                return ResourceManager.GetString("JobCompare.Saved", resourceCulture);
            }
        }
        
        internal static string JobCompare_Value {
            get {
                return ResourceManager.GetString("JobCompare.Value", resourceCulture);
            }
        }
        
        /// <summary>
        /// The JobComparisonDialog keys use a real underscore, unlike the dotted JobCompare keys
        /// just above.
        /// </summary>
        internal static string JobComparisonDialog_CellLocation {
            get {
                return ResourceManager.GetString("JobComparisonDialog_CellLocation", resourceCulture);
            }
        }
        
        internal static string JobComparisonDialog_DifferenceType {
            get {
                return ResourceManager.GetString("JobComparisonDialog_DifferenceType", resourceCulture);
            }
        }
        
        internal static string JobComparisonDialog_JobAValue {
            get {
                return ResourceManager.GetString("JobComparisonDialog_JobAValue", resourceCulture);
            }
        }
        
        internal static string JobComparisonDialog_JobBValue {
            get {
                return ResourceManager.GetString("JobComparisonDialog_JobBValue", resourceCulture);
            }
        }
        
        /// <summary>
        /// Korean, like the other language names, comes back in whatever culture is in effect when
        /// the property is read.
        /// </summary>
        internal static string Korean {
            get {
                return ResourceManager.GetString("Korean", resourceCulture);
            }
        }
        
        internal static string LightBlue {
            get {
                return ResourceManager.GetString("LightBlue", resourceCulture);
            }
        }

        /// <summary>
        /// LockedUserCaption and LockedUserMessage are a caption and message pair. Each is looked
        /// up on its own.
        /// </summary>
        internal static string LockedUserCaption {
            get {
                return ResourceManager.GetString("LockedUserCaption", resourceCulture);
            }
        }

        internal static string LockedUserMessage {
            get {
                return ResourceManager.GetString("LockedUserMessage", resourceCulture);
            }
        }

        /// <summary>
        /// These keys put the all-capitals prefix after LogOn. The following LogOnFenvavelTitle
        /// uses mixed case instead.
        /// </summary>
        internal static string LogOnFENVAVELConnectErrorCaption {
            get {
                return ResourceManager.GetString("LogOnFENVAVELConnectErrorCaption", resourceCulture);
            }
        }
        
        internal static string LogOnFENVAVELConnectErrorMessage {
            get {
                return ResourceManager.GetString("LogOnFENVAVELConnectErrorMessage", resourceCulture);
            }
        }
        
        internal static string LogOnFENVAVELInvalidURIMessage {
            get {
                return ResourceManager.GetString("LogOnFENVAVELInvalidURIMessage", resourceCulture);
            }
        }
        
        internal static string LogOnFENVAVELServerMismatchCaption {
            get {
                return ResourceManager.GetString("LogOnFENVAVELServerMismatchCaption", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key uses the mixed-case form of the prefix, unlike the all-capitals LogOn keys just
        /// above it.
        /// </summary>
        internal static string LogOnFenvavelTitle {
            get {
                return ResourceManager.GetString("LogOnFenvavelTitle", resourceCulture);
            }
        }
        
        internal static string LogOnChangeModeCaption {
            get {
                return ResourceManager.GetString("LogOnChangeModeCaption", resourceCulture);
            }
        }
        
        internal static string LogOnChangeUserCaption {
            get {
                return ResourceManager.GetString("LogOnChangeUserCaption", resourceCulture);
            }
        }
        
        internal static string LogOnChangeUserMessage {
            get {
                return ResourceManager.GetString("LogOnChangeUserMessage", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key mixes LogOnClassicIn with the all-capitals prefix. It must match exactly.
        /// </summary>
        internal static string LogOnClassicInFENVAVELModeMessage {
            get {
                return ResourceManager.GetString("LogOnClassicInFENVAVELModeMessage", resourceCulture);
            }
        }

        internal static string LogOnDirectoryToClassicModeMessage {
            get {
                return ResourceManager.GetString("LogOnDirectoryToClassicModeMessage", resourceCulture);
            }
        }

        internal static string LogOnFailedCaption {
            get {
                return ResourceManager.GetString("LogOnFailedCaption", resourceCulture);
            }
        }
        
        internal static string LogOnFailedError {
            get {
                return ResourceManager.GetString("LogOnFailedError", resourceCulture);
            }
        }
        
        internal static string LogOnIseTitle {
            get {
                return ResourceManager.GetString("LogOnIseTitle", resourceCulture);
            }
        }
        
        internal static string LogOnOffDialogHelpTopic {
            get {
                return ResourceManager.GetString("LogOnOffDialogHelpTopic", resourceCulture);
            }
        }
        
        /// <summary>
        /// MACAddressColumn and MACColumn are separate entries. Each can hold its own text.
        /// </summary>
        internal static string MACAddressColumn {
            get {
                return ResourceManager.GetString("MACAddressColumn", resourceCulture);
            }
        }
        
        internal static string MACColumn {
            get {
                return ResourceManager.GetString("MACColumn", resourceCulture);
            }
        }
        
        internal static string MayBeSafelyRemovedFromTheServer {
            get {
                return ResourceManager.GetString("MayBeSafelyRemovedFromTheServer", resourceCulture);
            }
        }
        
        internal static string NameColumn {
            get {
                return ResourceManager.GetString("NameColumn", resourceCulture);
            }
        }
        
        /// <summary>
        /// The NetworkGridColumn keys each name one column. Each property read looks up only its
        /// own key.
        /// </summary>
        internal static string NetworkGridColumnConnection {
            get {
                return ResourceManager.GetString("NetworkGridColumnConnection", resourceCulture);
            }
        }
        
        internal static string NetworkGridColumnIP {
            get {
                return ResourceManager.GetString("NetworkGridColumnIP", resourceCulture);
            }
        }
        
        internal static string NetworkGridColumnMAC {
            get {
                return ResourceManager.GetString("NetworkGridColumnMAC", resourceCulture);
            }
        }
        
        internal static string NetworkGridColumnModel {
            get {
                return ResourceManager.GetString("NetworkGridColumnModel", resourceCulture);
            }
        }
        
        internal static string NetworkGridColumnName {
            get {
                return ResourceManager.GetString("NetworkGridColumnName", resourceCulture);
            }
        }
        
        internal static string NetworkGridColumnVersion {
            get {
                return ResourceManager.GetString("NetworkGridColumnVersion", resourceCulture);
            }
        }
        
        /// <summary>
        /// The NetworkGridOperation keys are independent. UnGroup keeps the capital G of the entry
        /// name, and lookups are case-sensitive.
        /// </summary>
        internal static string NetworkGridOperationFirmwareUpdate {
            get {
                return ResourceManager.GetString("NetworkGridOperationFirmwareUpdate", resourceCulture);
            }
        }
        
        internal static string NetworkGridOperationGroup {
            get {
                return ResourceManager.GetString("NetworkGridOperationGroup", resourceCulture);
            }
        }
        
        internal static string NetworkGridOperationMoveTo {
            get {
                return ResourceManager.GetString("NetworkGridOperationMoveTo", resourceCulture);
            }
        }
        
        internal static string NetworkGridOperationUnGroup {
            get {
                return ResourceManager.GetString("NetworkGridOperationUnGroup", resourceCulture);
            }
        }
        
        internal static string NetworkGridRenameGroup {
            get {
                return ResourceManager.GetString("NetworkGridRenameGroup", resourceCulture);
            }
        }
        
        internal static string NewGroupDefaultName {
            get {
                return ResourceManager.GetString("NewGroupDefaultName", resourceCulture);
            }
        }
        
        /// <summary>
        /// NoExitPermissionMessage, NoPermissionToExit and NoPermissionToExit_Title are three
        /// different keys.
        /// </summary>
        internal static string NoExitPermissionMessage {
            get {
                return ResourceManager.GetString("NoExitPermissionMessage", resourceCulture);
            }
        }
        
        internal static string NoNetworkGridDataAvailable {
            get {
                return ResourceManager.GetString("NoNetworkGridDataAvailable", resourceCulture);
            }
        }
        
        internal static string NoPermissionToExit {
            get {
                return ResourceManager.GetString("NoPermissionToExit", resourceCulture);
            }
        }
        
        /// <summary>
        /// The underscore in this key is part of the entry name and does not stand for a dot.
        /// </summary>
        internal static string NoPermissionToExit_Title {
            get {
                return ResourceManager.GetString("NoPermissionToExit_Title", resourceCulture);
            }
        }
        
        internal static string NotEnoughMemoryForView {
            get {
                return ResourceManager.GetString("NotEnoughMemoryForView", resourceCulture);
            }
        }
        
        internal static string NoUsersWithISEConfig {
            get {
                return ResourceManager.GetString("NoUsersWithISEConfig", resourceCulture);
            }
        }
        
        /// <summary>
        /// OK is a two-letter key in capitals. A key with any other case would name a different
        /// entry.
        /// </summary>
        internal static string OK {
            get {
                return ResourceManager.GetString("OK", resourceCulture);
            }
        }
        
        internal static string OpenWebBrowserView {
            get {
                return ResourceManager.GetString("OpenWebBrowserView", resourceCulture);
            }
        }
        
        /// <summary>
        /// The Options keys in this group are dotted, such as Options.FileUtilitiesCategory, while
        /// the later OptionsAccessManagement keys have no separator.
        /// </summary>
        internal static string Options_FileUtilitiesCategory {
            get {
                return ResourceManager.GetString("Options.FileUtilitiesCategory", resourceCulture);
            }
        }
        
        internal static string Options_IPsecCategory {
            get {
                return ResourceManager.GetString("Options.IPsecCategory", resourceCulture);
            }
        }
        
        internal static string Options_RecordDefaultsCategory {
            get {
                return ResourceManager.GetString("Options.RecordDefaultsCategory", resourceCulture);
            }
        }
        
        internal static string Options_SecurityCategory {
            get {
                return ResourceManager.GetString("Options.SecurityCategory", resourceCulture);
            }
        }
        
        internal static string Options_StartupCategory {
            get {
                return ResourceManager.GetString("Options.StartupCategory", resourceCulture);
            }
        }
        
        internal static string Options_UserInterfaceCategory {
            get {
                return ResourceManager.GetString("Options.UserInterfaceCategory", resourceCulture);
            }
        }
        
        /// <summary>
        /// These Options keys have no separator. The key and the property name are the same text.
        /// </summary>
        internal static string OptionsAccessManagementChangedCaption {
            get {
                return ResourceManager.GetString("OptionsAccessManagementChangedCaption", resourceCulture);
            }
        }
        
        internal static string OptionsAccessManagementChangedMessage {
            get {
                return ResourceManager.GetString("OptionsAccessManagementChangedMessage", resourceCulture);
            }
        }
        
        internal static string OptionsAccessManagementChangedToClassic {
            get {
                return ResourceManager.GetString("OptionsAccessManagementChangedToClassic", resourceCulture);
            }
        }
        
        /// <summary>
        /// OptionsBackupFolderInvalidFormatError and OptionsBackupFolderNameTooLongError are
        /// separate entries that share a prefix.
        /// </summary>
        internal static string OptionsBackupFolderInvalidFormatError {
            get {
                return ResourceManager.GetString("OptionsBackupFolderInvalidFormatError", resourceCulture);
            }
        }
        
        internal static string OptionsBackupFolderNameTooLongError {
            get {
                return ResourceManager.GetString("OptionsBackupFolderNameTooLongError", resourceCulture);
            }
        }
        
        internal static string OptionsDialogHelpTopic {
            get {
                return ResourceManager.GetString("OptionsDialogHelpTopic", resourceCulture);
            }
        }
        
        internal static string OptionsFileCouldNotBeWritten {
            get {
                return ResourceManager.GetString("OptionsFileCouldNotBeWritten", resourceCulture);
            }
        }
        
        /// <summary>
        /// OptionsLanguageChangedCaption and OptionsLanguageChangedMessage are a pair. Each is read
        /// through the same culture override as the rest of the class.
        /// </summary>
        internal static string OptionsLanguageChangedCaption {
            get {
                return ResourceManager.GetString("OptionsLanguageChangedCaption", resourceCulture);
            }
        }
        
        internal static string OptionsLanguageChangedMessage {
            get {
                return ResourceManager.GetString("OptionsLanguageChangedMessage", resourceCulture);
            }
        }
        
        internal static string OptionsRestoreDialogHelpTopic {
            get {
                return ResourceManager.GetString("OptionsRestoreDialogHelpTopic", resourceCulture);
            }
        }
        
        internal static string Palette {
            get {
                return ResourceManager.GetString("Palette", resourceCulture);
            }
        }
        
        internal static string Paste {
            get {
                return ResourceManager.GetString("Paste", resourceCulture);
            }
        }
        
        internal static string ProgramExit {
            get {
                return ResourceManager.GetString("ProgramExit", resourceCulture);
            }
        }
        
        internal static string ReadyToConfigureForCognexNetworkServer {
            get {
                return ResourceManager.GetString("ReadyToConfigureForCognexNetworkServer", resourceCulture);
            }
        }
        
        /// <summary>
        /// The Reports keys are dotted. For example, this property reads the key
        /// Reports.SummaryText.
        /// </summary>
        internal static string Reports_SummaryText {
            get {
                return ResourceManager.GetString("Reports.SummaryText", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key has three dots, Reports.TagText.Cell.Comment. Each underscore in the property
        /// name stands for one of them.
        /// </summary>
        internal static string Reports_TagText_Cell_Comment {
            get {
                return ResourceManager.GetString("Reports.TagText.Cell.Comment", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_Cell_Expression {
            get {
                return ResourceManager.GetString("Reports.TagText.Cell.Expression", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_Cell_OPCTag {
            get {
                return ResourceManager.GetString("Reports.TagText.Cell.OPCTag", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_Cell_State {
            get {
                return ResourceManager.GetString("Reports.TagText.Cell.State", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_Cell_Value {
            get {
                return ResourceManager.GetString("Reports.TagText.Cell.Value", resourceCulture);
            }
        }
        
        /// <summary>
        /// The Current and Static network keys share their final segments, such as DefaultGateway,
        /// but differ in the middle segment, so they are separate entries.
        /// </summary>
        internal static string Reports_TagText_Current_DefaultGateway {
            get {
                return ResourceManager.GetString("Reports.TagText.Current.DefaultGateway", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_Current_DNSServer {
            get {
                return ResourceManager.GetString("Reports.TagText.Current.DNSServer", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_Current_DomainName {
            get {
                return ResourceManager.GetString("Reports.TagText.Current.DomainName", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_Current_IPAddress {
            get {
                return ResourceManager.GetString("Reports.TagText.Current.IPAddress", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_Current_SubnetMask {
            get {
                return ResourceManager.GetString("Reports.TagText.Current.SubnetMask", resourceCulture);
            }
        }
        
        /// <summary>
        /// The CustomView keys are dotted at every level. Each one is looked up as a whole string.
        /// </summary>
        internal static string Reports_TagText_CustomView_CellEndCol {
            get {
                return ResourceManager.GetString("Reports.TagText.CustomView.CellEndCol", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_CustomView_CellEndRow {
            get {
                return ResourceManager.GetString("Reports.TagText.CustomView.CellEndRow", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_CustomView_CellStartCol {
            get {
                return ResourceManager.GetString("Reports.TagText.CustomView.CellStartCol", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_CustomView_CellStartRow {
            get {
                return ResourceManager.GetString("Reports.TagText.CustomView.CellStartRow", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_CustomView_CellVisibleStartCol {
            get {
                return ResourceManager.GetString("Reports.TagText.CustomView.CellVisibleStartCol", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_CustomView_CellVisibleStartRow {
            get {
                return ResourceManager.GetString("Reports.TagText.CustomView.CellVisibleStartRow", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_CustomView_CurrentCellCol {
            get {
                return ResourceManager.GetString("Reports.TagText.CustomView.CurrentCellCol", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_CustomView_CurrentCellRow {
            get {
                return ResourceManager.GetString("Reports.TagText.CustomView.CurrentCellRow", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_CustomView_Graphics {
            get {
                return ResourceManager.GetString("Reports.TagText.CustomView.Graphics", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_CustomView_GUI {
            get {
                return ResourceManager.GetString("Reports.TagText.CustomView.GUI", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_CustomView_GUICellCol {
            get {
                return ResourceManager.GetString("Reports.TagText.CustomView.GUICellCol", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_CustomView_GUICellRow {
            get {
                return ResourceManager.GetString("Reports.TagText.CustomView.GUICellRow", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_CustomView_Image {
            get {
                return ResourceManager.GetString("Reports.TagText.CustomView.Image", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_CustomView_Overlay {
            get {
                return ResourceManager.GetString("Reports.TagText.CustomView.Overlay", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_CustomView_PixelHeight {
            get {
                return ResourceManager.GetString("Reports.TagText.CustomView.PixelHeight", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_CustomView_PixelStartCol {
            get {
                return ResourceManager.GetString("Reports.TagText.CustomView.PixelStartCol", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_CustomView_PixelStartRow {
            get {
                return ResourceManager.GetString("Reports.TagText.CustomView.PixelStartRow", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_CustomView_PixelWide {
            get {
                return ResourceManager.GetString("Reports.TagText.CustomView.PixelWide", resourceCulture);
            }
        }
        
        /// <summary>
        /// DiscreteInputs.InputLine and DiscreteOutputs.OutputLine are separate entries under
        /// different dotted prefixes.
        /// </summary>
        internal static string Reports_TagText_DiscreteInputs_InputLine {
            get {
                return ResourceManager.GetString("Reports.TagText.DiscreteInputs.InputLine", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_DiscreteOutputs_OutputLine {
            get {
                return ResourceManager.GetString("Reports.TagText.DiscreteOutputs.OutputLine", resourceCulture);
            }
        }
        
        /// <summary>
        /// The EthernetIO, ExpansionIO, LocalIO and UniversalIO groups each have their own
        /// DiscreteInputs and DiscreteOutputs keys. The middle segment decides which entry is read.
        /// </summary>
        internal static string Reports_TagText_EthernetIO_Address {
            get {
                return ResourceManager.GetString("Reports.TagText.EthernetIO.Address", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_EthernetIO_DiscreteInputs {
            get {
                return ResourceManager.GetString("Reports.TagText.EthernetIO.DiscreteInputs", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_EthernetIO_DiscreteOutputs {
            get {
                return ResourceManager.GetString("Reports.TagText.EthernetIO.DiscreteOutputs", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_EthernetIO_InactivePollTime {
            get {
                return ResourceManager.GetString("Reports.TagText.EthernetIO.InactivePollTime", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_EthernetIO_PollTime {
            get {
                return ResourceManager.GetString("Reports.TagText.EthernetIO.PollTime", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_ExpansionIO_Attached {
            get {
                return ResourceManager.GetString("Reports.TagText.ExpansionIO.Attached", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_ExpansionIO_DiscreteInputs {
            get {
                return ResourceManager.GetString("Reports.TagText.ExpansionIO.DiscreteInputs", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_ExpansionIO_DiscreteOutputs {
            get {
                return ResourceManager.GetString("Reports.TagText.ExpansionIO.DiscreteOutputs", resourceCulture);
            }
        }
        
        /// <summary>
        /// The FTPSettings keys are dotted. Passive and the port and timeout keys are independent
        /// entries.
        /// </summary>
        internal static string Reports_TagText_FTPSettings_ConnectionRetry {
            get {
                return ResourceManager.GetString("Reports.TagText.FTPSettings.ConnectionRetry", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_FTPSettings_IdleTimeout {
            get {
                return ResourceManager.GetString("Reports.TagText.FTPSettings.IdleTimeout", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_FTPSettings_LocalPort {
            get {
                return ResourceManager.GetString("Reports.TagText.FTPSettings.LocalPort", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_FTPSettings_Passive {
            get {
                return ResourceManager.GetString("Reports.TagText.FTPSettings.Passive", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_FTPSettings_ReadTimeout {
            get {
                return ResourceManager.GetString("Reports.TagText.FTPSettings.ReadTimeout", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_FTPSettings_RemotePort {
            get {
                return ResourceManager.GetString("Reports.TagText.FTPSettings.RemotePort", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_HostTable_FavorHostTable {
            get {
                return ResourceManager.GetString("Reports.TagText.HostTable.FavorHostTable", resourceCulture);
            }
        }
        
        /// <summary>
        /// Reports.TagText.InputLine.Signal and the keys with a digit after Signal are separate
        /// entries. The digit is part of each key.
        /// </summary>
        internal static string Reports_TagText_InputLine_Signal {
            get {
                return ResourceManager.GetString("Reports.TagText.InputLine.Signal", resourceCulture);
            }
        }
        
        /// <summary>
        /// The Signal keys here carry the digits 0, 1 and 2. The property returns text only and
        /// interprets no number.
        /// </summary>
        internal static string Reports_TagText_InputLine_Signal0 {
            get {
                return ResourceManager.GetString("Reports.TagText.InputLine.Signal0", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_InputLine_Signal1 {
            get {
                return ResourceManager.GetString("Reports.TagText.InputLine.Signal1", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_InputLine_Signal2 {
            get {
                return ResourceManager.GetString("Reports.TagText.InputLine.Signal2", resourceCulture);
            }
        }
        
        /// <summary>
        /// InputLine.Type and the Type keys ending in 0 to 6 are all separate entries.
        /// </summary>
        internal static string Reports_TagText_InputLine_Type {
            get {
                return ResourceManager.GetString("Reports.TagText.InputLine.Type", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_InputLine_Type0 {
            get {
                return ResourceManager.GetString("Reports.TagText.InputLine.Type0", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_InputLine_Type1 {
            get {
                return ResourceManager.GetString("Reports.TagText.InputLine.Type1", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_InputLine_Type2 {
            get {
                return ResourceManager.GetString("Reports.TagText.InputLine.Type2", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_InputLine_Type3 {
            get {
                return ResourceManager.GetString("Reports.TagText.InputLine.Type3", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_InputLine_Type4 {
            get {
                return ResourceManager.GetString("Reports.TagText.InputLine.Type4", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_InputLine_Type5 {
            get {
                return ResourceManager.GetString("Reports.TagText.InputLine.Type5", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_InputLine_Type6 {
            get {
                return ResourceManager.GetString("Reports.TagText.InputLine.Type6", resourceCulture);
            }
        }
        
        /// <summary>
        /// The InSight tag keys are dotted and each is looked up on its own.
        /// </summary>
        internal static string Reports_TagText_InSight_FirmwareVersion {
            get {
                return ResourceManager.GetString("Reports.TagText.InSight.FirmwareVersion", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_InSight_Job {
            get {
                return ResourceManager.GetString("Reports.TagText.InSight.Job", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_InSight_MACAddress {
            get {
                return ResourceManager.GetString("Reports.TagText.InSight.MACAddress", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_InSight_MonitorVersion {
            get {
                return ResourceManager.GetString("Reports.TagText.InSight.MonitorVersion", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_InSight_SerialNumber {
            get {
                return ResourceManager.GetString("Reports.TagText.InSight.SerialNumber", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_InSight_Settings {
            get {
                return ResourceManager.GetString("Reports.TagText.InSight.Settings", resourceCulture);
            }
        }
        
        /// <summary>
        /// Reports.TagText.Job.Cell and Reports.TagText.Job.Cells differ only by the final s, and
        /// each names its own entry.
        /// </summary>
        internal static string Reports_TagText_Job_Cell {
            get {
                return ResourceManager.GetString("Reports.TagText.Job.Cell", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_Job_Cells {
            get {
                return ResourceManager.GetString("Reports.TagText.Job.Cells", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_Job_JobInfo {
            get {
                return ResourceManager.GetString("Reports.TagText.Job.JobInfo", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_JobInfo_CustomView {
            get {
                return ResourceManager.GetString("Reports.TagText.JobInfo.CustomView", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_JobInfo_Name {
            get {
                return ResourceManager.GetString("Reports.TagText.JobInfo.Name", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_JobInfo_NormalView {
            get {
                return ResourceManager.GetString("Reports.TagText.JobInfo.NormalView", resourceCulture);
            }
        }
        
        /// <summary>
        /// NumberOfColumns and NumberOfRows are separate keys. The values they return are text, not
        /// numbers.
        /// </summary>
        internal static string Reports_TagText_JobInfo_NumberOfColumns {
            get {
                return ResourceManager.GetString("Reports.TagText.JobInfo.NumberOfColumns", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_JobInfo_NumberOfRows {
            get {
                return ResourceManager.GetString("Reports.TagText.JobInfo.NumberOfRows", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_LocalIO_DiscreteInputs {
            get {
                return ResourceManager.GetString("Reports.TagText.LocalIO.DiscreteInputs", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_LocalIO_DiscreteOutputs {
            get {
                return ResourceManager.GetString("Reports.TagText.LocalIO.DiscreteOutputs", resourceCulture);
            }
        }
        
        /// <summary>
        /// Reports.TagText.NA and Reports.TagText.NoneDefined sit directly under the TagText prefix
        /// with no further segment.
        /// </summary>
        internal static string Reports_TagText_NA {
            get {
                return ResourceManager.GetString("Reports.TagText.NA", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_Network_Current {
            get {
                return ResourceManager.GetString("Reports.TagText.Network.Current", resourceCulture);
            }
        }
        
        /// <summary>
        /// The Network tag keys are dotted. Each returns only its own per-culture text.
        /// </summary>
        internal static string Reports_TagText_Network_DhcpTimeout {
            get {
                return ResourceManager.GetString("Reports.TagText.Network.DhcpTimeout", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_Network_EipWatchdogTimeoutAction {
            get {
                return ResourceManager.GetString("Reports.TagText.Network.EipWatchdogTimeoutAction", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_Network_FTPSettings {
            get {
                return ResourceManager.GetString("Reports.TagText.Network.FTPSettings", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_Network_HostName {
            get {
                return ResourceManager.GetString("Reports.TagText.Network.HostName", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_Network_HostTable {
            get {
                return ResourceManager.GetString("Reports.TagText.Network.HostTable", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_Network_ProtocolService {
            get {
                return ResourceManager.GetString("Reports.TagText.Network.ProtocolService", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_Network_Static {
            get {
                return ResourceManager.GetString("Reports.TagText.Network.Static", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_Network_TelnetPort {
            get {
                return ResourceManager.GetString("Reports.TagText.Network.TelnetPort", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_Network_UseDHCP {
            get {
                return ResourceManager.GetString("Reports.TagText.Network.UseDHCP", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_Network_UserList {
            get {
                return ResourceManager.GetString("Reports.TagText.Network.UserList", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_NoneDefined {
            get {
                return ResourceManager.GetString("Reports.TagText.NoneDefined", resourceCulture);
            }
        }
        
        /// <summary>
        /// The NormalView keys share their final segments with CustomView keys, such as
        /// CellVisibleStartCol, but the middle segment makes them different entries.
        /// </summary>
        internal static string Reports_TagText_NormalView_CellVisibleStartCol {
            get {
                return ResourceManager.GetString("Reports.TagText.NormalView.CellVisibleStartCol", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_NormalView_CellVisibleStartRow {
            get {
                return ResourceManager.GetString("Reports.TagText.NormalView.CellVisibleStartRow", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_NormalView_CurrentCellCol {
            get {
                return ResourceManager.GetString("Reports.TagText.NormalView.CurrentCellCol", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_NormalView_CurrentCellRow {
            get {
                return ResourceManager.GetString("Reports.TagText.NormalView.CurrentCellRow", resourceCulture);
            }
        }
        
        /// <summary>
        /// The OutputLine Delay, Pulse, PulseLen and StrobedEdge keys are separate entries. Pulse
        /// and PulseLen do not match each other.
        /// </summary>
        internal static string Reports_TagText_OutputLine_Delay {
            get {
                return ResourceManager.GetString("Reports.TagText.OutputLine.Delay", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_OutputLine_Pulse {
            get {
                return ResourceManager.GetString("Reports.TagText.OutputLine.Pulse", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_OutputLine_PulseLen {
            get {
                return ResourceManager.GetString("Reports.TagText.OutputLine.PulseLen", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_OutputLine_StrobedEdge {
            get {
                return ResourceManager.GetString("Reports.TagText.OutputLine.StrobedEdge", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_OutputLine_Type {
            get {
                return ResourceManager.GetString("Reports.TagText.OutputLine.Type", resourceCulture);
            }
        }
        
        /// <summary>
        /// The OutputLine Type keys appear in ordinal string order, so Type10 and Type11 sit
        /// between Type1 and Type2. The order of properties has no effect on lookups.
        /// </summary>
        internal static string Reports_TagText_OutputLine_Type0 {
            get {
                return ResourceManager.GetString("Reports.TagText.OutputLine.Type0", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_OutputLine_Type1 {
            get {
                return ResourceManager.GetString("Reports.TagText.OutputLine.Type1", resourceCulture);
            }
        }
        
        /// <summary>
        /// Type10 is its own key. It is not built from Type1 and a zero.
        /// </summary>
        internal static string Reports_TagText_OutputLine_Type10 {
            get {
                return ResourceManager.GetString("Reports.TagText.OutputLine.Type10", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_OutputLine_Type11 {
            get {
                return ResourceManager.GetString("Reports.TagText.OutputLine.Type11", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_OutputLine_Type2 {
            get {
                return ResourceManager.GetString("Reports.TagText.OutputLine.Type2", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_OutputLine_Type3 {
            get {
                return ResourceManager.GetString("Reports.TagText.OutputLine.Type3", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_OutputLine_Type4 {
            get {
                return ResourceManager.GetString("Reports.TagText.OutputLine.Type4", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_OutputLine_Type5 {
            get {
                return ResourceManager.GetString("Reports.TagText.OutputLine.Type5", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_OutputLine_Type6 {
            get {
                return ResourceManager.GetString("Reports.TagText.OutputLine.Type6", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_OutputLine_Type7 {
            get {
                return ResourceManager.GetString("Reports.TagText.OutputLine.Type7", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_OutputLine_Type8 {
            get {
                return ResourceManager.GetString("Reports.TagText.OutputLine.Type8", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_OutputLine_Type9 {
            get {
                return ResourceManager.GetString("Reports.TagText.OutputLine.Type9", resourceCulture);
            }
        }
        
        /// <summary>
        /// Named Type keys, such as TypeIOModuleStandby, sit alongside the numbered ones, and each
        /// is a separate entry.
        /// </summary>
        internal static string Reports_TagText_OutputLine_TypeIOModuleStandby {
            get {
                return ResourceManager.GetString("Reports.TagText.OutputLine.TypeIOModuleStandby", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_OutputLine_TypeLifeline {
            get {
                return ResourceManager.GetString("Reports.TagText.OutputLine.TypeLifeline", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_OutputLine_TypeLightControl {
            get {
                return ResourceManager.GetString("Reports.TagText.OutputLine.TypeLightControl", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_OutputLine_TypeOnlineOffline {
            get {
                return ResourceManager.GetString("Reports.TagText.OutputLine.TypeOnlineOffline", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_OutputLine_TypeStrobe {
            get {
                return ResourceManager.GetString("Reports.TagText.OutputLine.TypeStrobe", resourceCulture);
            }
        }
        
        /// <summary>
        /// The SerialPort keys are dotted, and BaudRate is read on its own.
        /// </summary>
        internal static string Reports_TagText_SerialPort_BaudRate {
            get {
                return ResourceManager.GetString("Reports.TagText.SerialPort.BaudRate", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_SerialPort_DataBits {
            get {
                return ResourceManager.GetString("Reports.TagText.SerialPort.DataBits", resourceCulture);
            }
        }
        
        /// <summary>
        /// The DataBits suffixes here are 1, 2, 4, 8, 16 and 32. They are listed in string order,
        /// so DataBits16 comes before DataBits2.
        /// </summary>
        internal static string Reports_TagText_SerialPort_DataBits1 {
            get {
                return ResourceManager.GetString("Reports.TagText.SerialPort.DataBits1", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_SerialPort_DataBits16 {
            get {
                return ResourceManager.GetString("Reports.TagText.SerialPort.DataBits16", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_SerialPort_DataBits2 {
            get {
                return ResourceManager.GetString("Reports.TagText.SerialPort.DataBits2", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_SerialPort_DataBits32 {
            get {
                return ResourceManager.GetString("Reports.TagText.SerialPort.DataBits32", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_SerialPort_DataBits4 {
            get {
                return ResourceManager.GetString("Reports.TagText.SerialPort.DataBits4", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_SerialPort_DataBits8 {
            get {
                return ResourceManager.GetString("Reports.TagText.SerialPort.DataBits8", resourceCulture);
            }
        }
        
        /// <summary>
        /// SerialPort.DeviceNetTrigger is a separate entry that shares the SerialPort prefix.
        /// </summary>
        internal static string Reports_TagText_SerialPort_DeviceNetTrigger {
            get {
                return ResourceManager.GetString("Reports.TagText.SerialPort.DeviceNetTrigger", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_SerialPort_FixedInputLength {
            get {
                return ResourceManager.GetString("Reports.TagText.SerialPort.FixedInputLength", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_SerialPort_FixedInputMode {
            get {
                return ResourceManager.GetString("Reports.TagText.SerialPort.FixedInputMode", resourceCulture);
            }
        }
        
        /// <summary>
        /// SerialPort.Handshake and the Handshake keys ending in 0, 1 and 2 are separate entries.
        /// </summary>
        internal static string Reports_TagText_SerialPort_Handshake {
            get {
                return ResourceManager.GetString("Reports.TagText.SerialPort.Handshake", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_SerialPort_Handshake0 {
            get {
                return ResourceManager.GetString("Reports.TagText.SerialPort.Handshake0", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_SerialPort_Handshake1 {
            get {
                return ResourceManager.GetString("Reports.TagText.SerialPort.Handshake1", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_SerialPort_Handshake2 {
            get {
                return ResourceManager.GetString("Reports.TagText.SerialPort.Handshake2", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_SerialPort_InputPacketSize {
            get {
                return ResourceManager.GetString("Reports.TagText.SerialPort.InputPacketSize", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_SerialPort_InputTerminator {
            get {
                return ResourceManager.GetString("Reports.TagText.SerialPort.InputTerminator", resourceCulture);
            }
        }
        
        /// <summary>
        /// The Mode suffixes here are 6 to 10. In string order Mode10 comes first, before Mode6.
        /// </summary>
        internal static string Reports_TagText_SerialPort_Mode {
            get {
                return ResourceManager.GetString("Reports.TagText.SerialPort.Mode", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_SerialPort_Mode10 {
            get {
                return ResourceManager.GetString("Reports.TagText.SerialPort.Mode10", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_SerialPort_Mode6 {
            get {
                return ResourceManager.GetString("Reports.TagText.SerialPort.Mode6", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_SerialPort_Mode7 {
            get {
                return ResourceManager.GetString("Reports.TagText.SerialPort.Mode7", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_SerialPort_Mode8 {
            get {
                return ResourceManager.GetString("Reports.TagText.SerialPort.Mode8", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_SerialPort_Mode9 {
            get {
                return ResourceManager.GetString("Reports.TagText.SerialPort.Mode9", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_SerialPort_OutputPacketSize {
            get {
                return ResourceManager.GetString("Reports.TagText.SerialPort.OutputPacketSize", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_SerialPort_OutputTerminator {
            get {
                return ResourceManager.GetString("Reports.TagText.SerialPort.OutputTerminator", resourceCulture);
            }
        }
        
        /// <summary>
        /// The Parity suffixes here are 256, 512, 1024, 2048 and 4096. They are listed in string
        /// order, which starts with Parity1024.
        /// </summary>
        internal static string Reports_TagText_SerialPort_Parity {
            get {
                return ResourceManager.GetString("Reports.TagText.SerialPort.Parity", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_SerialPort_Parity1024 {
            get {
                return ResourceManager.GetString("Reports.TagText.SerialPort.Parity1024", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_SerialPort_Parity2048 {
            get {
                return ResourceManager.GetString("Reports.TagText.SerialPort.Parity2048", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_SerialPort_Parity256 {
            get {
                return ResourceManager.GetString("Reports.TagText.SerialPort.Parity256", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_SerialPort_Parity4096 {
            get {
                return ResourceManager.GetString("Reports.TagText.SerialPort.Parity4096", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_SerialPort_Parity512 {
            get {
                return ResourceManager.GetString("Reports.TagText.SerialPort.Parity512", resourceCulture);
            }
        }
        
        /// <summary>
        /// StopBits and the StopBits keys ending in 1, 2 and 4 are separate entries.
        /// </summary>
        internal static string Reports_TagText_SerialPort_StopBits {
            get {
                return ResourceManager.GetString("Reports.TagText.SerialPort.StopBits", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_SerialPort_StopBits1 {
            get {
                return ResourceManager.GetString("Reports.TagText.SerialPort.StopBits1", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_SerialPort_StopBits2 {
            get {
                return ResourceManager.GetString("Reports.TagText.SerialPort.StopBits2", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_SerialPort_StopBits4 {
            get {
                return ResourceManager.GetString("Reports.TagText.SerialPort.StopBits4", resourceCulture);
            }
        }
        
        /// <summary>
        /// The Settings keys are dotted. Each returns its own text, with the same culture fallback
        /// as every other entry.
        /// </summary>
        internal static string Reports_TagText_Settings_ActiveIOModule {
            get {
                return ResourceManager.GetString("Reports.TagText.Settings.ActiveIOModule", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_Settings_DeEnergizeOutputsWhileOffline {
            get {
                return ResourceManager.GetString("Reports.TagText.Settings.DeEnergizeOutputsWhileOffline", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_Settings_EthernetIO {
            get {
                return ResourceManager.GetString("Reports.TagText.Settings.EthernetIO", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_Settings_ExpansionIO {
            get {
                return ResourceManager.GetString("Reports.TagText.Settings.ExpansionIO", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_Settings_LiveAcquisitionMaxImageRate {
            get {
                return ResourceManager.GetString("Reports.TagText.Settings.LiveAcquisitionMaxImageRate", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_Settings_LiveAcquisitionResolution {
            get {
                return ResourceManager.GetString("Reports.TagText.Settings.LiveAcquisitionResolution", resourceCulture);
            }
        }
        
        /// <summary>
        /// The LiveAcquisitionResolution suffixes here are 0, 1, 2 and 4. The OnlineImageResolution
        /// keys below use the same set of suffixes but are different entries.
        /// </summary>
        internal static string Reports_TagText_Settings_LiveAcquisitionResolution0 {
            get {
                return ResourceManager.GetString("Reports.TagText.Settings.LiveAcquisitionResolution0", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_Settings_LiveAcquisitionResolution1 {
            get {
                return ResourceManager.GetString("Reports.TagText.Settings.LiveAcquisitionResolution1", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_Settings_LiveAcquisitionResolution2 {
            get {
                return ResourceManager.GetString("Reports.TagText.Settings.LiveAcquisitionResolution2", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_Settings_LiveAcquisitionResolution4 {
            get {
                return ResourceManager.GetString("Reports.TagText.Settings.LiveAcquisitionResolution4", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_Settings_LocalIO {
            get {
                return ResourceManager.GetString("Reports.TagText.Settings.LocalIO", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_Settings_Network {
            get {
                return ResourceManager.GetString("Reports.TagText.Settings.Network", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_Settings_OnlineImageResolution {
            get {
                return ResourceManager.GetString("Reports.TagText.Settings.OnlineImageResolution", resourceCulture);
            }
        }
        
        /// <summary>
        /// OnlineImageResolution and the keys that add a digit to it are looked up independently.
        /// </summary>
        internal static string Reports_TagText_Settings_OnlineImageResolution0 {
            get {
                return ResourceManager.GetString("Reports.TagText.Settings.OnlineImageResolution0", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_Settings_OnlineImageResolution1 {
            get {
                return ResourceManager.GetString("Reports.TagText.Settings.OnlineImageResolution1", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_Settings_OnlineImageResolution2 {
            get {
                return ResourceManager.GetString("Reports.TagText.Settings.OnlineImageResolution2", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_Settings_OnlineImageResolution4 {
            get {
                return ResourceManager.GetString("Reports.TagText.Settings.OnlineImageResolution4", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_Settings_RamDiskSize {
            get {
                return ResourceManager.GetString("Reports.TagText.Settings.RamDiskSize", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_Settings_SerialPort {
            get {
                return ResourceManager.GetString("Reports.TagText.Settings.SerialPort", resourceCulture);
            }
        }
        
        /// <summary>
        /// Settings.SNTPSettings is a separate key from the SNTPSettings keys that follow, whose
        /// first segment after TagText differs.
        /// </summary>
        internal static string Reports_TagText_Settings_SNTPSettings {
            get {
                return ResourceManager.GetString("Reports.TagText.Settings.SNTPSettings", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_Settings_Startup {
            get {
                return ResourceManager.GetString("Reports.TagText.Settings.Startup", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_Settings_UniversalIO {
            get {
                return ResourceManager.GetString("Reports.TagText.Settings.UniversalIO", resourceCulture);
            }
        }
        
        /// <summary>
        /// The SNTPSettings keys are dotted. AdjustForDST and UseDHCP keep their capitals as in the
        /// entry names.
        /// </summary>
        internal static string Reports_TagText_SNTPSettings_AdjustForDST {
            get {
                return ResourceManager.GetString("Reports.TagText.SNTPSettings.AdjustForDST", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_SNTPSettings_AlternateServer {
            get {
                return ResourceManager.GetString("Reports.TagText.SNTPSettings.AlternateServer", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_SNTPSettings_Enabled {
            get {
                return ResourceManager.GetString("Reports.TagText.SNTPSettings.Enabled", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_SNTPSettings_LocatedServer {
            get {
                return ResourceManager.GetString("Reports.TagText.SNTPSettings.LocatedServer", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_SNTPSettings_PreferredServer {
            get {
                return ResourceManager.GetString("Reports.TagText.SNTPSettings.PreferredServer", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_SNTPSettings_TimeZone {
            get {
                return ResourceManager.GetString("Reports.TagText.SNTPSettings.TimeZone", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_SNTPSettings_UpdateInterval {
            get {
                return ResourceManager.GetString("Reports.TagText.SNTPSettings.UpdateInterval", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_SNTPSettings_UseDHCP {
            get {
                return ResourceManager.GetString("Reports.TagText.SNTPSettings.UseDHCP", resourceCulture);
            }
        }
        
        /// <summary>
        /// Startup.JobName and Startup.Online are separate entries under the Startup prefix.
        /// </summary>
        internal static string Reports_TagText_Startup_JobName {
            get {
                return ResourceManager.GetString("Reports.TagText.Startup.JobName", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_Startup_Online {
            get {
                return ResourceManager.GetString("Reports.TagText.Startup.Online", resourceCulture);
            }
        }
        
        /// <summary>
        /// The Static network keys mirror the Current ones but name different entries.
        /// </summary>
        internal static string Reports_TagText_Static_DefaultGateway {
            get {
                return ResourceManager.GetString("Reports.TagText.Static.DefaultGateway", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_Static_DNSServer {
            get {
                return ResourceManager.GetString("Reports.TagText.Static.DNSServer", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_Static_DomainName {
            get {
                return ResourceManager.GetString("Reports.TagText.Static.DomainName", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_Static_IPAddress {
            get {
                return ResourceManager.GetString("Reports.TagText.Static.IPAddress", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_Static_SubnetMask {
            get {
                return ResourceManager.GetString("Reports.TagText.Static.SubnetMask", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_UniversalIO_DiscreteInputs {
            get {
                return ResourceManager.GetString("Reports.TagText.UniversalIO.DiscreteInputs", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_UniversalIO_DiscreteOutputs {
            get {
                return ResourceManager.GetString("Reports.TagText.UniversalIO.DiscreteOutputs", resourceCulture);
            }
        }
        
        /// <summary>
        /// User.Access and the Access keys ending in 0, 1 and 2 are separate entries, and the
        /// digits belong to the keys.
        /// </summary>
        internal static string Reports_TagText_User_Access {
            get {
                return ResourceManager.GetString("Reports.TagText.User.Access", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_User_Access0 {
            get {
                return ResourceManager.GetString("Reports.TagText.User.Access0", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_User_Access1 {
            get {
                return ResourceManager.GetString("Reports.TagText.User.Access1", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_User_Access2 {
            get {
                return ResourceManager.GetString("Reports.TagText.User.Access2", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_User_Name {
            get {
                return ResourceManager.GetString("Reports.TagText.User.Name", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_User_OnlineOfflineAllowed {
            get {
                return ResourceManager.GetString("Reports.TagText.User.OnlineOfflineAllowed", resourceCulture);
            }
        }
        
        /// <summary>
        /// The User Read, View and Write keys are independent. Each returns only its own
        /// per-culture text.
        /// </summary>
        internal static string Reports_TagText_User_Read {
            get {
                return ResourceManager.GetString("Reports.TagText.User.Read", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_User_View {
            get {
                return ResourceManager.GetString("Reports.TagText.User.View", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_User_Write {
            get {
                return ResourceManager.GetString("Reports.TagText.User.Write", resourceCulture);
            }
        }
        
        internal static string Reports_TagText_UserList_User {
            get {
                return ResourceManager.GetString("Reports.TagText.UserList.User", resourceCulture);
            }
        }
        
        /// <summary>
        /// ReportsDialogHelpTopic has no separator, unlike the dotted Reports keys above it.
        /// </summary>
        internal static string ReportsDialogHelpTopic {
            get {
                return ResourceManager.GetString("ReportsDialogHelpTopic", resourceCulture);
            }
        }
        
        internal static string ResetAdminPasswordQuestion {
            get {
                return ResourceManager.GetString("ResetAdminPasswordQuestion", resourceCulture);
            }
        }
        
        /// <summary>
        /// ResetLayoutCaption and ResetLayoutMessage are a pair, and each is looked up on its own.
        /// </summary>
        internal static string ResetLayoutCaption {
            get {
                return ResourceManager.GetString("ResetLayoutCaption", resourceCulture);
            }
        }
        
        internal static string ResetLayoutMessage {
            get {
                return ResourceManager.GetString("ResetLayoutMessage", resourceCulture);
            }
        }
        
        /// <summary>
        /// RestoreDialogHelpTopic and RestoreFromDialogHelpTopic are different keys.
        /// </summary>
        internal static string RestoreDialogHelpTopic {
            get {
                return ResourceManager.GetString("RestoreDialogHelpTopic", resourceCulture);
            }
        }
        
        internal static string RestoreFromDialogHelpTopic {
            get {
                return ResourceManager.GetString("RestoreFromDialogHelpTopic", resourceCulture);
            }
        }
        
        internal static string RestoreThreadNoBackDirectory {
            get {
                return ResourceManager.GetString("RestoreThreadNoBackDirectory", resourceCulture);
            }
        }
        
        /// <summary>
        /// The Sandbar keys are dotted. For example, this property reads the key
        /// Sandbar.AddRemoveButtons.
        /// </summary>
        internal static string Sandbar_AddRemoveButtons {
            get {
                return ResourceManager.GetString("Sandbar.AddRemoveButtons", resourceCulture);
            }
        }
        
        internal static string Sandbar_CloseMenu {
            get {
                return ResourceManager.GetString("Sandbar.CloseMenu", resourceCulture);
            }
        }
        
        /// <summary>
        /// The Menu and Window variants, such as Sandbar.CloseMenu and Sandbar.CloseWindow, are
        /// separate entries.
        /// </summary>
        internal static string Sandbar_CloseWindow {
            get {
                return ResourceManager.GetString("Sandbar.CloseWindow", resourceCulture);
            }
        }
        
        internal static string Sandbar_MaximizeMenu {
            get {
                return ResourceManager.GetString("Sandbar.MaximizeMenu", resourceCulture);
            }
        }
        
        internal static string Sandbar_MinimizeMenu {
            get {
                return ResourceManager.GetString("Sandbar.MinimizeMenu", resourceCulture);
            }
        }
        
        internal static string Sandbar_MinimizeWindow {
            get {
                return ResourceManager.GetString("Sandbar.MinimizeWindow", resourceCulture);
            }
        }
        
        internal static string Sandbar_MoveMenu {
            get {
                return ResourceManager.GetString("Sandbar.MoveMenu", resourceCulture);
            }
        }
        
        internal static string Sandbar_RestoreMenu {
            get {
                return ResourceManager.GetString("Sandbar.RestoreMenu", resourceCulture);
            }
        }
        
        internal static string Sandbar_RestoreWindow {
            get {
                return ResourceManager.GetString("Sandbar.RestoreWindow", resourceCulture);
            }
        }
        
        internal static string Sandbar_SizeMenu {
            get {
                return ResourceManager.GetString("Sandbar.SizeMenu", resourceCulture);
            }
        }
        
        internal static string Sandbar_ToolbarOptions {
            get {
                return ResourceManager.GetString("Sandbar.ToolbarOptions", resourceCulture);
            }
        }
        
        /// <summary>
        /// SelectAll is a single entry with no prefix. Every caller that reads it gets the same
        /// text for a given culture.
        /// </summary>
        internal static string SelectAll {
            get {
                return ResourceManager.GetString("SelectAll", resourceCulture);
            }
        }
        
        internal static string SensorLogOnFENVAVELServerMismatchMessage {
            get {
                return ResourceManager.GetString("SensorLogOnFENVAVELServerMismatchMessage", resourceCulture);
            }
        }
        
        /// <summary>
        /// SensorNameAlreadyExistsError is a different key from IPAddressAlreadyExistsError. They
        /// share only their ending.
        /// </summary>
        internal static string SensorNameAlreadyExistsError {
            get {
                return ResourceManager.GetString("SensorNameAlreadyExistsError", resourceCulture);
            }
        }
        
        internal static string Sensors {
            get {
                return ResourceManager.GetString("Sensors", resourceCulture);
            }
        }
        
        internal static string SerialNumberColumn {
            get {
                return ResourceManager.GetString("SerialNumberColumn", resourceCulture);
            }
        }
        
        /// <summary>
        /// ServerUnknown is a separate entry from the longer key that ends in ServerUnknown.
        /// </summary>
        internal static string ServerUnknown {
            get {
                return ResourceManager.GetString("ServerUnknown", resourceCulture);
            }
        }
        
        internal static string ShowWebBrowserViewGenericError {
            get {
                return ResourceManager.GetString("ShowWebBrowserViewGenericError", resourceCulture);
            }
        }
        
        internal static string ShuttingDownInSightExplorer {
            get {
                return ResourceManager.GetString("ShuttingDownInSightExplorer", resourceCulture);
            }
        }
        
        internal static string Silver {
            get {
                return ResourceManager.GetString("Silver", resourceCulture);
            }
        }
        
        /// <summary>
        /// Spanish returns whatever text the chosen culture holds for this key, as the other
        /// language names do.
        /// </summary>
        internal static string Spanish {
            get {
                return ResourceManager.GetString("Spanish", resourceCulture);
            }
        }
        
        internal static string StartAtLogOnRegistryError {
            get {
                return ResourceManager.GetString("StartAtLogOnRegistryError", resourceCulture);
            }
        }
        
        internal static string StatusColumn {
            get {
                return ResourceManager.GetString("StatusColumn", resourceCulture);
            }
        }
        
        /// <summary>
        /// The StepFinish keys are dotted. The Status keys add a third segment, as in
        /// StepFinish.Status.ChangesPending.
        /// </summary>
        internal static string StepFinish_AbortConfirmation {
            get {
                return ResourceManager.GetString("StepFinish.AbortConfirmation", resourceCulture);
            }
        }
        
        internal static string StepFinish_Aborted {
            get {
                return ResourceManager.GetString("StepFinish.Aborted", resourceCulture);
            }
        }
        
        internal static string StepFinish_Completed {
            get {
                return ResourceManager.GetString("StepFinish.Completed", resourceCulture);
            }
        }
        
        internal static string StepFinish_NewDescriptionLabel {
            get {
                return ResourceManager.GetString("StepFinish.NewDescriptionLabel", resourceCulture);
            }
        }
        
        internal static string StepFinish_OnlineMessage {
            get {
                return ResourceManager.GetString("StepFinish.OnlineMessage", resourceCulture);
            }
        }
        
        internal static string StepFinish_OnlineMessageConfirmation {
            get {
                return ResourceManager.GetString("StepFinish.OnlineMessageConfirmation", resourceCulture);
            }
        }
        
        internal static string StepFinish_Status_ChangesPending {
            get {
                return ResourceManager.GetString("StepFinish.Status.ChangesPending", resourceCulture);
            }
        }
        
        /// <summary>
        /// StepFinish.Completed and StepFinish.Status.Completed are different entries, and the
        /// extra segment separates them.
        /// </summary>
        internal static string StepFinish_Status_Completed {
            get {
                return ResourceManager.GetString("StepFinish.Status.Completed", resourceCulture);
            }
        }
        
        internal static string StepFinish_Status_ConnectingToNativeMode {
            get {
                return ResourceManager.GetString("StepFinish.Status.ConnectingToNativeMode", resourceCulture);
            }
        }
        
        internal static string StepFinish_Status_GettingNetSettings {
            get {
                return ResourceManager.GetString("StepFinish.Status.GettingNetSettings", resourceCulture);
            }
        }
        
        internal static string StepFinish_Status_GoingOffline {
            get {
                return ResourceManager.GetString("StepFinish.Status.GoingOffline", resourceCulture);
            }
        }
        
        internal static string StepFinish_Status_GoingOnline {
            get {
                return ResourceManager.GetString("StepFinish.Status.GoingOnline", resourceCulture);
            }
        }
        
        internal static string StepFinish_Status_Initializing {
            get {
                return ResourceManager.GetString("StepFinish.Status.Initializing", resourceCulture);
            }
        }
        
        internal static string StepFinish_Status_IPConfigSuccessful {
            get {
                return ResourceManager.GetString("StepFinish.Status.IPConfigSuccessful", resourceCulture);
            }
        }
        
        internal static string StepFinish_Status_ManualRebootRequest {
            get {
                return ResourceManager.GetString("StepFinish.Status.ManualRebootRequest", resourceCulture);
            }
        }
        
        internal static string StepFinish_Status_ReconnectingToNativeMode {
            get {
                return ResourceManager.GetString("StepFinish.Status.ReconnectingToNativeMode", resourceCulture);
            }
        }
        
        internal static string StepFinish_Status_SendingConfig {
            get {
                return ResourceManager.GetString("StepFinish.Status.SendingConfig", resourceCulture);
            }
        }
        
        internal static string StepFinish_Status_SendingNetConfig {
            get {
                return ResourceManager.GetString("StepFinish.Status.SendingNetConfig", resourceCulture);
            }
        }
        
        internal static string StepFinish_Status_SendingSoftReset {
            get {
                return ResourceManager.GetString("StepFinish.Status.SendingSoftReset", resourceCulture);
            }
        }
        
        internal static string StepFinish_Status_WaitingForBootComplete {
            get {
                return ResourceManager.GetString("StepFinish.Status.WaitingForBootComplete", resourceCulture);
            }
        }
        
        /// <summary>
        /// WaitingForManualReboot and WaitingForReboot are separate keys. Neither matches the
        /// other.
        /// </summary>
        internal static string StepFinish_Status_WaitingForManualReboot {
            get {
                return ResourceManager.GetString("StepFinish.Status.WaitingForManualReboot", resourceCulture);
            }
        }
        
        internal static string StepFinish_Status_WaitingForOtherInsight {
            get {
                return ResourceManager.GetString("StepFinish.Status.WaitingForOtherInsight", resourceCulture);
            }
        }
        
        internal static string StepFinish_Status_WaitingForReboot {
            get {
                return ResourceManager.GetString("StepFinish.Status.WaitingForReboot", resourceCulture);
            }
        }
        
        /// <summary>
        /// SubnetMaskCannotBeBlankError and SubnetRangeError_NoArgs are independent. The second
        /// keeps a real underscore.
        /// </summary>
        internal static string SubnetMaskCannotBeBlankError {
            get {
                return ResourceManager.GetString("SubnetMaskCannotBeBlankError", resourceCulture);
            }
        }
        
        internal static string SubnetRangeError_NoArgs {
            get {
                return ResourceManager.GetString("SubnetRangeError_NoArgs", resourceCulture);
            }
        }
        
        internal static string Success {
            get {
                return ResourceManager.GetString("Success", resourceCulture);
            }
        }
        
        /// <summary>
        /// SwitchedToRestarted and SwitchedToRestartRequired differ only in their endings, and each
        /// is matched in full.
        /// </summary>
        internal static string SwitchedToRestarted {
            get {
                return ResourceManager.GetString("SwitchedToRestarted", resourceCulture);
            }
        }
        
        internal static string SwitchedToRestartRequired {
            get {
                return ResourceManager.GetString("SwitchedToRestartRequired", resourceCulture);
            }
        }
        
        /// <summary>
        /// SwitchFailedDueToAnInvalidLogin is a different key from the one with the Fenvavel
        /// prefix. The two entries can hold different text.
        /// </summary>
        internal static string SwitchFailedDueToAnInvalidLogin {
            get {
                return ResourceManager.GetString("SwitchFailedDueToAnInvalidLogin", resourceCulture);
            }
        }
        
        internal static string SwitchFailedDueToConnectionProblems {
            get {
                return ResourceManager.GetString("SwitchFailedDueToConnectionProblems", resourceCulture);
            }
        }
        
        /// <summary>
        /// SwitchToSecureModeSuccessful and SwitchToUnsecureModeSuccessful are a pair of separate
        /// entries.
        /// </summary>
        internal static string SwitchToSecureModeSuccessful {
            get {
                return ResourceManager.GetString("SwitchToSecureModeSuccessful", resourceCulture);
            }
        }
        
        internal static string SwitchToUnsecureModeSuccessful {
            get {
                return ResourceManager.GetString("SwitchToUnsecureModeSuccessful", resourceCulture);
            }
        }
        
        internal static string SystemDefault {
            get {
                return ResourceManager.GetString("SystemDefault", resourceCulture);
            }
        }
        
        internal static string TestConnectFailed {
            get {
                return ResourceManager.GetString("TestConnectFailed", resourceCulture);
            }
        }
        
        /// <summary>
        /// The two ServerAddress keys are looked up independently. The second is spelled Canot, as
        /// it stands in the entry name.
        /// </summary>
        internal static string TheServerAddressCannotBeLocalhost {
            get {
                return ResourceManager.GetString("TheServerAddressCannotBeLocalhost", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key keeps the spelling of its entry. Changing it here alone would make this property
        /// return null.
        /// </summary>
        internal static string TheServerAddressCanotBeBlank {
            get {
                return ResourceManager.GetString("TheServerAddressCanotBeBlank", resourceCulture);
            }
        }
        
        internal static string TheServerStatusHasNotYetBeEvaluated {
            get {
                // This key differs from FenvavelTheServerStatusHasNotYetBeEvaluated, which is a
                // separate entry. The two can hold different text.
                return ResourceManager.GetString("TheServerStatusHasNotYetBeEvaluated", resourceCulture);
            }
        }

        /// <summary>
        /// These keys mix TheSwitch or TheViewMust with the mixed-case prefix. Each must match
        /// exactly.
        /// </summary>
        internal static string TheSwitchToClassicBecauseNoFenvavelSupport {
            get {
                return ResourceManager.GetString("TheSwitchToClassicBecauseNoFenvavelSupport", resourceCulture);
            }
        }
        
        internal static string TheViewMustCloseBecauseNoFenvavelSupport {
            get {
                return ResourceManager.GetString("TheViewMustCloseBecauseNoFenvavelSupport", resourceCulture);
            }
        }
        
        internal static string TheViewMustCloseBecauseNotConfiguredForFenvavel {
            get {
                return ResourceManager.GetString("TheViewMustCloseBecauseNotConfiguredForFenvavel", resourceCulture);
            }
        }
        
        /// <summary>
        /// TimeDifferenceTooLargeForAuthentication and TimeSynchronizationNotConfigured are
        /// separate entries.
        /// </summary>
        internal static string TimeDifferenceTooLargeForAuthentication {
            get {
                return ResourceManager.GetString("TimeDifferenceTooLargeForAuthentication", resourceCulture);
            }
        }
        
        internal static string TimeSynchronizationNotConfigured {
            get {
                return ResourceManager.GetString("TimeSynchronizationNotConfigured", resourceCulture);
            }
        }
        
        /// <summary>
        /// ToolPaletteHelpKeyword has no separator, while TreeControl_HelpKeyword below it reads
        /// the dotted key TreeControl.HelpKeyword.
        /// </summary>
        internal static string ToolPaletteHelpKeyword {
            get {
                return ResourceManager.GetString("ToolPaletteHelpKeyword", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key is TreeControl.HelpKeyword with a dot. The underscore appears only in the
        /// property name.
        /// </summary>
        internal static string TreeControl_HelpKeyword {
            get {
                return ResourceManager.GetString("TreeControl.HelpKeyword", resourceCulture);
            }
        }
        
        internal static string TypeColumn {
            get {
                return ResourceManager.GetString("TypeColumn", resourceCulture);
            }
        }
        
        /// <summary>
        /// The UnableTo keys are independent entries that share a prefix. Each returns only its own
        /// text.
        /// </summary>
        internal static string UnableToAddRoute {
            get {
                return ResourceManager.GetString("UnableToAddRoute", resourceCulture);
            }
        }
        
        internal static string UnableToCompleteAction {
            get {
                return ResourceManager.GetString("UnableToCompleteAction", resourceCulture);
            }
        }
        
        internal static string UnableToConfigureConnection {
            get {
                return ResourceManager.GetString("UnableToConfigureConnection", resourceCulture);
            }
        }

        internal static string UnableToConnectToFenvavel {
            get {
                return ResourceManager.GetString("UnableToConnectToFenvavel", resourceCulture);
            }
        }
        
        internal static string UnableToStartAtWindowsLogonErrorMessage {
            get {
                return ResourceManager.GetString("UnableToStartAtWindowsLogonErrorMessage", resourceCulture);
            }
        }
        
        /// <summary>
        /// Unavailable is a short key with no prefix, distinct from the all-capitals key that ends
        /// in StatusUnavailable.
        /// </summary>
        internal static string Unavailable {
            get {
                return ResourceManager.GetString("Unavailable", resourceCulture);
            }
        }
        
        internal static string UpdatingTheDeviceInformationToTheServer {
            get {
                return ResourceManager.GetString("UpdatingTheDeviceInformationToTheServer", resourceCulture);
            }
        }

        /// <summary>
        /// UriDoesNotMatchCurrent is looked up like every other entry and returns null if no
        /// culture in the chain has it.
        /// </summary>
        internal static string UriDoesNotMatchCurrent {
            get {
                return ResourceManager.GetString("UriDoesNotMatchCurrent", resourceCulture);
            }
        }
        
        internal static string UserDoesNotHavePermissionToWriteOptions {
            get {
                return ResourceManager.GetString("UserDoesNotHavePermissionToWriteOptions", resourceCulture);
            }
        }

        /// <summary>
        /// UserNameErrorProvider is a separate key from the one with the all-capitals prefix that
        /// shares its ending.
        /// </summary>
        internal static string UserNameErrorProvider {
            get {
                return ResourceManager.GetString("UserNameErrorProvider", resourceCulture);
            }
        }
        
        internal static string UseSDCard {
            get {
                return ResourceManager.GetString("UseSDCard", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is the last property, and it follows the same pattern as all the others: one fixed
        /// case-sensitive key, the shared culture override, and a null result if no culture has the
        /// entry.
        /// </summary>
        internal static string ViewCouldNotBeLoaded {
            get {
                return ResourceManager.GetString("ViewCouldNotBeLoaded", resourceCulture);
            }
        }
    }
}
