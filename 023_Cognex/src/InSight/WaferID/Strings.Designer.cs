namespace Cognex.InSight.WaferId {
    /// <summary>
    /// 
    ///			"This class should not be used outside namespace.".
    ///		
    /// </summary>
    internal sealed class Strings {
        
        private Strings() {
        }

        /// <summary>
        /// Support for avoiding NLS string warnings. Simply wrap string constants
        /// that are not intended to be localized in a call NL.
        /// </summary>
        public static string NL(string s) {
            return s;
        }

        /// <summary>
        /// 
        ///			For accessing the localized string in StringResources
        ///
        /// </summary>
        public static string MessageBoxButtonTextOK() {
            return StringResources.GetString("MessageBoxButtonTextOK");
        }
        
        /// <summary>
        /// 
        ///			For accessing the localized string in StringResources
        ///
        /// </summary>
        public static string MessageBoxButtonTextNoToAll() {
            return StringResources.GetString("MessageBoxButtonTextNoToAll");
        }
        
        /// <summary>
        /// 
        ///			For accessing the localized string in StringResources
        ///
        /// </summary>
        public static string StatusBarConnectionStateLive() {
            return StringResources.GetString("StatusBarConnectionStateLive");
        }
        
        /// <summary>
        /// 
        ///			For accessing the localized string in StringResources
        ///
        /// </summary>
        public static string StatusBarConnectionStateDisconnected() {
            return StringResources.GetString("StatusBarConnectionStateDisconnected");
        }
        
        /// <summary>
        /// 
        ///			For accessing the localized string in StringResources
        ///
        /// </summary>
        public static string AboutTabPageText() {
            return StringResources.GetString("AboutTabPageText");
        }
        
        /// <summary>
        /// 
        ///			For accessing the localized string in StringResources
        ///
        /// </summary>
        public static string InvalidGetFromCellEditListBox(object arg0, object arg1, object arg2) {
            return StringResources.GetString("InvalidGetFromCellEditListBox", new object[] {arg0, arg1, arg2} );
        }
        
        /// <summary>
        /// 
        ///			For accessing the localized string in StringResources
        ///
        /// </summary>
        public static string MessageBoxButtonTextNo() {
            return StringResources.GetString("MessageBoxButtonTextNo");
        }
        
        /// <summary>
        /// 
        ///			For accessing the localized string in StringResources
        ///
        /// </summary>
        public static string OptionsTabPageText() {
            return StringResources.GetString("OptionsTabPageText");
        }
        
        /// <summary>
        /// 
        ///			For accessing the localized string in StringResources
        ///
        /// </summary>
        public static string MarkCharsIbm() {
            return StringResources.GetString("MarkCharsIbm");
        }
        
        /// <summary>
        /// 
        ///			For accessing the localized string in StringResources
        ///
        /// </summary>
        public static string MarkCharsOcra() {
            return StringResources.GetString("MarkCharsOcra");
        }
        
        /// <summary>
        /// 
        ///			For accessing the localized string in StringResources
        ///
        /// </summary>
        public static string MarkBarcodeBarcode412() {
            return StringResources.GetString("MarkBarcodeBarcode412");
        }
        
        /// <summary>
        /// 
        ///			For accessing the localized string in StringResources
        ///
        /// </summary>
        public static string StatusBarEditingSize() {
            return StringResources.GetString("StatusBarEditingSize");
        }
        
        /// <summary>
        /// 
        ///			For accessing the localized string in StringResources
        ///
        /// </summary>
        public static string ChecksumVirtual() {
            return StringResources.GetString("ChecksumVirtual");
        }
        
        /// <summary>
        /// 
        ///			For accessing the localized string in StringResources
        ///
        /// </summary>
        public static string MessageBoxButtonTextDiscard() {
            return StringResources.GetString("MessageBoxButtonTextDiscard");
        }
        
        /// <summary>
        /// 
        ///			For accessing the localized string in StringResources
        ///
        /// </summary>
        public static string InvalidWaferReaderJobText() {
            return StringResources.GetString("InvalidWaferReaderJobText");
        }
        
        /// <summary>
        /// 
        ///			For accessing the localized string in StringResources
        ///
        /// </summary>
        public static string SetupTabAdvancedTabText() {
            return StringResources.GetString("SetupTabAdvancedTabText");
        }
        
        /// <summary>
        /// 
        ///			For accessing the localized string in StringResources
        ///
        /// </summary>
        public static string InvalidSetToCellListBox(object arg0, object arg1) {
            return StringResources.GetString("InvalidSetToCellListBox", new object[] {arg0, arg1} );
        }
        
        /// <summary>
        /// 
        ///			For accessing the localized string in StringResources
        ///
        /// </summary>
        public static string OrientationMirroredHorizontally() {
            return StringResources.GetString("OrientationMirroredHorizontally");
        }
        
        /// <summary>
        /// 
        ///			For accessing the localized string in StringResources
        ///
        /// </summary>
        public static string TuneRetryEnable() {
            return StringResources.GetString("TuneRetryEnable");
        }
        
        /// <summary>
        /// 
        ///			For accessing the localized string in StringResources
        ///
        /// </summary>
        public static string MessageBoxButtonTextAppend() {
            return StringResources.GetString("MessageBoxButtonTextAppend");
        }
        
        /// <summary>
        /// 
        ///			For accessing the localized string in StringResources
        ///
        /// </summary>
        public static string ConfigCheckedListBoxText(object arg0) {
            return StringResources.GetString("ConfigCheckedListBoxText", new object[] {arg0} );
        }
        
        /// <summary>
        /// 
        ///			For accessing the localized string in StringResources
        ///
        /// </summary>
        public static string TuneFlagAcceptCurrentParameters() {
            return StringResources.GetString("TuneFlagAcceptCurrentParameters");
        }
        
        /// <summary>
        /// 
        ///			For accessing the localized string in StringResources
        ///
        /// </summary>
        public static string UnsuccessfulNativeModeCommandMessage(object arg0, object arg1) {
            return StringResources.GetString("UnsuccessfulNativeModeCommandMessage", new object[] {arg0, arg1} );
        }
        
        /// <summary>
        /// 
        ///			For accessing the localized string in StringResources
        ///
        /// </summary>
        public static string MarkCharsSemi() {
            return StringResources.GetString("MarkCharsSemi");
        }
        
        /// <summary>
        /// 
        ///			For accessing the localized string in StringResources
        ///
        /// </summary>
        public static string ChecksumSemi() {
            return StringResources.GetString("ChecksumSemi");
        }
        
        /// <summary>
        /// 
        ///			For accessing the localized string in StringResources
        ///
        /// </summary>
        public static string UnableToConnectToNativeMode() {
            return StringResources.GetString("UnableToConnectToNativeMode");
        }
        
        /// <summary>
        /// 
        ///			For accessing the localized string in StringResources
        ///
        /// </summary>
        public static string ColorWhite() {
            return StringResources.GetString("ColorWhite");
        }
        
        /// <summary>
        /// 
        ///			For accessing the localized string in StringResources
        ///
        /// </summary>
        public static string StrokeThicknessNormal() {
            return StringResources.GetString("StrokeThicknessNormal");
        }
        
        /// <summary>
        /// 
        ///			For accessing the localized string in StringResources
        ///
        /// </summary>
        public static string OptimizationSpeed() {
            return StringResources.GetString("OptimizationSpeed");
        }
        
        /// <summary>
        /// 
        ///			For accessing the localized string in StringResources
        ///
        /// </summary>
        public static string ManualButtonText() {
            return StringResources.GetString("ManualButtonText");
        }
        
        /// <summary>
        /// 
        ///			For accessing the localized string in StringResources
        ///
        /// </summary>
        public static string IncorrectCodeTypeText(object arg0) {
            return StringResources.GetString("IncorrectCodeTypeText", new object[] {arg0} );
        }
        
        /// <summary>
        /// 
        ///			For accessing the localized string in StringResources
        ///
        /// </summary>
        public static string WaferOrderInOrder() {
            return StringResources.GetString("WaferOrderInOrder");
        }
        
        /// <summary>
        /// 
        ///			For accessing the localized string in StringResources
        ///
        /// </summary>
        public static string SensorNotConnectedMessage() {
            return StringResources.GetString("SensorNotConnectedMessage");
        }
        
        /// <summary>
        /// 
        ///			For accessing the localized string in StringResources
        ///
        /// </summary>
        public static string ChecksumSemiWithVirtual() {
            return StringResources.GetString("ChecksumSemiWithVirtual");
        }
        
        /// <summary>
        /// 
        ///			For accessing the localized string in StringResources
        ///
        /// </summary>
        public static string EnumItemInvalidCompare() {
            return StringResources.GetString("EnumItemInvalidCompare");
        }
        
        /// <summary>
        /// 
        ///			For accessing the localized string in StringResources
        ///
        /// </summary>
        public static string StatusBarUserName(object arg0) {
            return StringResources.GetString("StatusBarUserName", new object[] {arg0} );
        }
        
        /// <summary>
        /// 
        ///			For accessing the localized string in StringResources
        ///
        /// </summary>
        public static string TuneFlagContinueTuning() {
            return StringResources.GetString("TuneFlagContinueTuning");
        }
        
        /// <summary>
        /// 
        ///			For accessing the localized string in StringResources
        ///
        /// </summary>
        public static string TuneStartButtonText() {
            return StringResources.GetString("TuneStartButtonText");
        }
        
        /// <summary>
        /// 
        ///			For accessing the localized string in StringResources
        ///
        /// </summary>
        public static string CollapseImageButtonText() {
            return StringResources.GetString("CollapseImageButtonText");
        }
        
        /// <summary>
        /// 
        ///			For accessing the localized string in StringResources
        ///
        /// </summary>
        public static string LightModeText(object arg0) {
            return StringResources.GetString("LightModeText", new object[] {arg0} );
        }
        
        /// <summary>
        /// 
        ///			For accessing the localized string in StringResources
        ///
        /// </summary>
        public static string WaferOrderLastBest() {
            return StringResources.GetString("WaferOrderLastBest");
        }
        
        /// <summary>
        /// 
        ///			For accessing the localized string in StringResources
        ///
        /// </summary>
        public static string BCTypeBase35() {
            return StringResources.GetString("BCTypeBase35");
        }
        
        /// <summary>
        /// 
        ///			For accessing the localized string in StringResources
        ///
        /// </summary>
        public static string IllFormedNativeModeResponseMessage(object arg0) {
            return StringResources.GetString("IllFormedNativeModeResponseMessage", new object[] {arg0} );
        }
        
        /// <summary>
        /// 
        ///			For accessing the localized string in StringResources
        ///
        /// </summary>
        public static string MessageBoxButtonTextYesToAll() {
            return StringResources.GetString("MessageBoxButtonTextYesToAll");
        }
        
        /// <summary>
        /// 
        ///			For accessing the localized string in StringResources
        ///
        /// </summary>
        public static string InvalidGetFromCellEditCheckBox(object arg0) {
            return StringResources.GetString("InvalidGetFromCellEditCheckBox", new object[] {arg0} );
        }
        
        /// <summary>
        /// 
        ///			For accessing the localized string in StringResources
        ///
        /// </summary>
        public static string CharSpacingStandard() {
            return StringResources.GetString("CharSpacingStandard");
        }
        
        /// <summary>
        /// 
        ///			For accessing the localized string in StringResources
        ///
        /// </summary>
        public static string MessageBoxButtonTextAbort() {
            return StringResources.GetString("MessageBoxButtonTextAbort");
        }
        
        /// <summary>
        /// 
        ///			For accessing the localized string in StringResources
        ///
        /// </summary>
        public static string CopyConfigConfirmMessage(object arg0, object arg1) {
            return StringResources.GetString("CopyConfigConfirmMessage", new object[] {arg0, arg1} );
        }
        
        /// <summary>
        /// 
        ///			For accessing the localized string in StringResources
        ///
        /// </summary>
        public static string LiveButtonText() {
            return StringResources.GetString("LiveButtonText");
        }
        
        /// <summary>
        /// 
        ///			For accessing the localized string in StringResources
        ///
        /// </summary>
        public static string UnsuccessfulTuneNativeModeCommandMessage(object arg0) {
            return StringResources.GetString("UnsuccessfulTuneNativeModeCommandMessage", new object[] {arg0} );
        }
        
        /// <summary>
        /// 
        ///			For accessing the localized string in StringResources
        ///
        /// </summary>
        public static string InvalidGetCellEditListBoxCount(object arg0) {
            return StringResources.GetString("InvalidGetCellEditListBoxCount", new object[] {arg0} );
        }
        
        /// <summary>
        /// 
        ///			For accessing the localized string in StringResources
        ///
        /// </summary>
        public static string MessageBoxButtonTextIgnore() {
            return StringResources.GetString("MessageBoxButtonTextIgnore");
        }
        
        /// <summary>
        /// 
        ///			For accessing the localized string in StringResources
        ///
        /// </summary>
        public static string OptimizationReliability() {
            return StringResources.GetString("OptimizationReliability");
        }
        
        /// <summary>
        /// 
        ///			For accessing the localized string in StringResources
        ///
        /// </summary>
        public static string TuneRetryDisable() {
            return StringResources.GetString("TuneRetryDisable");
        }
        
        /// <summary>
        /// 
        ///			For accessing the localized string in StringResources
        ///
        /// </summary>
        public static string StatusBarConnectionStateTuning() {
            return StringResources.GetString("StatusBarConnectionStateTuning");
        }
        
        /// <summary>
        /// 
        ///			For accessing the localized string in StringResources
        ///
        /// </summary>
        public static string SetupTabPageText() {
            return StringResources.GetString("SetupTabPageText");
        }
        
        /// <summary>
        /// 
        ///			For accessing the localized string in StringResources
        ///
        /// </summary>
        public static string MessageBoxButtonTextRetry() {
            return StringResources.GetString("MessageBoxButtonTextRetry");
        }
        
        /// <summary>
        /// 
        ///			For accessing the localized string in StringResources
        ///
        /// </summary>
        public static string InvalidNativeModeValueMessage(object arg0, object arg1, object arg2) {
            return StringResources.GetString("InvalidNativeModeValueMessage", new object[] {arg0, arg1, arg2} );
        }
        
        /// <summary>
        /// 
        ///			For accessing the localized string in StringResources
        ///
        /// </summary>
        public static string StatusBarAccess(object arg0) {
            return StringResources.GetString("StatusBarAccess", new object[] {arg0} );
        }
        
        /// <summary>
        /// 
        ///			For accessing the localized string in StringResources
        ///
        /// </summary>
        public static string ChecksumBC412WithVirtual() {
            return StringResources.GetString("ChecksumBC412WithVirtual");
        }
        
        /// <summary>
        /// 
        ///			For accessing the localized string in StringResources
        ///
        /// </summary>
        public static string SensorAlreadyConnecting() {
            return StringResources.GetString("SensorAlreadyConnecting");
        }
        
        /// <summary>
        /// 
        ///			For accessing the localized string in StringResources
        ///
        /// </summary>
        public static string InvalidSetToCellInt(object arg0, object arg1) {
            return StringResources.GetString("InvalidSetToCellInt", new object[] {arg0, arg1} );
        }
        
        /// <summary>
        /// 
        ///			For accessing the localized string in StringResources
        ///
        /// </summary>
        public static string StatusBarConnectionStateOffline() {
            return StringResources.GetString("StatusBarConnectionStateOffline");
        }
        
        /// <summary>
        /// 
        ///			For accessing the localized string in StringResources
        ///
        /// </summary>
        public static string SetupTabGeneralTabText() {
            return StringResources.GetString("SetupTabGeneralTabText");
        }
        
        /// <summary>
        /// 
        ///			For accessing the localized string in StringResources
        ///
        /// </summary>
        public static string MessageBoxButtonTextCancel() {
            return StringResources.GetString("MessageBoxButtonTextCancel");
        }
        
        /// <summary>
        /// 
        ///			For accessing the localized string in StringResources
        ///
        /// </summary>
        public static string SetupTabTuningTabText() {
            return StringResources.GetString("SetupTabTuningTabText");
        }
        
        /// <summary>
        /// 
        ///			For accessing the localized string in StringResources
        ///
        /// </summary>
        public static string ChecksumIBM412WithVirtual() {
            return StringResources.GetString("ChecksumIBM412WithVirtual");
        }
        
        /// <summary>
        /// 
        ///			For accessing the localized string in StringResources
        ///
        /// </summary>
        public static string StatusBarConnectionStateNativeOffline() {
            return StringResources.GetString("StatusBarConnectionStateNativeOffline");
        }
        
        /// <summary>
        /// 
        ///			For accessing the localized string in StringResources
        ///
        /// </summary>
        public static string StatusBarConnectionStateDiscreteOffline() {
            return StringResources.GetString("StatusBarConnectionStateDiscreteOffline");
        }
        
        /// <summary>
        /// 
        ///			For accessing the localized string in StringResources
        ///
        /// </summary>
        public static string OrientationRotated180Degrees() {
            return StringResources.GetString("OrientationRotated180Degrees");
        }
        
        /// <summary>
        /// 
        ///			For accessing the localized string in StringResources
        ///
        /// </summary>
        public static string InvalidSetToCellCheckBox(object arg0, object arg1) {
            return StringResources.GetString("InvalidSetToCellCheckBox", new object[] {arg0, arg1} );
        }
        
        /// <summary>
        /// 
        ///			For accessing the localized string in StringResources
        ///
        /// </summary>
        public static string TuneContinueButtonText() {
            return StringResources.GetString("TuneContinueButtonText");
        }
        
        /// <summary>
        /// 
        ///			For accessing the localized string in StringResources
        ///
        /// </summary>
        public static string ExpandImageButtonText() {
            return StringResources.GetString("ExpandImageButtonText");
        }
        
        /// <summary>
        /// 
        ///			For accessing the localized string in StringResources
        ///
        /// </summary>
        public static string BCTypeCompressed7() {
            return StringResources.GetString("BCTypeCompressed7");
        }
        
        /// <summary>
        /// 
        ///			For accessing the localized string in StringResources
        ///
        /// </summary>
        public static string StrokeThicknessThick() {
            return StringResources.GetString("StrokeThicknessThick");
        }
        
        /// <summary>
        /// 
        ///			For accessing the localized string in StringResources
        ///
        /// </summary>
        public static string CognexWebsiteUrl() {
            return StringResources.GetString("CognexWebsiteUrl");
        }
        
        /// <summary>
        /// 
        ///			For accessing the localized string in StringResources
        ///
        /// </summary>
        public static string InvalidSetToCellString(object arg0, object arg1) {
            return StringResources.GetString("InvalidSetToCellString", new object[] {arg0, arg1} );
        }
        
        /// <summary>
        /// 
        ///			For accessing the localized string in StringResources
        ///
        /// </summary>
        public static string ColorBlack() {
            return StringResources.GetString("ColorBlack");
        }
        
        /// <summary>
        /// 
        ///			For accessing the localized string in StringResources
        ///
        /// </summary>
        public static string ColorAuto() {
            return StringResources.GetString("ColorAuto");
        }
        
        /// <summary>
        /// 
        ///			For accessing the localized string in StringResources
        ///
        /// </summary>
        public static string CharSpacingRelaxed() {
            return StringResources.GetString("CharSpacingRelaxed");
        }
        
        /// <summary>
        /// 
        ///			For accessing the localized string in StringResources
        ///
        /// </summary>
        public static string StrokeThicknessThin() {
            return StringResources.GetString("StrokeThicknessThin");
        }
        
        /// <summary>
        /// 
        ///			For accessing the localized string in StringResources
        ///
        /// </summary>
        public static string StatusBarConnectionStateOnline() {
            return StringResources.GetString("StatusBarConnectionStateOnline");
        }
        
        /// <summary>
        /// 
        ///			For accessing the localized string in StringResources
        ///
        /// </summary>
        public static string BCTypeCompressed4() {
            return StringResources.GetString("BCTypeCompressed4");
        }
        
        /// <summary>
        /// 
        ///			For accessing the localized string in StringResources
        ///
        /// </summary>
        public static string BCTypeCompressed5() {
            return StringResources.GetString("BCTypeCompressed5");
        }
        
        /// <summary>
        /// 
        ///			For accessing the localized string in StringResources
        ///
        /// </summary>
        public static string BCTypeCompressed6() {
            return StringResources.GetString("BCTypeCompressed6");
        }
        
        /// <summary>
        /// 
        ///			For accessing the localized string in StringResources
        ///
        /// </summary>
        public static string OrientationFlippedVertically() {
            return StringResources.GetString("OrientationFlippedVertically");
        }
        
        /// <summary>
        /// 
        ///			For accessing the localized string in StringResources
        ///
        /// </summary>
        public static string TuneRetryEnableAndApply() {
            return StringResources.GetString("TuneRetryEnableAndApply");
        }
        
        /// <summary>
        /// 
        ///			For accessing the localized string in StringResources
        ///
        /// </summary>
        public static string BCTypeCompressed1() {
            return StringResources.GetString("BCTypeCompressed1");
        }
        
        /// <summary>
        /// 
        ///			For accessing the localized string in StringResources
        ///
        /// </summary>
        public static string BCTypeCompressed2() {
            return StringResources.GetString("BCTypeCompressed2");
        }
        
        /// <summary>
        /// 
        ///			For accessing the localized string in StringResources
        ///
        /// </summary>
        public static string BCTypeCompressed3() {
            return StringResources.GetString("BCTypeCompressed3");
        }
        
        /// <summary>
        /// 
        ///			For accessing the localized string in StringResources
        ///
        /// </summary>
        public static string RunTabPageText() {
            return StringResources.GetString("RunTabPageText");
        }
        
        /// <summary>
        /// 
        ///			For accessing the localized string in StringResources
        ///
        /// </summary>
        public static string TunePauseButtonText() {
            return StringResources.GetString("TunePauseButtonText");
        }
        
        /// <summary>
        /// 
        ///			For accessing the localized string in StringResources
        ///
        /// </summary>
        public static string BCTypeCompressed8() {
            return StringResources.GetString("BCTypeCompressed8");
        }
        
        /// <summary>
        /// 
        ///			For accessing the localized string in StringResources
        ///
        /// </summary>
        public static string StatusBarEditingRegion() {
            return StringResources.GetString("StatusBarEditingRegion");
        }
        
        /// <summary>
        /// 
        ///			For accessing the localized string in StringResources
        ///
        /// </summary>
        public static string MarkCharsTriple() {
            return StringResources.GetString("MarkCharsTriple");
        }
        
        /// <summary>
        /// 
        ///			For accessing the localized string in StringResources
        ///
        /// </summary>
        public static string MarkDataMatrix() {
            return StringResources.GetString("MarkDataMatrix");
        }
        
        /// <summary>
        /// 
        ///			For accessing the localized string in StringResources
        ///
        /// </summary>
        public static string ControlTitleText(object arg0) {
            return StringResources.GetString("ControlTitleText", new object[] {arg0} );
        }
        
        /// <summary>
        /// 
        ///			For accessing the localized string in StringResources
        ///
        /// </summary>
        public static string TuneFlagStartTuning() {
            return StringResources.GetString("TuneFlagStartTuning");
        }
        
        /// <summary>
        /// 
        ///			For accessing the localized string in StringResources
        ///
        /// </summary>
        public static string LightModeCustom() {
            return StringResources.GetString("LightModeCustom");
        }
        
        /// <summary>
        /// 
        ///			For accessing the localized string in StringResources
        ///
        /// </summary>
        public static string MessageLogTabPageText() {
            return StringResources.GetString("MessageLogTabPageText");
        }
        
        /// <summary>
        /// 
        ///			For accessing the localized string in StringResources
        ///
        /// </summary>
        public static string InvalidGetFromCellEditInt(object arg0, object arg1, object arg2) {
            return StringResources.GetString("InvalidGetFromCellEditInt", new object[] {arg0, arg1, arg2} );
        }
        
        /// <summary>
        /// 
        ///			For accessing the localized string in StringResources
        ///
        /// </summary>
        public static string StatusBarCurrentJob(object arg0) {
            return StringResources.GetString("StatusBarCurrentJob", new object[] {arg0} );
        }
        
        /// <summary>
        /// 
        ///			For accessing the localized string in StringResources
        ///
        /// </summary>
        public static string MarkBarcodeIbm412() {
            return StringResources.GetString("MarkBarcodeIbm412");
        }
        
        /// <summary>
        /// 
        ///			For accessing the localized string in StringResources
        ///
        /// </summary>
        public static string FileTabPageText() {
            return StringResources.GetString("FileTabPageText");
        }
        
        /// <summary>
        /// 
        ///			For accessing the localized string in StringResources
        ///
        /// </summary>
        public static string MessageBoxButtonTextClose() {
            return StringResources.GetString("MessageBoxButtonTextClose");
        }
        
        /// <summary>
        /// 
        ///			For accessing the localized string in StringResources
        ///
        /// </summary>
        public static string MessageBoxButtonTextYes() {
            return StringResources.GetString("MessageBoxButtonTextYes");
        }
        
        /// <summary>
        /// 
        ///			For accessing the localized string in StringResources
        ///
        /// </summary>
        public static string BCTypeNone() {
            return StringResources.GetString("BCTypeNone");
        }
        
        /// <summary>
        /// 
        ///			For accessing the localized string in StringResources
        ///
        /// </summary>
        public static string InvalidGetFromCellEditString(object arg0) {
            return StringResources.GetString("InvalidGetFromCellEditString", new object[] {arg0} );
        }
        
        /// <summary>
        /// 
        ///			For accessing the localized string in StringResources
        ///
        /// </summary>
        public static string SetupTabLightingTabText() {
            return StringResources.GetString("SetupTabLightingTabText");
        }
        
        /// <summary>
        /// 
        ///			For accessing the localized string in StringResources
        ///
        /// </summary>
        public static string MessageBoxButtonTextView() {
            return StringResources.GetString("MessageBoxButtonTextView");
        }
        
        /// <summary>
        /// 
        ///			For accessing the localized string in StringResources
        ///
        /// </summary>
        public static string FirmwareTooOldMessage(object arg0, object arg1) {
            return StringResources.GetString("FirmwareTooOldMessage", new object[] {arg0, arg1} );
        }
        
        /// <summary>
        /// 
        ///			For accessing the localized string in StringResources
        ///
        /// </summary>
        public static string MissingSecurityBitsMessage() {
            return StringResources.GetString("MissingSecurityBitsMessage");
        }
        
        /// <summary>
        /// 
        ///			For accessing the localized string in StringResources
        ///
        /// </summary>
        public static string OrientationNormal() {
            return StringResources.GetString("OrientationNormal");
        }
        
        /// <summary>
        /// 
        ///			For accessing the localized string in StringResources
        ///
        /// </summary>
        public static string UnavailableFeature(object arg0, object arg1, object arg2) {
            return StringResources.GetString("UnavailableFeature", new object[] {arg0, arg1, arg2} );
        }
        
        /// <summary>
        /// 
        ///			For accessing the localized string in StringResources
        ///
        /// </summary>
        public static string RegionToleranceOff() {
            return StringResources.GetString("RegionToleranceOff");
        }
        
        /// <summary>
        /// 
        ///			For accessing the localized string in StringResources
        ///
        /// </summary>
        public static string RegionToleranceLow() {
            return StringResources.GetString("RegionToleranceLow");
        }
        
        /// <summary>
        /// 
        ///			For accessing the localized string in StringResources
        ///
        /// </summary>
        public static string RegionToleranceMedium() {
            return StringResources.GetString("RegionToleranceMedium");
        }
        
        /// <summary>
        /// 
        ///			For accessing the localized string in StringResources
        ///
        /// </summary>
        public static string RegionToleranceHigh() {
            return StringResources.GetString("RegionToleranceHigh");
        }
        
        /// <summary>
        /// 
        ///			For accessing the localized string in StringResources
        ///
        /// </summary>
        public static string MarkSemiM1_15() {
            return StringResources.GetString("MarkSemiM1_15");
        }
        
        /// <summary>
        /// 
        ///			For accessing the localized string in StringResources
        ///
        /// </summary>
        public static string MarkQRCode() {
            return StringResources.GetString("MarkQRCode");
        }
    }
}
