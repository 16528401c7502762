namespace Cognex.Designer.HMI.IDE.Properties {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    public class Resources {
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Cognex.Designer.HMI.IDE.Properties.Resources", typeof(Resources).Assembly);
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
        
        /// <summary>
        ///   Looks up a localized string similar to Align.
        /// </summary>
        public static string _Align {
            get {
                return ResourceManager.GetString("_Align", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bottom.
        /// </summary>
        public static string _Bottom {
            get {
                return ResourceManager.GetString("_Bottom", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Center.
        /// </summary>
        public static string _Center {
            get {
                return ResourceManager.GetString("_Center", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Copy.
        /// </summary>
        public static string _Copy {
            get {
                return ResourceManager.GetString("_Copy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cut.
        /// </summary>
        public static string _Cut {
            get {
                return ResourceManager.GetString("_Cut", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Delete.
        /// </summary>
        public static string _Delete {
            get {
                return ResourceManager.GetString("_Delete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Left.
        /// </summary>
        public static string _Left {
            get {
                return ResourceManager.GetString("_Left", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Middle.
        /// </summary>
        public static string _Middle {
            get {
                return ResourceManager.GetString("_Middle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New Page.
        /// </summary>
        public static string _NewPage {
            get {
                return ResourceManager.GetString("_NewPage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Paste.
        /// </summary>
        public static string _Paste {
            get {
                return ResourceManager.GetString("_Paste", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Properties.
        /// </summary>
        public static string _Properties {
            get {
                return ResourceManager.GetString("_Properties", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Redo.
        /// </summary>
        public static string _Redo {
            get {
                return ResourceManager.GetString("_Redo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rename.
        /// </summary>
        public static string _Rename {
            get {
                return ResourceManager.GetString("_Rename", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Right.
        /// </summary>
        public static string _Right {
            get {
                return ResourceManager.GetString("_Right", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Toggle Lock.
        /// </summary>
        public static string _ToggleLock {
            get {
                return ResourceManager.GetString("_ToggleLock", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Top.
        /// </summary>
        public static string _Top {
            get {
                return ResourceManager.GetString("_Top", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Undo.
        /// </summary>
        public static string _Undo {
            get {
                return ResourceManager.GetString("_Undo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Accept.
        /// </summary>
        public static string Accept {
            get {
                return ResourceManager.GetString("Accept", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Add Script That Executes on Key Press.
        /// </summary>
        public static string AddScriptThatExecutesOnKeyPress {
            get {
                return ResourceManager.GetString("AddScriptThatExecutesOnKeyPress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Alignment.
        /// </summary>
        public static string Align {
            get {
                return ResourceManager.GetString("Align", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Align Bottom.
        /// </summary>
        public static string AlignBottom {
            get {
                return ResourceManager.GetString("AlignBottom", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Align Center.
        /// </summary>
        public static string AlignCenter {
            get {
                return ResourceManager.GetString("AlignCenter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Align Left.
        /// </summary>
        public static string AlignLeft {
            get {
                return ResourceManager.GetString("AlignLeft", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Align Middle.
        /// </summary>
        public static string AlignMiddle {
            get {
                return ResourceManager.GetString("AlignMiddle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Align Right.
        /// </summary>
        public static string AlignRight {
            get {
                return ResourceManager.GetString("AlignRight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Align Top.
        /// </summary>
        public static string AlignTop {
            get {
                return ResourceManager.GetString("AlignTop", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Alt.
        /// </summary>
        public static string Alt {
            get {
                return ResourceManager.GetString("Alt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Appearance.
        /// </summary>
        public static string Appearance {
            get {
                return ResourceManager.GetString("Appearance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Application/HMI/Pages.
        /// </summary>
        public static string ApplicationHMIPages {
            get {
                return ResourceManager.GetString("ApplicationHMIPages", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Background.
        /// </summary>
        public static string Background {
            get {
                return ResourceManager.GetString("Background", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Behavior.
        /// </summary>
        public static string Behavior {
            get {
                return ResourceManager.GetString("Behavior", resourceCulture);
            }
        }
        
        public static string BringToFro_nt {
            get {
                return ResourceManager.GetString("BringToFro_nt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bring to Front.
        /// </summary>
        public static string BringToFront {
            get {
                return ResourceManager.GetString("BringToFront", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Control.
        /// </summary>
        public static string Control {
            get {
                return ResourceManager.GetString("Control", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Copy.
        /// </summary>
        public static string Copy {
            get {
                return ResourceManager.GetString("Copy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ctrl.
        /// </summary>
        public static string Ctrl {
            get {
                return ResourceManager.GetString("Ctrl", resourceCulture);
            }
        }
        
        public static string Cu_t {
            get {
                return ResourceManager.GetString("Cu_t", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cut.
        /// </summary>
        public static string Cut {
            get {
                return ResourceManager.GetString("Cut", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Delete.
        /// </summary>
        public static string Delete {
            get {
                return ResourceManager.GetString("Delete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edit.
        /// </summary>
        public static string Edit {
            get {
                return ResourceManager.GetString("Edit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Empty.
        /// </summary>
        public static string Empty {
            get {
                return ResourceManager.GetString("Empty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Equal Heights.
        /// </summary>
        public static string Equal_Heights {
            get {
                return ResourceManager.GetString("Equal_Heights", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Equal Horizontal.
        /// </summary>
        public static string Equal_Horizontal {
            get {
                return ResourceManager.GetString("Equal_Horizontal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Equal Sizes.
        /// </summary>
        public static string Equal_Sizes {
            get {
                return ResourceManager.GetString("Equal_Sizes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Equal Vertical.
        /// </summary>
        public static string Equal_Vertical {
            get {
                return ResourceManager.GetString("Equal_Vertical", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Equal Widths.
        /// </summary>
        public static string Equal_Widths {
            get {
                return ResourceManager.GetString("Equal_Widths", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Equal Heights.
        /// </summary>
        public static string EqualHeights {
            get {
                return ResourceManager.GetString("EqualHeights", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Equal Horizontal Spacing.
        /// </summary>
        public static string EqualHorizontalSpacing {
            get {
                return ResourceManager.GetString("EqualHorizontalSpacing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Equal Sizes.
        /// </summary>
        public static string EqualSizes {
            get {
                return ResourceManager.GetString("EqualSizes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Equal Vertical Spacing.
        /// </summary>
        public static string EqualVerticalSpacing {
            get {
                return ResourceManager.GetString("EqualVerticalSpacing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Equal Widths.
        /// </summary>
        public static string EqualWidths {
            get {
                return ResourceManager.GetString("EqualWidths", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error.
        /// </summary>
        public static string Error {
            get {
                return ResourceManager.GetString("Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error generating paste command for &apos;{0}&apos;.
        /// </summary>
        public static string ErrorGeneratingPasteCommandFor0 {
            get {
                return ResourceManager.GetString("ErrorGeneratingPasteCommandFor0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to An error occurred while creating a {0} component.
        /// </summary>
        public static string ErrorWhileCreating0Component12 {
            get {
                return ResourceManager.GetString("ErrorWhileCreating0ComponentCheckOutputLogForExceptionDetails", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Group.
        /// </summary>
        public static string Group {
            get {
                return ResourceManager.GetString("Group", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Image.
        /// </summary>
        public static string Image {
            get {
                return ResourceManager.GetString("Image", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to An error occurred while trying to import the application..
        /// </summary>
        public static string ImportError {
            get {
                return ResourceManager.GetString("ImportError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Key.
        /// </summary>
        public static string Key {
            get {
                return ResourceManager.GetString("Key", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Key Scripts ({0}).
        /// </summary>
        public static string KeyScripts0 {
            get {
                return ResourceManager.GetString("KeyScripts0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Layering.
        /// </summary>
        public static string Layering {
            get {
                return ResourceManager.GetString("Layering", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Linear Gradient.
        /// </summary>
        public static string LinearGradient {
            get {
                return ResourceManager.GetString("LinearGradient", resourceCulture);
            }
        }
        
        public static string Loc_k {
            get {
                return ResourceManager.GetString("Loc_k", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Lock.
        /// </summary>
        public static string Lock {
            get {
                return ResourceManager.GetString("Lock", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mode.
        /// </summary>
        public static string Mode {
            get {
                return ResourceManager.GetString("Mode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New Page.
        /// </summary>
        public static string NewPage {
            get {
                return ResourceManager.GetString("NewPage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Page Properties.
        /// </summary>
        public static string PageProperties {
            get {
                return ResourceManager.GetString("PageProperties", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pages.
        /// </summary>
        public static string Pages {
            get {
                return ResourceManager.GetString("Pages", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Paste.
        /// </summary>
        public static string Paste {
            get {
                return ResourceManager.GetString("Paste", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Paste Failed.
        /// </summary>
        public static string PasteFailed {
            get {
                return ResourceManager.GetString("PasteFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Radial Gradient.
        /// </summary>
        public static string RadialGradient {
            get {
                return ResourceManager.GetString("RadialGradient", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Redo.
        /// </summary>
        public static string Redo {
            get {
                return ResourceManager.GetString("Redo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remove Horizontal.
        /// </summary>
        public static string RemoveH_orizontal {
            get {
                return ResourceManager.GetString("RemoveH_orizontal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remove Horizontal Spacing.
        /// </summary>
        public static string RemoveHorizontalSpacing {
            get {
                return ResourceManager.GetString("RemoveHorizontalSpacing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remove Vertical.
        /// </summary>
        public static string RemoveV_ertical {
            get {
                return ResourceManager.GetString("RemoveV_ertical", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remove Vertical Spacing.
        /// </summary>
        public static string RemoveVerticalSpacing {
            get {
                return ResourceManager.GetString("RemoveVerticalSpacing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Replace Tags.
        /// </summary>
        public static string ReplaceTa_gs {
            get {
                return ResourceManager.GetString("ReplaceTa_gs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Replace Tags.
        /// </summary>
        public static string ReplaceTags {
            get {
                return ResourceManager.GetString("ReplaceTags", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Run Mode.
        /// </summary>
        public static string RunMode {
            get {
                return ResourceManager.GetString("RunMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select Keys.
        /// </summary>
        public static string SelectKeys {
            get {
                return ResourceManager.GetString("SelectKeys", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Send to Back.
        /// </summary>
        public static string SendToBa_ck {
            get {
                return ResourceManager.GetString("SendToBa_ck", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Send to Back.
        /// </summary>
        public static string SendToBack {
            get {
                return ResourceManager.GetString("SendToBack", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Shift.
        /// </summary>
        public static string Shift {
            get {
                return ResourceManager.GetString("Shift", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Size.
        /// </summary>
        public static string Si_ze {
            get {
                return ResourceManager.GetString("Si_ze", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Size.
        /// </summary>
        public static string Size {
            get {
                return ResourceManager.GetString("Size", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Size &amp; Position.
        /// </summary>
        public static string SizePosition {
            get {
                return ResourceManager.GetString("SizePosition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Solid Color.
        /// </summary>
        public static string SolidColor {
            get {
                return ResourceManager.GetString("SolidColor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Spacing.
        /// </summary>
        public static string Spacing {
            get {
                return ResourceManager.GetString("Spacing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Startup Page.
        /// </summary>
        public static string StartupPage {
            get {
                return ResourceManager.GetString("StartupPage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The project does not have a startup page set. Access the page either in the Pages folder in the solution explorer or through the page browser in the HMI navigation control..
        /// </summary>
        public static string TheProjectDoesNotHaveAStartupPageSetAccessThePage {
            get {
                return ResourceManager.GetString("TheProjectDoesNotHaveAStartupPageSetAccessThePage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Title.
        /// </summary>
        public static string Title {
            get {
                return ResourceManager.GetString("Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Undo.
        /// </summary>
        public static string Undo {
            get {
                return ResourceManager.GetString("Undo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to UnGroup.
        /// </summary>
        public static string UnGroup {
            get {
                return ResourceManager.GetString("UnGroup", resourceCulture);
            }
        }
        public static string ReferenceReplacementConfirmation {
            get {
                return ResourceManager.GetString("ReferenceReplacementConfirmation", resourceCulture);
            }
        }
        
        public static string ConfirmFunctionReplacementTitle {
            get {
                return ResourceManager.GetString("ConfirmFunctionReplacementTitle", resourceCulture);
            }
        }
        
        public static string SubstitutionMatchesUNDtag {
            get {
                return ResourceManager.GetString("SubstitutionMatchesUNDtag", resourceCulture);
            }
        }
        
        public static string SubstitutionMatchesExistedObjectReference {
            get {
                return ResourceManager.GetString("SubstitutionMatchesExistedObjectReference", resourceCulture);
            }
        }
        
        public static string Command_MoveLabel {
            get {
                return ResourceManager.GetString("Command_MoveLabel", resourceCulture);
            }
        }
        
        public static string Command_Move_End_Points {
            get {
                return ResourceManager.GetString("Command_Move_End_Points", resourceCulture);
            }
        }
        
        public static string DeleteCommandDescription {
            get {
                return ResourceManager.GetString("DeleteCommandDescription", resourceCulture);
            }
        }
        
    }
}
