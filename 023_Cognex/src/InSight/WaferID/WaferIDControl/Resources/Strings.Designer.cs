namespace Cognex.InSight.WaferID.WaferIDControl.Resources {
    /// <summary>
    /// 
    ///			Method calls to access the resources in this file will return strings or other resources 
    ///			from the WaferID.StringResources.* files that are localized based on the current culture.  The fallback languange will be 
    ///			the training wheels file (en-us.snippet).
    ///		
    /// </summary>
    public sealed class Strings {
        
        private Strings() {
        }
        
        public static string MessageBoxButtonTextOK() {
            return StringResources.GetString("MessageBoxButtonTextOK");
        }
        
        public static string MessageBoxButtonTextNoToAll() {
            return StringResources.GetString("MessageBoxButtonTextNoToAll");
        }
        
        public static string StatusBarConnectionStateLive() {
            return StringResources.GetString("StatusBarConnectionStateLive");
        }
        
        public static string StatusBarConnectionStateDisconnected() {
            return StringResources.GetString("StatusBarConnectionStateDisconnected");
        }
        
        public static string AboutTabPageText() {
            return StringResources.GetString("AboutTabPageText");
        }
        
        public static string InvalidGetFromCellEditListBox(object arg0, object arg1, object arg2) {
            return StringResources.GetString("InvalidGetFromCellEditListBox", new object[] {arg0, arg1, arg2} );
        }
        
        public static string MessageBoxButtonTextNo() {
            return StringResources.GetString("MessageBoxButtonTextNo");
        }
        
        public static string RunTabPageText() {
            return StringResources.GetString("RunTabPageText");
        }
        
        public static string OptionsTabPageText() {
            return StringResources.GetString("OptionsTabPageText");
        }
        
        public static string MarkCharsIbm() {
            return StringResources.GetString("MarkCharsIbm");
        }
        
        public static string MarkCharsOcra() {
            return StringResources.GetString("MarkCharsOcra");
        }
        
        public static string MarkBarcodeBarcode412() {
            return StringResources.GetString("MarkBarcodeBarcode412");
        }
        
        public static string StatusBarEditingSize() {
            return StringResources.GetString("StatusBarEditingSize");
        }
        
        public static string MessageBoxButtonTextDiscard() {
            return StringResources.GetString("MessageBoxButtonTextDiscard");
        }
        
        public static string SetupTabAdvancedTabText() {
            return StringResources.GetString("SetupTabAdvancedTabText");
        }
        
        public static string InvalidSetToCellListBox(object arg0, object arg1) {
            return StringResources.GetString("InvalidSetToCellListBox", new object[] {arg0, arg1} );
        }
        
        public static string OrientationMirroredHorizontally() {
            return StringResources.GetString("OrientationMirroredHorizontally");
        }
        
        public static string TuneRetryEnable() {
            return StringResources.GetString("TuneRetryEnable");
        }
        
        public static string MessageBoxButtonTextAppend() {
            return StringResources.GetString("MessageBoxButtonTextAppend");
        }
        
        public static string ConfigCheckedListBoxText(object arg0) {
            return StringResources.GetString("ConfigCheckedListBoxText", new object[] {arg0} );
        }
        
        public static string TuneFlagAcceptCurrentParameters() {
            return StringResources.GetString("TuneFlagAcceptCurrentParameters");
        }
        
        public static string UnsuccessfulNativeModeCommandMessage(object arg0, object arg1) {
            return StringResources.GetString("UnsuccessfulNativeModeCommandMessage", new object[] {arg0, arg1} );
        }
        
        public static string MarkCharsSemi() {
            return StringResources.GetString("MarkCharsSemi");
        }
        
        public static string MarkCharsCharter() {
            return StringResources.GetString("MarkCharsCharter");
        }
        
        public static string ChecksumSemi() {
            return StringResources.GetString("ChecksumSemi");
        }
        
        public static string UnableToConnectToNativeMode() {
            return StringResources.GetString("UnableToConnectToNativeMode");
        }
        
        public static string ColorWhite() {
            return StringResources.GetString("ColorWhite");
        }
        
        public static string StrokeThicknessNormal() {
            return StringResources.GetString("StrokeThicknessNormal");
        }
        
        public static string OptimizationSpeed() {
            return StringResources.GetString("OptimizationSpeed");
        }
        
        public static string ManualButtonText() {
            return StringResources.GetString("ManualButtonText");
        }
        
        public static string IncorrectCodeTypeText(object arg0) {
            return StringResources.GetString("IncorrectCodeTypeText", new object[] {arg0} );
        }
        
        public static string WaferOrderInOrder() {
            return StringResources.GetString("WaferOrderInOrder");
        }
        
        public static string WaferOrderAll() {
            return StringResources.GetString("WaferOrderAll");
        }
        
        public static string SensorNotConnectedMessage() {
            return StringResources.GetString("SensorNotConnectedMessage");
        }
        
        public static string ChecksumSemiWithVirtual() {
            return StringResources.GetString("ChecksumSemiWithVirtual");
        }
        
        public static string EnumItemInvalidCompare() {
            return StringResources.GetString("EnumItemInvalidCompare");
        }
        
        public static string StatusBarUserName(object arg0) {
            return StringResources.GetString("StatusBarUserName", new object[] {arg0} );
        }
        
        public static string TuneFlagContinueTuning() {
            return StringResources.GetString("TuneFlagContinueTuning");
        }
        
        public static string TuneStartButtonText() {
            return StringResources.GetString("TuneStartButtonText");
        }
        
        public static string CollapseImageButtonText() {
            return StringResources.GetString("CollapseImageButtonText");
        }
        
        public static string LightModeText(object arg0) {
            return StringResources.GetString("LightModeText", new object[] {arg0} );
        }
        
        public static string WaferOrderLastBest() {
            return StringResources.GetString("WaferOrderLastBest");
        }
        
        public static string BCTypeBase35() {
            return StringResources.GetString("BCTypeBase35");
        }
        
        public static string IllFormedNativeModeResponseMessage(object arg0) {
            return StringResources.GetString("IllFormedNativeModeResponseMessage", new object[] {arg0} );
        }
        
        public static string MessageBoxButtonTextYesToAll() {
            return StringResources.GetString("MessageBoxButtonTextYesToAll");
        }
        
        public static string MessageBoxButtonTextClose() {
            return StringResources.GetString("MessageBoxButtonTextClose");
        }
        
        public static string InvalidGetFromCellEditCheckBox(object arg0) {
            return StringResources.GetString("InvalidGetFromCellEditCheckBox", new object[] {arg0} );
        }
        
        public static string CharSpacingStandard() {
            return StringResources.GetString("CharSpacingStandard");
        }
        
        public static string MessageBoxButtonTextAbort() {
            return StringResources.GetString("MessageBoxButtonTextAbort");
        }
        
        public static string CopyConfigConfirmMessage(object arg0, object arg1) {
            return StringResources.GetString("CopyConfigConfirmMessage", new object[] {arg0, arg1} );
        }
        
        public static string LiveButtonText() {
            return StringResources.GetString("LiveButtonText");
        }
        
        public static string UnsuccessfulTuneNativeModeCommandMessage(object arg0) {
            return StringResources.GetString("UnsuccessfulTuneNativeModeCommandMessage", new object[] {arg0} );
        }
        
        public static string UnavailableFeature(object arg0, object arg1, object arg2) {
            return StringResources.GetString("UnavailableFeature", new object[] {arg0, arg1, arg2} );
        }
        
        public static string MessageBoxButtonTextIgnore() {
            return StringResources.GetString("MessageBoxButtonTextIgnore");
        }
        
        public static string OptimizationReliability() {
            return StringResources.GetString("OptimizationReliability");
        }
        
        public static string TuneRetryDisable() {
            return StringResources.GetString("TuneRetryDisable");
        }
        
        public static string StatusBarConnectionStateTuning() {
            return StringResources.GetString("StatusBarConnectionStateTuning");
        }
        
        public static string SetupTabPageText() {
            return StringResources.GetString("SetupTabPageText");
        }
        
        public static string OrientationFlippedVertically() {
            return StringResources.GetString("OrientationFlippedVertically");
        }
        
        public static string InvalidNativeModeValueMessage(object arg0, object arg1, object arg2) {
            return StringResources.GetString("InvalidNativeModeValueMessage", new object[] {arg0, arg1, arg2} );
        }
        
        public static string StatusBarAccess(object arg0) {
            return StringResources.GetString("StatusBarAccess", new object[] {arg0} );
        }
        
        public static string ChecksumBC412WithVirtual() {
            return StringResources.GetString("ChecksumBC412WithVirtual");
        }
        
        public static string SensorAlreadyConnecting() {
            return StringResources.GetString("SensorAlreadyConnecting");
        }
        
        public static string InvalidSetToCellInt(object arg0, object arg1) {
            return StringResources.GetString("InvalidSetToCellInt", new object[] {arg0, arg1} );
        }
        
        public static string StatusBarConnectionStateOffline() {
            return StringResources.GetString("StatusBarConnectionStateOffline");
        }
        
        public static string SetupTabGeneralTabText() {
            return StringResources.GetString("SetupTabGeneralTabText");
        }
        
        public static string MessageBoxButtonTextCancel() {
            return StringResources.GetString("MessageBoxButtonTextCancel");
        }
        
        public static string SetupTabTuningTabText() {
            return StringResources.GetString("SetupTabTuningTabText");
        }
        
        public static string ChecksumIBM412WithVirtual() {
            return StringResources.GetString("ChecksumIBM412WithVirtual");
        }
        
        public static string StatusBarConnectionStateNativeOffline() {
            return StringResources.GetString("StatusBarConnectionStateNativeOffline");
        }
        
        public static string StatusBarConnectionStateDiscreteOffline() {
            return StringResources.GetString("StatusBarConnectionStateDiscreteOffline");
        }
        
        public static string OrientationRotated180Degrees() {
            return StringResources.GetString("OrientationRotated180Degrees");
        }
        
        public static string InvalidSetToCellCheckBox(object arg0, object arg1) {
            return StringResources.GetString("InvalidSetToCellCheckBox", new object[] {arg0, arg1} );
        }
        
        public static string TuneContinueButtonText() {
            return StringResources.GetString("TuneContinueButtonText");
        }
        
        public static string ExpandImageButtonText() {
            return StringResources.GetString("ExpandImageButtonText");
        }
        
        public static string BCTypeCompressed1() {
            return StringResources.GetString("BCTypeCompressed1");
        }
        
        public static string CognexWebsiteUrl() {
            return StringResources.GetString("CognexWebsiteUrl");
        }
        
        public static string InvalidGetCellEditListBoxCount(object arg0) {
            return StringResources.GetString("InvalidGetCellEditListBoxCount", new object[] {arg0} );
        }
        
        public static string ColorAuto() {
            return StringResources.GetString("ColorAuto");
        }
        
        public static string CharSpacingRelaxed() {
            return StringResources.GetString("CharSpacingRelaxed");
        }
        
        public static string StrokeThicknessThin() {
            return StringResources.GetString("StrokeThicknessThin");
        }
        
        public static string StatusBarConnectionStateOnline() {
            return StringResources.GetString("StatusBarConnectionStateOnline");
        }
        
        public static string BCTypeCompressed4() {
            return StringResources.GetString("BCTypeCompressed4");
        }
        
        public static string BCTypeCompressed5() {
            return StringResources.GetString("BCTypeCompressed5");
        }
        
        public static string BCTypeCompressed6() {
            return StringResources.GetString("BCTypeCompressed6");
        }
        
        public static string BCTypeCompressed7() {
            return StringResources.GetString("BCTypeCompressed7");
        }
        
        public static string TuneRetryEnableAndApply() {
            return StringResources.GetString("TuneRetryEnableAndApply");
        }
        
        public static string InvalidSetToCellString(object arg0, object arg1) {
            return StringResources.GetString("InvalidSetToCellString", new object[] {arg0, arg1} );
        }
        
        public static string BCTypeCompressed2() {
            return StringResources.GetString("BCTypeCompressed2");
        }
        
        public static string BCTypeCompressed3() {
            return StringResources.GetString("BCTypeCompressed3");
        }
        
        public static string MessageBoxButtonTextRetry() {
            return StringResources.GetString("MessageBoxButtonTextRetry");
        }
        
        public static string TunePauseButtonText() {
            return StringResources.GetString("TunePauseButtonText");
        }
        
        public static string BCTypeCompressed8() {
            return StringResources.GetString("BCTypeCompressed8");
        }
        
        public static string BCTypeCompressed10() {
            return StringResources.GetString("BCTypeCompressed10");
        }
        
        public static string BCTypeCompressed13() {
            return StringResources.GetString("BCTypeCompressed13");
        }
        
        public static string StatusBarEditingRegion() {
            return StringResources.GetString("StatusBarEditingRegion");
        }
        
        public static string MarkCharsTriple() {
            return StringResources.GetString("MarkCharsTriple");
        }
        
        public static string SetupTabLightingTabText() {
            return StringResources.GetString("SetupTabLightingTabText");
        }
        
        public static string MarkDataMatrix() {
            return StringResources.GetString("MarkDataMatrix");
        }
        
        public static string Mark2DDataMatrix() {
            return StringResources.GetString("Mark2DDataMatrix");
        }
        
        public static string TuneFlagStartTuning() {
            return StringResources.GetString("TuneFlagStartTuning");
        }
        
        public static string ControlTitleText(object arg0) {
            return StringResources.GetString("ControlTitleText", new object[] {arg0} );
        }
        
        public static string InvalidWaferReaderJobText() {
            return StringResources.GetString("InvalidWaferReaderJobText");
        }
        
        public static string LightModeCustom() {
            return StringResources.GetString("LightModeCustom");
        }
        
        public static string MessageLogTabPageText() {
            return StringResources.GetString("MessageLogTabPageText");
        }
        
        public static string InvalidGetFromCellEditInt(object arg0, object arg1, object arg2) {
            return StringResources.GetString("InvalidGetFromCellEditInt", new object[] {arg0, arg1, arg2} );
        }
        
        public static string StatusBarCurrentJob(object arg0) {
            return StringResources.GetString("StatusBarCurrentJob", new object[] {arg0} );
        }
        
        public static string MarkBarcodeIbm412() {
            return StringResources.GetString("MarkBarcodeIbm412");
        }
        
        public static string FileTabPageText() {
            return StringResources.GetString("FileTabPageText");
        }
        
        public static string StrokeThicknessThick() {
            return StringResources.GetString("StrokeThicknessThick");
        }
        
        public static string MessageBoxButtonTextYes() {
            return StringResources.GetString("MessageBoxButtonTextYes");
        }
        
        public static string BCTypeNone() {
            return StringResources.GetString("BCTypeNone");
        }
        
        public static string InvalidGetFromCellEditString(object arg0) {
            return StringResources.GetString("InvalidGetFromCellEditString", new object[] {arg0} );
        }
        
        public static string ChecksumVirtual() {
            return StringResources.GetString("ChecksumVirtual");
        }
        
        public static string MessageBoxButtonTextView() {
            return StringResources.GetString("MessageBoxButtonTextView");
        }
        
        public static string FirmwareTooOldMessage(object arg0, object arg1) {
            return StringResources.GetString("FirmwareTooOldMessage", new object[] {arg0, arg1} );
        }
        
        public static string MissingSecurityBitsMessage() {
            return StringResources.GetString("MissingSecurityBitsMessage");
        }
        
        public static string OrientationNormal() {
            return StringResources.GetString("OrientationNormal");
        }
        
        public static string ColorBlack() {
            return StringResources.GetString("ColorBlack");
        }
        
        public static string RegionToleranceOff() {
            return StringResources.GetString("RegionToleranceOff");
        }
        
        public static string RegionToleranceLow() {
            return StringResources.GetString("RegionToleranceLow");
        }
        
        public static string RegionToleranceMedium() {
            return StringResources.GetString("RegionToleranceMedium");
        }
        
        public static string RegionToleranceHigh() {
            return StringResources.GetString("RegionToleranceHigh");
        }
        
        public static string MarkSemiM1_15() {
            return StringResources.GetString("MarkSemiM1_15");
        }
        
        public static string MarkQRCode() {
            return StringResources.GetString("MarkQRCode");
        }
        
        public static string MarkCharsCanon() {
            return StringResources.GetString("MarkCharsCanon");
        }
    }
}
