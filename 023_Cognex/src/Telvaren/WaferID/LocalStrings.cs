namespace Cognex.Telvaren.WaferID {
    using System;
    
    
    [global::System.Reflection.Obfuscation(Exclude=true, ApplyToMembers=true)]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("DMKSoftware.CodeGenerators.Tools.StronglyTypedResourceBuilderEx", "2.7.0.0")]
    public class LocalStrings {
        
        /// <summary>
        /// Created on first use by ResourceManager and never replaced afterwards, so every lookup
        /// after the first reuses one manager and its loaded resource sets.
        /// </summary>
        private static global::System.Resources.ResourceManager _resourceManager;
        
        /// <summary>
        /// Lock object for creating _resourceManager. It is itself created lazily by
        /// InternalSyncObject rather than in a field initializer.
        /// </summary>
        private static object _internalSyncObject;
        
        /// <summary>
        /// Culture passed to every lookup and format call. It stays null until Culture is set, and
        /// null makes ResourceManager use the current UI culture of the calling thread.
        /// </summary>
        private static global::System.Globalization.CultureInfo _resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        public LocalStrings() {
        }
        
        /// <summary>
        ///   Returns the object used to synchronize static field initialization.
        /// </summary>
        public static object InternalSyncObject {
            // Lazily creates the lock object without taking a lock itself, because it is the
            // object the other lazy initialization locks on.
            get {
                if (object.ReferenceEquals(_internalSyncObject, null)) {
                    // CompareExchange installs the new object only if the field is still null.
                    // When two threads race on the first call, one object wins and the other is
                    // discarded, so there is never more than one lock object.
                    global::System.Threading.Interlocked.CompareExchange(ref _internalSyncObject, 
                            new object(), null);
                }
                // Returns the field rather than the object built above. This way a thread that
                // lost the race still gets the winning object, and every caller locks on the same
                // instance.
                return _internalSyncObject;
            }
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            // Double-checked lazy creation. The unlocked test keeps later calls lock-free, and the
            // lock ensures only one manager is ever built.
            get {
                // Fast path. Once the manager exists, no lock is taken.
                if (object.ReferenceEquals(_resourceManager, null)) {
                    // Serializes the first creation so that threads arriving together do not each
                    // build a ResourceManager.
                    global::System.Threading.Monitor.Enter(InternalSyncObject);
                    try {
                        // Checked again under the lock, because another thread may have created
                        // the manager while this one waited in Monitor.Enter.
                        if (object.ReferenceEquals(_resourceManager, null)) {
                            // Interlocked.Exchange publishes the fully constructed manager with a
                            // full fence. A thread taking the unlocked path therefore never sees a
                            // reference to a half-initialized object.
                            global::System.Threading.Interlocked.Exchange(
                                ref _resourceManager,
                                new global::System.Resources.ResourceManager("Cognex.Telvaren.WaferID.LocalStrings", typeof(LocalStrings).Assembly));
                        }
                    } finally {
                        // Releases the lock even if the ResourceManager constructor throws. The
                        // field then stays null and the next call tries again.
                        global::System.Threading.Monitor.Exit(InternalSyncObject);
                    }
                }
                // Never null here, because either the fast path saw a value or this thread or
                // another one set it under the lock.
                return _resourceManager;
            }
        }
        
        /// <summary>
        ///   Gets or sets the culture to use for this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            // Returns null until something sets it. Null means lookups follow the current UI
            // culture of each calling thread.
            get {
                return _resourceCulture;
            }
            // The setter is unsynchronized and process-wide. A change affects every later lookup
            // and format call on all threads, and text already fetched is not refreshed.
            set {
                _resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Accept.
        /// </summary>
        public static string Accept {
            get {
                // Each getter fetches the text on every access instead of caching it. Changing
                // Culture therefore takes effect on the next read. A missing translation falls
                // back to the neutral resources, and a key missing there too gives null.
                return ResourceManager.GetString("Accept", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Full.
        /// </summary>
        public static string AccessFull {
            get {
                return ResourceManager.GetString("AccessFull", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Locked.
        /// </summary>
        public static string AccessLocked {
            get {
                return ResourceManager.GetString("AccessLocked", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Protected.
        /// </summary>
        public static string AccessProtected {
            get {
                return ResourceManager.GetString("AccessProtected", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Add.
        /// </summary>
        public static string Add {
            get {
                return ResourceManager.GetString("Add", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Add Filter....
        /// </summary>
        public static string AddFilter {
            get {
                return ResourceManager.GetString("AddFilter", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Admin.
        /// </summary>
        public static string Admin {
            get {
                return ResourceManager.GetString("Admin", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to All Filters.
        /// </summary>
        public static string AllFilters {
            get {
                return ResourceManager.GetString("AllFilters", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &amp;.
        /// </summary>
        public static string Ampersand {
            // Kept as a resource so that the literal ampersand shown in the interface can be
            // translated along with the other texts.
            get {
                return ResourceManager.GetString("Ampersand", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to AND.
        /// </summary>
        public static string And {
            get {
                return ResourceManager.GetString("And", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Auto.
        /// </summary>
        public static string Auto {
            get {
                return ResourceManager.GetString("Auto", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Auto Field.
        /// </summary>
        public static string AutoField {
            get {
                return ResourceManager.GetString("AutoField", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Auto-fielding....
        /// </summary>
        public static string AutoFielding {
            get {
                return ResourceManager.GetString("AutoFielding", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Exclude Score 100 Chars.
        /// </summary>
        public static string AutoScore100Exclude {
            get {
                return ResourceManager.GetString("AutoScore100Exclude", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Include Score 100 Chars.
        /// </summary>
        public static string AutoScore100Include {
            get {
                return ResourceManager.GetString("AutoScore100Include", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Accept Only Alphanumeric.
        /// </summary>
        public static string AutoScoreNonAlpha {
            get {
                return ResourceManager.GetString("AutoScoreNonAlpha", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Accept Any Alphanumeric.
        /// </summary>
        public static string AutoScoreStandard {
            get {
                return ResourceManager.GetString("AutoScoreStandard", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Auxiliary.
        /// </summary>
        public static string Auxiliary {
            get {
                return ResourceManager.GetString("Auxiliary", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Available Filters.
        /// </summary>
        public static string AvailableFilters {
            get {
                return ResourceManager.GetString("AvailableFilters", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Available Operations.
        /// </summary>
        public static string AvailableOps {
            get {
                return ResourceManager.GetString("AvailableOps", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Best Fit.
        /// </summary>
        public static string BestFit {
            get {
                return ResourceManager.GetString("BestFit", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bottom Hat.
        /// </summary>
        public static string BottomHat {
            get {
                return ResourceManager.GetString("BottomHat", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Brightness.
        /// </summary>
        public static string Brightness {
            get {
                return ResourceManager.GetString("Brightness", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Camera.
        /// </summary>
        public static string Camera {
            get {
                return ResourceManager.GetString("Camera", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Character.
        /// </summary>
        public static string Character {
            get {
                return ResourceManager.GetString("Character", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Clip High.
        /// </summary>
        public static string ClipHigh {
            get {
                return ResourceManager.GetString("ClipHigh", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Clip Low.
        /// </summary>
        public static string ClipLow {
            get {
                return ResourceManager.GetString("ClipLow", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Clipping.
        /// </summary>
        public static string Clipping {
            get {
                return ResourceManager.GetString("Clipping", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Close.
        /// </summary>
        public static string Close {
            get {
                return ResourceManager.GetString("Close", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Collapse image.
        /// </summary>
        public static string CollapseImage {
            get {
                return ResourceManager.GetString("CollapseImage", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} not found in found in combobox.
        /// </summary>
        public static string ComboBoxItemNotFound {
            // The text holds a {0} placeholder, but no Format helper exists for it, so callers
            // have to pass it through string.Format themselves. The same applies to SavePrompt,
            // SaveSuccess and StatusBarEditingFilter.
            get {
                return ResourceManager.GetString("ComboBoxItemNotFound", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Compression.
        /// </summary>
        public static string Compression {
            get {
                return ResourceManager.GetString("Compression", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Config.
        /// </summary>
        public static string Config {
            get {
                return ResourceManager.GetString("Config", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Connected.
        /// </summary>
        public static string Connected {
            get {
                return ResourceManager.GetString("Connected", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Continue.
        /// </summary>
        public static string Continue {
            get {
                return ResourceManager.GetString("Continue", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Contrast.
        /// </summary>
        public static string Contrast {
            get {
                return ResourceManager.GetString("Contrast", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Copy Config....
        /// </summary>
        public static string CopyConfig {
            get {
                return ResourceManager.GetString("CopyConfig", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Custom Filters.
        /// </summary>
        public static string CustomFilters {
            get {
                return ResourceManager.GetString("CustomFilters", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Delete FIlter.
        /// </summary>
        public static string DeleteFilter {
            get {
                return ResourceManager.GetString("DeleteFilter", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Device Name.
        /// </summary>
        public static string DevName {
            get {
                return ResourceManager.GetString("DevName", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dilate.
        /// </summary>
        public static string Dilate {
            get {
                return ResourceManager.GetString("Dilate", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dim Intensity.
        /// </summary>
        public static string DimIntens {
            get {
                return ResourceManager.GetString("DimIntens", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dim On Idle.
        /// </summary>
        public static string DimOnInact {
            get {
                return ResourceManager.GetString("DimOnInact", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Display.
        /// </summary>
        public static string Display {
            get {
                return ResourceManager.GetString("Display", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Done.
        /// </summary>
        public static string Done {
            get {
                return ResourceManager.GetString("Done", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edit.
        /// </summary>
        public static string Edit {
            get {
                return ResourceManager.GetString("Edit", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enable.
        /// </summary>
        public static string Enable {
            get {
                return ResourceManager.GetString("Enable", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enhance Contrast.
        /// </summary>
        public static string EnhanceContrast {
            get {
                return ResourceManager.GetString("EnhanceContrast", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Equalize.
        /// </summary>
        public static string Equalize {
            get {
                return ResourceManager.GetString("Equalize", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Erase Dark.
        /// </summary>
        public static string EraseDark {
            get {
                return ResourceManager.GetString("EraseDark", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Erase Light.
        /// </summary>
        public static string EraseLight {
            get {
                return ResourceManager.GetString("EraseLight", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Erode.
        /// </summary>
        public static string Erode {
            get {
                return ResourceManager.GetString("Erode", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to External.
        /// </summary>
        public static string External {
            get {
                return ResourceManager.GetString("External", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fill Dark.
        /// </summary>
        public static string FillDark {
            get {
                return ResourceManager.GetString("FillDark", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fill Light.
        /// </summary>
        public static string FillLight {
            get {
                return ResourceManager.GetString("FillLight", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Filter.
        /// </summary>
        public static string Filter {
            get {
                return ResourceManager.GetString("Filter", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Filter Operation.
        /// </summary>
        public static string FilterOpAdd {
            get {
                return ResourceManager.GetString("FilterOpAdd", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Gaussian Parameters.
        /// </summary>
        public static string GaussParams {
            get {
                return ResourceManager.GetString("GaussParams", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Grey Distance.
        /// </summary>
        public static string GreyDistance {
            get {
                return ResourceManager.GetString("GreyDistance", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Hardware.
        /// </summary>
        public static string HandshakeHardware {
            get {
                return ResourceManager.GetString("HandshakeHardware", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to XON/XOFF.
        /// </summary>
        public static string HandshakeXonXoff {
            get {
                return ResourceManager.GetString("HandshakeXonXoff", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Height.
        /// </summary>
        public static string HeightOp {
            get {
                return ResourceManager.GetString("HeightOp", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to High.
        /// </summary>
        public static string High {
            get {
                return ResourceManager.GetString("High", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} x {1}.
        /// </summary>
        public static string HighAndWide {
            // The text holds two placeholders, {0} and {1}. HighAndWideFormat fills them.
            get {
                return ResourceManager.GetString("HighAndWide", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Image Correct &gt; MaxOp.
        /// </summary>
        public static string HighOp {
            get {
                return ResourceManager.GetString("HighOp", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to High Pass.
        /// </summary>
        public static string HighPass {
            get {
                return ResourceManager.GetString("HighPass", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Image Correct file loaded successfully.
        /// </summary>
        public static string ImageLoadSuccess {
            get {
                return ResourceManager.GetString("ImageLoadSuccess", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Image Logic.
        /// </summary>
        public static string ImageLogic {
            get {
                return ResourceManager.GetString("ImageLogic", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Inactivity Timeout (sec).
        /// </summary>
        public static string InactTimeout {
            get {
                return ResourceManager.GetString("InactTimeout", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Input Image.
        /// </summary>
        public static string InputImage {
            get {
                return ResourceManager.GetString("InputImage", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Config file rejected. Mark JobDefinition file and {0} with new file names and add them to the catalog..
        /// </summary>
        public static string InvalidConfigMarkMessage {
            // The text holds one placeholder, {0}, which InvalidConfigMarkMessageFormat fills.
            get {
                return ResourceManager.GetString("InvalidConfigMarkMessage", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid host name or IP address..
        /// </summary>
        public static string InvalidHostName {
            get {
                return ResourceManager.GetString("InvalidHostName", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to IP Address.
        /// </summary>
        public static string IPAddress {
            get {
                return ResourceManager.GetString("IPAddress", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Job file loaded successfully.
        /// </summary>
        public static string JobLoadSuccess {
            get {
                return ResourceManager.GetString("JobLoadSuccess", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Language.
        /// </summary>
        public static string Language {
            get {
                return ResourceManager.GetString("Language", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Image Correct &lt; MinOp.
        /// </summary>
        public static string LowOp {
            get {
                return ResourceManager.GetString("LowOp", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Low Pass.
        /// </summary>
        public static string LowPass {
            get {
                return ResourceManager.GetString("LowPass", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MAC Address.
        /// </summary>
        public static string MACI {
            get {
                return ResourceManager.GetString("MACI", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Manually configure IP Address.
        /// </summary>
        public static string ManIPAddrSetting {
            get {
                return ResourceManager.GetString("ManIPAddrSetting", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Max. Operations.
        /// </summary>
        public static string MaxOperations {
            get {
                return ResourceManager.GetString("MaxOperations", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mode 0.
        /// </summary>
        public static string Mode0 {
            get {
                return ResourceManager.GetString("Mode0", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mode 1.
        /// </summary>
        public static string Mode1 {
            get {
                return ResourceManager.GetString("Mode1", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Native Mode.
        /// </summary>
        public static string ModeNative {
            get {
                return ResourceManager.GetString("ModeNative", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Text Mode.
        /// </summary>
        public static string ModeText {
            get {
                return ResourceManager.GetString("ModeText", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unused.
        /// </summary>
        public static string ModeUnused {
            get {
                return ResourceManager.GetString("ModeUnused", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Morphological Process.
        /// </summary>
        public static string Morphology {
            get {
                return ResourceManager.GetString("Morphology", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Message Center.
        /// </summary>
        public static string MsgCenter {
            get {
                return ResourceManager.GetString("MsgCenter", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Multiply.
        /// </summary>
        public static string Multiply {
            get {
                return ResourceManager.GetString("Multiply", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Neighborhood.
        /// </summary>
        public static string Neighborhood {
            get {
                return ResourceManager.GetString("Neighborhood", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Network.
        /// </summary>
        public static string Network {
            get {
                return ResourceManager.GetString("Network", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to None.
        /// </summary>
        public static string None {
            get {
                return ResourceManager.GetString("None", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Obtain IP Address automatically.
        /// </summary>
        public static string ObtainIPAddrAuto {
            get {
                return ResourceManager.GetString("ObtainIPAddrAuto", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Online Recovery.
        /// </summary>
        public static string OnlineRecovery {
            get {
                return ResourceManager.GetString("OnlineRecovery", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Open.
        /// </summary>
        public static string Open {
            get {
                return ResourceManager.GetString("Open", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Operate/Interact.
        /// </summary>
        public static string OperateInteract {
            get {
                return ResourceManager.GetString("OperateInteract", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Operation.
        /// </summary>
        public static string Operation {
            get {
                return ResourceManager.GetString("Operation", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Current Operations.
        /// </summary>
        public static string OperationsGroupBoxLabel {
            get {
                return ResourceManager.GetString("OperationsGroupBoxLabel", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Optical Density.
        /// </summary>
        public static string OpticalDensity {
            get {
                return ResourceManager.GetString("OpticalDensity", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Optimization.
        /// </summary>
        public static string Optimization {
            get {
                return ResourceManager.GetString("Optimization", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Optimize.
        /// </summary>
        public static string Optimize {
            get {
                return ResourceManager.GetString("Optimize", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OR.
        /// </summary>
        public static string Or {
            get {
                return ResourceManager.GetString("Or", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Order.
        /// </summary>
        public static string Order {
            get {
                return ResourceManager.GetString("Order", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Output Time (ms).
        /// </summary>
        public static string OutputTime {
            get {
                return ResourceManager.GetString("OutputTime", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Even.
        /// </summary>
        public static string ParityEven {
            get {
                return ResourceManager.GetString("ParityEven", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Odd.
        /// </summary>
        public static string ParityOdd {
            get {
                return ResourceManager.GetString("ParityOdd", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pause.
        /// </summary>
        public static string Pause {
            get {
                return ResourceManager.GetString("Pause", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to QRCode.
        /// </summary>
        public static string QRCode {
            get {
                return ResourceManager.GetString("QRCode", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Quantize.
        /// </summary>
        public static string Quantize {
            get {
                return ResourceManager.GetString("Quantize", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reading.
        /// </summary>
        public static string Reading {
            get {
                return ResourceManager.GetString("Reading", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rename.
        /// </summary>
        public static string Rename {
            get {
                return ResourceManager.GetString("Rename", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Replace.
        /// </summary>
        public static string Replace {
            get {
                return ResourceManager.GetString("Replace", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Restore All Configuration Settings to Factory Defaults.
        /// </summary>
        public static string RestoreAllToFactDefaults {
            get {
                return ResourceManager.GetString("RestoreAllToFactDefaults", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Restore Factory Defaults.
        /// </summary>
        public static string RestoreFactDefaults {
            get {
                return ResourceManager.GetString("RestoreFactDefaults", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The {0} cannot be saved because of this error set. Do you want to correct the error?.
        /// </summary>
        public static string SavePrompt {
            get {
                return ResourceManager.GetString("SavePrompt", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Configuration Error.
        /// </summary>
        public static string SavePromptTitle {
            get {
                return ResourceManager.GetString("SavePromptTitle", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Save to {0} successful.
        /// </summary>
        public static string SaveSuccess {
            get {
                return ResourceManager.GetString("SaveSuccess", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sec. Image.
        /// </summary>
        public static string SecondImage {
            get {
                return ResourceManager.GetString("SecondImage", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Serial.
        /// </summary>
        public static string Serial {
            get {
                return ResourceManager.GetString("Serial", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Serial Monitor.
        /// </summary>
        public static string SerialMonitor {
            get {
                return ResourceManager.GetString("SerialMonitor", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Set IP Address manually.
        /// </summary>
        public static string SetIPAddrMan {
            get {
                return ResourceManager.GetString("SetIPAddrMan", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Specify host name or IP address of an InSight sensor to load its configuration from:.
        /// </summary>
        public static string SpecifyHostName {
            get {
                return ResourceManager.GetString("SpecifyHostName", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Specify the Username used to connect to the external device.
        /// </summary>
        public static string SpecifyUserName {
            get {
                return ResourceManager.GetString("SpecifyUserName", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Starting....
        /// </summary>
        public static string Starting {
            get {
                return ResourceManager.GetString("Starting", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Image Correct Operations: Editing {0}.
        /// </summary>
        public static string StatusBarEditingFilter {
            get {
                return ResourceManager.GetString("StatusBarEditingFilter", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Standard Filters.
        /// </summary>
        public static string StdFilters {
            get {
                return ResourceManager.GetString("StdFilters", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Step Size.
        /// </summary>
        public static string StepSize {
            get {
                return ResourceManager.GetString("StepSize", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Stop.
        /// </summary>
        public static string Stop {
            get {
                return ResourceManager.GetString("Stop", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Subtract.
        /// </summary>
        public static string Subtract {
            get {
                return ResourceManager.GetString("Subtract", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Threshold.
        /// </summary>
        public static string Threshold {
            get {
                return ResourceManager.GetString("Threshold", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Top Hat.
        /// </summary>
        public static string TopHat {
            get {
                return ResourceManager.GetString("TopHat", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tuning.
        /// </summary>
        public static string Tuning {
            get {
                return ResourceManager.GetString("Tuning", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unable to connect to camera.
        /// </summary>
        public static string UnableConnect {
            get {
                return ResourceManager.GetString("UnableConnect", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Use Limits.
        /// </summary>
        public static string UseLimits {
            get {
                return ResourceManager.GetString("UseLimits", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Value.
        /// </summary>
        public static string Value {
            get {
                return ResourceManager.GetString("Value", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Version.
        /// </summary>
        public static string Version {
            get {
                return ResourceManager.GetString("Version", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Wafer ID.
        /// </summary>
        public static string WaferTitle {
            get {
                return ResourceManager.GetString("WaferTitle", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Establishing communications with {0}... Click Cancel to stop.
        /// </summary>
        public static string WaitForReconnect {
            // The text holds one placeholder, {0}, which WaitForReconnectFormat fills.
            get {
                return ResourceManager.GetString("WaitForReconnect", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Wide.
        /// </summary>
        public static string Wide {
            get {
                return ResourceManager.GetString("Wide", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Image Correct &gt; MaxOp.
        /// </summary>
        public static string WidthOp {
            get {
                return ResourceManager.GetString("WidthOp", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Setup - Wafer ID.
        /// </summary>
        public static string WIDViewSetup {
            get {
                return ResourceManager.GetString("WIDViewSetup", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to XOR.
        /// </summary>
        public static string XOR {
            get {
                return ResourceManager.GetString("XOR", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to X Smoothing.
        /// </summary>
        public static string XSmoothing {
            get {
                return ResourceManager.GetString("XSmoothing", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to X Subsample.
        /// </summary>
        public static string XSubsample {
            get {
                return ResourceManager.GetString("XSubsample", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Y Smoothing.
        /// </summary>
        public static string YSmoothing {
            get {
                return ResourceManager.GetString("YSmoothing", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Y Subsample.
        /// </summary>
        public static string YSubsample {
            get {
                return ResourceManager.GetString("YSubsample", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} x {1}.
        /// </summary>
        public static string HighAndWideFormat(object arg0, object arg1) {
            // Formats with _resourceCulture, so numbers follow the same culture as the text, or
            // the current culture when Culture is null. For example, HighAndWideFormat(480, 640)
            // gives "480 x 640" with the neutral text. If the key is missing, the null format
            // string makes string.Format throw ArgumentNullException. A translation that uses a
            // placeholder above {1} throws FormatException.
            return string.Format(_resourceCulture, HighAndWide, arg0, arg1);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Config file rejected. Mark JobDefinition file and {0} with new file names and add them to the catalog..
        /// </summary>
        public static string InvalidConfigMarkMessageFormat(object arg0) {
            // The argument fills {0}. A translated text with any placeholder above {0} makes
            // string.Format throw FormatException, because only one value is passed.
            return string.Format(_resourceCulture, InvalidConfigMarkMessage, arg0);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Establishing communications with {0}... Click Cancel to stop.
        /// </summary>
        public static string WaitForReconnectFormat(object arg0) {
            // The argument fills {0}, and numbers are formatted with _resourceCulture. A missing
            // key makes string.Format throw ArgumentNullException, because the format string is
            // null.
            return string.Format(_resourceCulture, WaitForReconnect, arg0);
        }
        
        /// <summary>
        /// Key names as compile-time constants, for callers that query ResourceManager directly.
        /// Each value must stay equal to the literal used by the matching property above. Renaming
        /// one without the other makes that lookup return null.
        /// </summary>
        public class ResourceNames {
            /// <summary>
            ///   Looks up a localized string similar to Accept.
            /// </summary>
            public const string Accept = "Accept";
            
            /// <summary>
            ///   Looks up a localized string similar to Full.
            /// </summary>
            public const string AccessFull = "AccessFull";
            
            /// <summary>
            ///   Looks up a localized string similar to Locked.
            /// </summary>
            public const string AccessLocked = "AccessLocked";
            
            /// <summary>
            ///   Looks up a localized string similar to Protected.
            /// </summary>
            public const string AccessProtected = "AccessProtected";
            
            /// <summary>
            ///   Looks up a localized string similar to Add.
            /// </summary>
            public const string Add = "Add";
            
            /// <summary>
            ///   Looks up a localized string similar to Add Filter....
            /// </summary>
            public const string AddFilter = "AddFilter";
            
            /// <summary>
            ///   Looks up a localized string similar to Admin.
            /// </summary>
            public const string Admin = "Admin";
            
            /// <summary>
            ///   Looks up a localized string similar to All Filters.
            /// </summary>
            public const string AllFilters = "AllFilters";
            
            /// <summary>
            ///   Looks up a localized string similar to &amp;.
            /// </summary>
            public const string Ampersand = "Ampersand";
            
            /// <summary>
            ///   Looks up a localized string similar to AND.
            /// </summary>
            public const string And = "And";
            
            /// <summary>
            ///   Looks up a localized string similar to Auto.
            /// </summary>
            public const string Auto = "Auto";
            
            /// <summary>
            ///   Looks up a localized string similar to Auto Field.
            /// </summary>
            public const string AutoField = "AutoField";
            
            /// <summary>
            ///   Looks up a localized string similar to Auto-fielding....
            /// </summary>
            public const string AutoFielding = "AutoFielding";
            
            /// <summary>
            ///   Looks up a localized string similar to Exclude Score 100 Chars.
            /// </summary>
            public const string AutoScore100Exclude = "AutoScore100Exclude";
            
            /// <summary>
            ///   Looks up a localized string similar to Include Score 100 Chars.
            /// </summary>
            public const string AutoScore100Include = "AutoScore100Include";
            
            /// <summary>
            ///   Looks up a localized string similar to Accept Only Alphanumeric.
            /// </summary>
            public const string AutoScoreNonAlpha = "AutoScoreNonAlpha";
            
            /// <summary>
            ///   Looks up a localized string similar to Accept Any Alphanumeric.
            /// </summary>
            public const string AutoScoreStandard = "AutoScoreStandard";
            
            /// <summary>
            ///   Looks up a localized string similar to Auxiliary.
            /// </summary>
            public const string Auxiliary = "Auxiliary";
            
            /// <summary>
            ///   Looks up a localized string similar to Available Filters.
            /// </summary>
            public const string AvailableFilters = "AvailableFilters";
            
            /// <summary>
            ///   Looks up a localized string similar to Available Operations.
            /// </summary>
            public const string AvailableOps = "AvailableOps";
            
            /// <summary>
            ///   Looks up a localized string similar to Best Fit.
            /// </summary>
            public const string BestFit = "BestFit";
            
            /// <summary>
            ///   Looks up a localized string similar to Bottom Hat.
            /// </summary>
            public const string BottomHat = "BottomHat";
            
            /// <summary>
            ///   Looks up a localized string similar to Brightness.
            /// </summary>
            public const string Brightness = "Brightness";
            
            /// <summary>
            ///   Looks up a localized string similar to Camera.
            /// </summary>
            public const string Camera = "Camera";
            
            /// <summary>
            ///   Looks up a localized string similar to Character.
            /// </summary>
            public const string Character = "Character";
            
            /// <summary>
            ///   Looks up a localized string similar to Clip High.
            /// </summary>
            public const string ClipHigh = "ClipHigh";
            
            /// <summary>
            ///   Looks up a localized string similar to Clip Low.
            /// </summary>
            public const string ClipLow = "ClipLow";
            
            /// <summary>
            ///   Looks up a localized string similar to Clipping.
            /// </summary>
            public const string Clipping = "Clipping";
            
            /// <summary>
            ///   Looks up a localized string similar to Close.
            /// </summary>
            public const string Close = "Close";
            
            /// <summary>
            ///   Looks up a localized string similar to Collapse image.
            /// </summary>
            public const string CollapseImage = "CollapseImage";
            
            /// <summary>
            ///   Looks up a localized string similar to {0} not found in found in combobox.
            /// </summary>
            public const string ComboBoxItemNotFound = "ComboBoxItemNotFound";
            
            /// <summary>
            ///   Looks up a localized string similar to Compression.
            /// </summary>
            public const string Compression = "Compression";
            
            /// <summary>
            ///   Looks up a localized string similar to Config.
            /// </summary>
            public const string Config = "Config";
            
            /// <summary>
            ///   Looks up a localized string similar to Connected.
            /// </summary>
            public const string Connected = "Connected";
            
            /// <summary>
            ///   Looks up a localized string similar to Continue.
            /// </summary>
            public const string Continue = "Continue";
            
            /// <summary>
            ///   Looks up a localized string similar to Contrast.
            /// </summary>
            public const string Contrast = "Contrast";
            
            /// <summary>
            ///   Looks up a localized string similar to Copy Config....
            /// </summary>
            public const string CopyConfig = "CopyConfig";
            
            /// <summary>
            ///   Looks up a localized string similar to Custom Filters.
            /// </summary>
            public const string CustomFilters = "CustomFilters";
            
            /// <summary>
            ///   Looks up a localized string similar to Delete FIlter.
            /// </summary>
            public const string DeleteFilter = "DeleteFilter";
            
            /// <summary>
            ///   Looks up a localized string similar to Device Name.
            /// </summary>
            public const string DevName = "DevName";
            
            /// <summary>
            ///   Looks up a localized string similar to Dilate.
            /// </summary>
            public const string Dilate = "Dilate";
            
            /// <summary>
            ///   Looks up a localized string similar to Dim Intensity.
            /// </summary>
            public const string DimIntens = "DimIntens";
            
            /// <summary>
            ///   Looks up a localized string similar to Dim On Idle.
            /// </summary>
            public const string DimOnInact = "DimOnInact";
            
            /// <summary>
            ///   Looks up a localized string similar to Display.
            /// </summary>
            public const string Display = "Display";
            
            /// <summary>
            ///   Looks up a localized string similar to Done.
            /// </summary>
            public const string Done = "Done";
            
            /// <summary>
            ///   Looks up a localized string similar to Edit.
            /// </summary>
            public const string Edit = "Edit";
            
            /// <summary>
            ///   Looks up a localized string similar to Enable.
            /// </summary>
            public const string Enable = "Enable";
            
            /// <summary>
            ///   Looks up a localized string similar to Enhance Contrast.
            /// </summary>
            public const string EnhanceContrast = "EnhanceContrast";
            
            /// <summary>
            ///   Looks up a localized string similar to Equalize.
            /// </summary>
            public const string Equalize = "Equalize";
            
            /// <summary>
            ///   Looks up a localized string similar to Erase Dark.
            /// </summary>
            public const string EraseDark = "EraseDark";
            
            /// <summary>
            ///   Looks up a localized string similar to Erase Light.
            /// </summary>
            public const string EraseLight = "EraseLight";
            
            /// <summary>
            ///   Looks up a localized string similar to Erode.
            /// </summary>
            public const string Erode = "Erode";
            
            /// <summary>
            ///   Looks up a localized string similar to External.
            /// </summary>
            public const string External = "External";
            
            /// <summary>
            ///   Looks up a localized string similar to Fill Dark.
            /// </summary>
            public const string FillDark = "FillDark";
            
            /// <summary>
            ///   Looks up a localized string similar to Fill Light.
            /// </summary>
            public const string FillLight = "FillLight";
            
            /// <summary>
            ///   Looks up a localized string similar to Filter.
            /// </summary>
            public const string Filter = "Filter";
            
            /// <summary>
            ///   Looks up a localized string similar to Filter Operation.
            /// </summary>
            public const string FilterOpAdd = "FilterOpAdd";
            
            /// <summary>
            ///   Looks up a localized string similar to Gaussian Parameters.
            /// </summary>
            public const string GaussParams = "GaussParams";
            
            /// <summary>
            ///   Looks up a localized string similar to Grey Distance.
            /// </summary>
            public const string GreyDistance = "GreyDistance";
            
            /// <summary>
            ///   Looks up a localized string similar to Hardware.
            /// </summary>
            public const string HandshakeHardware = "HandshakeHardware";
            
            /// <summary>
            ///   Looks up a localized string similar to XON/XOFF.
            /// </summary>
            public const string HandshakeXonXoff = "HandshakeXonXoff";
            
            /// <summary>
            ///   Looks up a localized string similar to Height.
            /// </summary>
            public const string HeightOp = "HeightOp";
            
            /// <summary>
            ///   Looks up a localized string similar to High.
            /// </summary>
            public const string High = "High";
            
            /// <summary>
            ///   Looks up a localized string similar to {0} x {1}.
            /// </summary>
            public const string HighAndWide = "HighAndWide";
            
            /// <summary>
            ///   Looks up a localized string similar to Image Correct &gt; MaxOp.
            /// </summary>
            public const string HighOp = "HighOp";
            
            /// <summary>
            ///   Looks up a localized string similar to High Pass.
            /// </summary>
            public const string HighPass = "HighPass";
            
            /// <summary>
            ///   Looks up a localized string similar to Image Correct file loaded successfully.
            /// </summary>
            public const string ImageLoadSuccess = "ImageLoadSuccess";
            
            /// <summary>
            ///   Looks up a localized string similar to Image Logic.
            /// </summary>
            public const string ImageLogic = "ImageLogic";
            
            /// <summary>
            ///   Looks up a localized string similar to Inactivity Timeout (sec).
            /// </summary>
            public const string InactTimeout = "InactTimeout";
            
            /// <summary>
            ///   Looks up a localized string similar to Input Image.
            /// </summary>
            public const string InputImage = "InputImage";
            
            /// <summary>
            ///   Looks up a localized string similar to Config file rejected. Mark JobDefinition file and {0} with new file names and add them to the catalog..
            /// </summary>
            public const string InvalidConfigMarkMessage = "InvalidConfigMarkMessage";
            
            /// <summary>
            ///   Looks up a localized string similar to Invalid host name or IP address..
            /// </summary>
            public const string InvalidHostName = "InvalidHostName";
            
            /// <summary>
            ///   Looks up a localized string similar to IP Address.
            /// </summary>
            public const string IPAddress = "IPAddress";
            
            /// <summary>
            ///   Looks up a localized string similar to Job file loaded successfully.
            /// </summary>
            public const string JobLoadSuccess = "JobLoadSuccess";
            
            /// <summary>
            ///   Looks up a localized string similar to Language.
            /// </summary>
            public const string Language = "Language";
            
            /// <summary>
            ///   Looks up a localized string similar to Image Correct &lt; MinOp.
            /// </summary>
            public const string LowOp = "LowOp";
            
            /// <summary>
            ///   Looks up a localized string similar to Low Pass.
            /// </summary>
            public const string LowPass = "LowPass";
            
            /// <summary>
            ///   Looks up a localized string similar to MAC Address.
            /// </summary>
            public const string MACI = "MACI";
            
            /// <summary>
            ///   Looks up a localized string similar to Manually configure IP Address.
            /// </summary>
            public const string ManIPAddrSetting = "ManIPAddrSetting";
            
            /// <summary>
            ///   Looks up a localized string similar to Max. Operations.
            /// </summary>
            public const string MaxOperations = "MaxOperations";
            
            /// <summary>
            ///   Looks up a localized string similar to Mode 0.
            /// </summary>
            public const string Mode0 = "Mode0";
            
            /// <summary>
            ///   Looks up a localized string similar to Mode 1.
            /// </summary>
            public const string Mode1 = "Mode1";
            
            /// <summary>
            ///   Looks up a localized string similar to Native Mode.
            /// </summary>
            public const string ModeNative = "ModeNative";
            
            /// <summary>
            ///   Looks up a localized string similar to Text Mode.
            /// </summary>
            public const string ModeText = "ModeText";
            
            /// <summary>
            ///   Looks up a localized string similar to Unused.
            /// </summary>
            public const string ModeUnused = "ModeUnused";
            
            /// <summary>
            ///   Looks up a localized string similar to Morphological Process.
            /// </summary>
            public const string Morphology = "Morphology";
            
            /// <summary>
            ///   Looks up a localized string similar to Message Center.
            /// </summary>
            public const string MsgCenter = "MsgCenter";
            
            /// <summary>
            ///   Looks up a localized string similar to Multiply.
            /// </summary>
            public const string Multiply = "Multiply";
            
            /// <summary>
            ///   Looks up a localized string similar to Neighborhood.
            /// </summary>
            public const string Neighborhood = "Neighborhood";
            
            /// <summary>
            ///   Looks up a localized string similar to Network.
            /// </summary>
            public const string Network = "Network";
            
            /// <summary>
            ///   Looks up a localized string similar to None.
            /// </summary>
            public const string None = "None";
            
            /// <summary>
            ///   Looks up a localized string similar to Obtain IP Address automatically.
            /// </summary>
            public const string ObtainIPAddrAuto = "ObtainIPAddrAuto";
            
            /// <summary>
            ///   Looks up a localized string similar to Online Recovery.
            /// </summary>
            public const string OnlineRecovery = "OnlineRecovery";
            
            /// <summary>
            ///   Looks up a localized string similar to Open.
            /// </summary>
            public const string Open = "Open";
            
            /// <summary>
            ///   Looks up a localized string similar to Operate/Interact.
            /// </summary>
            public const string OperateInteract = "OperateInteract";
            
            /// <summary>
            ///   Looks up a localized string similar to Operation.
            /// </summary>
            public const string Operation = "Operation";
            
            /// <summary>
            ///   Looks up a localized string similar to Current Operations.
            /// </summary>
            public const string OperationsGroupBoxLabel = "OperationsGroupBoxLabel";
            
            /// <summary>
            ///   Looks up a localized string similar to Optical Density.
            /// </summary>
            public const string OpticalDensity = "OpticalDensity";
            
            /// <summary>
            ///   Looks up a localized string similar to Optimization.
            /// </summary>
            public const string Optimization = "Optimization";
            
            /// <summary>
            ///   Looks up a localized string similar to Optimize.
            /// </summary>
            public const string Optimize = "Optimize";
            
            /// <summary>
            ///   Looks up a localized string similar to OR.
            /// </summary>
            public const string Or = "Or";
            
            /// <summary>
            ///   Looks up a localized string similar to Order.
            /// </summary>
            public const string Order = "Order";
            
            /// <summary>
            ///   Looks up a localized string similar to Output Time (ms).
            /// </summary>
            public const string OutputTime = "OutputTime";
            
            /// <summary>
            ///   Looks up a localized string similar to Even.
            /// </summary>
            public const string ParityEven = "ParityEven";
            
            /// <summary>
            ///   Looks up a localized string similar to Odd.
            /// </summary>
            public const string ParityOdd = "ParityOdd";
            
            /// <summary>
            ///   Looks up a localized string similar to Pause.
            /// </summary>
            public const string Pause = "Pause";
            
            /// <summary>
            ///   Looks up a localized string similar to QRCode.
            /// </summary>
            public const string QRCode = "QRCode";
            
            /// <summary>
            ///   Looks up a localized string similar to Quantize.
            /// </summary>
            public const string Quantize = "Quantize";
            
            /// <summary>
            ///   Looks up a localized string similar to Reading.
            /// </summary>
            public const string Reading = "Reading";
            
            /// <summary>
            ///   Looks up a localized string similar to Rename.
            /// </summary>
            public const string Rename = "Rename";
            
            /// <summary>
            ///   Looks up a localized string similar to Replace.
            /// </summary>
            public const string Replace = "Replace";
            
            /// <summary>
            ///   Looks up a localized string similar to Restore All Configuration Settings to Factory Defaults.
            /// </summary>
            public const string RestoreAllToFactDefaults = "RestoreAllToFactDefaults";
            
            /// <summary>
            ///   Looks up a localized string similar to Restore Factory Defaults.
            /// </summary>
            public const string RestoreFactDefaults = "RestoreFactDefaults";
            
            /// <summary>
            ///   Looks up a localized string similar to The {0} cannot be saved because of this error set. Do you want to correct the error?.
            /// </summary>
            public const string SavePrompt = "SavePrompt";
            
            /// <summary>
            ///   Looks up a localized string similar to Configuration Error.
            /// </summary>
            public const string SavePromptTitle = "SavePromptTitle";
            
            /// <summary>
            ///   Looks up a localized string similar to Save to {0} successful.
            /// </summary>
            public const string SaveSuccess = "SaveSuccess";
            
            /// <summary>
            ///   Looks up a localized string similar to Sec. Image.
            /// </summary>
            public const string SecondImage = "SecondImage";
            
            /// <summary>
            ///   Looks up a localized string similar to Serial.
            /// </summary>
            public const string Serial = "Serial";
            
            /// <summary>
            ///   Looks up a localized string similar to Serial Monitor.
            /// </summary>
            public const string SerialMonitor = "SerialMonitor";
            
            /// <summary>
            ///   Looks up a localized string similar to Set IP Address manually.
            /// </summary>
            public const string SetIPAddrMan = "SetIPAddrMan";
            
            /// <summary>
            ///   Looks up a localized string similar to Specify host name or IP address of an InSight sensor to load its configuration from:.
            /// </summary>
            public const string SpecifyHostName = "SpecifyHostName";
            
            /// <summary>
            ///   Looks up a localized string similar to Specify the Username used to connect to the external device.
            /// </summary>
            public const string SpecifyUserName = "SpecifyUserName";
            
            /// <summary>
            ///   Looks up a localized string similar to Starting....
            /// </summary>
            public const string Starting = "Starting";
            
            /// <summary>
            ///   Looks up a localized string similar to Image Correct Operations: Editing {0}.
            /// </summary>
            public const string StatusBarEditingFilter = "StatusBarEditingFilter";
            
            /// <summary>
            ///   Looks up a localized string similar to Standard Filters.
            /// </summary>
            public const string StdFilters = "StdFilters";
            
            /// <summary>
            ///   Looks up a localized string similar to Step Size.
            /// </summary>
            public const string StepSize = "StepSize";
            
            /// <summary>
            ///   Looks up a localized string similar to Stop.
            /// </summary>
            public const string Stop = "Stop";
            
            /// <summary>
            ///   Looks up a localized string similar to Subtract.
            /// </summary>
            public const string Subtract = "Subtract";
            
            /// <summary>
            ///   Looks up a localized string similar to Threshold.
            /// </summary>
            public const string Threshold = "Threshold";
            
            /// <summary>
            ///   Looks up a localized string similar to Top Hat.
            /// </summary>
            public const string TopHat = "TopHat";
            
            /// <summary>
            ///   Looks up a localized string similar to Tuning.
            /// </summary>
            public const string Tuning = "Tuning";
            
            /// <summary>
            ///   Looks up a localized string similar to Unable to connect to camera.
            /// </summary>
            public const string UnableConnect = "UnableConnect";
            
            /// <summary>
            ///   Looks up a localized string similar to Use Limits.
            /// </summary>
            public const string UseLimits = "UseLimits";
            
            /// <summary>
            ///   Looks up a localized string similar to Value.
            /// </summary>
            public const string Value = "Value";
            
            /// <summary>
            ///   Looks up a localized string similar to Version.
            /// </summary>
            public const string Version = "Version";
            
            /// <summary>
            ///   Looks up a localized string similar to Wafer ID.
            /// </summary>
            public const string WaferTitle = "WaferTitle";
            
            /// <summary>
            ///   Looks up a localized string similar to Establishing communications with {0}... Click Cancel to stop.
            /// </summary>
            public const string WaitForReconnect = "WaitForReconnect";
            
            /// <summary>
            ///   Looks up a localized string similar to Wide.
            /// </summary>
            public const string Wide = "Wide";
            
            /// <summary>
            ///   Looks up a localized string similar to Image Correct &gt; MaxOp.
            /// </summary>
            public const string WidthOp = "WidthOp";
            
            /// <summary>
            ///   Looks up a localized string similar to Setup - Wafer ID.
            /// </summary>
            public const string WIDViewSetup = "WIDViewSetup";
            
            /// <summary>
            ///   Looks up a localized string similar to XOR.
            /// </summary>
            public const string XOR = "XOR";
            
            /// <summary>
            ///   Looks up a localized string similar to X Smoothing.
            /// </summary>
            public const string XSmoothing = "XSmoothing";
            
            /// <summary>
            ///   Looks up a localized string similar to X Subsample.
            /// </summary>
            public const string XSubsample = "XSubsample";
            
            /// <summary>
            ///   Looks up a localized string similar to Y Smoothing.
            /// </summary>
            public const string YSmoothing = "YSmoothing";
            
            /// <summary>
            ///   Looks up a localized string similar to Y Subsample.
            /// </summary>
            public const string YSubsample = "YSubsample";
        }
    }
}
