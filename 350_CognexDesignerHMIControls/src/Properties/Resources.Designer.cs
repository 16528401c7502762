namespace Cognex.Designer.HMI.Controls.Properties {
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Cognex.Designer.HMI.Controls.Properties.Resources", typeof(Resources).Assembly);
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
        
        public static string AllowsTheUserToSelectAnItemFromAPredefinedList {
            get {
                return ResourceManager.GetString("AllowsTheUserToSelectAnItemFromAPredefinedList", resourceCulture);
            }
        }
        
        public static string AllowUsersToPlayVideoFilesInsideTheApplication {
            get {
                return ResourceManager.GetString("AllowUsersToPlayVideoFilesInsideTheApplication", resourceCulture);
            }
        }
        
        public static string Appearance {
            get {
                return ResourceManager.GetString("Appearance", resourceCulture);
            }
        }
        
        public static string AutoGenerateColumns {
            get {
                return ResourceManager.GetString("AutoGenerateColumns", resourceCulture);
            }
        }
        
        public static string AutoUpdate {
            get {
                return ResourceManager.GetString("AutoUpdate", resourceCulture);
            }
        }
        
        public static string BackColor {
            get {
                return ResourceManager.GetString("BackColor", resourceCulture);
            }
        }
        
        public static string Background {
            get {
                return ResourceManager.GetString("Background", resourceCulture);
            }
        }
        
        public static string BarGraph {
            get {
                return ResourceManager.GetString("BarGraph", resourceCulture);
            }
        }
        
        public static string Behavior {
            get {
                return ResourceManager.GetString("Behavior", resourceCulture);
            }
        }
        
        public static string BezierSegment {
            get {
                return ResourceManager.GetString("BezierSegment", resourceCulture);
            }
        }
        
        public static string Binding {
            get {
                return ResourceManager.GetString("Binding", resourceCulture);
            }
        }
        
        public static string Bold {
            get {
                return ResourceManager.GetString("Bold", resourceCulture);
            }
        }
        
        public static string BorderBrush {
            get {
                return ResourceManager.GetString("BorderBrush", resourceCulture);
            }
        }
        
        public static string BorderThickness {
            get {
                return ResourceManager.GetString("BorderThickness", resourceCulture);
            }
        }
        
        public static string Button {
            get {
                return ResourceManager.GetString("Button", resourceCulture);
            }
        }
        
        public static string ButtonStyle {
            get {
                return ResourceManager.GetString("ButtonStyle", resourceCulture);
            }
        }
        
        public static string CalledWhenTheCheckboxIsChecked {
            get {
                return ResourceManager.GetString("CalledWhenTheCheckboxIsChecked", resourceCulture);
            }
        }
        
        public static string CalledWhenTheCheckboxIsUnchecked {
            get {
                return ResourceManager.GetString("CalledWhenTheCheckboxIsUnchecked", resourceCulture);
            }
        }
        
        public static string CalledWhenTheRadioButtonIsChecked {
            get {
                return ResourceManager.GetString("CalledWhenTheRadioButtonIsChecked", resourceCulture);
            }
        }
        
        public static string CalledWhenTheRadioButtonIsUnchecked {
            get {
                return ResourceManager.GetString("CalledWhenTheRadioButtonIsUnchecked", resourceCulture);
            }
        }
        
        public static string CheckBox {
            get {
                return ResourceManager.GetString("CheckBox", resourceCulture);
            }
        }
        
        public static string CheckboxColumn {
            get {
                return ResourceManager.GetString("CheckboxColumn", resourceCulture);
            }
        }
        
        public static string CheckboxColumn0 {
            get {
                return ResourceManager.GetString("CheckboxColumn0", resourceCulture);
            }
        }
        
        public static string ClickCommand {
            get {
                return ResourceManager.GetString("ClickCommand", resourceCulture);
            }
        }
        
        public static string ClickMode {
            get {
                return ResourceManager.GetString("ClickMode", resourceCulture);
            }
        }
        
        public static string Color {
            get {
                return ResourceManager.GetString("Color", resourceCulture);
            }
        }
        
        public static string Columns {
            get {
                return ResourceManager.GetString("Columns", resourceCulture);
            }
        }
        
        public static string CornerRadius {
            get {
                return ResourceManager.GetString("CornerRadius", resourceCulture);
            }
        }
        
        public static string CornerRadiusX {
            get {
                return ResourceManager.GetString("CornerRadiusX", resourceCulture);
            }
        }
        
        public static string CornerRadiusY {
            get {
                return ResourceManager.GetString("CornerRadiusY", resourceCulture);
            }
        }
        
        public static string CustomFormat {
            get {
                return ResourceManager.GetString("CustomFormat", resourceCulture);
            }
        }
        
        public static string DataDisplay {
            get {
                return ResourceManager.GetString("DataDisplay", resourceCulture);
            }
        }
        
        public static string DateFormat {
            get {
                return ResourceManager.GetString("DateFormat", resourceCulture);
            }
        }
        
        public static string DateTimeEntry {
            get {
                return ResourceManager.GetString("DateTimeEntry", resourceCulture);
            }
        }
        
        public static string DecimalPlaces {
            get {
                return ResourceManager.GetString("DecimalPlaces", resourceCulture);
            }
        }
        
        public static string DecodePixelHeight {
            get {
                return ResourceManager.GetString("DecodePixelHeight", resourceCulture);
            }
        }
        
        public static string DecodePixelWidth {
            get {
                return ResourceManager.GetString("DecodePixelWidth", resourceCulture);
            }
        }
        
        public static string DisplayColumn {
            get {
                return ResourceManager.GetString("DisplayColumn", resourceCulture);
            }
        }
        
        public static string DisplayedName {
            get {
                return ResourceManager.GetString("DisplayedName", resourceCulture);
            }
        }
        
        public static string DisplayMode {
            get {
                return ResourceManager.GetString("DisplayMode", resourceCulture);
            }
        }
        
        public static string DisplaysABarToVisualizeAValueBetweenARangeOf {
            get {
                return ResourceManager.GetString("DisplaysABarToVisualizeAValueBetweenARangeOf", resourceCulture);
            }
        }
        
        public static string DisplaysAControlWhereTheUserCanEnterText {
            get {
                return ResourceManager.GetString("DisplaysAControlWhereTheUserCanEnterText", resourceCulture);
            }
        }
        
        public static string DisplaysAnAdjustableBezierCurve {
            get {
                return ResourceManager.GetString("DisplaysAnAdjustableBezierCurve", resourceCulture);
            }
        }
        
        public static string DisplaysAnEllipseShape {
            get {
                return ResourceManager.GetString("DisplaysAnEllipseShape", resourceCulture);
            }
        }
        
        public static string DisplaysAnImageFromTheResourcesOrFromAnImageFile {
            get {
                return ResourceManager.GetString("DisplaysAnImageFromTheResourcesOrFromAnImageFile", resourceCulture);
            }
        }
        
        public static string DisplaysAnItemSelectorWhichEnablesTheUserCanSelect {
            get {
                return ResourceManager.GetString("DisplaysAnItemSelectorWhichEnablesTheUserCanSelect", resourceCulture);
            }
        }
        
        public static string DisplaysARaisedOrInsetPanel {
            get {
                return ResourceManager.GetString("DisplaysARaisedOrInsetPanel", resourceCulture);
            }
        }
        
        public static string DisplaysARectangleShape {
            get {
                return ResourceManager.GetString("DisplaysARectangleShape", resourceCulture);
            }
        }
        
        public static string DisplaysAStraightLine {
            get {
                return ResourceManager.GetString("DisplaysAStraightLine", resourceCulture);
            }
        }
        
        public static string DisplaysATableControlWhichIsSuitableToDisplayThe {
            get {
                return ResourceManager.GetString("DisplaysATableControlWhichIsSuitableToDisplayThe", resourceCulture);
            }
        }
        
        public static string DisplaysATextBoxWherePasswordsCanBeEntered {
            get {
                return ResourceManager.GetString("DisplaysATextBoxWherePasswordsCanBeEntered", resourceCulture);
            }
        }
        
        public static string DisplaysConfigurableButtonWhereTheClickEventCanBe {
            get {
                return ResourceManager.GetString("DisplaysConfigurableButtonWhereTheClickEventCanBe", resourceCulture);
            }
        }
        
        public static string DisplaysTextInAConfigurableFormat {
            get {
                return ResourceManager.GetString("DisplaysTextInAConfigurableFormat", resourceCulture);
            }
        }
        
        public static string Ellipse {
            get {
                return ResourceManager.GetString("Ellipse", resourceCulture);
            }
        }
        
        public static string EnablesTheUserToChooseBetweenARangeOfValuesBy {
            get {
                return ResourceManager.GetString("EnablesTheUserToChooseBetweenARangeOfValuesBy", resourceCulture);
            }
        }
        
        public static string EnablesTheUserToEnterANumericValue {
            get {
                return ResourceManager.GetString("EnablesTheUserToEnterANumericValue", resourceCulture);
            }
        }
        
        public static string EnablesTheUserToSelectAnExactDateAndTime {
            get {
                return ResourceManager.GetString("EnablesTheUserToSelectAnExactDateAndTime", resourceCulture);
            }
        }
        
        public static string EnablesTheUserToSelectASingleValueFromAPredefined {
            get {
                return ResourceManager.GetString("EnablesTheUserToSelectASingleValueFromAPredefined", resourceCulture);
            }
        }
        
        public static string EnablesTheUserToSelectOrClearTheAssociatedOption {
            get {
                return ResourceManager.GetString("EnablesTheUserToSelectOrClearTheAssociatedOption", resourceCulture);
            }
        }
        
        public static string EndCap {
            get {
                return ResourceManager.GetString("EndCap", resourceCulture);
            }
        }
        
        public static string EndX {
            get {
                return ResourceManager.GetString("EndX", resourceCulture);
            }
        }
        
        public static string EndY {
            get {
                return ResourceManager.GetString("EndY", resourceCulture);
            }
        }
        
        public static string Fill {
            get {
                return ResourceManager.GetString("Fill", resourceCulture);
            }
        }
        
        public static string Font {
            get {
                return ResourceManager.GetString("Font", resourceCulture);
            }
        }
        
        public static string FontColor {
            get {
                return ResourceManager.GetString("FontColor", resourceCulture);
            }
        }
        
        public static string FontSize {
            get {
                return ResourceManager.GetString("FontSize", resourceCulture);
            }
        }
        
        public static string Foreground {
            get {
                return ResourceManager.GetString("Foreground", resourceCulture);
            }
        }
        
        public static string FrequentlyUsed {
            get {
                return ResourceManager.GetString("FrequentlyUsed", resourceCulture);
            }
        }
        
        public static string Graphics {
            get {
                return ResourceManager.GetString("Graphics", resourceCulture);
            }
        }
        
        public static string GroupName {
            get {
                return ResourceManager.GetString("GroupName", resourceCulture);
            }
        }
        
        public static string Header {
            get {
                return ResourceManager.GetString("Header", resourceCulture);
            }
        }
        
        public static string HorizontalAlignment {
            get {
                return ResourceManager.GetString("HorizontalAlignment", resourceCulture);
            }
        }
        
        public static string HyperlinkColumn {
            get {
                return ResourceManager.GetString("HyperlinkColumn", resourceCulture);
            }
        }
        
        public static string HyperlinkColumn0 {
            get {
                return ResourceManager.GetString("HyperlinkColumn0", resourceCulture);
            }
        }
        
        public static string Image {
            get {
                return ResourceManager.GetString("Image", resourceCulture);
            }
        }
        
        public static string Increment {
            get {
                return ResourceManager.GetString("Increment", resourceCulture);
            }
        }
        
        public static string Inset {
            get {
                return ResourceManager.GetString("Inset", resourceCulture);
            }
        }
        
        public static string IntegerStep {
            get {
                return ResourceManager.GetString("IntegerStep", resourceCulture);
            }
        }
        
        public static string IsReadOnly {
            get {
                return ResourceManager.GetString("IsReadOnly", resourceCulture);
            }
        }
        
        public static string IsSortable {
            get {
                return ResourceManager.GetString("IsSortable", resourceCulture);
            }
        }
        
        public static string Items {
            get {
                return ResourceManager.GetString("Items", resourceCulture);
            }
        }
        
        public static string KeyPadPopup {
            get {
                return ResourceManager.GetString("KeyPadPopup", resourceCulture);
            }
        }
        
        public static string Label {
            get {
                return ResourceManager.GetString("Label", resourceCulture);
            }
        }
        
        public static string LargeChange {
            get {
                return ResourceManager.GetString("LargeChange", resourceCulture);
            }
        }
        
        public static string Line {
            get {
                return ResourceManager.GetString("Line", resourceCulture);
            }
        }
        
        public static string ListBox {
            get {
                return ResourceManager.GetString("ListBox", resourceCulture);
            }
        }
        
        public static string Maximum {
            get {
                return ResourceManager.GetString("Maximum", resourceCulture);
            }
        }
        
        public static string MaximumValue {
            get {
                return ResourceManager.GetString("MaximumValue", resourceCulture);
            }
        }
        
        public static string MaxLength {
            get {
                return ResourceManager.GetString("MaxLength", resourceCulture);
            }
        }
        
        public static string Minimum {
            get {
                return ResourceManager.GetString("Minimum", resourceCulture);
            }
        }
        
        public static string MinimumValue {
            get {
                return ResourceManager.GetString("MinimumValue", resourceCulture);
            }
        }
        
        public static string MinimumValueCannotBeGreaterThanMaximumValue {
            get {
                return ResourceManager.GetString("MinimumValueCannotBeGreaterThanMaximumValue", resourceCulture);
            }
        }
        
        public static string MustBeAssignedAValue {
            get {
                return ResourceManager.GetString("MustBeAssignedAValue", resourceCulture);
            }
        }
        
        public static string NumericEntry {
            get {
                return ResourceManager.GetString("NumericEntry", resourceCulture);
            }
        }
        
        public static string Panel {
            get {
                return ResourceManager.GetString("Panel", resourceCulture);
            }
        }
        
        public static string Password {
            get {
                return ResourceManager.GetString("Password", resourceCulture);
            }
        }
        
        public static string PasswordBox {
            get {
                return ResourceManager.GetString("PasswordBox", resourceCulture);
            }
        }
        
        public static string PlaybackPosition {
            get {
                return ResourceManager.GetString("PlaybackPosition", resourceCulture);
            }
        }
        
        public static string Point1X {
            get {
                return ResourceManager.GetString("Point1X", resourceCulture);
            }
        }
        
        public static string Point1Y {
            get {
                return ResourceManager.GetString("Point1Y", resourceCulture);
            }
        }
        
        public static string Point2X {
            get {
                return ResourceManager.GetString("Point2X", resourceCulture);
            }
        }
        
        public static string Point2Y {
            get {
                return ResourceManager.GetString("Point2Y", resourceCulture);
            }
        }
        
        public static string Point3X {
            get {
                return ResourceManager.GetString("Point3X", resourceCulture);
            }
        }
        
        public static string Point3Y {
            get {
                return ResourceManager.GetString("Point3Y", resourceCulture);
            }
        }
        
        public static string PopupKeyboard {
            get {
                return ResourceManager.GetString("PopupKeyboard", resourceCulture);
            }
        }
        
        public static string RadioButton {
            get {
                return ResourceManager.GetString("RadioButton", resourceCulture);
            }
        }
        
        public static string Rectangle {
            get {
                return ResourceManager.GetString("Rectangle", resourceCulture);
            }
        }
        
        public static string RepeatDelay {
            get {
                return ResourceManager.GetString("RepeatDelay", resourceCulture);
            }
        }
        
        public static string RepeatInterval {
            get {
                return ResourceManager.GetString("RepeatInterval", resourceCulture);
            }
        }
        
        public static string ResizeMode {
            get {
                return ResourceManager.GetString("ResizeMode", resourceCulture);
            }
        }
        
        public static string Roundness {
            get {
                return ResourceManager.GetString("Roundness", resourceCulture);
            }
        }
        
        public static string RowHeight {
            get {
                return ResourceManager.GetString("RowHeight", resourceCulture);
            }
        }
        
        public static string RunsTheScriptWhenTheDateHasBeenChanged {
            get {
                return ResourceManager.GetString("RunsTheScriptWhenTheDateHasBeenChanged", resourceCulture);
            }
        }
        
        public static string RunsTheScriptWhenTheSliderValueHasChanged {
            get {
                return ResourceManager.GetString("RunsTheScriptWhenTheSliderValueHasChanged", resourceCulture);
            }
        }
        
        public static string RunsTheScriptWhenTheTextInThePasswordHasBeen {
            get {
                return ResourceManager.GetString("RunsTheScriptWhenTheTextInThePasswordHasBeen", resourceCulture);
            }
        }
        
        public static string RunsTheScriptWhenTheTextInTheTextboxHasBeenChanged {
            get {
                return ResourceManager.GetString("RunsTheScriptWhenTheTextInTheTextboxHasBeenChanged", resourceCulture);
            }
        }
        
        public static string RunsTheScriptWhenTheValueInTheNumericEntryHasBeen {
            get {
                return ResourceManager.GetString("RunsTheScriptWhenTheValueInTheNumericEntryHasBeen", resourceCulture);
            }
        }
        
        public static string ScriptCalledWheneverTheSelectedItemChanges {
            get {
                return ResourceManager.GetString("ScriptCalledWheneverTheSelectedItemChanges", resourceCulture);
            }
        }
        
        public static string ScriptThatRunsWhenTheButtonIsClicked {
            get {
                return ResourceManager.GetString("ScriptThatRunsWhenTheButtonIsClicked", resourceCulture);
            }
        }
        
        public static string ScrubbingEnabled {
            get {
                return ResourceManager.GetString("ScrubbingEnabled", resourceCulture);
            }
        }
        
        public static string SelectedIndex {
            get {
                return ResourceManager.GetString("SelectedIndex", resourceCulture);
            }
        }
        
        public static string SelectedIndex__2 {
            get {
                return ResourceManager.GetString("SelectedIndex__2", resourceCulture);
            }
        }
        
        public static string SelectedItem {
            get {
                return ResourceManager.GetString("SelectedItem", resourceCulture);
            }
        }
        
        public static string SelectedValue {
            get {
                return ResourceManager.GetString("SelectedValue", resourceCulture);
            }
        }
        
        public static string SelectionBox {
            get {
                return ResourceManager.GetString("SelectionBox", resourceCulture);
            }
        }
        
        public static string SelectionBoxItem {
            get {
                return ResourceManager.GetString("SelectionBoxItem", resourceCulture);
            }
        }
        
        public static string ShowButtons {
            get {
                return ResourceManager.GetString("ShowButtons", resourceCulture);
            }
        }
        
        public static string Slider {
            get {
                return ResourceManager.GetString("Slider", resourceCulture);
            }
        }
        
        public static string SmallChange {
            get {
                return ResourceManager.GetString("SmallChange", resourceCulture);
            }
        }
        
        public static string Source {
            get {
                return ResourceManager.GetString("Source", resourceCulture);
            }
        }
        
        public static string SourceFile {
            get {
                return ResourceManager.GetString("SourceFile", resourceCulture);
            }
        }
        
        public static string SourceList {
            get {
                return ResourceManager.GetString("SourceList", resourceCulture);
            }
        }
        
        public static string SourceQuery {
            get {
                return ResourceManager.GetString("SourceQuery", resourceCulture);
            }
        }
        
        public static string SourceResource {
            get {
                return ResourceManager.GetString("SourceResource", resourceCulture);
            }
        }
        
        public static string SpeedRatio {
            get {
                return ResourceManager.GetString("SpeedRatio", resourceCulture);
            }
        }
        
        public static string StartCap {
            get {
                return ResourceManager.GetString("StartCap", resourceCulture);
            }
        }
        
        public static string StartX {
            get {
                return ResourceManager.GetString("StartX", resourceCulture);
            }
        }
        
        public static string StartY {
            get {
                return ResourceManager.GetString("StartY", resourceCulture);
            }
        }
        
        public static string State {
            get {
                return ResourceManager.GetString("State", resourceCulture);
            }
        }
        
        public static string StringFormat {
            get {
                return ResourceManager.GetString("StringFormat", resourceCulture);
            }
        }
        
        public static string TabIndex {
            get {
                return ResourceManager.GetString("TabIndex", resourceCulture);
            }
        }
        
        public static string Table {
            get {
                return ResourceManager.GetString("Table", resourceCulture);
            }
        }
        
        public static string Text {
            get {
                return ResourceManager.GetString("Text", resourceCulture);
            }
        }
        
        public static string TextBox {
            get {
                return ResourceManager.GetString("TextBox", resourceCulture);
            }
        }
        
        public static string TextColumn {
            get {
                return ResourceManager.GetString("TextColumn", resourceCulture);
            }
        }
        
        public static string TextColumn0 {
            get {
                return ResourceManager.GetString("TextColumn0", resourceCulture);
            }
        }
        
        public static string TheMaximumNumberOfCharactersThatCanBeManuallyEnteredIntoTheTextBox {
            get {
                return ResourceManager.GetString("TheMaximumNumberOfCharactersThatCanBeManuallyEnteredIntoTheTextBox", resourceCulture);
            }
        }
        
        public static string Thickness {
            get {
                return ResourceManager.GetString("Thickness", resourceCulture);
            }
        }
        
        public static string UpdateRate {
            get {
                return ResourceManager.GetString("UpdateRate", resourceCulture);
            }
        }
        
        public static string UserInputs {
            get {
                return ResourceManager.GetString("UserInputs", resourceCulture);
            }
        }
        
        public static string Value {
            get {
                return ResourceManager.GetString("Value", resourceCulture);
            }
        }
        
        public static string ValueColumn {
            get {
                return ResourceManager.GetString("ValueColumn", resourceCulture);
            }
        }
        
        public static string ValueShouldBeInRangeOfMaximumAndMinimum {
            get {
                return ResourceManager.GetString("ValueShouldBeInRangeOfMaximumAndMinimum", resourceCulture);
            }
        }
        
        public static string VerticalAlignment {
            get {
                return ResourceManager.GetString("VerticalAlignment", resourceCulture);
            }
        }
        
        public static string VideoPlayer {
            get {
                return ResourceManager.GetString("VideoPlayer", resourceCulture);
            }
        }
        
        public static string Volume {
            get {
                return ResourceManager.GetString("Volume", resourceCulture);
            }
        }
        
        public static string WhenTheSelectedRowChanges {
            get {
                return ResourceManager.GetString("WhenTheSelectedRowChanges", resourceCulture);
            }
        }
        
        public static string Width {
            get {
                return ResourceManager.GetString("Width", resourceCulture);
            }
        }
        
        public static string WrapText {
            get {
                return ResourceManager.GetString("WrapText", resourceCulture);
            }
        }
    }
}
