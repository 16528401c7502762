/*
 * Provides a Windows Forms editor for a barcode tool. The constructor builds the designer layout,
 * then wires each settings control either through the inherited property provider paths or through
 * gates that watch paths on the tool and call back here. When the edited tool changes,
 * InitializeFromSubject points every gate and the region editor at the new tool, and the nested
 * symbology list rebuilds its rows from the tool's RunParams. User edits are applied at once when
 * the tool is not in use; otherwise they go onto the property provider's delegate queue. Two
 * nested helpers supply the checked symbology list and the code-page combo items.
 */
using System;using Cognex.VisionPro;using System.ComponentModel;using System.Windows.Forms;using Cognex.VisionPro.Barcode;using System.Reflection;using System.Drawing;using Cognex.VisionPro.Barcode.Implementation.Internal;using System.Collections.Generic;using System.Collections;using System.Threading;using Cognex.VisionPro.Implementation;using Cognex.VisionPro.Implementation.Internal;using Cognex.VisionPro.Barcode.Controls.Resources;namespace Cognex.VisionPro.Barcode {
/// <summary>
/// Defines a user interface control that enables you to change the properties of a <see cref="CogBarcodeTool"/><br/><br/>
/// </summary>
/// <remarks>Editor controls are provided with some tools to enable you to edit the tool's parameters interactively. To
/// associate an editor control with a tool, set the
/// Editor.Control.Subject property of the editor
/// control to the tool.</remarks>
[ToolboxBitmap(typeof(CogBarcodeEditV2))]
[ToolboxItem(true)]
[Obsolete("Please use CogIDEditV2 instead.", false)]
public class CogBarcodeEditV2 : CogToolEditControlBaseV2 {
#region Private fields
/// <summary>
/// Multicast handler raised from SubjectInUseChanged so that helpers wired in the constructor can
/// react without overriding it. It is null until InitializeCboDecodedStringCodePage adds a handler.
/// </summary>
private CogChangedEventHandler mSubjectInUseChangedDelegate;
/// <summary>
/// Multicast handler raised from EnableDelegateQueuingChanged. It holds the same handler as
/// mSubjectInUseChangedDelegate, so both state changes rerun one enable rule.
/// </summary>
private CogChangedEventHandler mEnableDelegateQueuingChangedDelegate;
/// <summary>
/// Pairs the results tab's selector with the graphics-collection adapter. It is created once in
/// InitializeCustLocalResults and disposed only in Dispose.
/// </summary>
private CogSelectorBinding mLocalResultSelectorBinding;
/// <summary>
/// Cached result of the last RunParams gate callback. The enable refresh reads this flag instead of
/// the subject, so it can run from the SubjectInUse and delegate-queuing callbacks as well.
/// </summary>
private bool mHasRunParams;
private IContainer components;
private CheckBox chkLastRunRecordEnable1;
private CheckBox chkLastRunRecordEnable;
private GroupBox grpResultGraphics;
private Label lblShowInputImg;
private CheckBox chkLastRunRecordDiagEnable1;
private RadioButton radShowInputImage2;
private RadioButton radShowInputImage1;
private RadioButton radShowInputImage;
private CheckBox chkLastRunRecordDiagEnable;
private GroupBox grpDiagnosticGraphics;
private ComboBox cboSearchRegionMode;
private Label lblSearchRegionMode;
private CheckBox chkTimeout;
private CogNumericUpDown numTimeout;
private Label lblTimeoutUnits;
private ComboBox cboPolarity;
private Label lblPolarity;
private RadioButton radMirrored2;
private RadioButton radMirrored1;
private RadioButton radMirrored;
private GroupBox grpMirrored;
private CogNumericUpDown numNumToFind;
private Label lblLeftNumToFind;
private ComboBox cboGradingMode;
private Label lblGradingMode;
private GroupBox grpSymbologies;
private GroupBox grpSymbologySettings;
private CheckBox chkPostalOmniDirectional;
private TabPage tpgRegion;
private TabPage tpgGraphics;
private TabPage tpgResults;
private CogToolRegionEditV2 cogToolRegionEdit;
private CogSymbologyListBox lstSymbologies;
private CogDynamicEdit custDynamicEdit;
private CogBarcodeResultsEditV2 custLocalResults;
private Label lblDecodedStringCodePage;
private Panel pnlDecodedStringCodePage;
private ComboBox cboDecodedStringCodePage;
private ComboBox cboProcessingMode;
private Label lblProcessingMode;
private CheckBox chkAllowIdenticalSymbols;
/// <summary>
/// Every gate made by CreateGate lands here. InitializeFromSubject retargets each one to a new
/// tool, and Dispose releases each one.
/// </summary>
private readonly List<ICogGate> mGates = new List<ICogGate>();
#endregion
/// <summary>
/// Initializes a new instance of the <see cref="CogBarcodeEditV2"/> class.
/// </summary>
public CogBarcodeEditV2(): base(true)
{
// InitializeComponent must come first, because each Initialize* call below uses the controls it
// creates. LocalizeStrings runs last and replaces the group heading that InitializeCustDynamicEdit
// just set with a fixed text; the heading shows the selected symbology again only when the list
// selection next changes.
InitializeComponent();
InitializeCboPolarity();
InitializeCboGradingMode();
InitializeCboProcessingMode();
InitializeNumTimeoutAndLblTimeoutUnits();
InitializeLstSymbologies();
InitializeCustDynamicEdit();
InitializeCboDecodedStringCodePage();
InitializeCboSearchRegionMode();
InitializeCogToolRegionEdit();
InitializeCustLocalResults();
LocalizeStrings();
}
#region CogBarcodeEditV2 stuff
/// <summary>
/// Gets or sets the tool to be edited and displayed by this editor control
/// </summary>
[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
[Browsable(false)]
public new CogBarcodeTool Subject {
// Narrows the base subject to the barcode tool. The cast throws if a different object type was set
// through the base.
get {return (CogBarcodeTool)base.GetSubject();}
set {base.SetSubject(value);}
}
/// <summary>
/// Implements
/// <see cref="Cognex.VisionPro.CogToolEditControlBaseV2.InitializeFromSubject()">
/// CogToolEditControlBaseV2.InitializeFromSubject()
/// </see>
/// .
/// </summary>
protected override void InitializeFromSubject()
{base.InitializeFromSubject();
// Gates are created in the constructor, before any tool is known, so each one is pointed at the
// current tool here. Without this step, none of the Changed callbacks would ever observe the new
// tool.
foreach (ICogGate gate in mGates) {
gate.Subject = Subject;
}
// The region editor gets the tool after the gates are retargeted.
cogToolRegionEdit.SetSubjectAndInitialize(Subject);
}
/// <summary>
/// Implements
/// <see cref="Cognex.VisionPro.CogToolEditControlBaseV2.SubjectInUseChanged()">
/// CogToolEditControlBaseV2.SubjectInUseChanged()
/// </see>
/// .
/// </summary>
protected override void SubjectInUseChanged()
{base.SubjectInUseChanged();
// The argument -1 is passed as the change mask for every listener; the listeners here ignore the
// arguments and just recompute state.
if (mSubjectInUseChangedDelegate != null) { mSubjectInUseChangedDelegate(this, new CogChangedEventArgs(-1) ); }
}
/// <summary>
/// Implements
/// <see cref="Cognex.VisionPro.CogToolEditControlBaseV2.EnableDelegateQueuingChanged()">
/// CogToolEditControlBaseV2.EnableDelegateQueuingChanged()
/// </see>
/// .
/// </summary>
protected override void EnableDelegateQueuingChanged()
{base.EnableDelegateQueuingChanged();
if (mEnableDelegateQueuingChangedDelegate != null) { mEnableDelegateQueuingChangedDelegate(this, new CogChangedEventArgs(-1) ); }
}
#region reusable results
protected override System.Windows.Forms.Control CreateFloatingResultsControl() {
// The floating results control starts with this editor's current in-use and queuing flags, and it
// is registered as a component so it takes part in the same multithreaded handling as the embedded
// controls.
var result = new CogBarcodeResultsEditV2(SubjectInUse, EnableDelegateQueuing);
RegisterComponent(result);
return result;
}
private CogSelectorBinding mFloatingResultSelectorBinding;
protected override void OnFloatingResultsOpened(Control resultsControl) {
RegisterSubcontrolPath((CogEditControlBaseV2)resultsControl, "Results");
// Pairs the embedded results selector with the floating one. This binding is the only link between
// them and lives exactly as long as the floating window.
mFloatingResultSelectorBinding = new CogSelectorBinding(
custLocalResults.ResultSelector,
((CogBarcodeResultsEditV2)resultsControl).ResultSelector);
base.OnFloatingResultsOpened(resultsControl);
}
protected override void OnFloatingResultsClosed(Control resultsControl) {
// Undoes each registration made in CreateFloatingResultsControl and OnFloatingResultsOpened, then
// drops the binding. The binding is assumed to exist, so a close must follow an open.
UnregisterComponent((ICogMultithreadedComponent)resultsControl);
UnregisterSubcontrolPath((CogEditControlBaseV2)resultsControl);
mFloatingResultSelectorBinding.Dispose(false, false);
mFloatingResultSelectorBinding = null;
base.OnFloatingResultsClosed(resultsControl);
}
#endregion reusable results
#region help button
protected override void OnHelpClick() {
ShowBrowsigatorHelp("CogBarcodeEditV2", CogLocalizer.GetString(typeof(CogResourceKeys), "RkBrowsigatorBarcode"), "ControlReference.chm", "CognexBarcode.Barcode.html");
}
#endregion
#region Polarity
/// <summary> Set up a translation table between the polarity constants and their strings </summary>
private void InitializeCboPolarity()
{
// Maps each polarity constant to its localized display text and stores the map in the combo's Tag.
// The same pattern is used for grading mode, processing mode and region mode below.
Hashtable ht = new Hashtable();
ht[CogBarcodePolarityConstants.DarkOnLight] = LocalizeString("Rk1045");
ht[CogBarcodePolarityConstants.LightOnDark] = LocalizeString("Rk1046");
ht[CogBarcodePolarityConstants.Either] = LocalizeString("Rk1047");
cboPolarity.Tag = ht;
}
#endregion
#region Grading Mode
/// <summary> Set up a translation table between the gradeMode constants and their strings </summary>
private void InitializeCboGradingMode()
{
Hashtable ht = new Hashtable();
ht[CogBarcodeGradingModeConstants.Skip] = LocalizeString("Rk1028");
ht[CogBarcodeGradingModeConstants.Estimate] = LocalizeString("Rk1049");
ht[CogBarcodeGradingModeConstants.Measure] = LocalizeString("Rk1050");
cboGradingMode.Tag = ht;
}
#endregion
#region Processing Mode
/// <summary> Set up a translation table between the ProcessingMode constants and their strings </summary>
private void InitializeCboProcessingMode()
{
Hashtable ht = new Hashtable();
ht[CogBarcodeProcessingModeConstants.Max] = LocalizeString("RkProcessingModeMax");
ht[CogBarcodeProcessingModeConstants.Standard] = LocalizeString("RkProcessingModeStandard");
cboProcessingMode.Tag = ht;
}
#endregion
#region Timeout
/// <summary> Set up events between chkTimeout and numTimeout </summary>
private void InitializeNumTimeoutAndLblTimeoutUnits()
{
string[] path;
ICogGate gate;
path = new string[] { "RunParams.TimeoutEnabled" };
// The gate fires when RunParams.TimeoutEnabled changes, including when it becomes reachable after
// a tool is assigned.
gate = CreateGate(path);
gate.Changed += new CogChangedEventHandler(this.TimeoutEnabledSubject_TimeoutEnableCriteriaChanged);
// Sets the initial state before any tool is known. With RunParams null, the timeout box is
// force-disabled and the units label is disabled until the gate reports a value.
mPropertyProvider.SetForceDisabled(numTimeout, (null == RunParams) || !RunParams.TimeoutEnabled);
lblTimeoutUnits.Enabled = (null != RunParams) && RunParams.TimeoutEnabled;
}
/// <summary> Callback used to enable or disable numTimeout and lblTimeoutUnits when chkTimeout's Checked property changes </summary>
private void TimeoutEnabledSubject_TimeoutEnableCriteriaChanged(object sender, CogChangedEventArgs e)
{
// Both the number box and its label follow TimeoutEnabled. With no RunParams, both are disabled.
mPropertyProvider.SetForceDisabled(numTimeout, (null == RunParams) || !RunParams.TimeoutEnabled);
lblTimeoutUnits.Enabled = (null != RunParams) && RunParams.TimeoutEnabled;
}
#endregion
#region Symbologies
/// <summary> Set up lstSymbologies </summary>
private void InitializeLstSymbologies()
{
// The list box is registered under the "RunParams" subcontrol path, so its own subject is the
// tool's CogBarcode run parameters rather than the tool itself.
RegisterComponent(lstSymbologies);
RegisterSubcontrolPath(lstSymbologies, "RunParams");
}
#endregion
#region Symbologies Settingings
/// <summary> Setup encapsulated dynamic edit </summary>
private void InitializeCustDynamicEdit()
{
RegisterComponent(custDynamicEdit);
// Each selection change in the symbology list retitles the settings group and points the dynamic
// editor at the selected symbology's params object. That object is null when nothing is selected.
lstSymbologies.SelectedBarcodeParamsChanged +=
new EventHandler(this.lstSymbologies_SelectedBarcodeParamsChanged);
grpSymbologySettings.Text = string.Format(LocalizeString("Rk1041"), lstSymbologies.SelectedBarcodeParamsName);
custDynamicEdit.Subject = lstSymbologies.SelectedBarcodeParams;
}
/// <summary>Callback used to update the encapsulated dynamic edit when the
/// encapsulated list box's selected item changes.</summary>
private void lstSymbologies_SelectedBarcodeParamsChanged(object sender, EventArgs e)
{
grpSymbologySettings.Text =
string.Format(LocalizeString("Rk1041"), lstSymbologies.SelectedBarcodeParamsName);
custDynamicEdit.Subject = lstSymbologies.SelectedBarcodeParams;
}
#endregion
#region cboDecodedStringCodePage
/// <summary>
/// Sets up a translation table between CogBarcodeCodePageConstants and
/// its corresponding cboDecodedStringCodePage strings, and setup the
/// combo box to control the DecodedStringCodePage property.
/// </summary>
private void InitializeCboDecodedStringCodePage()
{
// Four fixed code pages are offered, each with a localized label. Any other value read from the
// tool is added later as a numeric-only item.
cboDecodedStringCodePage.Items.Add(new CogCboDecodedStringCodePageItem("RkCodePage1252", 1252));
cboDecodedStringCodePage.Items.Add(new CogCboDecodedStringCodePageItem("RkCodePage932", 932));
cboDecodedStringCodePage.Items.Add(new CogCboDecodedStringCodePageItem("RkCodePage949", 949));
cboDecodedStringCodePage.Items.Add(new CogCboDecodedStringCodePageItem("RkCodePage936", 936));
string[] path;
ICogGate gate;
path = new string[] { "RunParams" };
// This gate fires when the RunParams object itself appears, disappears or is replaced, which
// decides whether the combo can be used at all.
gate = CreateGate(path);
gate.Changed += new CogChangedEventHandler(this.CboDecodedStringCodePageSubject_RunParamsChanged);
// One handler is added to both multicast fields, so a change in either SubjectInUse or
// EnableDelegateQueuing reruns the same enable rule.
CogChangedEventHandler cboDecodedStringCodePageSubject_EnabledCriteriaChangedDelegate =
new CogChangedEventHandler(CboDecodedStringCodePageSubject_EnabledCriteriaChanged);
mSubjectInUseChangedDelegate += cboDecodedStringCodePageSubject_EnabledCriteriaChangedDelegate;
mEnableDelegateQueuingChangedDelegate += cboDecodedStringCodePageSubject_EnabledCriteriaChangedDelegate;
// This gate drives the combo's displayed selection from RunParams.DecodedStringCodePage. The
// SelectionChangeCommitted handler runs the opposite direction, from the user back to the tool.
path = new string[] { "RunParams.DecodedStringCodePage" };
gate = CreateGate(path);
gate.Changed += new CogChangedEventHandler(this.CboDecodedStringCodePageSubject_DecodedStringCodePageChanged);
cboDecodedStringCodePage.SelectionChangeCommitted
+= new EventHandler(cboDecodedStringCodePage_SelectionChangeCommitted);
}
/// <summary>
/// Callback used to enable or disable cboDecodedStringCodePage
/// when the subject's RunParams changes.
/// </summary>
/// <param name="sender">The ICogGate that detected the change.</param>
/// <param name="e">Event information about the change.</param>
private void CboDecodedStringCodePageSubject_RunParamsChanged(object sender, CogChangedEventArgs e)
{
AssertSafe();
// The result is cached here so that RefreshCboDecodedStringCodePageEnabledState can also run from
// callbacks that do not go through the gate.
mHasRunParams = (null != RunParams);
RefreshCboDecodedStringCodePageEnabledState();
}
/// <summary>
/// Callback used to enable or disable cboDecodedStringCodePage
/// when EnableDelegateQueuing or SubjectInUse changes.
/// </summary>
/// <param name="sender">The UI control.</param>
/// <param name="e">Event information.</param>
private void CboDecodedStringCodePageSubject_EnabledCriteriaChanged(object sender, CogChangedEventArgs e)
{
RefreshCboDecodedStringCodePageEnabledState();
}
/// <summary>
/// Enables cboDecodedStringCodePage if SubjectInUse is false or EnableDelegateQueuing is true
/// and if RunParams is not null; disables it otherwise.
/// </summary>
private void RefreshCboDecodedStringCodePageEnabledState()
{
// Enabled only when a RunParams exists and the tool is either idle or accepting queued edits. For
// example, in use with queuing off gives (false || false) && true, which is disabled.
cboDecodedStringCodePage.Enabled =
(!SubjectInUse || EnableDelegateQueuing) && mHasRunParams;
}
/// <summary>
/// Callback used to update cboDecodedStringCodePage's SelectedItem
/// when DecodedStringCodePage changes.
/// </summary>
/// <param name="sender">The ICogGate that detected the change.</param>
/// <param name="e">Event information about the change.</param>
private void CboDecodedStringCodePageSubject_DecodedStringCodePageChanged(object sender, CogChangedEventArgs e)
{
AssertSafe();
if (null != RunParams)
{
// The enum value is widened through int to long so it can be compared with the items' long code
// pages.
long codePage = (int)RunParams.DecodedStringCodePage;
// A known code page selects its existing item, and the method returns on the first match.
foreach (CogCboDecodedStringCodePageItem item in cboDecodedStringCodePage.Items)
{
if (item.CodePage == codePage)
{
cboDecodedStringCodePage.SelectedItem = item;
return;
}
}
{
// A value not in the list, for example 1250, gets a new item with the text "1250", which is
// appended and selected. The item stays in the list, so a later change back to 1250 matches it
// instead of adding a duplicate.
CogCboDecodedStringCodePageItem item = new CogCboDecodedStringCodePageItem(codePage);
cboDecodedStringCodePage.Items.Add(item);
cboDecodedStringCodePage.SelectedItem = item;
}
}
else
{
// With no RunParams, the combo shows no selection.
cboDecodedStringCodePage.SelectedIndex = -1;
}
}
/// <summary>
/// Callback used to commit any change made by the user to cboDecodedStringCodePage's
/// SelectedItem property.
/// </summary>
/// <param name="sender">The cog red string box.</param>
/// <param name="e">Event information.</param>
private void cboDecodedStringCodePage_SelectionChangeCommitted(object sender, EventArgs e) {
// SelectionChangeCommitted is raised only by user action, so the programmatic SelectedItem changes
// above do not echo back into the tool.
CogCboDecodedStringCodePageItem item = (CogCboDecodedStringCodePageItem)cboDecodedStringCodePage.SelectedItem;
if ((item != null) && (null != RunParams)) {
// When the tool is idle, the value is written at once, and the electric delegate runs if the
// electric provider is active. When the tool is in use, the write is queued as a delegate with the
// code page as its single argument.
if (!SubjectInUse) {
SetDecodedStringCodePage(item.CodePage);
if (mPropertyProvider.ElectricProvider.Active)
mPropertyProvider.ExecuteElectricDelegate();
}
else {
mPropertyProvider.DelegateQueue.Enqueue(
new DelegateQueueItem(
new SetDecodeStringCodePageDelegate(SetDecodedStringCodePage),
new object[] { item.CodePage }));
}
}
}
/// <summary>
/// Sets RunParams.DecodedStringCodePage to the codePage.
/// </summary>
/// <param name="codePage">the code page id.</param>
private void SetDecodedStringCodePage(long codePage) {
// Converts the stored long back to the code-page enum. Numeric-only items round-trip whatever
// value the tool reported.
RunParams.DecodedStringCodePage = (CogBarcodeCodePageConstants)codePage;
}
#endregion
#region cboSearchRegionMode
/// <summary> Set up a translation table between the SearchRegionMode constants and their strings </summary>
private void InitializeCboSearchRegionMode()
{
Hashtable ht = new Hashtable();
ht[CogRegionModeConstants.ExactAffine] = LocalizeString("Rk1051");
ht[CogRegionModeConstants.AdaptiveAffine] = LocalizeString("Rk1052");
cboSearchRegionMode.Tag = ht;
}
#endregion
#region cogToolRegionEdit
/// <summary> Sets up cogToolRegionEdit </summary>
private void InitializeCogToolRegionEdit()
{
RegisterComponent(cogToolRegionEdit);
// Watches the tool's InputImage so the region editor always draws over the current input image.
ICogGate gate = CreateGate("InputImage");
gate.Changed += imageWatcher_Changed;
}
private void imageWatcher_Changed(object sender, CogChangedEventArgs e) {
AssertSafe();
// With no tool, the region editor is given a null image.
cogToolRegionEdit.Image = (Subject != null ? Subject.InputImage : null);
}
#endregion
#region custLocalResults
/// <summary> Sets up custLocalResults </summary>
private void InitializeCustLocalResults()
{
AssertSafe();RegisterComponent(custLocalResults);
RegisterSubcontrolPath(custLocalResults, "Results");
// The adapter reads graphics from this control's LastRun.InputImage.CompositeResultGraphics path
// and feeds the results tab's selector.
mLocalResultSelectorBinding = new CogSelectorBinding(
new CogGraphicCollectionToIDSelectorAdapter(this, "LastRun.InputImage.CompositeResultGraphics"), custLocalResults.ResultSelector);
}
#endregion
#region Private methods
/// <summary>
/// Static so that the nested helper classes can localize text without an editor instance.
/// </summary>
private static string LocalizeString(string key)
{
return CogLocalizer.GetString(typeof(CogResourceKeys), key);
}
private void LocalizeStrings() {
// Each control's text comes from a resource key. The designer texts that start with "~" are
// overwritten here at construction.
tpgSettings.Text = LocalizeString("Rk1001");
tpgRegion.Text = LocalizeString("Rk1002");
tpgGraphics.Text = LocalizeString("Rk1003");
tpgResults.Text = LocalizeString("Rk1004");
grpSymbologySettings.Text = LocalizeString("Rk1005");
grpSymbologies.Text = LocalizeString("Rk1006");
lblGradingMode.Text = LocalizeString("Rk1007");
lblLeftNumToFind.Text = LocalizeString("Rk1009");
grpMirrored.Text = LocalizeString("Rk1011");
radMirrored.Text = LocalizeString("Rk1012");
radMirrored1.Text = LocalizeString("Rk1014");
radMirrored2.Text = LocalizeString("Rk1016");
lblPolarity.Text = LocalizeString("Rk1018");
chkTimeout.Text = LocalizeString("Rk1229");
lblTimeoutUnits.Text = LocalizeString("Rk1232");
chkPostalOmniDirectional.Text = LocalizeString("Rk1236");
lblDecodedStringCodePage.Text = LocalizeString("RkDecodedStringCodePage");
lblProcessingMode.Text = LocalizeString("RkProcessingMode");
grpDiagnosticGraphics.Text = LocalizeString("Rk1020");
chkLastRunRecordDiagEnable.Text = LocalizeString("Rk1022");
radShowInputImage.Text = LocalizeString("Rk1024");
radShowInputImage1.Text = LocalizeString("Rk1026");
radShowInputImage2.Text = LocalizeString("Rk1028");
chkLastRunRecordDiagEnable1.Text = LocalizeString("Rk1030");
lblShowInputImg.Text = LocalizeString("Rk1032");
grpResultGraphics.Text = LocalizeString("Rk1004");
chkLastRunRecordEnable.Text = LocalizeString("Rk1035");
chkLastRunRecordEnable1.Text = LocalizeString("Rk1037");
lblSearchRegionMode.Text = LocalizeString("Rk1039");
chkAllowIdenticalSymbols.Text = LocalizeString("RkAllowIdenticalSymbols");
mToolTips.SetToolTip(grpResultGraphics, LocalizeString("Rk1034"));
mToolTips.SetToolTip(grpDiagnosticGraphics, LocalizeString("Rk1021"));
mToolTips.SetToolTip(lblGradingMode, LocalizeString("Rk1008"));
mToolTips.SetToolTip(cboGradingMode, LocalizeString("Rk1008"));
mToolTips.SetToolTip(lblProcessingMode, LocalizeString("RkProcessingModeTip"));
mToolTips.SetToolTip(cboProcessingMode, LocalizeString("RkProcessingModeTip"));
mToolTips.SetToolTip(lblLeftNumToFind, LocalizeString("Rk1010"));
mToolTips.SetToolTip(numNumToFind, LocalizeString("Rk1010"));
mToolTips.SetToolTip(radMirrored, LocalizeString("Rk1013"));
mToolTips.SetToolTip(radMirrored1, LocalizeString("Rk1013"));
mToolTips.SetToolTip(radMirrored2, LocalizeString("Rk1013"));
mToolTips.SetToolTip(lblPolarity, LocalizeString("Rk1019"));
mToolTips.SetToolTip(cboPolarity, LocalizeString("Rk1019"));
mToolTips.SetToolTip(chkTimeout, LocalizeString("Rk1230"));
mToolTips.SetToolTip(numTimeout, LocalizeString("Rk1231"));
mToolTips.SetToolTip(lblTimeoutUnits, LocalizeString("Rk1231"));
mToolTips.SetToolTip(chkPostalOmniDirectional, LocalizeString("Rk1237"));
mToolTips.SetToolTip(lblDecodedStringCodePage, LocalizeString("RkDecodedStringCodePageTip"));
mToolTips.SetToolTip(cboDecodedStringCodePage, LocalizeString("RkDecodedStringCodePageTip"));
mToolTips.SetToolTip(grpDiagnosticGraphics, LocalizeString("Rk1021"));
mToolTips.SetToolTip(chkLastRunRecordDiagEnable, LocalizeString("Rk1023"));
mToolTips.SetToolTip(lblShowInputImg, LocalizeString("RkTipShowInputImage"));
mToolTips.SetToolTip(radShowInputImage, LocalizeString("Rk1025"));
mToolTips.SetToolTip(radShowInputImage1, LocalizeString("Rk1027"));
mToolTips.SetToolTip(radShowInputImage2, LocalizeString("Rk1029"));
mToolTips.SetToolTip(chkLastRunRecordDiagEnable1, LocalizeString("Rk1031"));
mToolTips.SetToolTip(grpResultGraphics, LocalizeString("Rk1034"));
mToolTips.SetToolTip(chkLastRunRecordEnable, LocalizeString("Rk1036"));
mToolTips.SetToolTip(chkLastRunRecordEnable1, LocalizeString("Rk1038"));
mToolTips.SetToolTip(lblSearchRegionMode, LocalizeString("Rk1040"));
mToolTips.SetToolTip(cboSearchRegionMode, LocalizeString("Rk1040"));
mToolTips.SetToolTip(chkAllowIdenticalSymbols, LocalizeString("RkAllowIdenticalSymbolsTip"));
}
/// <summary>
/// A gate is created against the current Subject, which may still be null during construction. It
/// is added to mGates so InitializeFromSubject can retarget it later and Dispose can release it.
/// </summary>
private ICogGate CreateGate(params string[] path) {
AssertSafe();
ICogGate gate = new CogGate(this, Subject, path);
mGates.Add(gate);
return gate;
}
#endregion
#region private methods and properties on subject's RunParmams
/// <summary>
/// Null-safe shortcut to the tool's run parameters. Callers must handle null whenever no tool is
/// assigned.
/// </summary>
private CogBarcode RunParams {
get {
if (null == Subject)
return null;
else
return Subject.RunParams;
}
}
#endregion
#region Dispose
protected override void Dispose(bool disposing)
{
if (disposing)
{
// Each gate is disposed before the base class tears down the controls the gate callbacks touch.
foreach (ICogGate gate in mGates) {
gate.Dispose();
}
if (null != mLocalResultSelectorBinding) {
// The local selector binding is released once and then cleared, so a second Dispose call skips it.
mLocalResultSelectorBinding.Dispose(true, false);
mLocalResultSelectorBinding = null;
}
if (components != null)
components.Dispose();
}
base.Dispose(disposing);
}
#endregion
#endregion
#region Component Designer generated code
/// <summary>
/// Builds the designer layout. The graphics checkboxes each own one bit of a record-enable mask: 2
/// and 4 on LastRunRecordEnable, and 16 and 32 on LastRunRecordDiagEnable. The three input-image
/// radio buttons edit bits 1 and 4 of LastRunRecordDiagEnable: one sets 4 and clears 1, one sets 1
/// and clears 4, and the third clears 5, which is 1|4, so both bits are cleared. Most controls are
/// bound by path to RunParams properties and stay enabled with delegate queuing.
/// </summary>
private void InitializeComponent()
{
ComponentResourceManager resources = new ComponentResourceManager(typeof(CogBarcodeEditV2));
tpgRegion = new TabPage();
cogToolRegionEdit = new CogToolRegionEditV2();
lblSearchRegionMode = new Label();
cboSearchRegionMode = new ComboBox();
tpgGraphics = new TabPage();
grpResultGraphics = new GroupBox();
chkLastRunRecordEnable1 = new CheckBox();
chkLastRunRecordEnable = new CheckBox();
grpDiagnosticGraphics = new GroupBox();
lblShowInputImg = new Label();
chkLastRunRecordDiagEnable1 = new CheckBox();
radShowInputImage2 = new RadioButton();
radShowInputImage1 = new RadioButton();
radShowInputImage = new RadioButton();
chkLastRunRecordDiagEnable = new CheckBox();
tpgResults = new TabPage();
custLocalResults = new CogBarcodeResultsEditV2();
chkPostalOmniDirectional = new CheckBox();
grpSymbologySettings = new GroupBox();
custDynamicEdit = new CogDynamicEdit();
grpSymbologies = new GroupBox();
lstSymbologies = new CogSymbologyListBox();
lblGradingMode = new Label();
cboGradingMode = new ComboBox();
lblLeftNumToFind = new Label();
numNumToFind = new CogNumericUpDown();
grpMirrored = new GroupBox();
radMirrored2 = new RadioButton();
radMirrored1 = new RadioButton();
radMirrored = new RadioButton();
lblPolarity = new Label();
cboPolarity = new ComboBox();
lblTimeoutUnits = new Label();
numTimeout = new CogNumericUpDown();
chkTimeout = new CheckBox();
lblDecodedStringCodePage = new Label();
pnlDecodedStringCodePage = new Panel();
cboDecodedStringCodePage = new ComboBox();
lblProcessingMode = new Label();
cboProcessingMode = new ComboBox();
chkAllowIdenticalSymbols = new CheckBox();
((ISupportInitialize)sbpIcon).BeginInit();
((ISupportInitialize)sbpStatusCode).BeginInit();
((ISupportInitialize)sbpStatusMessage).BeginInit();
((ISupportInitialize)sbpProcessingTime).BeginInit();
((ISupportInitialize)sbpTotalTime).BeginInit();
tabControl.SuspendLayout();
tpgSettings.SuspendLayout();
tpgRegion.SuspendLayout();
tpgGraphics.SuspendLayout();
grpResultGraphics.SuspendLayout();
grpDiagnosticGraphics.SuspendLayout();
tpgResults.SuspendLayout();
grpSymbologySettings.SuspendLayout();
grpSymbologies.SuspendLayout();
grpMirrored.SuspendLayout();
pnlDecodedStringCodePage.SuspendLayout();
((ISupportInitialize)this).BeginInit();
SuspendLayout();
//
// sbrStatus
//
sbrStatus.Location = new Point(0, 416);
//
// tbrButtons
//
tbrButtons.Size = new Size(748, 28);
//
// imlButtons
//
imlButtons.ImageStream = (ImageListStreamer)resources.GetObject("imlButtons.ImageStream");
imlButtons.Images.SetKeyName(0, "");
imlButtons.Images.SetKeyName(1, "");
imlButtons.Images.SetKeyName(2, "");
imlButtons.Images.SetKeyName(3, "");
imlButtons.Images.SetKeyName(4, "");
imlButtons.Images.SetKeyName(5, "");
imlButtons.Images.SetKeyName(6, "");
imlButtons.Images.SetKeyName(7, "");
imlButtons.Images.SetKeyName(8, "");
imlButtons.Images.SetKeyName(9, "");
imlButtons.Images.SetKeyName(10, "");
//
// tbbSave
//
tbbSave.Enabled = true;
//
// tbbSaveAs
//
tbbSaveAs.Enabled = true;
//
// sbpProcessingTime
//
sbpProcessingTime.Text = "";
//
// sbpTotalTime
//
sbpTotalTime.Text = "";
//
// mCogRecordsDisplay
//
mCogRecordsDisplay.Size = new Size(259, 388);
//
// tabControl
//
tabControl.Controls.Add(tpgRegion);
tabControl.Controls.Add(tpgGraphics);
tabControl.Controls.Add(tpgResults);
tabControl.Size = new Size(489, 388);
tabControl.Controls.SetChildIndex(tpgSettings, 0);
tabControl.Controls.SetChildIndex(tpgResults, 0);
tabControl.Controls.SetChildIndex(tpgGraphics, 0);
tabControl.Controls.SetChildIndex(tpgRegion, 0);
//
// tpgSettings
//
tpgSettings.Controls.Add(chkAllowIdenticalSymbols);
tpgSettings.Controls.Add(cboProcessingMode);
tpgSettings.Controls.Add(lblProcessingMode);
tpgSettings.Controls.Add(pnlDecodedStringCodePage);
tpgSettings.Controls.Add(chkTimeout);
tpgSettings.Controls.Add(lblTimeoutUnits);
tpgSettings.Controls.Add(numTimeout);
tpgSettings.Controls.Add(lblPolarity);
tpgSettings.Controls.Add(cboPolarity);
tpgSettings.Controls.Add(grpMirrored);
tpgSettings.Controls.Add(lblLeftNumToFind);
tpgSettings.Controls.Add(numNumToFind);
tpgSettings.Controls.Add(lblGradingMode);
tpgSettings.Controls.Add(cboGradingMode);
tpgSettings.Controls.Add(grpSymbologies);
tpgSettings.Controls.Add(grpSymbologySettings);
tpgSettings.Controls.Add(chkPostalOmniDirectional);
tpgSettings.Size = new Size(481, 362);
//
// lblControlState
//
lblControlState.Location = new Point(9, 487);
//
// tpgRegion
//
tpgRegion.Controls.Add(cogToolRegionEdit);
tpgRegion.Controls.Add(lblSearchRegionMode);
tpgRegion.Controls.Add(cboSearchRegionMode);
tpgRegion.Location = new Point(4, 22);
tpgRegion.Name = "tpgRegion";
tpgRegion.Size = new Size(481, 458);
tpgRegion.TabIndex = 1;
tpgRegion.Text = "Region";
//
// cogToolRegionEdit
//
cogToolRegionEdit.AllowedShapes = CogRegionEditAllowedShapeConstants.Any;
cogToolRegionEdit.Location = new Point(3, 57);
cogToolRegionEdit.Name = "cogToolRegionEdit";
cogToolRegionEdit.Path = "Region";
cogToolRegionEdit.Size = new Size(230, 278);
cogToolRegionEdit.TabIndex = 1;
//
// lblSearchRegionMode
//
lblSearchRegionMode.Location = new Point(10, 8);
lblSearchRegionMode.Name = "lblSearchRegionMode";
lblSearchRegionMode.Size = new Size(224, 15);
lblSearchRegionMode.TabIndex = 0;
lblSearchRegionMode.Text = "~Region Mode:";
//
// cboSearchRegionMode
//
cboSearchRegionMode.DropDownStyle = ComboBoxStyle.DropDownList;
mElectricProvider.SetElectric(cboSearchRegionMode, true);
cboSearchRegionMode.FormattingEnabled = true;
cboSearchRegionMode.Location = new Point(12, 25);
cboSearchRegionMode.Name = "cboSearchRegionMode";
mPropertyProvider.SetPath(cboSearchRegionMode, "RunParams.RegionMode");
cboSearchRegionMode.Size = new Size(225, 21);
cboSearchRegionMode.TabIndex = 0;
//
// tpgGraphics
//
tpgGraphics.Controls.Add(grpResultGraphics);
tpgGraphics.Controls.Add(grpDiagnosticGraphics);
tpgGraphics.Location = new Point(4, 22);
tpgGraphics.Name = "tpgGraphics";
tpgGraphics.Size = new Size(481, 458);
tpgGraphics.TabIndex = 1;
tpgGraphics.Text = "Graphics";
//
// grpResultGraphics
//
grpResultGraphics.Controls.Add(chkLastRunRecordEnable1);
grpResultGraphics.Controls.Add(chkLastRunRecordEnable);
grpResultGraphics.Location = new Point(8, 14);
grpResultGraphics.Name = "grpResultGraphics";
grpResultGraphics.Size = new Size(467, 76);
grpResultGraphics.TabIndex = 0;
grpResultGraphics.TabStop = false;
grpResultGraphics.Text = "~Results";
//
// chkLastRunRecordEnable1
//
chkLastRunRecordEnable1.AutoSize = true;
chkLastRunRecordEnable1.Location = new Point(12, 48);
mPropertyProvider.SetMask(chkLastRunRecordEnable1, 4);
mPropertyProvider.SetMaskEnabled(chkLastRunRecordEnable1, true);
chkLastRunRecordEnable1.Name = "chkLastRunRecordEnable1";
mPropertyProvider.SetPath(chkLastRunRecordEnable1, "LastRunRecordEnable");
chkLastRunRecordEnable1.Size = new Size(141, 17);
mPropertyProvider.SetSubjectInUseMode(chkLastRunRecordEnable1, CogSubjectInUseModeConstants.EnabledWithDelegateQueuing);
chkLastRunRecordEnable1.TabIndex = 0;
chkLastRunRecordEnable1.Text = "~Show Located Centers";
chkLastRunRecordEnable1.UseVisualStyleBackColor = true;
//
// chkLastRunRecordEnable
//
chkLastRunRecordEnable.AutoSize = true;
chkLastRunRecordEnable.Location = new Point(12, 24);
mPropertyProvider.SetMask(chkLastRunRecordEnable, 2);
mPropertyProvider.SetMaskEnabled(chkLastRunRecordEnable, true);
chkLastRunRecordEnable.Name = "chkLastRunRecordEnable";
mPropertyProvider.SetPath(chkLastRunRecordEnable, "LastRunRecordEnable");
chkLastRunRecordEnable.Size = new Size(196, 17);
mPropertyProvider.SetSubjectInUseMode(chkLastRunRecordEnable, CogSubjectInUseModeConstants.EnabledWithDelegateQueuing);
chkLastRunRecordEnable.TabIndex = 0;
chkLastRunRecordEnable.Text = "~Show Located Bounding Polygons";
chkLastRunRecordEnable.UseVisualStyleBackColor = true;
//
// grpDiagnosticGraphics
//
grpDiagnosticGraphics.Controls.Add(lblShowInputImg);
grpDiagnosticGraphics.Controls.Add(chkLastRunRecordDiagEnable1);
grpDiagnosticGraphics.Controls.Add(radShowInputImage2);
grpDiagnosticGraphics.Controls.Add(radShowInputImage1);
grpDiagnosticGraphics.Controls.Add(radShowInputImage);
grpDiagnosticGraphics.Controls.Add(chkLastRunRecordDiagEnable);
grpDiagnosticGraphics.Location = new Point(8, 102);
grpDiagnosticGraphics.Name = "grpDiagnosticGraphics";
grpDiagnosticGraphics.Size = new Size(467, 93);
grpDiagnosticGraphics.TabIndex = 1;
grpDiagnosticGraphics.TabStop = false;
grpDiagnosticGraphics.Text = "~Diagnostics (re-run the tool to see the effect)";
//
// lblShowInputImg
//
lblShowInputImg.AutoSize = true;
lblShowInputImg.Location = new Point(7, 19);
lblShowInputImg.Name = "lblShowInputImg";
lblShowInputImg.Size = new Size(103, 13);
lblShowInputImg.TabIndex = 0;
lblShowInputImg.Text = "~Show Input Image:";
//
// chkLastRunRecordDiagEnable1
//
chkLastRunRecordDiagEnable1.AutoSize = true;
mElectricProvider.SetElectric(chkLastRunRecordDiagEnable1, true);
chkLastRunRecordDiagEnable1.Location = new Point(12, 68);
mPropertyProvider.SetMask(chkLastRunRecordDiagEnable1, 32);
mPropertyProvider.SetMaskEnabled(chkLastRunRecordDiagEnable1, true);
chkLastRunRecordDiagEnable1.Name = "chkLastRunRecordDiagEnable1";
mPropertyProvider.SetPath(chkLastRunRecordDiagEnable1, "LastRunRecordDiagEnable");
chkLastRunRecordDiagEnable1.Size = new Size(191, 17);
mPropertyProvider.SetSubjectInUseMode(chkLastRunRecordDiagEnable1, CogSubjectInUseModeConstants.EnabledWithDelegateQueuing);
chkLastRunRecordDiagEnable1.TabIndex = 0;
chkLastRunRecordDiagEnable1.Text = "~Show Transformed Region Image";
chkLastRunRecordDiagEnable1.UseVisualStyleBackColor = true;
//
// radShowInputImage2
//
radShowInputImage2.AutoSize = true;
mPropertyProvider.SetBitsToClearMask(radShowInputImage2, 5);
mElectricProvider.SetElectric(radShowInputImage2, true);
mElectricProvider.SetElectricIconHidden(radShowInputImage2, true);
radShowInputImage2.Location = new Point(387, 19);
radShowInputImage2.Name = "radShowInputImage2";
mPropertyProvider.SetPath(radShowInputImage2, "LastRunRecordDiagEnable");
radShowInputImage2.Size = new Size(58, 17);
mPropertyProvider.SetSubjectInUseMode(radShowInputImage2, CogSubjectInUseModeConstants.EnabledWithDelegateQueuing);
radShowInputImage2.TabIndex = 0;
radShowInputImage2.Text = "~None";
radShowInputImage2.UseVisualStyleBackColor = true;
//
// radShowInputImage1
//
radShowInputImage1.AutoSize = true;
mPropertyProvider.SetBitsToClearMask(radShowInputImage1, 4);
mPropertyProvider.SetBitsToSetMask(radShowInputImage1, 1);
mElectricProvider.SetElectric(radShowInputImage1, true);
radShowInputImage1.Location = new Point(153, 19);
radShowInputImage1.Name = "radShowInputImage1";
mPropertyProvider.SetPath(radShowInputImage1, "LastRunRecordDiagEnable");
radShowInputImage1.Size = new Size(96, 17);
mPropertyProvider.SetSubjectInUseMode(radShowInputImage1, CogSubjectInUseModeConstants.EnabledWithDelegateQueuing);
radShowInputImage1.TabIndex = 0;
radShowInputImage1.Text = "~Without Copy";
radShowInputImage1.UseVisualStyleBackColor = true;
//
// radShowInputImage
//
radShowInputImage.AutoSize = true;
mPropertyProvider.SetBitsToClearMask(radShowInputImage, 1);
mPropertyProvider.SetBitsToSetMask(radShowInputImage, 4);
mElectricProvider.SetElectric(radShowInputImage, true);
mElectricProvider.SetElectricIconHidden(radShowInputImage, true);
radShowInputImage.Location = new Point(280, 19);
radShowInputImage.Name = "radShowInputImage";
mPropertyProvider.SetPath(radShowInputImage, "LastRunRecordDiagEnable");
radShowInputImage.Size = new Size(81, 17);
mPropertyProvider.SetSubjectInUseMode(radShowInputImage, CogSubjectInUseModeConstants.EnabledWithDelegateQueuing);
radShowInputImage.TabIndex = 0;
radShowInputImage.Text = "~With Copy";
radShowInputImage.UseVisualStyleBackColor = true;
//
// chkLastRunRecordDiagEnable
//
chkLastRunRecordDiagEnable.AutoSize = true;
mElectricProvider.SetElectric(chkLastRunRecordDiagEnable, true);
chkLastRunRecordDiagEnable.Location = new Point(12, 44);
mPropertyProvider.SetMask(chkLastRunRecordDiagEnable, 16);
mPropertyProvider.SetMaskEnabled(chkLastRunRecordDiagEnable, true);
chkLastRunRecordDiagEnable.Name = "chkLastRunRecordDiagEnable";
mPropertyProvider.SetPath(chkLastRunRecordDiagEnable, "LastRunRecordDiagEnable");
chkLastRunRecordDiagEnable.Size = new Size(97, 17);
mPropertyProvider.SetSubjectInUseMode(chkLastRunRecordDiagEnable, CogSubjectInUseModeConstants.EnabledWithDelegateQueuing);
chkLastRunRecordDiagEnable.TabIndex = 0;
chkLastRunRecordDiagEnable.Text = "~Show Region";
chkLastRunRecordDiagEnable.UseVisualStyleBackColor = true;
//
// tpgResults
//
tpgResults.Controls.Add(custLocalResults);
tpgResults.Location = new Point(4, 22);
tpgResults.Name = "tpgResults";
tpgResults.Size = new Size(481, 458);
tpgResults.TabIndex = 1;
tpgResults.Text = "Results";
//
// custLocalResults
//
custLocalResults.Location = new Point(8, 13);
custLocalResults.Name = "custLocalResults";
custLocalResults.Size = new Size(462, 323);
custLocalResults.TabIndex = 0;
//
// chkPostalOmniDirectional
//
chkPostalOmniDirectional.AutoSize = true;
mElectricProvider.SetElectric(chkPostalOmniDirectional, true);
chkPostalOmniDirectional.Location = new Point(235, 104);
chkPostalOmniDirectional.Name = "chkPostalOmniDirectional";
mPropertyProvider.SetPath(chkPostalOmniDirectional, "RunParams.PostalOmniDirectional");
chkPostalOmniDirectional.Size = new Size(137, 17);
mPropertyProvider.SetSubjectInUseMode(chkPostalOmniDirectional, CogSubjectInUseModeConstants.EnabledWithDelegateQueuing);
chkPostalOmniDirectional.TabIndex = 0;
chkPostalOmniDirectional.Text = "~Postal Omnidirectional";
chkPostalOmniDirectional.UseVisualStyleBackColor = true;
//
// grpSymbologySettings
//
grpSymbologySettings.Controls.Add(custDynamicEdit);
grpSymbologySettings.Location = new Point(220, 126);
grpSymbologySettings.Name = "grpSymbologySettings";
grpSymbologySettings.Padding = new Padding(3, 5, 12, 5);
grpSymbologySettings.Size = new Size(253, 185);
grpSymbologySettings.TabIndex = 3;
grpSymbologySettings.TabStop = false;
grpSymbologySettings.Text = "~Settings for Interleaved 2 of 5";
//
// custDynamicEdit
//
custDynamicEdit.Dock = DockStyle.Fill;
custDynamicEdit.Location = new Point(3, 18);
custDynamicEdit.Name = "custDynamicEdit";
custDynamicEdit.Size = new Size(238, 162);
custDynamicEdit.TabIndex = 0;
//
// grpSymbologies
//
grpSymbologies.Controls.Add(lstSymbologies);
grpSymbologies.Location = new Point(9, 126);
grpSymbologies.Name = "grpSymbologies";
grpSymbologies.Padding = new Padding(3, 6, 12, 8);
grpSymbologies.Size = new Size(205, 155);
grpSymbologies.TabIndex = 2;
grpSymbologies.TabStop = false;
grpSymbologies.Text = "~Symbologies";
//
// lstSymbologies
//
lstSymbologies.Dock = DockStyle.Fill;
lstSymbologies.Location = new Point(3, 19);
lstSymbologies.Name = "lstSymbologies";
lstSymbologies.Size = new Size(190, 128);
lstSymbologies.TabIndex = 0;
//
// lblGradingMode
//
lblGradingMode.Location = new Point(7, 84);
lblGradingMode.Name = "lblGradingMode";
lblGradingMode.Size = new Size(207, 15);
lblGradingMode.TabIndex = 0;
lblGradingMode.Text = "~Grading Mode:";
//
// cboGradingMode
//
cboGradingMode.DropDownStyle = ComboBoxStyle.DropDownList;
mElectricProvider.SetElectric(cboGradingMode, true);
cboGradingMode.FormattingEnabled = true;
cboGradingMode.Location = new Point(10, 100);
cboGradingMode.Name = "cboGradingMode";
mPropertyProvider.SetPath(cboGradingMode, "RunParams.GradingMode");
cboGradingMode.Size = new Size(192, 21);
mPropertyProvider.SetSubjectInUseMode(cboGradingMode, CogSubjectInUseModeConstants.EnabledWithDelegateQueuing);
cboGradingMode.TabIndex = 0;
//
// lblLeftNumToFind
//
lblLeftNumToFind.AutoSize = true;
lblLeftNumToFind.Location = new Point(7, 13);
lblLeftNumToFind.Name = "lblLeftNumToFind";
lblLeftNumToFind.Size = new Size(89, 13);
lblLeftNumToFind.TabIndex = 0;
lblLeftNumToFind.Text = "~Number to Find:";
//
// numNumToFind
//
mElectricProvider.SetElectric(numNumToFind, true);
numNumToFind.Location = new Point(111, 13);
numNumToFind.Minimum = 1d;
numNumToFind.Name = "numNumToFind";
mPropertyProvider.SetPath(numNumToFind, "RunParams.NumToFind");
numNumToFind.Size = new Size(91, 20);
mPropertyProvider.SetSubjectInUseMode(numNumToFind, CogSubjectInUseModeConstants.EnabledWithDelegateQueuing);
numNumToFind.TabIndex = 0;
numNumToFind.Value = 1d;
//
// grpMirrored
//
grpMirrored.Controls.Add(radMirrored2);
grpMirrored.Controls.Add(radMirrored1);
grpMirrored.Controls.Add(radMirrored);
grpMirrored.Location = new Point(220, 42);
grpMirrored.Name = "grpMirrored";
grpMirrored.Size = new Size(253, 36);
grpMirrored.TabIndex = 1;
grpMirrored.TabStop = false;
grpMirrored.Text = "~Mirrored";
//
// radMirrored2
//
radMirrored2.AutoSize = true;
mElectricProvider.SetElectric(radMirrored2, true);
mElectricProvider.SetElectricIconHidden(radMirrored2, true);
radMirrored2.Location = new Point(171, 16);
radMirrored2.Name = "radMirrored2";
mPropertyProvider.SetPath(radMirrored2, "RunParams.Mirrored");
radMirrored2.Size = new Size(57, 17);
mPropertyProvider.SetSubjectInUseMode(radMirrored2, CogSubjectInUseModeConstants.EnabledWithDelegateQueuing);
radMirrored2.TabIndex = 0;
radMirrored2.Text = "~False";
radMirrored2.UseVisualStyleBackColor = true;
//
// radMirrored1
//
radMirrored1.AutoSize = true;
mElectricProvider.SetElectric(radMirrored1, true);
mElectricProvider.SetElectricIconHidden(radMirrored1, true);
radMirrored1.Location = new Point(105, 16);
radMirrored1.Name = "radMirrored1";
mPropertyProvider.SetPath(radMirrored1, "RunParams.Mirrored");
radMirrored1.Size = new Size(54, 17);
mPropertyProvider.SetSubjectInUseMode(radMirrored1, CogSubjectInUseModeConstants.EnabledWithDelegateQueuing);
radMirrored1.TabIndex = 0;
radMirrored1.Text = "~True";
radMirrored1.UseVisualStyleBackColor = true;
mPropertyProvider.SetValue(radMirrored1, 1);
//
// radMirrored
//
radMirrored.AutoSize = true;
mElectricProvider.SetElectric(radMirrored, true);
radMirrored.Location = new Point(15, 16);
radMirrored.Name = "radMirrored";
mPropertyProvider.SetPath(radMirrored, "RunParams.Mirrored");
radMirrored.Size = new Size(78, 17);
mPropertyProvider.SetSubjectInUseMode(radMirrored, CogSubjectInUseModeConstants.EnabledWithDelegateQueuing);
radMirrored.TabIndex = 0;
radMirrored.Text = "~Unknown";
radMirrored.UseVisualStyleBackColor = true;
mPropertyProvider.SetValue(radMirrored, -1);
//
// lblPolarity
//
lblPolarity.Location = new Point(7, 40);
lblPolarity.Name = "lblPolarity";
lblPolarity.Size = new Size(207, 15);
lblPolarity.TabIndex = 0;
lblPolarity.Text = "~Polarity:";
//
// cboPolarity
//
cboPolarity.DropDownStyle = ComboBoxStyle.DropDownList;
mElectricProvider.SetElectric(cboPolarity, true);
cboPolarity.FormattingEnabled = true;
cboPolarity.Location = new Point(10, 54);
cboPolarity.Name = "cboPolarity";
mPropertyProvider.SetPath(cboPolarity, "RunParams.Polarity");
cboPolarity.Size = new Size(192, 21);
mPropertyProvider.SetSubjectInUseMode(cboPolarity, CogSubjectInUseModeConstants.EnabledWithDelegateQueuing);
cboPolarity.TabIndex = 0;
//
// lblTimeoutUnits
//
lblTimeoutUnits.AutoSize = true;
lblTimeoutUnits.Location = new Point(441, 86);
lblTimeoutUnits.Name = "lblTimeoutUnits";
lblTimeoutUnits.Size = new Size(27, 13);
lblTimeoutUnits.TabIndex = 0;
lblTimeoutUnits.Text = "~ms";
//
// numTimeout
//
mElectricProvider.SetElectric(numTimeout, true);
numTimeout.Location = new Point(348, 83);
numTimeout.Minimum = 0d;
numTimeout.Name = "numTimeout";
mPropertyProvider.SetPath(numTimeout, "RunParams.Timeout");
numTimeout.Size = new Size(91, 20);
mPropertyProvider.SetSubjectInUseMode(numTimeout, CogSubjectInUseModeConstants.EnabledWithDelegateQueuing);
numTimeout.TabIndex = 0;
numTimeout.Value = 1d;
//
// chkTimeout
//
chkTimeout.AutoSize = true;
mElectricProvider.SetElectric(chkTimeout, true);
chkTimeout.Location = new Point(235, 83);
chkTimeout.Name = "chkTimeout";
mPropertyProvider.SetPath(chkTimeout, "RunParams.TimeoutEnabled");
chkTimeout.Size = new Size(74, 17);
mPropertyProvider.SetSubjectInUseMode(chkTimeout, CogSubjectInUseModeConstants.EnabledWithDelegateQueuing);
chkTimeout.TabIndex = 0;
chkTimeout.Text = "~Timeout:";
chkTimeout.UseVisualStyleBackColor = true;
//
// lblDecodedStringCodePage
//
lblDecodedStringCodePage.AutoSize = true;
lblDecodedStringCodePage.Dock = DockStyle.Left;
lblDecodedStringCodePage.Location = new Point(0, 0);
lblDecodedStringCodePage.Name = "lblDecodedStringCodePage";
lblDecodedStringCodePage.Padding = new Padding(0, 3, 9, 0);
lblDecodedStringCodePage.Size = new Size(156, 16);
lblDecodedStringCodePage.TabIndex = 4;
lblDecodedStringCodePage.Text = "~Decoded String Code Page:";
//
// pnlDecodedStringCodePage
//
pnlDecodedStringCodePage.BackColor = Color.Transparent;
pnlDecodedStringCodePage.Controls.Add(cboDecodedStringCodePage);
pnlDecodedStringCodePage.Controls.Add(lblDecodedStringCodePage);
pnlDecodedStringCodePage.Location = new Point(10, 317);
pnlDecodedStringCodePage.Name = "pnlDecodedStringCodePage";
pnlDecodedStringCodePage.Size = new Size(463, 25);
pnlDecodedStringCodePage.TabIndex = 5;
//
// cboDecodedStringCodePage
//
cboDecodedStringCodePage.Dock = DockStyle.Fill;
cboDecodedStringCodePage.DropDownStyle = ComboBoxStyle.DropDownList;
mElectricProvider.SetElectric(cboDecodedStringCodePage, true);
cboDecodedStringCodePage.FormattingEnabled = true;
cboDecodedStringCodePage.Location = new Point(156, 0);
cboDecodedStringCodePage.Name = "cboDecodedStringCodePage";
cboDecodedStringCodePage.Size = new Size(307, 21);
cboDecodedStringCodePage.TabIndex = 5;
//
// lblProcessingMode
//
lblProcessingMode.Location = new Point(220, 3);
lblProcessingMode.Name = "lblProcessingMode";
lblProcessingMode.Size = new Size(153, 15);
lblProcessingMode.TabIndex = 6;
lblProcessingMode.Text = "Processing Mode:";
//
// cboProcessingMode
//
cboProcessingMode.DropDownStyle = ComboBoxStyle.DropDownList;
mElectricProvider.SetElectric(cboProcessingMode, true);
cboProcessingMode.FormattingEnabled = true;
cboProcessingMode.Location = new Point(220, 18);
cboProcessingMode.Name = "cboProcessingMode";
mPropertyProvider.SetPath(cboProcessingMode, "RunParams.ProcessingMode");
cboProcessingMode.Size = new Size(219, 21);
mPropertyProvider.SetSubjectInUseMode(cboProcessingMode, CogSubjectInUseModeConstants.EnabledWithDelegateQueuing);
cboProcessingMode.TabIndex = 7;
//
// chkAllowIdenticalSymbols
//
chkAllowIdenticalSymbols.AutoSize = true;
mElectricProvider.SetElectric(chkAllowIdenticalSymbols, true);
chkAllowIdenticalSymbols.Location = new Point(13, 294);
chkAllowIdenticalSymbols.Name = "chkAllowIdenticalSymbols";
mPropertyProvider.SetPath(chkAllowIdenticalSymbols, "RunParams.AllowIdenticalSymbols");
chkAllowIdenticalSymbols.Size = new Size(143, 17);
mPropertyProvider.SetSubjectInUseMode(chkAllowIdenticalSymbols, CogSubjectInUseModeConstants.EnabledWithDelegateQueuing);
chkAllowIdenticalSymbols.TabIndex = 8;
chkAllowIdenticalSymbols.Text = "~Allow Identical Symbols";
chkAllowIdenticalSymbols.UseVisualStyleBackColor = true;
//
// CogBarcodeEditV2
//
Name = "CogBarcodeEditV2";
Size = new Size(748, 433);
((ISupportInitialize)sbpIcon).EndInit();
((ISupportInitialize)sbpStatusCode).EndInit();
((ISupportInitialize)sbpStatusMessage).EndInit();
((ISupportInitialize)sbpProcessingTime).EndInit();
((ISupportInitialize)sbpTotalTime).EndInit();
tabControl.ResumeLayout(false);
tpgSettings.ResumeLayout(false);
tpgSettings.PerformLayout();
tpgRegion.ResumeLayout(false);
tpgGraphics.ResumeLayout(false);
grpResultGraphics.ResumeLayout(false);
grpResultGraphics.PerformLayout();
grpDiagnosticGraphics.ResumeLayout(false);
grpDiagnosticGraphics.PerformLayout();
tpgResults.ResumeLayout(false);
grpSymbologySettings.ResumeLayout(false);
grpSymbologies.ResumeLayout(false);
grpMirrored.ResumeLayout(false);
grpMirrored.PerformLayout();
pnlDecodedStringCodePage.ResumeLayout(false);
pnlDecodedStringCodePage.PerformLayout();
((ISupportInitialize)this).EndInit();
ResumeLayout(false);
PerformLayout();
}
#endregion
#region Custom classes/enums for controls
#region CogSymbologyListBox control
/// <summary>
/// Checked list of the tool's symbologies whose subject is a CogBarcode. The check marks mirror
/// each symbology's Enabled flag in both directions, and the selected row is exposed to the outer
/// editor.
/// </summary>
private class CogSymbologyListBox : CogEditControlBaseV2 {
#region Constructor
public CogSymbologyListBox() : this(false, false) { }
private CheckedListBox mCheckedListBox = new CheckedListBox();
/// <summary>
/// Raised while code sets a check mark, so that mCheckedListBox_ItemCheck does not write that
/// change back into the params.
/// </summary>
private CogInUseFlag mSettingItemChecked = new CogInUseFlag();
private readonly List<ICogGate> mGates = new List<ICogGate>();
/// <summary>
/// The base receives false for subjectInUse. The real value is assigned only at the end, after the
/// list box, gates and handlers are in place.
/// </summary>
public CogSymbologyListBox(bool subjectInUse, bool enableDelegateQueuing) : base(false, enableDelegateQueuing) {
mElectricProvider.SetElectric(mCheckedListBox, true);
mElectricProvider.SetElectricIconAlignment(mCheckedListBox, ErrorIconAlignment.TopLeft);
mCheckedListBox.SelectionMode = SelectionMode.One;
mCheckedListBox.FormattingEnabled = true;
mCheckedListBox.Dock = DockStyle.Fill;
var panel = new Panel();
panel.Padding = new Padding(9, 0, 0, 0);
panel.Dock = DockStyle.Fill;
panel.Controls.Add(mCheckedListBox);
Controls.Add(panel);
ICogGate gate;
// One gate per symbology watches its Enabled flag. Each handler skips the update when that
// symbology's params are unavailable and otherwise syncs the matching check mark.
gate = CreateGate("Codabar.Enabled");
gate.Changed += (sender, e) => {
if (null != Codabar) SymbologyEnabledChanged(Codabar, ((ICogGate)sender).ValueProxy);
};
gate = CreateGate("Code128.Enabled");
gate.Changed += (sender, e) => {
if (null != Code128) SymbologyEnabledChanged(Code128, ((ICogGate)sender).ValueProxy);
};
gate = CreateGate("Code39.Enabled");
gate.Changed += (sender, e) => {
if (null != Code39) SymbologyEnabledChanged(Code39, ((ICogGate)sender).ValueProxy);
};
gate = CreateGate("Code93.Enabled");
gate.Changed += (sender, e) => {
if (null != Code93) SymbologyEnabledChanged(Code93, ((ICogGate)sender).ValueProxy);
};
gate = CreateGate("FourState.Enabled");
gate.Changed += (sender, e) => {
if (null != FourState) SymbologyEnabledChanged(FourState, ((ICogGate)sender).ValueProxy);
};
gate = CreateGate("I2Of5.Enabled");
gate.Changed += (sender, e) => {
if (null != I2Of5) SymbologyEnabledChanged(I2Of5, ((ICogGate)sender).ValueProxy);
};
gate = CreateGate("PDF417.Enabled");
gate.Changed += (sender, e) => {
if (null != PDF417) SymbologyEnabledChanged(PDF417, ((ICogGate)sender).ValueProxy);
};
gate = CreateGate("Pharmacode.Enabled");
gate.Changed += (sender, e) => {
if (null != Pharmacode) SymbologyEnabledChanged(Pharmacode, ((ICogGate)sender).ValueProxy);
};
gate = CreateGate("Planet.Enabled");
gate.Changed += (sender, e) => {
if (null != Planet) SymbologyEnabledChanged(Planet, ((ICogGate)sender).ValueProxy);
};
gate = CreateGate("Postnet.Enabled");
gate.Changed += (sender, e) => {
if (null != Postnet) SymbologyEnabledChanged(Postnet, ((ICogGate)sender).ValueProxy);
};
gate = CreateGate("RSS.Enabled");
gate.Changed += (sender, e) => {
if (null != RSS) SymbologyEnabledChanged(RSS, ((ICogGate)sender).ValueProxy);
};
gate = CreateGate("UpcEan.Enabled");
gate.Changed += (sender, e) => {
if (null != UpcEan) SymbologyEnabledChanged(UpcEan, ((ICogGate)sender).ValueProxy);
};
mCheckedListBox.ItemCheck += mCheckedListBox_ItemCheck;
mCheckedListBox.SelectedIndexChanged += mCheckedListBox_SelectedIndexChanged;
mToolTips.SetToolTip(mCheckedListBox, LocalizeString("Rk1053"));
SubjectInUse = subjectInUse;
}
#endregion
#region Properties
/// <summary>
/// Returns null when no row is selected. Otherwise it returns the raw params object wrapped in the
/// selected row.
/// </summary>
public object SelectedBarcodeParams {
get {
if (mCheckedListBox.SelectedItem == null) return null;
else return ((CogBarcodeParamsWrapper)mCheckedListBox.SelectedItem).Params;
}
}
/// <summary>
/// Returns an empty string when no row is selected. Otherwise it returns the row's localized
/// display name.
/// </summary>
public string SelectedBarcodeParamsName {
get {
if (mCheckedListBox.SelectedItem == null) return string.Empty;
else return mCheckedListBox.SelectedItem.ToString();
}
}
#endregion
#region Events
public event EventHandler SelectedBarcodeParamsChanged;
protected virtual void OnSelectedBarcodeParamsChanged() {
if (SelectedBarcodeParamsChanged != null) SelectedBarcodeParamsChanged(this, EventArgs.Empty);
}
private void mCheckedListBox_SelectedIndexChanged(object sender, EventArgs e) {
OnSelectedBarcodeParamsChanged();
}
#endregion
/// <summary>
/// Holds one symbology params object as a list row. Its ToString supplies the localized row text
/// shown by the CheckedListBox.
/// </summary>
private class CogBarcodeParamsWrapper {
private readonly object mBarcodeParams;
public CogBarcodeParamsWrapper(object barcodeParams) {
// Rows must always wrap a params object; SelectedBarcodeParams and the ItemCheck handler rely on
// Params being non-null.
if (barcodeParams == null) throw new ArgumentNullException();
mBarcodeParams = barcodeParams;
}
public object Params {
get {
return mBarcodeParams;
}
}
public override string ToString() {
// The key is "Rk" plus the text after the last '.' of the params object's ToString. Example:
// "A.B.Code39" gives "RkCode39". The localized text for that key is returned.
return LocalizeString("Rk" + mBarcodeParams.ToString().Substring(
mBarcodeParams.ToString().LastIndexOf(".") + 1));
}
}
#region Symbology enabled/disabled events
private delegate void EnableCogBarcodeParamsDelegate(object barcodeParams, bool enable);
/// <summary>
/// ItemCheck fires before the check state changes, so e.NewValue is the state the user is moving
/// to. Code-driven changes are ignored through mSettingItemChecked.
/// </summary>
private void mCheckedListBox_ItemCheck(object sender, ItemCheckEventArgs e) {
if (mSettingItemChecked.InUse) return;
object barcodeParams = ((CogBarcodeParamsWrapper)mCheckedListBox.Items[e.Index]).Params;
// When the tool is idle, the params are updated at once. When it is in use, the update is queued
// with the params object and the new state as arguments.
if (!SubjectInUse)
EnableCogBarcodeParams(barcodeParams, e.NewValue == CheckState.Checked);
else {
mPropertyProvider.DelegateQueue.Enqueue(
new DelegateQueueItem(
new EnableCogBarcodeParamsDelegate(EnableCogBarcodeParams),
new object[] { barcodeParams, (e.NewValue == CheckState.Checked) }));
}
}
/// <summary>
/// Uses reflection because each symbology has its own params type, and all of them are reached
/// through a property named Enabled.
/// </summary>
private void EnableCogBarcodeParams(object barcodeParams, bool enable) {
AssertSafe();
if (barcodeParams == null) throw new ArgumentNullException();
PropertyInfo pi = barcodeParams.GetType().GetProperty("Enabled");
// The value is written only when it differs, so rechecking to the same state neither sets the
// property nor triggers the electric delegate.
if ((bool)pi.GetValue(barcodeParams, null) != enable) {
pi.SetValue(barcodeParams, enable, null);
if (mElectricProvider.Active) {
MethodInvoker del = mPropertyProvider.ExecuteElectricDelegate;
if (del != null) del();
}
}
}
private void SymbologyEnabledChanged(object paramsObject, ICogGateValueProxy valueProxy) {
// A disconnected gate value is shown as unchecked.
bool enabled = valueProxy.IsConnected ? (bool)valueProxy.Value : false;
foreach (CogBarcodeParamsWrapper obj in mCheckedListBox.Items) {
// Rows are matched by reference to the params object, so a rebuild with new wrappers still finds
// the right row.
if (object.ReferenceEquals(obj.Params, paramsObject)) {
int index = mCheckedListBox.Items.IndexOf(obj);
if (index != -1) {
if (mCheckedListBox.GetItemChecked(index) != enabled) {
// The scope marks this change as code-driven for the duration of SetItemChecked, so the ItemCheck
// event it raises is skipped.
using (mSettingItemChecked.StartUsing()) {
mCheckedListBox.SetItemChecked(index, enabled);
}
}
break;
}
}
}
}
#endregion
#region Dispose
protected override void Dispose(bool disposing) {
if (disposing) {
foreach (ICogGate gate in mGates) {
gate.Dispose();
}
}
base.Dispose(disposing);
}
#endregion
#region ICogEditControlV2 stuff
protected override void InitializeFromSubject() {
base.InitializeFromSubject();
// The previous selection index is remembered so the same row stays selected across a change of
// subject.
int index = mCheckedListBox.SelectedIndex;
System.Windows.Forms.CheckedListBox.ObjectCollection itemsCollection = mCheckedListBox.Items;
// Rows are rebuilt in a fixed order of twelve symbologies whenever a subject is present. With no
// subject, the list stays empty and the remembered index is dropped.
itemsCollection.Clear();
if (Subject != null) {
itemsCollection.Add(new CogBarcodeParamsWrapper(I2Of5));
itemsCollection.Add(new CogBarcodeParamsWrapper(Code39));
itemsCollection.Add(new CogBarcodeParamsWrapper(Code128));
itemsCollection.Add(new CogBarcodeParamsWrapper(UpcEan));
itemsCollection.Add(new CogBarcodeParamsWrapper(FourState));
itemsCollection.Add(new CogBarcodeParamsWrapper(Postnet));
itemsCollection.Add(new CogBarcodeParamsWrapper(Planet));
itemsCollection.Add(new CogBarcodeParamsWrapper(RSS));
itemsCollection.Add(new CogBarcodeParamsWrapper(Code93));
itemsCollection.Add(new CogBarcodeParamsWrapper(Codabar));
itemsCollection.Add(new CogBarcodeParamsWrapper(Pharmacode));
itemsCollection.Add(new CogBarcodeParamsWrapper(PDF417));
} else {
index = -1;
}
// Gates are retargeted after the rows exist, so any check update the gates drive finds its row.
foreach (ICogGate gate in mGates) {
gate.Subject = Subject;
}
// With no remembered selection, the first checked row is chosen. If no row is checked, row 0 is
// used.
if (itemsCollection.Count > 0 && index == -1) {
index = 0;
for (int i = 0; i < itemsCollection.Count; ++i) {
if (mCheckedListBox.GetItemChecked(i)) {
index = i;
break;
}
}
}
// The range check keeps a stale index from a longer list from being applied.
if (index != -1 && index < itemsCollection.Count) {
mCheckedListBox.SelectedIndex = index;
}
// Raised even when the list is empty, so the outer editor clears its settings group with a null
// params object and an empty name.
OnSelectedBarcodeParamsChanged();
}
protected override void SubjectInUseChanged() {
UpdateCheckedListBoxEnable();
base.SubjectInUseChanged();
}
protected override void EnableDelegateQueuingChanged() {
UpdateCheckedListBoxEnable();
base.EnableDelegateQueuingChanged();
}
private void UpdateCheckedListBoxEnable() {
// Same enable rule as the code-page combo: usable when the tool is idle or when edits can be
// queued.
mCheckedListBox.Enabled = !SubjectInUse || EnableDelegateQueuing;
}
#endregion
#region ICogGates stuff
private ICogGate CreateGate(params string[] path) {
AssertSafe();
ICogGate gate = new CogGate(this, Subject, path);
mGates.Add(gate);
return gate;
}
#endregion
#region Properties for various specific barcode types
/// <summary>
/// The base subject is the RunParams object that the outer editor routes here through the
/// "RunParams" subcontrol path.
/// </summary>
private CogBarcode Subject
{
get
{
return (CogBarcode)base.GetSubject();
}
}
/// <summary>
/// Each symbology accessor returns null when there is no subject and otherwise returns the matching
/// params object. The gate handlers and InitializeFromSubject depend on that null.
/// </summary>
private CogBarcodeParamsCodabar Codabar
{
get
{
if (null == Subject)
return null;
else
return Subject.Codabar;
}
}
private CogBarcodeParamsCode128 Code128
{
get
{
if (null == Subject)
return null;
else
return Subject.Code128;
}
}
private CogBarcodeParamsCode39 Code39
{
get
{
if (null == Subject)
return null;
else
return Subject.Code39;
}
}
private CogBarcodeParamsCode93 Code93
{
get
{
if (null == Subject)
return null;
else
return Subject.Code93;
}
}
private CogBarcodeParamsFourState FourState
{
get
{
if (null == Subject)
return null;
else
return Subject.FourState;
}
}
private CogBarcodeParamsI2Of5 I2Of5
{
get
{
if (null == Subject)
return null;
else
return Subject.I2Of5;
}
}
private CogBarcodeParamsPDF417 PDF417
{
get
{
if (null == Subject)
return null;
else
return Subject.PDF417;
}
}
private CogBarcodeParamsPharmacode Pharmacode
{
get
{
if (null == Subject)
return null;
else
return Subject.Pharmacode;
}
}
private CogBarcodeParamsPlanet Planet
{
get
{
if (null == Subject)
return null;
else
return Subject.Planet;
}
}
private CogBarcodeParamsPostnet Postnet
{
get
{
if (null == Subject)
return null;
else
return Subject.Postnet;
}
}
private CogBarcodeParamsRSS RSS
{
get
{
if (null == Subject)
return null;
else
return Subject.RSS;
}
}
private CogBarcodeParamsUpcEan UpcEan
{
get
{
if (null == Subject)
return null;
else
return Subject.UpcEan;
}
}
#endregion
}
#endregion
#region CogCboDecodedStringCodePageItem class
/// <summary>
/// Combo item for one code page. The ComboBox shows it through ToString, and selection logic
/// compares CodePage values.
/// </summary>
private class CogCboDecodedStringCodePageItem
{
#region Constructors
/// <summary>
/// Used for code pages outside the fixed list; the text is just the number.
/// </summary>
public CogCboDecodedStringCodePageItem(long codePage)
{
this.mText = codePage.ToString();
this.mCodePage = codePage;
}
/// <summary>
/// Used for the fixed list; the text is looked up from the resource key.
/// </summary>
public CogCboDecodedStringCodePageItem(string textKey, long codePage)
{
this.mText = CogBarcodeEditV2.LocalizeString(textKey);
this.mCodePage = codePage;
}
#endregion
private readonly string mText;
private readonly long mCodePage;
#region Public properties
public long CodePage
{
get
{
return this.mCodePage;
}
}
#endregion
#region Overrides
public override string ToString()
{
return this.mText;
}
#endregion
}
#endregion
/// <summary>
/// Signature used to queue SetDecodedStringCodePage through the delegate queue while the tool is in
/// use.
/// </summary>
private delegate void SetDecodeStringCodePageDelegate(long codePage);
#endregion
}}
