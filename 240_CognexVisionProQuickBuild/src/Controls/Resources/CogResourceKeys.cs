/*
 * Declares a long list of public string constants, each set to exactly its own identifier, so
 * CogResourceKeys.RkBtnOK yields the seven-character text RkBtnOK. Callers refer to the constants
 * by name, so a mistyped name fails to compile, where a mistyped string literal would compile and
 * carry the wrong text. Block comments split the list into runs headed by a control file name.
 * CogJobEditForm.cs, CogJobFrm.cs, CogSampleCodeForm.cs, CogJobQueueCtrl.cs and
 * CogQueueEditConfigurationCtl.cs each head more than one run, so the keys tied to one of them are
 * scattered. Nothing here holds state or depends on call order.
 */
using System.Resources;

namespace Cognex.VisionPro.QuickBuild.Controls.Resources
{
	/// <summary>
	/// Every member except the constructor is a public const string, and C# treats const as static,
	/// so each one is read as CogResourceKeys.Name. Each value equals its identifier, and one class
	/// cannot declare two members with the same name, so no two constants here carry the same
	/// string. A new constant whose value differs from its name would break that guarantee.
	/// </summary>
	public class CogResourceKeys
	{
		/// <summary>
		/// An instance carries nothing. Const members belong to the type, and C# rejects reaching
		/// them through an instance reference, so new CogResourceKeys() yields an object with no
		/// fields and no access that the type name doesn't already give.
		/// </summary>
		public CogResourceKeys()
		{
		}

		/* Cognex.VisionPro.QuickBuild.Controls.CogHelpForm.cs */
		public const string RkHelpFile							= "RkHelpFile";
	
		/* Cognex.VisionPro.QuickBuild.Controls.CogImageAcqParamsControl.cs */
		public const string RkChkNormalRunMode					= "RkChkNormalRunMode";
		/// <summary>
		/// Const strings are copied into each compiled caller, so editing a value here reaches
		/// another assembly only after that assembly is rebuilt. Renaming an identifier breaks
		/// compilation of every caller that still uses the old name.
		/// </summary>
		public const string RkNumImage							= "RkNumImage";
		public const string RkLblImage							= "RkLblImage";
		/// <summary>
		/// RkRadPreQueue and RkRadAfterResults are the unsuffixed radio keys. Their GUI partners
		/// further down are separate strings, so swapping one for the other changes the text a
		/// caller receives rather than aliasing it.
		/// </summary>
		public const string RkRadPreQueue						= "RkRadPreQueue";
		public const string RkRadAfterResults					= "RkRadAfterResults";
		public const string RkLblStartInterval					= "RkLblStartInterval";
		public const string RkRadCustomRate						= "RkRadCustomRate";
		public const string RkNumStartsPerSecond				= "RkNumStartsPerSecond";
		public const string RkLblUnit							= "RkLblUnit";
		public const string RkLblStartsPreQueue					= "RkLblStartsPreQueue";
		/// <summary>
		/// PreQueue occurs in five keys of this run: RkRadPreQueue, RkLblStartsPreQueue,
		/// RkNumPreQueue, RkradPreQueueGUI and RklblStartsPreQueueGUI. A substring test on PreQueue
		/// matches all five, so code that must pick one needs the full name.
		/// </summary>
		public const string RkNumPreQueue						= "RkNumPreQueue";
		/// <summary>
		/// RkBtnOK and RkBtnCancel are only two of several OK and Cancel keys. RkbtnOKGUI,
		/// RkbtnOKJobManagerConfigGUI, RkIOInputJobsOK and RkokButton are each their own string, so
		/// the right one has to be named explicitly.
		/// </summary>
		public const string RkBtnOK								= "RkBtnOK";
		public const string RkBtnCancel							= "RkBtnCancel";
		/// <summary>
		/// Casing is part of each value. RkradPreQueueGUI writes its control type as lower-case
		/// rad, while RkRadPreQueue writes Rad, and an ordinal comparison treats those letters as
		/// different, so names must be copied exactly as declared.
		/// </summary>
		public const string RkradPreQueueGUI					= "RkradPreQueueGUI";
		public const string RkradAfterResultsGUI				= "RkradAfterResultsGUI";
		public const string RkChkEnableIO						= "RkChkEnableIO";
		public const string RkBtnScript							= "RkBtnScript";
		/// <summary>
		/// RkgrpAcqCountGUI and RkchkAcqLimitGUI stand alone in this run. By contrast,
		/// RkchkNormalRunModeGUI extends RkChkNormalRunMode by lowering Chk and appending GUI, for
		/// example.
		/// </summary>
		public const string RkgrpAcqCountGUI					= "RkgrpAcqCountGUI";
		public const string RkchkAcqLimitGUI					= "RkchkAcqLimitGUI";
		public const string RkchkNormalRunModeGUI				= "RkchkNormalRunModeGUI";
		public const string RklblImageGUI						= "RklblImageGUI";
		/// <summary>
		/// RkgroupBoxStartModeGUI spells groupBox in full, where the other group keys in this
		/// document use grp, so a search on Rkgrp does not find it.
		/// </summary>
		public const string RkgroupBoxStartModeGUI				= "RkgroupBoxStartModeGUI";
		public const string RkradCustomRateGUI					= "RkradCustomRateGUI";
		public const string RklblStartIntervalGUI				= "RklblStartIntervalGUI";
		public const string RklblUnitGUI						= "RklblUnitGUI";
		public const string RklblStartsPreQueueGUI				= "RklblStartsPreQueueGUI";
		public const string RkbtnOKGUI							= "RkbtnOKGUI";
		public const string RkbtnCancelGUI						= "RkbtnCancelGUI";
		/// <summary>
		/// RkBtnScriptGUI keeps an upper-case Btn, while neighbouring GUI keys such as RkbtnOKGUI
		/// and RkbtnCancelGUI use btn. The casing of a GUI key cannot be derived from one pattern;
		/// take each spelling from its declaration.
		/// </summary>
		public const string RkBtnScriptGUI						= "RkBtnScriptGUI";

		/* Cognex.VisionPro.QuickBuild.Controls.CogImageAcqScriptEditor.cs */
		public const string RkCsScript							=   "RkCsScript";
		public const string RkVBScript							=	"RkVBScript";
		/// <summary>
		/// RkLblMessage differs from RklblMessageGUI, declared in the floating-results run, both in
		/// the casing of lbl and in the GUI suffix, so they are two independent keys.
		/// </summary>
		public const string RkLblMessage						= "RkLblMessage";

		/* Cognex.VisionPro.QuickBuild.Controls.CogJobEditForm.cs */
		public const string RkThumbnailGroup					= "RkThumbnailGroup";
		/// <summary>
		/// This run holds the first CogJobEditForm.cs keys. The toolbar keys beginning RkTbb sit in
		/// a second run under the same file name, and RkClosingPleaseWait sits under a header that
		/// names this file together with CogJobManagerEdit.cs.
		/// </summary>
		public const string RkToolBarButtonThumbs				= "RkToolBarButtonThumbs";
		public const string RkNextImage							= "RkNextImage";
		public const string RkLastImage							= "RkLastImage";
		public const string RkChkUpdateThumbs					= "RkChkUpdateThumbs";
		/// <summary>
		/// RkBrowsigatorCogImageSource is one of five Browsigator keys, the others being
		/// RkBrowsigatorCogJobEdit, RkBrowsigatorCogJobManagerEdit, RkBrowsigatorCogIOExplorer and
		/// RkBrowsigatorPostedItems. Only the suffix keeps them apart, so a new one needs a suffix
		/// not already in use.
		/// </summary>
		public const string RkBrowsigatorCogImageSource			= "RkBrowsigatorCogImageSource";
		/// <summary>
		/// Idb occurs in exactly five identifiers: RkNotCreateIdbFifo, RkNotSetNewIdbFileName,
		/// RkAcqFromIdb, RkChooseIdbFile and RkChooseIdbFolder. The first two use a Not prefix,
		/// while the neighbouring RkNoCameraLink uses No.
		/// </summary>
		public const string RkNotCreateIdbFifo					= "RkNotCreateIdbFifo";
		public const string RkNotSetNewIdbFileName				= "RkNotSetNewIdbFileName";
		public const string RkNoCameraLink						= "RkNoCameraLink";
		/// <summary>
		/// RkBtnLiveDisplay here, RkTbbLiveDisplay in the toolbar run and RkMenuLiveDisplay in the
		/// menu run are three separate strings that share the LiveDisplay stem.
		/// </summary>
		public const string RkBtnLiveDisplay					= "RkBtnLiveDisplay";
		/// <summary>
		/// RkToolBarButtonShowToolTips and RkToolBarButtonHelp spell out ToolBarButton in full. The
		/// later toolbar run abbreviates it to Tbb, as in RkTbbToolTips and RkTbbHelp, and the full
		/// and abbreviated forms never produce the same string.
		/// </summary>
		public const string RkToolBarButtonShowToolTips			= "RkToolBarButtonShowToolTips";
		public const string RkToolBarButtonHelp					= "RkToolBarButtonHelp";
		/// <summary>
		/// The trailing 1 is part of the value. No constant named RkStatusBar without a digit is
		/// declared, so dropping the digit gives text that no key in this class matches.
		/// </summary>
		public const string RkStatusBar1						= "RkStatusBar1";

		/* Cognex.VisionPro.QuickBuild.Controls.CogCameraControl.cs */
		public const string RkLblExposure						= "RkLblExposure";
		/// <summary>
		/// Both RkLabelChannelCount and RkLblChannelCount are declared, and likewise
		/// RkLabelSerialNumber and RkLblSerialNumber. Each pair differs only by Label versus Lbl,
		/// giving four distinct strings, and the GUI forms RkLabelChannelCountGUI and
		/// RkLabelSerialNumberGUI extend only the Label spellings.
		/// </summary>
		public const string RkLabelChannelCount					= "RkLabelChannelCount";
		public const string RkLblChannelCount					= "RkLblChannelCount";
		public const string RkLblBrightness						= "RkLblBrightness";
		public const string RkLblContrast						= "RkLblContrast";
		public const string RkLabelSerialNumber					= "RkLabelSerialNumber";
		public const string RkLblSerialNumber					= "RkLblSerialNumber";
		public const string RkLblPulseDuration					= "RkLblPulseDuration";
		public const string RkLblDelay							= "RkLblDelay";
		public const string RkLblTriggerSettlingTime			= "RkLblTriggerSettlingTime";
		public const string RkLblTriggerDelay					= "RkLblTriggerDelay";
		public const string RkLblTriggerMinimumPeriod			= "RkLblTriggerMinimumPeriod";
		public const string RkLblTriggerMinWidth				= "RkLblTriggerMinWidth";
		public const string RkLblVideoFormats					= "RkLblVideoFormats";
		public const string RkLblCameraPort						= "RkLblCameraPort";
		public const string RkCboPorts							= "RkCboPorts";
		/// <summary>
		/// RklblFrameGrabbers uses lower-case lbl, against RkLblCameraPort just above it. With
		/// lblFrameGrabbersText and RklblFrameGrabbersGUI further down, there are three
		/// frame-grabber label keys, each a separate string.
		/// </summary>
		public const string RklblFrameGrabbers					= "RklblFrameGrabbers";
		public const string RkCboFrameGrabbers					= "RkCboFrameGrabbers";
		public const string RkBtnCreateFifo						= "RkBtnCreateFifo";
		public const string RkBtnInvert							= "RkBtnInvert";
		public const string RkBtnReset							= "RkBtnReset";
		public const string RkLblCogLinkCamera					= "RkLblCogLinkCamera";
		public const string RkLblCogLinkCameraVideoFormat		= "RkLblCogLinkCameraVideoFormat";
		public const string RkCboCogLinkCameraVideoFormat		= "RkCboCogLinkCameraVideoFormat";
		public const string RkGrpOffsetClamp					= "RkGrpOffsetClamp";
		/// <summary>
		/// The four group keys RkGrpOffsetClamp, RkGrpCamerCalibrationEnabled, RkGrpSubSampling and
		/// RkGrpReadoutDirection each have a GUI partner in the FireWire run. The partner lowers
		/// Grp to grp and appends GUI, for example RkGrpSubSampling becomes RkgrpSubSamplingGUI.
		/// </summary>
		public const string RkGrpCamerCalibrationEnabled		= "RkGrpCamerCalibrationEnabled";
		public const string RkGrpSubSampling					= "RkGrpSubSampling";
		public const string RkGrpReadoutDirection				= "RkGrpReadoutDirection";
		public const string RkLblEncoderOffset					= "RkLblEncoderOffset";
		public const string RkLblEncoderPort					= "RkLblEncoderPort";
		public const string RkCboEncoderPort					= "RkCboEncoderPort";
		/// <summary>
		/// RkLblSteps and RkLblStep16ths spell the unit Step16ths. RkNumStep16hs and
		/// RkNumStep16hsSetupToolTip spell it Step16hs, and the GUI label RklblStep16thsGUI uses
		/// Step16ths again, so copy each spelling as declared.
		/// </summary>
		public const string RkLblSteps							= "RkLblSteps";
		public const string RkLblStep16ths						= "RkLblStep16ths";
		public const string RkLblUpdateInterval					= "RkLblUpdateInterval";
		public const string RkLblEncoderCount					= "RkLblEncoderCount";
		public const string RkLblEncoderCounter					= "RkLblEncoderCounter";
		public const string RkLblMasterClockFrequency			= "RkLblMasterClockFrequency";
		/// <summary>
		/// RkCmdEncoderCounterReset and RkCmdEncoderCounterReset_Click differ only by the _Click
		/// suffix. RkcmdEncoderCounterResetGUI adds a third key with lower-case cmd.
		/// </summary>
		public const string RkCmdEncoderCounterReset			= "RkCmdEncoderCounterReset";
		/// <summary>
		/// The sub-sampling keys come as an X and a Y pair, with a label and a combo box for each
		/// axis, four keys in all. The GUI labels RklblSubSamplingSampleXGUI and
		/// RklblSubSamplingSampleYGUI add two more.
		/// </summary>
		public const string RkLblSubSamplingSampleX				= "RkLblSubSamplingSampleX";
		public const string RkCboSampleX						= "RkCboSampleX";
		public const string RkLblSubSamplingSampleY				= "RkLblSubSamplingSampleY";
		public const string RkCboSampleY						= "RkCboSampleY";
		public const string RkLblSyncModel						= "RkLblSyncModel";
		/// <summary>
		/// A prefix test on RkCboSyncModel matches eight constants: this one and the seven option
		/// keys that follow it. RkRegionTabCboSyncModel contains CboSyncModel but does not start
		/// with that prefix.
		/// </summary>
		public const string RkCboSyncModel						= "RkCboSyncModel";
		public const string RkLblRegionOriginX					= "RkLblRegionOriginX";
		public const string RkLblRegionOriginY					= "RkLblRegionOriginY";
		public const string RkLblRegionWidth					= "RkLblRegionWidth";
		public const string RkLblRegionHeight					= "RkLblRegionHeight";
		/// <summary>
		/// RkRadHIPRecommended and RkRadHIPCustom have GUI forms RkradHIPRecommendedGUI and
		/// RkradHIPCustomGUI in the image-buffer run. The units label is declared only in its GUI
		/// form, RklblHIPUnitsGUI.
		/// </summary>
		public const string RkRadHIPRecommended					= "RkRadHIPRecommended";
		public const string RkRadHIPCustom						= "RkRadHIPCustom";
		public const string RkNumHardwareBuffers				= "RkNumHardwareBuffers";
		/// <summary>
		/// RkCogPickVideoFormatArgumentException, like RkShowConfigurationCogNotStoppedException
		/// and RkArgumentNullException, ends with an exception name. That ending is only part of a
		/// string literal and refers to no type.
		/// </summary>
		public const string RkCogPickVideoFormatArgumentException	= "RkCogPickVideoFormatArgumentException";
		/// <summary>
		/// RkCheckFrameGrabber1 and RkCheckFrameGrabber2 are declared only in numbered form, so the
		/// digit always belongs in the name used.
		/// </summary>
		public const string RkCheckFrameGrabber1					= "RkCheckFrameGrabber1";
		public const string RkCheckFrameGrabber2					= "RkCheckFrameGrabber2";
		public const string RkPopulateCogLinkCamera					= "RkPopulateCogLinkCamera";
		public const string RkPopulateCogLinkVideoFormats			= "RkPopulateCogLinkVideoFormats";
		/// <summary>
		/// RkBtnInvert, RkBtnInvert_Click and RkbtnInvertGUI are three keys built on one button
		/// stem. They differ by suffix and by the casing of Btn.
		/// </summary>
		public const string RkBtnInvert_Click						= "RkBtnInvert_Click";
		/// <summary>
		/// RKLookupTableTab begins with a capital RK, as do RKTotalEnelbeVexruns,
		/// RKSfTotalEnelbeVexruns, RKCogIOExplorerVisualIndicator and RKBusResetInitHeader. A
		/// case-sensitive search on the Rk prefix misses these five.
		/// </summary>
		public const string RKLookupTableTab						= "RKLookupTableTab";
		public const string RkSetRegion								= "RkSetRegion";
		/// <summary>
		/// Seven sync-model option keys run from RkCboSyncModelInternalComposite to
		/// RkCboSyncModelExternalPixelDrive: two Internal, three ExternalPLL and two ExternalPixel.
		/// A const declaration carries no index, so their order here gives a caller no position to
		/// rely on.
		/// </summary>
		public const string RkCboSyncModelInternalComposite			= "RkCboSyncModelInternalComposite";
		public const string RkCboSyncModelInternalDrive				= "RkCboSyncModelInternalDrive";
		public const string RkCboSyncModelExternalPLLComposite		= "RkCboSyncModelExternalPLLComposite";
		public const string RkCboSyncModelExternalPLLSync			= "RkCboSyncModelExternalPLLSync";
		public const string RkCboSyncModelExternalPLLDrive			= "RkCboSyncModelExternalPLLDrive";
		public const string RkCboSyncModelExternalPixelSync			= "RkCboSyncModelExternalPixelSync";
		public const string RkCboSyncModelExternalPixelDrive		= "RkCboSyncModelExternalPixelDrive";
		/// <summary>
		/// RkRegionTabCboSyncModel is distinct from RkCboSyncModel. The RegionTab infix keeps the
		/// region tab's combo-box key apart from the one declared with the other combo boxes.
		/// </summary>
		public const string RkRegionTabCboSyncModel					= "RkRegionTabCboSyncModel";
		/// <summary>
		/// RkLineScanTab, RKLookupTableTab and RkMiscTab end in Tab. The same pages also have keys
		/// of the form RktabPage...GUI, such as RktabPageLineScanGUI, and the two forms never
		/// produce the same string.
		/// </summary>
		public const string RkLineScanTab							= "RkLineScanTab";
		public const string RkNumSteps								= "RkNumSteps";
		public const string RkNumStep16hs							= "RkNumStep16hs";
		public const string RkMAcqFifo								= "RkMAcqFifo";
		/// <summary>
		/// The digit in RkTimer1 is part of the value, just as in RkStatusBar1.
		/// </summary>
		public const string RkTimer1								= "RkTimer1";
		public const string RkChkUpdateDynamically					= "RkChkUpdateDynamically";
		public const string RkNumEncoderUpdateInterval				= "RkNumEncoderUpdateInterval";
		public const string RkCmdEncoderCounterReset_Click			= "RkCmdEncoderCounterReset_Click";
		public const string RkMiscTab								= "RkMiscTab";
		/// <summary>
		/// RkradFreeRunToolTip and RkradFreeRunGUI differ only in their suffix. These two are the
		/// only free-run keys, and both use lower-case rad.
		/// </summary>
		public const string RkradFreeRunToolTip						= "RkradFreeRunToolTip";
		/// <summary>
		/// RkNumExposure, RkNumBrightness and RkNumContrast match the label keys RkLblExposure,
		/// RkLblBrightness and RkLblContrast by swapping Lbl for Num. For example, RkLblContrast
		/// becomes RkNumContrast.
		/// </summary>
		public const string RkNumExposure							= "RkNumExposure";
		public const string RkNumBrightness							= "RkNumBrightness";
		public const string RkNumContrast							= "RkNumContrast";
		public const string RkChkStrobeEnabled						= "RkChkStrobeEnabled";
		public const string RkChkPulseHigh							= "RkChkPulseHigh";
		public const string RkNumStrobePulseDuration				= "RkNumStrobePulseDuration";
		public const string RkNumStrobeDelay						= "RkNumStrobeDelay";
		/// <summary>
		/// RkNumTimeout and RkChkTimeout share the stem Timeout across a numeric box and a check
		/// box. RkchkTimeoutGUI adds a third key with lower-case chk, and none of them equals
		/// RkCogIOFormatTimeout from the IO format run.
		/// </summary>
		public const string RkNumTimeout							= "RkNumTimeout";
		public const string RkChkTimeout							= "RkChkTimeout";
		/// <summary>
		/// The trigger timing keys come in label and numeric pairs, but the stems don't always
		/// agree. RkLblTriggerMinimumPeriod pairs with RkNumTriggerMinPeriod, so swapping Lbl for
		/// Num does not always yield the partner.
		/// </summary>
		public const string RkNumTriggerSettlingTime				= "RkNumTriggerSettlingTime";
		public const string RkNumTriggerDelay						= "RkNumTriggerDelay";
		public const string RkNumTriggerMinPeriod					= "RkNumTriggerMinPeriod";
		public const string RkNumTriggerMinWidth					= "RkNumTriggerMinWidth";
		/// <summary>
		/// The three trigger-mode radio keys are declared here as SemiAuto, Auto, Manual and later
		/// as GUI keys in the order Manual, Auto, SemiAuto. Declaration order of const fields has
		/// no effect on any value, so the two orders are equivalent.
		/// </summary>
		public const string RkRadSemiAuto							= "RkRadSemiAuto";
		public const string RkRadAuto								= "RkRadAuto";
		public const string RkRadManual								= "RkRadManual";
		public const string RkChkTriggerLowToHigh					= "RkChkTriggerLowToHigh";
		/// <summary>
		/// There are three offset-clamp keys: None, ClampPixelValues and OffsetClampPixelValues.
		/// The last contains ClampPixelValues as a substring, so a Contains test on
		/// ClampPixelValues matches both of those.
		/// </summary>
		public const string RkRadOffsetClampNone					= "RkRadOffsetClampNone";
		public const string RkRadClampPixelValues					= "RkRadClampPixelValues";
		public const string RkRadOffsetClampPixelValues				= "RkRadOffsetClampPixelValues";
		public const string RkChkOutlierPixelCorrectionEnabled		= "RkChkOutlierPixelCorrectionEnabled";
		public const string RkChkRowColumnCalibrationEnabled		= "RkChkRowColumnCalibrationEnabled";
		public const string RkChkHorzReadoutReversed				= "RkChkHorzReadoutReversed";
		public const string RkChkVertReadoutReversed				= "RkChkVertReadoutReversed";
		public const string RkNumEncoderOffset						= "RkNumEncoderOffset";
		/// <summary>
		/// There are five SetupToolTip keys: these four and RkChkUpdateDynamicallySetupToolTip
		/// below. Each appends SetupToolTip to an existing control key; for example,
		/// RkNumEncoderUpdateInterval becomes RkNumEncoderUpdateIntervalSetupToolTip.
		/// </summary>
		public const string RkCboEncoderPortSetupToolTip			= "RkCboEncoderPortSetupToolTip";
		public const string RkNumStepsSetupToolTip					= "RkNumStepsSetupToolTip";
		public const string RkNumStep16hsSetupToolTip				= "RkNumStep16hsSetupToolTip";
		public const string RkNumEncoderUpdateIntervalSetupToolTip	= "RkNumEncoderUpdateIntervalSetupToolTip";
		public const string RkChkPositiveAcquireDirection			= "RkChkPositiveAcquireDirection";
		public const string RkChkResetCounterOnHardwareTrigger		= "RkChkResetCounterOnHardwareTrigger";
		public const string RkChkTriggerFromEncoder					= "RkChkTriggerFromEncoder";
		public const string RkNumMasterClockFrequency				= "RkNumMasterClockFrequency";
		public const string RkChkUseTestEncoder						= "RkChkUseTestEncoder";
		public const string RkChkPositiveTestEncoderDirection		= "RkChkPositiveTestEncoderDirection";
		public const string RkChkDigitalHighGain					= "RkChkDigitalHighGain";
		public const string RkChkUpdateDynamicallySetupToolTip		= "RkChkUpdateDynamicallySetupToolTip";
		/// <summary>
		/// The region numeric keys use RkNumRegionX and RkNumRegionY, while the labels use
		/// RkLblRegionOriginX and RkLblRegionOriginY. Width and height share their stem in both
		/// forms, so only the origin keys break the Lbl-to-Num swap.
		/// </summary>
		public const string RkNumRegionX							= "RkNumRegionX";
		public const string RkNumRegionY							= "RkNumRegionY";
		public const string RkNumRegionWidth						= "RkNumRegionWidth";
		public const string RkNumRegionHeight						= "RkNumRegionHeight";


		/// <summary>
		/// tabPageSettingsText, radioMasterText, radioSlaveText and lblFrameGrabbersText carry no
		/// Rk prefix, unlike the keys around them. They are ordinary constants, but any search or
		/// filter on the Rk prefix skips these four.
		/// </summary>
		public const string tabPageSettingsText						= "tabPageSettingsText";
		public const string radioMasterText							= "radioMasterText";
		public const string radioSlaveText							= "radioSlaveText";
		public const string lblFrameGrabbersText					= "lblFrameGrabbersText";
		/// <summary>
		/// RkChkUseSingleChannel has the GUI partner RkchkUseSingleChannelGUI. The plain key uses
		/// capital Chk with no suffix, and the GUI key uses lower-case chk with GUI.
		/// </summary>
		public const string RkChkUseSingleChannel					= "RkChkUseSingleChannel";
		/// <summary>
		/// RkRadioImageSource and RkRadioAcqSource use the full word Radio, where most radio keys
		/// in this run use Rad, so a search on RkRad finds neither.
		/// </summary>
		public const string RkRadioImageSource						= "RkRadioImageSource";
		public const string RkImageSourceFrameRate					= "RkImageSourceFrameRate";
		/// <summary>
		/// RkBtnChooseFile and RkBtnChooseFolder are distinct from RkChooseFile, RkChooseFolder,
		/// RkChooseIdbFile and RkChooseIdbFolder below. The Btn and Idb infixes give six separate
		/// choose keys.
		/// </summary>
		public const string RkBtnChooseFile							= "RkBtnChooseFile";
		public const string RkBtnChooseFolder						= "RkBtnChooseFolder";
		public const string RkRadioAcqSource						= "RkRadioAcqSource";
		/// <summary>
		/// RkNumUGain and RkNumVGain pair with the GUI labels RklblUGainGUI and RklblVGainGUI,
		/// giving two keys per gain and four in all.
		/// </summary>
		public const string RkNumUGain								= "RkNumUGain";
		public const string RkNumVGain								= "RkNumVGain";
		public const string RkBtnAutoWhite							= "RkBtnAutoWhite";
		/// <summary>
		/// RkCboConversion has five numbered GUI entries, RkcboConversion0GUI to
		/// RkcboConversion4GUI, and RkCboResolution has three, RkcboResolution0GUI to
		/// RkcboResolution2GUI. The combo keys begin with capital Cbo, and the numbered ones begin
		/// with lower-case cbo.
		/// </summary>
		public const string RkCboConversion							= "RkCboConversion";
		public const string RkCboResolution							= "RkCboResolution";
		/// <summary>
		/// RkChkIgnoreBECBA has the GUI partner RkchkIgnoreBECBAGUI, and the stem is kept letter
		/// for letter in both.
		/// </summary>
		public const string RkChkIgnoreBECBA						= "RkChkIgnoreBECBA";
		public const string RkNumStartAcqOnEncoderCount				= "RkNumStartAcqOnEncoderCount";
		/// <summary>
		/// Of these four tooltip keys, only the read and write buttons pair with a
		/// RegisterAccessControl.cs key by swapping ToolTip for GUI, as in RkRegisterReadButtonGUI.
		/// The address and value tooltips name a TextBox, while their GUI keys name a Label.
		/// </summary>
		public const string RkRegisterAddressTextBoxToolTip			= "RkRegisterAddressTextBoxToolTip";
		public const string RkRegisterValueTextBoxToolTip			= "RkRegisterValueTextBoxToolTip";
		public const string RkRegisterReadButtonToolTip				= "RkRegisterReadButtonToolTip";
		public const string RkRegisterWriteButtonToolTip			= "RkRegisterWriteButtonToolTip";
		/// <summary>
		/// RkCameraBandwidthNumBoxToolTip shares the CameraBandwidth stem with
		/// RkCameraBandwidthLabelGUI. NumBox and Label name different controls, so the stems after
		/// CameraBandwidth differ.
		/// </summary>
		public const string RkCameraBandwidthNumBoxToolTip			= "RkCameraBandwidthNumBoxToolTip";
		/// <summary>
		/// The GigE button keys here put GigE after Btn, as in RkBtnGigERead. The GUI keys in the
		/// CogGigeControl.cs run put GigE just before GUI, as in RkReadGigEGUI, and the two
		/// families share no strings.
		/// </summary>
		public const string RkBtnGigERead							= "RkBtnGigERead";
		public const string RkBtnGigEWrite							= "RkBtnGigEWrite";
		public const string RkBtnGigEExecute						= "RkBtnGigEExecute";
		/// <summary>
		/// The four RkTextGigE keys cover feature, value, IP address and host address.
		/// RkIPAddressGigEGUI and RkAdapterIPGigEGUI in the GigE run are separate keys.
		/// </summary>
		public const string RkTextGigEFeature						= "RkTextGigEFeature";
		public const string RkTextGigEValue							= "RkTextGigEValue";
		public const string RkTextGigEIPAddr						= "RkTextGigEIPAddr";
		public const string RkTextGigEHostAddr						= "RkTextGigEHostAddr";

		/// <summary>
		/// RkChkIgnoreMissedTrigger and RkChkIgnoreTooFastEncoder each have a tip key,
		/// RkTipIgnoreMissedTrigger and RkTipIgnoreTooFastEncoder, formed by swapping Chk for Tip.
		/// </summary>
		public const string RkChkIgnoreMissedTrigger				= "RkChkIgnoreMissedTrigger";
		public const string RkChkIgnoreTooFastEncoder				= "RkChkIgnoreTooFastEncoder";
		public const string RkTipIgnoreMissedTrigger				= "RkTipIgnoreMissedTrigger";
		public const string RkTipIgnoreTooFastEncoder				= "RkTipIgnoreTooFastEncoder";

		/// <summary>
		/// Seven tab-page GUI keys follow: settings, strobe trigger, region, lookup table, line
		/// scan, FireWire and misc. RktabPageSettingsGUI is a different string from
		/// tabPageSettingsText.
		/// </summary>
		public const string RktabPageSettingsGUI					= "RktabPageSettingsGUI";
		public const string RktabPageStrobeTriggerGUI				= "RktabPageStrobeTriggerGUI";
		public const string RktabPageRegionGUI						= "RktabPageRegionGUI";
		public const string RktabPageLookupTableGUI					= "RktabPageLookupTableGUI";
		public const string RktabPageLineScanGUI					= "RktabPageLineScanGUI";
		public const string RktabPageFireWireGUI					= "RktabPageFireWireGUI";
		public const string RktabPageMiscGUI						= "RktabPageMiscGUI";

		/// <summary>
		/// RkAcqFromIdb and RkAcqFromCamera are the two acquisition-source keys. RkAcqRate and
		/// RkFps are separate constants, so a rate and its unit take two names.
		/// </summary>
		public const string RkAcqFromIdb							= "RkAcqFromIdb";
		public const string RkAcqFromCamera							= "RkAcqFromCamera";
		public const string RkChooseFile							= "RkChooseFile";
		public const string RkChooseFolder							= "RkChooseFolder";
		public const string RkAcqRate								= "RkAcqRate";
		public const string RkFps									= "RkFps";
		public const string RkChooseIdbFile							= "RkChooseIdbFile";
		public const string RkChooseIdbFolder						= "RkChooseIdbFolder";

		/// <summary>
		/// RkradioMasterGUI and RkradioSlaveGUI resemble radioMasterText and radioSlaveText in name
		/// only. The GUI forms add the Rk prefix and replace Text with GUI, giving distinct values.
		/// </summary>
		public const string RkradioMasterGUI						= "RkradioMasterGUI";
		public const string RkradioSlaveGUI							= "RkradioSlaveGUI";
		public const string RklblFrameGrabbersGUI					= "RklblFrameGrabbersGUI";
		
		/// <summary>
		/// From here the run gives GUI forms for controls whose plain keys appear above, mostly by
		/// lowering the first letter of the control type and appending GUI; for example,
		/// RkBtnCreateFifo becomes RkbtnCreateFifoGUI. RkLabelSerialNumberGUI and
		/// RkLabelChannelCountGUI keep the capital.
		/// </summary>
		public const string RkbtnCreateFifoGUI						= "RkbtnCreateFifoGUI";
		public const string RklblCogLinkCameraGUI					= "RklblCogLinkCameraGUI";
		public const string RklblCogLinkCameraVideoFormatGUI		= "RklblCogLinkCameraVideoFormatGUI";
		public const string RklblCameraPortGUI						= "RklblCameraPortGUI";
		public const string RklblExposureGUI						= "RklblExposureGUI";
		public const string RklblBrightnessGUI						= "RklblBrightnessGUI";
		public const string RklblContrastGUI						= "RklblContrastGUI";
		public const string RkchkTimeoutGUI							= "RkchkTimeoutGUI";
		public const string RkLabelSerialNumberGUI					= "RkLabelSerialNumberGUI";
		public const string RkLabelChannelCountGUI					= "RkLabelChannelCountGUI";
		/// <summary>
		/// RklblVideoFormatsGUI corresponds to RkLblVideoFormats, with plural Formats.
		/// RklblCogLinkCameraVideoFormatGUI corresponds to RkLblCogLinkCameraVideoFormat, with
		/// singular Format, so the two do not share an ending.
		/// </summary>
		public const string RklblVideoFormatsGUI					= "RklblVideoFormatsGUI";
		public const string RkchkPulseHighGUI						= "RkchkPulseHighGUI";
		public const string RkradFreeRunGUI							= "RkradFreeRunGUI";
		public const string RkbtnAutoWhiteGUI						= "RkbtnAutoWhiteGUI";
		public const string RklblUGainGUI							= "RklblUGainGUI";
		public const string RklblVGainGUI							= "RklblVGainGUI";

		/// <summary>
		/// The strobe GUI keys cover the enable check box and the pulse-duration and delay labels.
		/// Their plain partners are RkChkStrobeEnabled, RkLblPulseDuration and RkLblDelay, and they
		/// differ only in casing and suffix.
		/// </summary>
		public const string RkchkStrobeEnabledGUI					= "RkchkStrobeEnabledGUI";
		public const string RklblPulseDurationGUI					= "RklblPulseDurationGUI";
		public const string RklblDelayGUI							= "RklblDelayGUI";
		
		/// <summary>
		/// The trigger-mode group key heads three radio GUI keys. As constants they form no
		/// grouping in code, so any caller that needs all of them must name all three.
		/// </summary>
		public const string RkgrpTriggerModeGUI						= "RkgrpTriggerModeGUI";
		public const string RkradManualGUI							= "RkradManualGUI";
		public const string RkradAutoGUI							= "RkradAutoGUI";
		public const string RkradSemiAutoGUI						= "RkradSemiAutoGUI";

		/// <summary>
		/// RklblTriggerMinimumPeriodGUI keeps the long form MinimumPeriod from
		/// RkLblTriggerMinimumPeriod, while RkNumTriggerMinPeriod shortens it. The GUI label
		/// follows the label key, not the numeric key.
		/// </summary>
		public const string RkchkTriggerLowToHighGUI				= "RkchkTriggerLowToHighGUI";
		public const string RklblTriggerMinWidthGUI					= "RklblTriggerMinWidthGUI";
		public const string RklblTriggerMinimumPeriodGUI			= "RklblTriggerMinimumPeriodGUI";
		public const string RklblTriggerDelayGUI					= "RklblTriggerDelayGUI";
		public const string RklblTriggerSettlingTimeGUI				= "RklblTriggerSettlingTimeGUI";

		/// <summary>
		/// RkgrpRegionGUI heads four region label GUI keys, which keep the Origin spelling for X
		/// and Y, as their plain label partners do.
		/// </summary>
		public const string RkgrpRegionGUI							= "RkgrpRegionGUI";
		public const string RklblRegionOriginXGUI					= "RklblRegionOriginXGUI";
		public const string RklblRegionOriginYGUI					= "RklblRegionOriginYGUI";
		public const string RklblRegionWidthGUI						= "RklblRegionWidthGUI";
		public const string RklblRegionHeightGUI					= "RklblRegionHeightGUI";

		/// <summary>
		/// RklblOutputPixFormatGUI sits with the conversion entries. RkcboConversion0GUI through
		/// RkcboConversion4GUI are five keys, so building RkcboConversion + i + GUI finds a
		/// constant for i from 0 to 4 and none for 5.
		/// </summary>
		public const string RklblSyncModelGUI						= "RklblSyncModelGUI";
		public const string RklblOutputPixFormatGUI					= "RklblOutputPixFormatGUI";
		public const string RkcboConversion0GUI						= "RkcboConversion0GUI";
		public const string RkcboConversion1GUI						= "RkcboConversion1GUI";
		public const string RkcboConversion2GUI						= "RkcboConversion2GUI";
		public const string RkcboConversion3GUI						= "RkcboConversion3GUI";
		public const string RkcboConversion4GUI						= "RkcboConversion4GUI";

		/// <summary>
		/// RkgrpImageBufferGUI heads the buffer options. RkradHIPRecommendedGUI and
		/// RkradHIPCustomGUI extend their plain radio keys, and RklblHIPUnitsGUI stands alone.
		/// </summary>
		public const string RkgrpImageBufferGUI						= "RkgrpImageBufferGUI";
		public const string RkradHIPRecommendedGUI					= "RkradHIPRecommendedGUI";
		public const string RkradHIPCustomGUI						= "RkradHIPCustomGUI";
		public const string RklblHIPUnitsGUI						= "RklblHIPUnitsGUI";
		/// <summary>
		/// RkbtnInvertGUI and RkbtnResetGUI pair with RkBtnInvert and RkBtnReset. RkBtnReset is
		/// itself distinct from RkTbbReset, RkReset1 to RkReset3 and RkBtnResetCogJobManagerEdit.
		/// </summary>
		public const string RkbtnInvertGUI							= "RkbtnInvertGUI";
		public const string RkbtnResetGUI							= "RkbtnResetGUI";

		public const string RkgrpEncoderSettingsGUI					= "RkgrpEncoderSettingsGUI";
		public const string RklblEncoderPortGUI						= "RklblEncoderPortGUI";
	
		/// <summary>
		/// RkgrpStepsPerLineGUI groups RklblStepsGUI and RklblStep16thsGUI. Its StepsPerLine stem
		/// appears in no plain key.
		/// </summary>
		public const string RkgrpStepsPerLineGUI					= "RkgrpStepsPerLineGUI";
		public const string RklblStepsGUI							= "RklblStepsGUI";
		public const string RklblStep16thsGUI						= "RklblStep16thsGUI";

		/// <summary>
		/// These encoder option GUI keys keep the full stems of their plain check-box keys; for
		/// example, RkChkTriggerFromEncoder becomes RkchkTriggerFromEncoderGUI.
		/// </summary>
		public const string RkchkPositiveAcquireDirectionGUI		= "RkchkPositiveAcquireDirectionGUI";
		public const string RkchkResetCounterOnHardwareTriggerGUI	= "RkchkResetCounterOnHardwareTriggerGUI";
		public const string RkchkTriggerFromEncoderGUI				= "RkchkTriggerFromEncoderGUI";
		public const string RklblEncoderOffsetGUI					= "RklblEncoderOffsetGUI";

		/// <summary>
		/// The plain keys declare both RkLblEncoderCount and RkLblEncoderCounter, but only the
		/// Counter spelling has a GUI form, RklblEncoderCounterGUI.
		/// </summary>
		public const string RkgrpEncoderCounterGUI					= "RkgrpEncoderCounterGUI";
		public const string RkchkUpdateDynamicallyGUI				= "RkchkUpdateDynamicallyGUI";
		public const string RklblUpdateIntervalGUI					= "RklblUpdateIntervalGUI";
		public const string RkcmdEncoderCounterResetGUI				= "RkcmdEncoderCounterResetGUI";
		public const string RklblEncoderCounterGUI					= "RklblEncoderCounterGUI";

		public const string RkchkUseTestEncoderGUI					= "RkchkUseTestEncoderGUI";
		public const string RkchkDigitalHighGainGUI					= "RkchkDigitalHighGainGUI";
		public const string RkchkPositiveTestEncoderDirectionGUI	= "RkchkPositiveTestEncoderDirectionGUI";
		public const string RklblMasterClockFrequencyGUI			= "RklblMasterClockFrequencyGUI";

		/// <summary>
		/// RklblEncoderResolutionGUI and RklblStartOnCountGUI label controls whose nearby plain
		/// keys are RkCboResolution and RkNumStartAcqOnEncoderCount. The stems differ, so swapping
		/// prefixes does not pair them.
		/// </summary>
		public const string RkchkUseSingleChannelGUI				= "RkchkUseSingleChannelGUI";
		public const string RklblEncoderResolutionGUI				= "RklblEncoderResolutionGUI";
		public const string RklblStartOnCountGUI					= "RklblStartOnCountGUI";
		public const string RkchkIgnoreBECBAGUI						= "RkchkIgnoreBECBAGUI";

		/// <summary>
		/// There are three resolution entries, for indices 0, 1 and 2. Index 3 has no constant.
		/// </summary>
		public const string RkcboResolution0GUI						= "RkcboResolution0GUI";
		public const string RkcboResolution1GUI						= "RkcboResolution1GUI";
		public const string RkcboResolution2GUI						= "RkcboResolution2GUI";

		/* Cognex.VisionPro.QuickBuild.Controls.RegisterAccessControl.cs */
		public const string RkRegisterAccessGroupBoxGUI				= "RkRegisterAccessGroupBoxGUI";
		/// <summary>
		/// The RegisterAccessControl.cs GUI keys number twelve, counting the first one in the run:
		/// three group boxes, four information labels (vendor, controller, node and bus), the
		/// bandwidth label, two register labels and the read and write buttons.
		/// </summary>
		public const string RkCameraInformationGroupBoxGUI			= "RkCameraInformationGroupBoxGUI";
		public const string RkBandwidthAllocationGroupBoxGUI		= "RkBandwidthAllocationGroupBoxGUI";
		public const string RkVendorIDLabelGUI						= "RkVendorIDLabelGUI";
		public const string RkControllerIDLabelGUI					= "RkControllerIDLabelGUI";
		public const string RkNodeNumberLabelGUI					= "RkNodeNumberLabelGUI";
		public const string RkBusNumberLabelGUI						= "RkBusNumberLabelGUI";
		public const string RkCameraBandwidthLabelGUI				= "RkCameraBandwidthLabelGUI";
		public const string RkRegisterAddressLabelGUI				= "RkRegisterAddressLabelGUI";
		public const string RkRegisterValueLabelGUI					= "RkRegisterValueLabelGUI";
		public const string RkRegisterReadButtonGUI					= "RkRegisterReadButtonGUI";
		public const string RkRegisterWriteButtonGUI				= "RkRegisterWriteButtonGUI";

		/* Cognex.VisionPro.QuickBuild.Controls.CogFireWireAreaScanControl.cs */
		public const string RkVendorNameLabelGUI					= "RkVendorNameLabelGUI";
		/// <summary>
		/// The FireWire information labels add vendor name, model, adapter location and serial
		/// number. RkSerialNumberLabelGUI is separate from RkLabelSerialNumber, RkLblSerialNumber,
		/// RkSerialGigEGUI and RkSerialNumberHeader.
		/// </summary>
		public const string RkCameraModelLabelGUI					= "RkCameraModelLabelGUI";
		public const string RkAdapterLocationLabelGUI				= "RkAdapterLocationLabelGUI";
		public const string RkSerialNumberLabelGUI					= "RkSerialNumberLabelGUI";

		/// <summary>
		/// This block gives GUI forms for the offset-clamp, calibration, sub-sampling and
		/// readout-direction controls, whose plain keys are in the camera run. Each form lowers the
		/// control-type letters and appends GUI; for example, RkChkVertReadoutReversed becomes
		/// RkchkVertReadoutReversedGUI.
		/// </summary>
		public const string RkgrpOffsetClampGUI						= "RkgrpOffsetClampGUI";
		public const string RkradOffsetClampNoneGUI					= "RkradOffsetClampNoneGUI";
		public const string RkradClampPixelValuesGUI				= "RkradClampPixelValuesGUI";
		public const string RkradOffsetClampPixelValuesGUI			= "RkradOffsetClampPixelValuesGUI";
		public const string RkgrpCamerCalibrationEnabledGUI			= "RkgrpCamerCalibrationEnabledGUI";
		public const string RkchkOutlierPixelCorrectionEnabledGUI	= "RkchkOutlierPixelCorrectionEnabledGUI";
		public const string RkchkRowColumnCalibrationEnabledGUI		= "RkchkRowColumnCalibrationEnabledGUI";
		public const string RkgrpSubSamplingGUI						= "RkgrpSubSamplingGUI";
		public const string RklblSubSamplingSampleXGUI				= "RklblSubSamplingSampleXGUI";
		public const string RklblSubSamplingSampleYGUI				= "RklblSubSamplingSampleYGUI";
		public const string RkgrpReadoutDirectionGUI				= "RkgrpReadoutDirectionGUI";
		public const string RkchkHorzReadoutReversedGUI				= "RkchkHorzReadoutReversedGUI";
		public const string RkchkVertReadoutReversedGUI				= "RkchkVertReadoutReversedGUI";

		/* Cognex.VisionPro.QuickBuild.Controls.CogGigeControl.cs */
		public const string RkFeatureAccessGigEGUI					= "RkFeatureAccessGigEGUI";
		/// <summary>
		/// The GigE GUI keys place GigE just before GUI, as in RkExecuteGigEGUI.
		/// RkGigECustomProperties puts GigE right after Rk and carries no GUI suffix.
		/// </summary>
		public const string RkExecuteGigEGUI						= "RkExecuteGigEGUI";
		public const string RkWriteGigEGUI							= "RkWriteGigEGUI";
		public const string RkReadGigEGUI							= "RkReadGigEGUI";
		public const string RkValueGigEGUI							= "RkValueGigEGUI";
		public const string RkFeatureGigEGUI						= "RkFeatureGigEGUI";
		public const string RkCamInfoGigEGUI						= "RkCamInfoGigEGUI";
		public const string RkModelGigEGUI							= "RkModelGigEGUI";
		public const string RkSerialGigEGUI							= "RkSerialGigEGUI";
		public const string RkFirmwareGigEGUI						= "RkFirmwareGigEGUI";
		public const string RkAdapterIPGigEGUI						= "RkAdapterIPGigEGUI";
		public const string RkIPAddressGigEGUI						= "RkIPAddressGigEGUI";
		public const string RkNotAvailableGigEGUI					= "RkNotAvailableGigEGUI";
		public const string RkGigECustomProperties					= "RkGigECustomProperties";

		/// <summary>
		/// RkSubject is a leading substring of RkSubjectChangingEvent and RkSubjectChangedEvent, so
		/// a StartsWith test on it matches three keys. RkCogJobSubject contains Subject but not
		/// that prefix.
		/// </summary>
		public const string RkCogAcqFifoForm								= "RkCogAcqFifoForm";
		public const string RkSubject										= "RkSubject";
		public const string RkCogAcqFifoHandler								= "RkCogAcqFifoHandler";
		public const string RkFindFrameGrabbers								= "RkFindFrameGrabbers";
		public const string RkBrowsigatorCogJobEdit							= "RkBrowsigatorCogJobEdit";

		/* Cognex.VisionPro.QuickBuild.Controls.CogJobEditForm.cs */
		public const string RkTbbRun										= "RkTbbRun";
		/// <summary>
		/// This is the second run under CogJobEditForm.cs. Its toolbar keys use the Tbb prefix,
		/// thirteen of them counting RkTbbRun just above.
		/// </summary>
		public const string RkTbbLocalDisplay								= "RkTbbLocalDisplay";
		public const string RkTbbFloatingDisplay							= "RkTbbFloatingDisplay";
		public const string RkTbbReset										= "RkTbbReset";
		public const string RkTbbLoop										= "RkTbbLoop";
		public const string RkTbbJobFloatingResults							= "RkTbbJobFloatingResults";
		public const string RkTbbToolbox									= "RkTbbToolbox";
		public const string RkTbbObjectEditor								= "RkTbbObjectEditor";
		public const string RkTbbToolTips									= "RkTbbToolTips";
		public const string RkTbbHelp										= "RkTbbHelp";
		public const string RkTbbAcqFifo									= "RkTbbAcqFifo";
		public const string RkTbbLiveDisplay								= "RkTbbLiveDisplay";
		public const string RkTbbJobConfiguration							= "RkTbbJobConfiguration";
		/// <summary>
		/// RkMenuCSScript and RkMenuVBScript write CS in capitals, while the script editor keys
		/// write RkCsScript. The two families therefore differ by more than the Menu infix.
		/// </summary>
		public const string RkMenuCSScript									= "RkMenuCSScript";
		public const string RkMenuVBScript									= "RkMenuVBScript";
		/// <summary>
		/// RkMissingAcqFIFO1 and RkMissingAcqFIFO are distinct, and the unnumbered key is not an
		/// index-0 form of the numbered one. RkCogJobManagerEditMissingAcqFIFO1 and
		/// RkCogJobManagerEditMissingAcqFIFO repeat the same pairing under a longer prefix.
		/// </summary>
		public const string RkMissingAcqFIFO1								= "RkMissingAcqFIFO1";
		public const string RkMissingAcqFIFO								= "RkMissingAcqFIFO";
		public const string RkShowFloatingDisplay							= "RkShowFloatingDisplay";
		public const string RkResetLiveDisplay								= "RkResetLiveDisplay";
		/// <summary>
		/// RkMenuShowImageQueue_Click differs from RkMenuShowImageQueue in the menu run only by the
		/// _Click suffix, so each names its own string.
		/// </summary>
		public const string RkMenuShowImageQueue_Click						= "RkMenuShowImageQueue_Click";
		public const string RkStop											= "RkStop";
		public const string RkResetMessage									= "RkResetMessage";
		public const string RkResetdisplayMessage							= "RkResetdisplayMessage";
		public const string RkRun											= "RkRun";
		public const string RkShowAcqFIFO									= "RkShowAcqFIFO";
		public const string RkContinuousRun									= "RkContinuousRun";
		public const string RkShowFloatingResults							= "RkShowFloatingResults";
		public const string RkShowObjectEditor								= "RkShowObjectEditor";
		public const string RkShowToolbox									= "RkShowToolbox";
		public const string RkShowMeHow										= "RkShowMeHow";
		/// <summary>
		/// StartsWith RkShowConfiguration matches seven keys: this one, RkShowConfiguration, and
		/// RkShowConfiguration1 to RkShowConfiguration5 declared later.
		/// </summary>
		public const string RkShowConfigurationCogNotStoppedException		= "RkShowConfigurationCogNotStoppedException";
		public const string RkShowConfiguration								= "RkShowConfiguration";
		/// <summary>
		/// RkStatusBarPanelProcessingTime and RkStatusBarPanelTime appear in unnumbered, 1 and 2
		/// forms in this run, while RkStatusBarPanelIcon has only the unnumbered form.
		/// </summary>
		public const string RkStatusBarPanelIcon							= "RkStatusBarPanelIcon";
		public const string RkStatusBarPanelProcessingTime					= "RkStatusBarPanelProcessingTime";
		public const string RkStatusBarPanelTime							= "RkStatusBarPanelTime";
		public const string RkShowToolTips									= "RkShowToolTips";
		public const string RkFlushRealtimeResultsQueue						= "RkFlushRealtimeResultsQueue";
		public const string RkFlushImageQueue								= "RkFlushImageQueue";
		public const string RkHelp											= "RkHelp";
		public const string RkCogJobSubject									= "RkCogJobSubject";
		public const string RkCogJobSubjectDisplayMessage					= "RkCogJobSubjectDisplayMessage";
		public const string RkSetToolGroupTool								= "RkSetToolGroupTool";
		/// <summary>
		/// Eleven RkTotal counters run from RkTotalAcquisitions to RkTotalJobThroughputMax. The
		/// RkSf run below repeats the same eleven stems with Sf inserted after Rk; for example,
		/// RkTotalJobIterations becomes RkSfTotalJobIterations.
		/// </summary>
		public const string RkTotalAcquisitions								= "RkTotalAcquisitions";
		public const string RkTotalAcquisitionErrors						= "RkTotalAcquisitionErrors";
		public const string RkTotalAcquisitionOverruns						= "RkTotalAcquisitionOverruns";
		public const string RkTotalVisionToolAccepts						= "RkTotalVisionToolAccepts";
		public const string RkTotalVisionToolWarnings						= "RkTotalVisionToolWarnings";
		public const string RkTotalVisionToolRejects						= "RkTotalVisionToolRejects";
		public const string RkTotalVisionToolErrors							= "RkTotalVisionToolErrors";
		public const string RkTotalJobIterations							= "RkTotalJobIterations";
		/// <summary>
		/// RkTotalJobThroughput is a prefix of RkTotalJobThroughputMin and RkTotalJobThroughputMax,
		/// so StartsWith on it matches three keys, and only exact comparison picks one.
		/// </summary>
		public const string RkTotalJobThroughput							= "RkTotalJobThroughput";
		public const string RkTotalJobThroughputMin							= "RkTotalJobThroughputMin";
		public const string RkTotalJobThroughputMax							= "RkTotalJobThroughputMax";
		public const string RkCheckUpdateRanResults							= "RkCheckUpdateRanResults";
		public const string RkStatusBarPanelProcessingTime1					= "RkStatusBarPanelProcessingTime1";
		public const string RkStatusBarPanelTime1							= "RkStatusBarPanelTime1";
		public const string RkStatusBarPanelProcessingTime2					= "RkStatusBarPanelProcessingTime2";
		public const string RkStatusBarPanelTime2							= "RkStatusBarPanelTime2";
		public const string RkUpdateMessageText								= "RkUpdateMessageText";
		public const string RkUpdateStatusText								= "RkUpdateStatusText";
		public const string RkUpdateTitle									= "RkUpdateTitle";
		/// <summary>
		/// The RkSf counters mirror the RkTotal ones one for one, eleven in each.
		/// RKSfTotalEnelbeVexruns below mirrors RKTotalEnelbeVexruns the same way and keeps the
		/// capital RK.
		/// </summary>
		public const string RkSfTotalAcquisitions							= "RkSfTotalAcquisitions";
		public const string RkSfTotalAcquisitionErrors						= "RkSfTotalAcquisitionErrors";
		public const string RkSfTotalAcquisitionOverruns					= "RkSfTotalAcquisitionOverruns";
		public const string RkSfTotalVisionToolAccepts						= "RkSfTotalVisionToolAccepts";
		public const string RkSfTotalVisionToolWarnings						= "RkSfTotalVisionToolWarnings";
		public const string RkSfTotalVisionToolRejects						= "RkSfTotalVisionToolRejects";
		public const string RkSfTotalVisionToolErrors						= "RkSfTotalVisionToolErrors";
		public const string RkSfTotalJobIterations							= "RkSfTotalJobIterations";
		public const string RkSfTotalJobThroughput							= "RkSfTotalJobThroughput";
		public const string RkSfTotalJobThroughputMin						= "RkSfTotalJobThroughputMin";
		public const string RkSfTotalJobThroughputMax						= "RkSfTotalJobThroughputMax";
		/// <summary>
		/// The keys named after event handlers keep their underscore, as in RkMCogJob_Changed.
		/// RkJobResetComplete and RkMCogJob_ResetComplete are separate keys, as are
		/// RkVisionToolLinkAdded and RkMCogJob_VisionToolLinkAdded.
		/// </summary>
		public const string RkMCogJob_Changed								= "RkMCogJob_Changed";
		public const string RkJobResetComplete								= "RkJobResetComplete";
		public const string RkMCogJob_ResetComplete							= "RkMCogJob_ResetComplete";
		public const string RkMCogJob_Running								= "RkMCogJob_Running";
		public const string RkMCogJob_Ran									= "RkMCogJob_Ran";
		public const string RkVisionToolLinkAdded							= "RkVisionToolLinkAdded";
		public const string RkMCogJob_VisionToolLinkAdded					= "RkMCogJob_VisionToolLinkAdded";
		public const string RkVisionToolLinkRemoved							= "RkVisionToolLinkRemoved";
		public const string RkMCogJob_VisionToolLinkRemoved					= "RkMCogJob_VisionToolLinkRemoved";
		/// <summary>
		/// RkMCogJob_AcquisitionTimeout1 and RkMCogJob_AcquisitionTimeout2 exist only in numbered
		/// form. RkCogJob_AcquisitionTimeout and RkAcquisitionTimeoutError, declared later, are
		/// different strings.
		/// </summary>
		public const string RkMCogJob_AcquisitionTimeout1					= "RkMCogJob_AcquisitionTimeout1";
		public const string RkMCogJob_AcquisitionTimeout2					= "RkMCogJob_AcquisitionTimeout2";
		public const string RkSharedOutputLines								= "RkSharedOutputLines";
		public const string RkCheckIOErrorCheckingWindow					= "RkCheckIOErrorCheckingWindow";
		public const string RkCheckCE										= "RkCheckCE";
		public const string RKTotalEnelbeVexruns							= "RKTotalEnelbeVexruns";
		public const string RKSfTotalEnelbeVexruns						= "RKSfTotalEnelbeVexruns";
		
		/* Cognex.VisionPro.QuickBuild.Controls.CogSampleCodeForm.cs */
		public const string RkMCogJobRunningCanNotOpenImageSource						= "RkMCogJobRunningCanNotOpenImageSource";
		/// <summary>
		/// Every key in this menu run starts with RkMenu. Some end in Text, such as RkMenuFileText,
		/// and some don't, such as RkMenuSingleRun, so copy the suffix key by key.
		/// </summary>
		public const string RkMenuFileText												= "RkMenuFileText";
		public const string RkMenuResetJobText											= "RkMenuResetJobText";
		public const string RkMenuExitText												= "RkMenuExitText";
		public const string RkMenuRunText												= "RkMenuRunText";
		/// <summary>
		/// RkMenuContinuousRun is one of many continuous-run keys. RkContinuousRun,
		/// RkBtnContinuousRun, RkmenuItemContinuousRunText, RkContinuousRun1, RkContinuousRun3 and
		/// RkContinuousRun4 are each separate strings.
		/// </summary>
		public const string RkMenuSingleRun												= "RkMenuSingleRun";
		public const string RkMenuContinuousRun											= "RkMenuContinuousRun";
		public const string RkMenuConfigure												= "RkMenuConfigure";
		public const string RkMenuShowConfiguration										= "RkMenuShowConfiguration";
		public const string RkMenuShowCogAcqFifoProperty								= "RkMenuShowCogAcqFifoProperty";
		public const string RkMenuShow													= "RkMenuShow";
		/// <summary>
		/// RkMenuShowFloatingResults and RkMenuFloatingToolsResults are two keys, and only the
		/// first contains Show.
		/// </summary>
		public const string RkMenuShowFloatingResults									= "RkMenuShowFloatingResults";
		public const string RkMenuFloatingToolsResults									= "RkMenuFloatingToolsResults";
		public const string RkMenuShowImageQueue										= "RkMenuShowImageQueue";
		public const string RkMenuShowToolbox											= "RkMenuShowToolbox";
		public const string RkMenuShowObjectEditor										= "RkMenuShowObjectEditor";
		public const string RkMenuLocalDisplay											= "RkMenuLocalDisplay";
		public const string RkMenuFloatingDisplay										= "RkMenuFloatingDisplay";
		public const string RkMenuLiveDisplay											= "RkMenuLiveDisplay";
		public const string RkMenuShowView												= "RkMenuShowView";
		public const string RkMenuHelp													= "RkMenuHelp";
		public const string RkMenuHelpQuickBuild										= "RkMenuHelpQuickBuild";
		public const string RkMenuShowToolTips											= "RkMenuShowToolTips";
		
		/* Cognex.VisionPro.QuickBuild.Controls.CogJobFrm.cs */
		public const string RkCogJobFrmStopped											= "RkCogJobFrmStopped";
		/// <summary>
		/// RkCogIOBusyMessage follows RkCogJobFrmStopped under the first CogJobFrm.cs header. Two
		/// more runs carry that header and hold RkContextRemovePostedItems, RkContextAddPostedItems
		/// and RkCogJobFormTitle.
		/// </summary>
		public const string RkCogIOBusyMessage											= "RkCogIOBusyMessage";

		/// <summary>
		/// RkBtnClear and RkLblTotal have the GUI forms RkbtnClearGUI and RklblTotalGUI below.
		/// RkBtnClear is also distinct from RkBtnClearCogListBox and RkclearButton.
		/// </summary>
		public const string RkCogJobImageQueue											= "RkCogJobImageQueue";
		public const string RkBtnClear													= "RkBtnClear";
		public const string RkLblTotal													= "RkLblTotal";

		/// <summary>
		/// Five RkMJob_ handler keys cover image available, queue overflowed, image removed, queue
		/// flushed and changed. They differ from the RkMCogJob_ keys by the Cog infix.
		/// </summary>
		public const string RkMJob_ImageAvailable										= "RkMJob_ImageAvailable";
		public const string RkMJob_ImageQueueOverflowed									= "RkMJob_ImageQueueOverflowed";
		public const string RkMJob_ImageRemoved											= "RkMJob_ImageRemoved";
		public const string RkMJob_ImageQueueFlushed									= "RkMJob_ImageQueueFlushed";
		public const string RkMJob_Changed												= "RkMJob_Changed";

		public const string RklblTotalGUI												= "RklblTotalGUI";
		public const string RkbtnClearGUI												= "RkbtnClearGUI";

		public const string RkArgumentNullException										= "RkArgumentNullException";
		
		/// <summary>
		/// The job-manager configuration keys follow without a header of their own. RkRadDependent
		/// and RkRadIndependent sit beside RkTabPageDependent and RkTabPageIndependent, and each
		/// pair differs only by the In prefix.
		/// </summary>
		public const string RkCogJobManagerConfiguration								= "RkCogJobManagerConfiguration";
		public const string RkTabPageGeneralToolTip										= "RkTabPageGeneralToolTip";
		public const string RkTabPageIndependent										= "RkTabPageIndependent";
		public const string RkTabPageDependent											= "RkTabPageDependent";
		public const string RkGrpOperatingMode											= "RkGrpOperatingMode";
		public const string RkRadDependent												= "RkRadDependent";
		public const string RkRadIndependent											= "RkRadIndependent";
		/// <summary>
		/// The queue-size label and numeric keys have different stems. RkLblFailureQueueSize pairs
		/// with RkNumFailureQueueCapacity, and RkLblUserResultQueueSize pairs with
		/// RkNumUserResultQueueCapacity.
		/// </summary>
		public const string RkLblFailureQueueSize										= "RkLblFailureQueueSize";
		public const string RkNumFailureQueueCapacity									= "RkNumFailureQueueCapacity";
		public const string RkNumGarbageCollectionInterval								= "RkNumGarbageCollectionInterval";
		public const string RkLblGarbageCollectionInterval								= "RkLblGarbageCollectionInterval";
		public const string RkLblUserResultQueueSize									= "RkLblUserResultQueueSize";
		public const string RkNumUserResultQueueCapacity								= "RkNumUserResultQueueCapacity";
		/// <summary>
		/// The four result check boxes are Accept, Reject, Error and Warn. They reappear as GUI
		/// keys in the order Error, Reject, Warn, Accept, and constants have no positions, so order
		/// does not link the two lists.
		/// </summary>
		public const string RkChkAccept													= "RkChkAccept";
		public const string RkChkReject													= "RkChkReject";
		public const string RkChkError													= "RkChkError";
		public const string RkChkWarn													= "RkChkWarn";
		public const string RkLblFailureLogModeOptions									= "RkLblFailureLogModeOptions";

		/// <summary>
		/// The processing-model keys RkRadioBalanced and RkRadioShared use Radio. Their GUI forms
		/// RkradioBalancedGUI and RkradioSharedGUI lower only the r.
		/// </summary>
		public const string RkRadioBalanced												= "RkRadioBalanced";
		public const string RkRadioShared												= "RkRadioShared";
		/// <summary>
		/// Image-queue overflow has a group key and three choices, None, StopJob and StopQB. They
		/// are declared twice: plain here and with an Rkrad prefix in the GUI run. IO error
		/// handling repeats the same three choices as RkIOError and RkradIOError keys.
		/// </summary>
		public const string RkImageQueueOverflow										= "RkImageQueueOverflow";
		public const string RkImageQueueOverflowNone									= "RkImageQueueOverflowNone";
		public const string RkImageQueueOverflowStopJob									= "RkImageQueueOverflowStopJob";
		public const string RkImageQueueOverflowStopQB									= "RkImageQueueOverflowStopQB";
		public const string RkEnableIO													= "RkEnableIO";
		public const string RkIOErrorHandle												= "RkIOErrorHandle";
		public const string RkIOErrorNone												= "RkIOErrorNone";
		public const string RkIOErrorStopJob											= "RkIOErrorStopJob";
		public const string RkIOErrorStopQB												= "RkIOErrorStopQB";
		/// <summary>
		/// RkClearQueueOnStop and RkchkClearQueueOnStop are the plain and check-box keys. The
		/// check-box key has no GUI suffix, unlike most check-box keys in the GUI run.
		/// </summary>
		public const string RkClearQueueOnStop											= "RkClearQueueOnStop";
		public const string RkDiscreteQueueSize											= "RkDiscreteQueueSize";
		/// <summary>
		/// RkTCPIPAutoConnectTooltip writes Tooltip with a lower-case t, while keys such as
		/// RkCboEncoderPortSetupToolTip write ToolTip. The two endings never compare equal under
		/// ordinal comparison.
		/// </summary>
		public const string RkTCPIPAutoConnect											= "RkTCPIPAutoConnect";
		public const string RkTCPIPAutoConnectTooltip									= "RkTCPIPAutoConnectTooltip";

		/// <summary>
		/// The language keys name five languages beside RkLanguage and RkLanguageChange. StartsWith
		/// RkLanguage matches four keys: RkLanguage, RkLanguageChange, RkLanguageFormatsTab and
		/// RkLanguagesTab.
		/// </summary>
		public const string RkLanguage													= "RkLanguage";
		public const string RkJapanese													= "RkJapanese";
		public const string RkGerman													= "RkGerman";
		public const string RkSChinese													= "RkSChinese";
		public const string RkKorean													= "RkKorean";
		public const string RkEnglish													= "RkEnglish";
		public const string RkLanguageChange											= "RkLanguageChange";

		public const string RkLanguageFormatsTab										= "RkLanguageFormatsTab";
		public const string RkLanguagesTab												= "RkLanguagesTab";
		public const string RkAdvancedTab												= "RkAdvancedTab";
		public const string RkAdministrativeTab											= "RkAdministrativeTab";
		/// <summary>
		/// Six keys share the RkVisionToolMT prefix: tab, group box, thread count, and the three
		/// choices Disabled, HardwareDefined and UserSpecified.
		/// </summary>
		public const string RkVisionToolMTTab											= "RkVisionToolMTTab";
		public const string RkVisionToolMTGroupBox										= "RkVisionToolMTGroupBox";
		public const string RkVisionToolMTThreadCount									= "RkVisionToolMTThreadCount";
		public const string RkVisionToolMTDisabled										= "RkVisionToolMTDisabled";
		public const string RkVisionToolMTHardwareDefined								= "RkVisionToolMTHardwareDefined";
		public const string RkVisionToolMTUserSpecified									= "RkVisionToolMTUserSpecified";
		
		/// <summary>
		/// From here the configuration controls get GUI forms. RkbtnOKJobManagerConfigGUI and
		/// RkbtnCancelJobManagerConfigGUI carry a JobManagerConfig infix that keeps them apart from
		/// RkbtnOKGUI and RkbtnCancelGUI.
		/// </summary>
		public const string RkgrpOperatingModeGUI										= "RkgrpOperatingModeGUI";
		public const string RklblUserResultQueueSizeGUI									= "RklblUserResultQueueSizeGUI";
		/// <summary>
		/// There are three realtime-queue label keys: RklblRealtimeQueueSizeGUI here,
		/// RkLblRealtimeQueueSize in the job-queue run, and RklblRealtimeQueueSizeCogJobQuesGUI,
		/// which ends in CogJobQues rather than the CogJobQueues of its neighbours.
		/// </summary>
		public const string RklblRealtimeQueueSizeGUI									= "RklblRealtimeQueueSizeGUI";
		public const string RkgrpFailureQueueGUI										= "RkgrpFailureQueueGUI";
		public const string RklblFailureQueueSizeGUI									= "RklblFailureQueueSizeGUI";
		public const string RklblFailureLogModeOptionsGUI								= "RklblFailureLogModeOptionsGUI";
		public const string RkchkErrorGUI												= "RkchkErrorGUI";
		public const string RkchkRejectGUI												= "RkchkRejectGUI";
		public const string RkchkWarnGUI												= "RkchkWarnGUI";
		public const string RkchkAcceptGUI												= "RkchkAcceptGUI";
		public const string RkgroupProcessingModelGUI									= "RkgroupProcessingModelGUI";
		public const string RkradioBalancedGUI											= "RkradioBalancedGUI";
		public const string RkradioSharedGUI											= "RkradioSharedGUI";
		public const string RklblGarbageCollectionIntervalGUI							= "RklblGarbageCollectionIntervalGUI";
		public const string RklblGCUnitGUI												= "RklblGCUnitGUI";
		/// <summary>
		/// RkchkImageOverFlowGUI writes OverFlow with a capital F, while the overflow keys above
		/// write Overflow, so the two spellings are different strings.
		/// </summary>
		public const string RkchkImageOverFlowGUI										= "RkchkImageOverFlowGUI";
		public const string RkbtnOKJobManagerConfigGUI									= "RkbtnOKJobManagerConfigGUI";
		public const string RkbtnCancelJobManagerConfigGUI								= "RkbtnCancelJobManagerConfigGUI";
		public const string RkgrpImageQueueOverflow										= "RkgrpImageQueueOverflow";
		public const string RkradImageQueueOverflowNone									= "RkradImageQueueOverflowNone";
		public const string RkradImageQueueOverflowStopJob								= "RkradImageQueueOverflowStopJob";
		public const string RkradImageQueueOverflowStopQB								= "RkradImageQueueOverflowStopQB";
		public const string RkchkEnableIOGUI											= "RkchkEnableIOGUI";
		public const string RkgrpIOErrorHandle											= "RkgrpIOErrorHandle";
		public const string RkradIOErrorNone											= "RkradIOErrorNone";
		public const string RkradIOErrorStopJob											= "RkradIOErrorStopJob";
		public const string RkradIOErrorStopQB											= "RkradIOErrorStopQB";
		public const string RkchkClearQueueOnStop										= "RkchkClearQueueOnStop";
		public const string RkDiscreteQueueSizeLabel									= "RkDiscreteQueueSizeLabel";
		/// <summary>
		/// The configuration dialog's tab keys, RktabPageGeneral, RktabPageIOSettings,
		/// RktabPageTCPIPSettings and RktabPageDiscreteSettings, lack the GUI suffix carried by the
		/// camera tab keys.
		/// </summary>
		public const string RktabPageGeneral											= "RktabPageGeneral";
		public const string RktabPageIOSettings											= "RktabPageIOSettings";
		public const string RkgrpTCPErrorHandle											= "RkgrpTCPErrorHandle";
		public const string RktabPageTCPIPSettings										= "RktabPageTCPIPSettings";
		public const string RktabPageDiscreteSettings									= "RktabPageDiscreteSettings";
		public const string RkJobMConfigIOTitle											= "RkJobMConfigIOTitle";


		/* Cognex.VisionPro.QuickBuild.Controls.CogJobManagerEdit.cs */
		public const string RkBrowsigatorCogJobManagerEdit							= "RkBrowsigatorCogJobManagerEdit";
		/// <summary>
		/// These tree menu keys use lower-case menuItem and end in Text. Later handler keys such as
		/// RkMenuItemRun_Click1 use capital MenuItem, so the two families share no prefix under
		/// ordinal comparison.
		/// </summary>
		public const string RkmenuItemRunText										= "RkmenuItemRunText";
		public const string RkmenuItemContinuousRunText								= "RkmenuItemContinuousRunText";
		public const string RkmenuItemEditText										= "RkmenuItemEditText";
		public const string RkmenuItemEditAcquisitionText							= "RkmenuItemEditAcquisitionText";
		public const string RkmenuItemRenameText									= "RkmenuItemRenameText";
		public const string RkmenuItemDeleteText									= "RkmenuItemDeleteText";
		public const string RkmenuItemSaveText										= "RkmenuItemSaveText";
		public const string RkmenuItemSaveAsText									= "RkmenuItemSaveAsText";
		public const string RkCogJobManagerEditMissingAcqFIFO1						= "RkCogJobManagerEditMissingAcqFIFO1";
		public const string RkCogJobManagerEditMissingAcqFIFO						= "RkCogJobManagerEditMissingAcqFIFO";
		public const string RkToolbarEvents											= "RkToolbarEvents";

		/// <summary>
		/// The three event keys end in Event. RkSubjectChangingEvent and RkSubjectChangedEvent
		/// differ only by Changing versus Changed.
		/// </summary>
		public const string RkSubjectChangingEvent									= "RkSubjectChangingEvent";
		public const string RkSubjectChangedEvent									= "RkSubjectChangedEvent";
		public const string RkTitleChangedEvent										= "RkTitleChangedEvent";

		/// <summary>
		/// RkMUserQueueTitle and RkMStatisticsTitle start with RkM, as do the RkMJob_, RkMCogJob_
		/// and RkMJobManager_ handler keys, so StartsWith RkM spans many unrelated keys.
		/// </summary>
		public const string RkMUserQueueTitle										= "RkMUserQueueTitle";	
		public const string RkMStatisticsTitle										= "RkMStatisticsTitle";
		public const string RkDependentToolsName									= "RkDependentToolsName";
		public const string RkSaveQBApplication										= "RkSaveQBApplication";
		/// <summary>
		/// These toolbar keys use the Btn prefix. RkBtnResetCogJobManagerEdit carries a suffix that
		/// keeps it apart from RkBtnReset in the camera run, while RkBtnHelp, RkBtnToolTips and
		/// RkBtnView have no such suffix.
		/// </summary>
		public const string RkBtnRunButton											= "RkBtnRunButton";
		public const string RkBtnFileOpen											= "RkBtnFileOpen";
		public const string RkBtnFileSave											= "RkBtnFileSave";
		public const string RkBtnFileSaveAs											= "RkBtnFileSaveAs";
		public const string RkBtnImportToolGroup									= "RkBtnImportToolGroup";
		public const string RkBtnJobOpen											= "RkBtnJobOpen";
		public const string RkBtnJobSave											= "RkBtnJobSave";
		public const string RkBtnJobSaveAs											= "RkBtnJobSaveAs";
		public const string RkBtnResetCogJobManagerEdit								= "RkBtnResetCogJobManagerEdit";
		public const string RkBtnFloatingResults									= "RkBtnFloatingResults";
		public const string RkBtnToolTips											= "RkBtnToolTips";
		public const string RkBtnHelp												= "RkBtnHelp";
		public const string RkBtnAddJob												= "RkBtnAddJob";
		public const string RkBtnView												= "RkBtnView";
		public const string RkBtnContinuousRun										= "RkBtnContinuousRun";
		public const string RkBtnConfiguration										= "RkBtnConfiguration";
		public const string RkBtnUserQueue											= "RkBtnUserQueue";

		public const string RkBtnIOExplorer											= "RkBtnIOExplorer";
		public const string RkBtnSampleCode											= "RkBtnSampleCode";
		public const string RkBtnShowMeHow											= "RkBtnShowMeHow";
		/// <summary>
		/// In this run only the Time panel keys carry the JobManagerEdit suffix.
		/// RkStatusBarPanelStatus1 and RkStatusBarPanelStatus2 stay bare, and the unnumbered
		/// RkStatusBarPanelStatus appears further down.
		/// </summary>
		public const string RkStatusBarPanelStatus1									= "RkStatusBarPanelStatus1";
		public const string RkStatusBarPanelTime1JobManagerEdit						= "RkStatusBarPanelTime1JobManagerEdit";
		public const string RkStatusBarPanelTime2JobManagerEdit						= "RkStatusBarPanelTime2JobManagerEdit";
		public const string RkStatusBarPanelStatus2									= "RkStatusBarPanelStatus2";
		public const string RkAddLink												= "RkAddLink";
		public const string RkLoadJobManager										= "RkLoadJobManager";
		/// <summary>
		/// The open-dialog keys come as RkOpenFileDialog11 to 13 with a JobManagerEdit suffix, then
		/// as 11, 12 and 14 without it. 13 exists only in the suffixed form and 14 only in the bare
		/// form, so treat the digits as labels, not a counter.
		/// </summary>
		public const string RkOpenFileDialog11JobManagerEdit						= "RkOpenFileDialog11JobManagerEdit";
		public const string RkOpenFileDialog12JobManagerEdit						= "RkOpenFileDialog12JobManagerEdit";
		public const string RkOpenFileDialog13JobManagerEdit						= "RkOpenFileDialog13JobManagerEdit";
		public const string RkOpenFileDialog11										= "RkOpenFileDialog11";
		public const string RkOpenFileDialog12										= "RkOpenFileDialog12";
		/// <summary>
		/// RkQBOpenFileError and RkFileOpenError are two different open-error keys, and neither is
		/// a prefix of the other.
		/// </summary>
		public const string RkQBOpenFileError										= "RkQBOpenFileError";
		public const string RkOpenFileDialog14										= "RkOpenFileDialog14";
		public const string RkFileOpenError											= "RkFileOpenError";
		public const string RkErrorMessage											= "RkErrorMessage";

		/// <summary>
		/// The save-dialog keys run from RkSaveFileDialog11 to RkSaveFileDialog14, four keys.
		/// RkFileSaveAs3 and RkFileSaveAs4 follow as the only numbered save-as keys of that stem.
		/// </summary>
		public const string RkSaveFileDialog11										= "RkSaveFileDialog11";
		public const string RkSaveFileDialog12										= "RkSaveFileDialog12";
		public const string RkSaveFileDialog13										= "RkSaveFileDialog13";
		public const string RkSaveFileDialog14										= "RkSaveFileDialog14";
		public const string RkFileSaveAs3											= "RkFileSaveAs3";
		public const string RkFileSaveAs4											= "RkFileSaveAs4";

		/// <summary>
		/// The job file keys are numbered per action: RkFileSaveJob1 to 6, RkFileSaveJobAs2 to 5,
		/// and RkFileOpenJob1 alone, so no shared counter covers them. StartsWith RkFileSaveJob
		/// matches both the Job and the JobAs families.
		/// </summary>
		public const string RkLoadJob										= "RkLoadJob";
		public const string RkFileOpenJobopenFileDialog11					= "RkFileOpenJobopenFileDialog11";
		public const string RkFileOpenJobopenFileDialog12					= "RkFileOpenJobopenFileDialog12";
		public const string RkFileOpenJob1									= "RkFileOpenJob1";
		public const string RkFileSaveJob1									= "RkFileSaveJob1";
		public const string RkFileSaveJob2									= "RkFileSaveJob2";
		public const string RkFileSaveJob3									= "RkFileSaveJob3";
		public const string RkFileSaveJob4									= "RkFileSaveJob4";
		public const string RkFileSaveJob5									= "RkFileSaveJob5";
		public const string RkFileSaveJob6									= "RkFileSaveJob6";
		public const string RkFileSaveJobAs2								= "RkFileSaveJobAs2";
		public const string RkFileSaveJobAs3								= "RkFileSaveJobAs3";
		public const string RkFileSaveJobAs4								= "RkFileSaveJobAs4";
		public const string RkFileSaveJobAs5								= "RkFileSaveJobAs5";
		/// <summary>
		/// The tool-group keys run in fours: RkImportToolGroup, RkFileSaveDependentToolGroup and
		/// RkFileSaveAsDependentToolGroup, each 1 to 4, twelve keys in all. StartsWith RkFileSave
		/// also reaches the eight dependent ones.
		/// </summary>
		public const string RkImportToolGroup1								= "RkImportToolGroup1";
		public const string RkImportToolGroup2								= "RkImportToolGroup2";
		public const string RkImportToolGroup3								= "RkImportToolGroup3";
		public const string RkImportToolGroup4								= "RkImportToolGroup4";
		public const string RkFileSaveDependentToolGroup1					= "RkFileSaveDependentToolGroup1";
		public const string RkFileSaveDependentToolGroup2					= "RkFileSaveDependentToolGroup2";
		public const string RkFileSaveDependentToolGroup3					= "RkFileSaveDependentToolGroup3";
		public const string RkFileSaveDependentToolGroup4					= "RkFileSaveDependentToolGroup4";
		public const string RkFileSaveAsDependentToolGroup1					= "RkFileSaveAsDependentToolGroup1";
		public const string RkFileSaveAsDependentToolGroup2					= "RkFileSaveAsDependentToolGroup2";
		public const string RkFileSaveAsDependentToolGroup3					= "RkFileSaveAsDependentToolGroup3";
		public const string RkFileSaveAsDependentToolGroup4					= "RkFileSaveAsDependentToolGroup4";
		/// <summary>
		/// The run keys use 1 and 3: RkRun1JobManagerEdit and RkRun3JobManagerEdit, then
		/// RkContinuousRun1, 3 and 4, and later RkMenuItemRun_Click1 and 3. Treat the digits as
		/// fixed labels.
		/// </summary>
		public const string RkRun1JobManagerEdit							= "RkRun1JobManagerEdit";
		public const string RkRun3JobManagerEdit							= "RkRun3JobManagerEdit";
		public const string RkContinuousRun1								= "RkContinuousRun1";
		public const string RkContinuousRun3								= "RkContinuousRun3";
		public const string RkContinuousRun4 								= "RkContinuousRun4";
		/// <summary>
		/// RkReset1 to RkReset3 are three keys. RkResetLiveDisplay, RkResetMessage and
		/// RkResetdisplayMessage also start with RkReset, so StartsWith RkReset matches six.
		/// </summary>
		public const string RkReset1										= "RkReset1";
		public const string RkReset2										= "RkReset2";
		public const string RkReset3										= "RkReset3";
		public const string RkLoadToolGroup 								= "RkLoadToolGroup";
		
		/// <summary>
		/// Rk_sampleCodeForm_SampleSelection1 to 4 use underscores and a lower-case s, unlike the
		/// RkSampleCodeForm keys in the sample-code run, so the two families share no prefix.
		/// </summary>
		public const string Rk_sampleCodeForm_SampleSelection1				= "Rk_sampleCodeForm_SampleSelection1";
		public const string Rk_sampleCodeForm_SampleSelection2				= "Rk_sampleCodeForm_SampleSelection2";
		public const string Rk_sampleCodeForm_SampleSelection3				= "Rk_sampleCodeForm_SampleSelection3";
		public const string Rk_sampleCodeForm_SampleSelection4				= "Rk_sampleCodeForm_SampleSelection4";
		public const string RkShowConfiguration1							= "RkShowConfiguration1";
		public const string RkShowConfiguration2							= "RkShowConfiguration2";
		public const string RkShowConfiguration3							= "RkShowConfiguration3";
		public const string RkShowConfiguration4							= "RkShowConfiguration4";
		public const string RkShowConfiguration5							= "RkShowConfiguration5";
		/// <summary>
		/// RkStatusBarPanelStatus, RkStatusBarPanelIconJobManagerEdit and
		/// RkStatusBarPanelTimeJobManagerEdit are the unnumbered panel keys of this run. The bare
		/// RkStatusBarPanelIcon and RkStatusBarPanelTime belong to the job edit run.
		/// </summary>
		public const string RkStatusBarPanelStatus							= "RkStatusBarPanelStatus";
		public const string RkStatusBarPanelIconJobManagerEdit				= "RkStatusBarPanelIconJobManagerEdit";
		public const string RkStatusBarPanelTimeJobManagerEdit				= "RkStatusBarPanelTimeJobManagerEdit";

		/// <summary>
		/// RkAddJob and RkAddJob2 are both declared, with no RkAddJob1, so the bare and numbered
		/// names are not interchangeable.
		/// </summary>
		public const string RkAddJob										= "RkAddJob";
		public const string RkAddJob2										= "RkAddJob2";

		public const string RkIsSelectedJobStopped 							= "RkIsSelectedJobStopped";
		public const string RkJobFormFromGUIThread							= "RkJobFormFromGUIThread";
		public const string RkShowJobForm									= "RkShowJobForm";

		public const string RkShowToolGroupEdit								= "RkShowToolGroupEdit";
		public const string RkMIOExplorer									= "RkMIOExplorer";
		/// <summary>
		/// RkTreeView_AfterLabelEdit1 to 3 and RkCanRemoveNode1 to 3 come in threes with no bare
		/// form, six keys in all.
		/// </summary>
		public const string RkTreeView_MouseDown							= "RkTreeView_MouseDown";
		public const string RkTreeView_AfterLabelEdit1						= "RkTreeView_AfterLabelEdit1";
		public const string RkTreeView_AfterLabelEdit2						= "RkTreeView_AfterLabelEdit2";
		public const string RkTreeView_AfterLabelEdit3						= "RkTreeView_AfterLabelEdit3";
		public const string RkCanRemoveNode1								= "RkCanRemoveNode1";
		public const string RkCanRemoveNode2								= "RkCanRemoveNode2";
		public const string RkCanRemoveNode3								= "RkCanRemoveNode3";

		/// <summary>
		/// The JobManagerEdit suffix separates these four tool counters from
		/// RkTotalVisionToolAccepts and its siblings in the job edit run.
		/// RkTotalDependentIterationsJobManagerEdit has no unsuffixed twin.
		/// </summary>
		public const string RkTotalVisionToolAcceptsJobManagerEdit			= "RkTotalVisionToolAcceptsJobManagerEdit";
		public const string RkTotalVisionToolWarningsJobManagerEdit			= "RkTotalVisionToolWarningsJobManagerEdit";
		public const string RkTotalVisionToolRejectsJobManagerEdit			= "RkTotalVisionToolRejectsJobManagerEdit";
		public const string RkTotalVisionToolErrorsJobManagerEdit			= "RkTotalVisionToolErrorsJobManagerEdit";
		public const string RkTotalDependentIterationsJobManagerEdit		= "RkTotalDependentIterationsJobManagerEdit";

		/// <summary>
		/// RkjobNameExists writes job in lower case, while RkJobNameConflict in the queue-edit run
		/// writes Job. The two are distinct keys with no common prefix beyond Rk.
		/// </summary>
		public const string RkjobNameExists									= "RkjobNameExists";
		public const string RkAddUserQueue1									= "RkAddUserQueue1";
		public const string RkAddUserQueue2									= "RkAddUserQueue2";

		public const string RkShowIOExplorer								= "RkShowIOExplorer";
		public const string RkShowIOExplorerError							= "RkShowIOExplorerError";
		/// <summary>
		/// RkSfTotalVisionToolAcceptsJobManagerEdit matches RkTotalVisionToolAcceptsJobManagerEdit
		/// with Sf inserted after Rk, and the other suffixed RkSf counters follow the same rule.
		/// RkSfName and RkSfOperatingMode1 and 2 have no RkTotal twin.
		/// </summary>
		public const string RkSfName										= "RkSfName";
		public const string RkSfTotalDependentIterations					= "RkSfTotalDependentIterations";
		public const string RkSfTotalVisionToolAcceptsJobManagerEdit		= "RkSfTotalVisionToolAcceptsJobManagerEdit";
		public const string RkSfTotalVisionToolErrorsJobManagerEdit			= "RkSfTotalVisionToolErrorsJobManagerEdit";
		public const string RkSfTotalVisionToolRejectsJobManagerEdit		= "RkSfTotalVisionToolRejectsJobManagerEdit";
		public const string RkSfTotalVisionToolWarningsJobManagerEdit		= "RkSfTotalVisionToolWarningsJobManagerEdit";
		public const string RkSfOperatingMode1								= "RkSfOperatingMode1";
		public const string RkSfOperatingMode2								= "RkSfOperatingMode2";
		/// <summary>
		/// RkMJobManager_JobAdded and RkMJobManager_JobRemoved recur with JobManagerFloatingResults
		/// and queue suffixes, so each appears three times. RkMJobManager_Changed appears twice,
		/// and each suffix produces a separate value.
		/// </summary>
		public const string RkMJobManager_Changed							= "RkMJobManager_Changed";
		public const string RkupdateRanResultsJobManagerEdit				= "RkupdateRanResultsJobManagerEdit";	
		public const string RkMJobManager_JobAdded							= "RkMJobManager_JobAdded";
		public const string RkMJobManager_JobRemoved						= "RkMJobManager_JobRemoved";
		/// <summary>
		/// RkCogJobChangedEventHandler and RkCogJob_Changed differ from RkMCogJob_Changed in the
		/// job edit run, one by its handler ending and one by lacking the M, so all three are
		/// separate keys.
		/// </summary>
		public const string RkCogJobChangedEventHandler						= "RkCogJobChangedEventHandler";
		public const string RkCogJob_Changed								= "RkCogJob_Changed";
		public const string RkCogJob_AcquisitionTimeout						= "RkCogJob_AcquisitionTimeout";
		public const string RkMenuItemDelete_Click1							= "RkMenuItemDelete_Click1";
		public const string RkMenuItemDelete_Click2							= "RkMenuItemDelete_Click2";
		public const string RkMenuItemRun_Click1							= "RkMenuItemRun_Click1";
		public const string RkMenuItemRun_Click3							= "RkMenuItemRun_Click3";
		public const string RkMenuItemContinuousRun_Click1					= "RkMenuItemContinuousRun_Click1";
		public const string RkMenuItemContinuousRun_Click3					= "RkMenuItemContinuousRun_Click3";
		public const string RkEditAcquisition								= "RkEditAcquisition";
		public const string RkDisplayMessageJobManagerEdit					= "RkDisplayMessageJobManagerEdit";
		
		public const string RkIOErrorManagerMsg								= "RkIOErrorManagerMsg";
		public const string RkJobManagerEdit_AddNewJobFailure				= "RkJobManagerEdit_AddNewJobFailure";
		public const string RkJobManagerEdit_AddNewJob						= "RkJobManagerEdit_AddNewJob";
		public const string RkJobManagerEdit_RemoveJob						= "RkJobManagerEdit_RemoveJob";

		/// <summary>
		/// RkOnLine and RkOffLine capitalise Line. RkCogIOValidateUsedAsOnLine,
		/// RkCogIOValidateUsedAsOffLine and RkIOConfigDiscreteDeviceOnLine keep that capital.
		/// </summary>
		public const string RkOnLine										= "RkOnLine";
		public const string RkOffLine										= "RkOffLine";

		/// <summary>
		/// RkAcquisitionTimeoutError, RkFileReadOnly and RkWrongFileVersion close the job-manager
		/// edit keys, and the next header starts the floating-results keys.
		/// </summary>
		public const string RkAcquisitionTimeoutError						= "RkAcquisitionTimeoutError";
		public const string RkFileReadOnly									= "RkFileReadOnly";
		public const string RkWrongFileVersion								= "RkWrongFileVersion";

		/* Cognex.VisionPro.QuickBuild.Controls.CogJobManagerFloatingResults.cs */
		public const string RkCogJobManagerFloatingResultsText				= "RkCogJobManagerFloatingResultsText";
		/// <summary>
		/// The navigation keys Begin, Prev, Pause, Next and End appear twice: bare here and with a
		/// JobFloatingResults suffix in the job floating-results run, ten keys in all.
		/// </summary>
		public const string RkBtnBegin										= "RkBtnBegin";
		public const string RkBtnPrev										= "RkBtnPrev";
		public const string RkBtnPause										= "RkBtnPause";
		public const string RkBtnNext										= "RkBtnNext";
		public const string RkBtnEnd										= "RkBtnEnd";
		/// <summary>
		/// StartsWith RkBtnFlush matches four keys: RkBtnFlush, RkBtnFlush2,
		/// RkBtnFlushJobFloatingResults and RkBtnFlushToolTipJobFloatingResults.
		/// </summary>
		public const string RkBtnFlush										= "RkBtnFlush";
		public const string RkBtnFlush2										= "RkBtnFlush2";
		public const string RkTabPageRealtimeQueueText						= "RkTabPageRealtimeQueueText";
		public const string RkAddRealTimeQueue								= "RkAddRealTimeQueue";
		public const string RkMJobManager_ChangedJobManagerFloatingResults	= "RkMJobManager_ChangedJobManagerFloatingResults";
		public const string RkMJobManager_JobAddedJobManagerFloatingResults	= "RkMJobManager_JobAddedJobManagerFloatingResults";
		public const string RkMJobManager_JobRemovedJobManagerFloatingResults = "RkMJobManager_JobRemovedJobManagerFloatingResults";
		public const string RkCogJob_ChangedJobManagerFloatingResults		= "RkCogJob_ChangedJobManagerFloatingResults";
		/// <summary>
		/// The failure, user and realtime keys each come as one RkShow key plus two handler keys.
		/// RkShowFailureResult goes with FailureItemAvailable and FailureQueueFlushed,
		/// RkShowUserResult with UserResultAvailable and UserQueueFlushed, and RkShowRealtimeResult
		/// with the two RkOwnedDependent_ keys.
		/// </summary>
		public const string RkShowFailureResult								= "RkShowFailureResult";
		public const string RkMJobManager_FailureItemAvailable				= "RkMJobManager_FailureItemAvailable";
		public const string RkMJobManager_FailureQueueFlushed				= "RkMJobManager_FailureQueueFlushed";
		public const string RkShowUserResult								= "RkShowUserResult";
		public const string RkMJobManager_UserResultAvailable				= "RkMJobManager_UserResultAvailable";
		public const string RkMJobManager_UserQueueFlushed					= "RkMJobManager_UserQueueFlushed";
		public const string RkShowRealtimeResult							= "RkShowRealtimeResult";
		public const string RkOwnedDependent_RealTimeResultAvailable		= "RkOwnedDependent_RealTimeResultAvailable";
		public const string RkOwnedDependent_RealTimeQueueFlushed			= "RkOwnedDependent_RealTimeQueueFlushed";
		/// <summary>
		/// RktabPageUserQueueGUI and RktabPageFailedQueueGUI sit beside RkTabPageRealtimeQueueText,
		/// which uses capital Tab and a Text suffix, so the three tab keys follow two naming forms.
		/// </summary>
		public const string RktabPageUserQueueGUI							= "RktabPageUserQueueGUI";
		public const string RktabPageFailedQueueGUI							= "RktabPageFailedQueueGUI";
		public const string RklblMessageGUI									= "RklblMessageGUI";
		public const string RklblFQMessageGUI								= "RklblFQMessageGUI";

		/* Cognex.VisionPro.QuickBuild.Controls.CogJobQueueCtrl.cs */
		public const string RkLblJob										= "RkLblJob";
		public const string RkCboJobName									= "RkCboJobName";
		public const string RkLblRealtimeQueueSize							= "RkLblRealtimeQueueSize";
		public const string RkNumResults									= "RkNumResults";
		public const string RkLblDescription								= "RkLblDescription";
		/// <summary>
		/// The handler keys in this run end in JobQueues or CogJobQueues. RkJobRemovedCogJobQueues
		/// drops the RkMJobManager_ part, which makes four job-removed keys in the class counting
		/// RkMJobManager_JobRemovedCogJobQueues.
		/// </summary>
		public const string RkMCogJob_ChangedJobQueues						= "RkMCogJob_ChangedJobQueues";
		public const string RkMJobManager_JobAddedJobQueues					= "RkMJobManager_JobAddedJobQueues";
		public const string RkJobRemovedCogJobQueues						= "RkJobRemovedCogJobQueues";
		public const string RkMJobManager_JobRemovedCogJobQueues			= "RkMJobManager_JobRemovedCogJobQueues";
		public const string RkDisplayMessageCogJobQueues					= "RkDisplayMessageCogJobQueues";
		public const string RklblDescriptionCogJobQueues					= "RklblDescriptionCogJobQueues";
		public const string RkChkShowImageAndGraphicsCogJobQueues			= "RkChkShowImageAndGraphicsCogJobQueues";
		public const string RkChkShowImageAndGraphicsTipCogJobQueues		= "RkChkShowImageAndGraphicsTipCogJobQueues";
		public const string RkMBrowserCogJobQueues							= "RkMBrowserCogJobQueues";
		public const string RkRemoveNameCogJobQueues						= "RkRemoveNameCogJobQueues";
		/// <summary>
		/// The add-user-queue handler keys are numbered 1 to 3 and the add-realtime-queue ones 1 to
		/// 4, all ending in CogJobQueues. They are separate from RkAddUserQueue1, RkAddUserQueue2
		/// and RkAddRealTimeQueue.
		/// </summary>
		public const string RkMBrowser_AddUserQueueEvent1CogJobQueues		= "RkMBrowser_AddUserQueueEvent1CogJobQueues";
		public const string RkMBrowser_AddUserQueueEvent2CogJobQueues		= "RkMBrowser_AddUserQueueEvent2CogJobQueues";
		public const string RkMBrowser_AddUserQueueEvent3CogJobQueues		= "RkMBrowser_AddUserQueueEvent3CogJobQueues";
		public const string RkChkShowImageAndGraphics_CheckedChangedCogJobQueues = "RkChkShowImageAndGraphics_CheckedChangedCogJobQueues";
		public const string RkLblDescription2CogJobQueues					= "RkLblDescription2CogJobQueues";
		public const string RkMBrowserShowEditResultsQueueCogJobQueues		= "RkMBrowserShowEditResultsQueueCogJobQueues";
		public const string RkRemoveName2CogJobQueues						= "RkRemoveName2CogJobQueues";
		public const string RkMBrowser_AddRealTimeQueueEvent1CogJobQueues	= "RkMBrowser_AddRealTimeQueueEvent1CogJobQueues";
		public const string RkMBrowser_AddRealTimeQueueEvent2CogJobQueues	= "RkMBrowser_AddRealTimeQueueEvent2CogJobQueues";
		public const string RkMBrowser_AddRealTimeQueueEvent3CogJobQueues	= "RkMBrowser_AddRealTimeQueueEvent3CogJobQueues";
		public const string RkMBrowser_AddRealTimeQueueEvent4CogJobQueues	= "RkMBrowser_AddRealTimeQueueEvent4CogJobQueues";
		public const string RkRenameLink									= "RkRenameLink";
		public const string RklblRealtimeQueueSizeCogJobQuesGUI				= "RklblRealtimeQueueSizeCogJobQuesGUI";
		public const string RklblJobGUI										= "RklblJobGUI";

		public const string RkchkDependentToolGroupGUI						= "RkchkDependentToolGroupGUI";
		/// <summary>
		/// The six list-box button keys New, MoveUp, MoveDown, Delete, Sort and Clear all end in
		/// CogListBox. That ending keeps them apart from RkBtnClear and from the IO format keys
		/// such as RkCogIOFormatBtnDelete.
		/// </summary>
		public const string RkBtnNewCogListBox								= "RkBtnNewCogListBox";
		public const string RkBtnMoveUpCogListBox							= "RkBtnMoveUpCogListBox";
		public const string RkBtnMoveDownCogListBox							= "RkBtnMoveDownCogListBox";
		public const string RkBtnDeleteCogListBox							= "RkBtnDeleteCogListBox";
		public const string RkBtnSortCogListBox								= "RkBtnSortCogListBox";
		public const string RkBtnClearCogListBox							= "RkBtnClearCogListBox";

		/* Cognex.VisionPro.QuickBuild.Controls.CogLiveDisplay.cs */
		public const string RkUpdateTitleCogLiveDisplay						= "RkUpdateTitleCogLiveDisplay";

		/* Cognex.VisionPro.QuickBuild.Controls.CogPopupMenu.cs */
		public const string RkMCogJob_ChangedCogLiveDisplay					= "RkMCogJob_ChangedCogLiveDisplay";
		/// <summary>
		/// RkMenu_ClickCogPopupMenu and RkMenuBounds both start with RkMenu, so StartsWith RkMenu
		/// also matches them alongside the menu keys of the sample-code run.
		/// </summary>
		public const string RkMenu_ClickCogPopupMenu						= "RkMenu_ClickCogPopupMenu";
		public const string RkMenuBounds									= "RkMenuBounds";

		/* Cognex.VisionPro.QuickBuild.Controls.CogPropertyBrowserCtl.cs */
		public const string RkbtnAddToUserQueueGUI							= "RkbtnAddToUserQueueGUI";
		/// <summary>
		/// Under RkFilterView the property browser has three filter views, All, Expand and Typical.
		/// RkAutoExpand has two states, Enabled and Disabled.
		/// </summary>
		public const string RkbtnAddToRealTimeQueueGUI						= "RkbtnAddToRealTimeQueueGUI";
		public const string RkbtnClosePropertyBrowserGUI					= "RkbtnClosePropertyBrowserGUI";
		public const string RkFilterView									= "RkFilterView";
		public const string RkFilterViewAll									= "RkFilterViewAll";
		public const string RkFilterViewExpand								= "RkFilterViewExpand";
		public const string RkFilterViewTypical								= "RkFilterViewTypical";
		public const string RkAutoExpand									= "RkAutoExpand";
		public const string RkAutoExpandEnabled								= "RkAutoExpandEnabled";
		public const string RkAutoExpandDisabled							= "RkAutoExpandDisabled";

		/* Cognex.VisionPro.QuickBuild.Controls.CogPropertyBrowserJobCtl.cs */
		public const string RkbtnAddToRealTimeQueueJobPropertyBrowserGUI	= "RkbtnAddToRealTimeQueueJobPropertyBrowserGUI";
		/// <summary>
		/// The job browser's buttons insert Job or JobPropertyBrowser into the plain browser's
		/// names, for example RkbtnClosePropertyBrowserGUI becomes RkbtnCloseJobPropertyBrowserGUI.
		/// The two browsers' buttons therefore never share a value.
		/// </summary>
		public const string RkbtnCloseJobPropertyBrowserGUI					= "RkbtnCloseJobPropertyBrowserGUI";

		/* Cognex.VisionPro.QuickBuild.Controls.CogJobFloatingResults.cs */
		public const string RkBtnBeginJobFloatingResults					= "RkBtnBeginJobFloatingResults";
		public const string RkBtnPrevJobFloatingResults						= "RkBtnPrevJobFloatingResults";
		public const string RkBtnPauseJobFloatingResults					= "RkBtnPauseJobFloatingResults";
		public const string RkBtnNextJobFloatingResults						= "RkBtnNextJobFloatingResults";
		public const string RkBtnEndJobFloatingResults						= "RkBtnEndJobFloatingResults";
		public const string RkBtnFlushJobFloatingResults					= "RkBtnFlushJobFloatingResults";
		public const string RkBtnFlushToolTipJobFloatingResults				= "RkBtnFlushToolTipJobFloatingResults";
		/// <summary>
		/// RkMJob_ChangedJobFloatingResults extends RkMJob_Changed from the job frame run, so
		/// StartsWith RkMJob_Changed matches both.
		/// </summary>
		public const string RkMJob_ChangedJobFloatingResults				= "RkMJob_ChangedJobFloatingResults";
		public const string RkUpdateTitleJobFloatingResults					= "RkUpdateTitleJobFloatingResults";
		public const string RkUpdateCountJobFloatingResults					= "RkUpdateCountJobFloatingResults";
		public const string RkShowRealtimeResultJobFloatingResults			= "RkShowRealtimeResultJobFloatingResults";
		/// <summary>
		/// These RkOwnedIndependent_ keys pair with the RkOwnedDependent_ ones in the job-manager
		/// floating-results run. Dependent occurs inside Independent, so a Contains test on
		/// Dependent matches both families.
		/// </summary>
		public const string RkOwnedIndependent_RealTimeResultAvailableJobFloatingResults = "RkOwnedIndependent_RealTimeResultAvailableJobFloatingResults";
		public const string RkOwnedIndependent_RealTimeQueueFlushedJobFloatingResults	= "RkOwnedIndependent_RealTimeQueueFlushedJobFloatingResults";
		public const string RkFloatingResultMsg							= "RkFloatingResultMsg";


		/* Cognex.VisionPro.QuickBuild.Controls.CogQueueEditCtl.cs */
		public const string Rk_inputString 												= "Rk_inputString";
		/// <summary>
		/// Nineteen keys start with Rk_: the twelve String keys from Rk_inputString to
		/// Rk_activeLowString, Rk_titleString, Rk_LowerInputString, Rk_LowerOutputString and the
		/// four Rk_sampleCodeForm_SampleSelection keys.
		/// </summary>
		public const string Rk_outputString 											= "Rk_outputString";
		public const string Rk_bidirectionString 										= "Rk_bidirectionString";
		public const string Rk_highToLowString 											= "Rk_highToLowString";
		/// <summary>
		/// Rk_highToLowString and Rk_lowToHighString differ from RkChkTriggerLowToHigh and
		/// RkchkTriggerLowToHighGUI in the underscore and in casing, so they remain independent
		/// strings.
		/// </summary>
		public const string Rk_lowToHighString 											= "Rk_lowToHighString";
		public const string Rk_applicationString 										= "Rk_applicationString";
		public const string Rk_dataReadyString 											= "Rk_dataReadyString";
		public const string Rk_acqCompleteString 										= "Rk_acqCompleteString";
		public const string Rk_movePartString 											= "Rk_movePartString";
		public const string Rk_unUsedString 											= "Rk_unUsedString";
		public const string Rk_activeHighString 										= "Rk_activeHighString";
		public const string Rk_activeLowString 											= "Rk_activeLowString";

		/// <summary>
		/// The RkcogListView1_MouseDown keys come in four variants: Select, IOExplorer, Field and
		/// Owner. RkRTQcogListView1_MouseDownOwner, in a later run, is kept apart from the Owner
		/// variant by the RTQ prefix.
		/// </summary>
		public const string RkJobNameConflict											= "RkJobNameConflict";
		public const string RkcogListView1_MouseDownSelect								= "RkcogListView1_MouseDownSelect";
		public const string RkcogListView1_MouseDownIOExplorer							= "RkcogListView1_MouseDownIOExplorer";
		public const string RkcogListView1_MouseDownField								= "RkcogListView1_MouseDownField";
		public const string Rk_titleString 												= "Rk_titleString";
		public const string RkUpdateOwnerComboBoxNone									= "RkUpdateOwnerComboBoxNone";
		public const string RkcogListView1_MouseDownOwner								= "RkcogListView1_MouseDownOwner";
		/// <summary>
		/// RkRemoveRealTimeQueueLink and RkAddRealTimeQueueLink differ from RkAddRealTimeQueue by
		/// the Link ending. RkRenameLink and RkAddLink are two more link keys elsewhere.
		/// </summary>
		public const string RkRemoveRealTimeQueueLink									= "RkRemoveRealTimeQueueLink";
		public const string RkAddRealTimeQueueLink										= "RkAddRealTimeQueueLink";		
		public const string RkHelpMsg													= "RkHelpMsg";

		/// <summary>
		/// The eight RkIOConfigDiscreteDevice keys are PulseWidth, InputLine, OutputLine, OnLine,
		/// EStop, ClearToSend, RunContinuously and RunOnce. The validation run repeats several of
		/// these stems as RkCogIOValidateUsedAs keys, such as RunOnce and EStop.
		/// </summary>
		public const string RkIOConfigDiscreteDevicePulseWidth							= "RkIOConfigDiscreteDevicePulseWidth";
		public const string RkIOConfigDiscreteDeviceInputLine							= "RkIOConfigDiscreteDeviceInputLine";
		public const string RkIOConfigDiscreteDeviceOutputLine							= "RkIOConfigDiscreteDeviceOutputLine";
		public const string RkIOConfigDiscreteDeviceOnLine								= "RkIOConfigDiscreteDeviceOnLine";
		public const string RkIOConfigDiscreteDeviceEStop								= "RkIOConfigDiscreteDeviceEStop";
		public const string RkIOConfigDiscreteDeviceClearToSend							= "RkIOConfigDiscreteDeviceClearToSend";
		public const string RkIOConfigDiscreteDeviceRunContinuously						= "RkIOConfigDiscreteDeviceRunContinuously";
		public const string RkIOConfigDiscreteDeviceRunOnce								= "RkIOConfigDiscreteDeviceRunOnce";
		
		/// <summary>
		/// Rk_LowerInputString and Rk_LowerOutputString are distinct from Rk_inputString and
		/// Rk_outputString; they differ both by the Lower infix and by the case of input and
		/// output.
		/// </summary>
		public const string Rk_LowerInputString											= "Rk_LowerInputString";
		public const string Rk_LowerOutputString										= "Rk_LowerOutputString";

		/* Cognex.VisionPro.QuickBuild.Controls.CogQueueEditConfigurationCtl.cs */
		public const string RkGALSARENChanges												= "RkGALSARENChanges";
		/// <summary>
		/// Seven column-header keys share RkAddColumnHeaders: Line, Usage, PulseWidth, Polarity,
		/// Description, Owner and Field. They are strings, not indices, so their order here sets no
		/// column order.
		/// </summary>
		public const string RkAddColumnHeadersLine										= "RkAddColumnHeadersLine";
		public const string RkAddColumnHeadersUsage										= "RkAddColumnHeadersUsage";
		public const string RkAddColumnHeadersPulseWidth								= "RkAddColumnHeadersPulseWidth";
		public const string RkAddColumnHeadersPolarity									= "RkAddColumnHeadersPolarity";
		public const string RkAddColumnHeadersDescription								= "RkAddColumnHeadersDescription";
		public const string RkAddColumnHeadersOwner										= "RkAddColumnHeadersOwner";
		public const string RkAddColumnHeadersField										= "RkAddColumnHeadersField";
		/// <summary>
		/// Six output-command keys share RkOutputCommandListBox: AcqComplete, MovePart, DataReady,
		/// Heartbeat, LevelJobRunning and PulsedJobRunning. The validation run has matching
		/// RkCogIOValidateUsedAs keys, such as RkCogIOValidateUsedAsDataReady.
		/// </summary>
		public const string RkOutputCommandListBoxAcqComplete							= "RkOutputCommandListBoxAcqComplete";
		public const string RkOutputCommandListBoxMovePart								= "RkOutputCommandListBoxMovePart";
		public const string RkOutputCommandListBoxDataReady								= "RkOutputCommandListBoxDataReady";
		public const string RkOutputCommandListBoxHeartbeat								= "RkOutputCommandListBoxHeartbeat";
		public const string RkOutputCommandListBoxLevelJobRunning						= "RkOutputCommandListBoxLevelJobRunning";
		public const string RkOutputCommandListBoxPulsedJobRunning						= "RkOutputCommandListBoxPulsedJobRunning";

		public const string RkCompareCommandStringMessge								= "RkCompareCommandStringMessge";
		public const string Rkline														= "Rkline";
		/// <summary>
		/// RkInputCommandUsedByApplication and RkInputCommandUsedByOtherJobs share the prefix
		/// RkInputCommandUsedBy, so StartsWith on it matches both.
		/// </summary>
		public const string RkInputCommandUsedByApplication								= "RkInputCommandUsedByApplication";
		public const string RkInputCommandUsedByOtherJobs								= "RkInputCommandUsedByOtherJobs";
		public const string RkOutputLevelAppRunning										= "RkOutputLevelAppRunning";

		/// <summary>
		/// RkradioButtonJobPulseSignalGUI, RkradioButtonJobLevelSignalGUI and RkradioButtonToolsGUI
		/// spell radioButton in full, unlike the Rkrad keys elsewhere, so a search on Rkrad still
		/// finds them but a search on Rkrad followed by a capital does not.
		/// </summary>
		public const string RkgroupBoxSelectionGUI										= "RkgroupBoxSelectionGUI";
		public const string RkradioButtonJobPulseSignalGUI								= "RkradioButtonJobPulseSignalGUI";
		public const string RkradioButtonJobLevelSignalGUI								= "RkradioButtonJobLevelSignalGUI";
		public const string RkradioButtonToolsGUI										= "RkradioButtonToolsGUI";
		/// <summary>
		/// RkchkWarningGUI spells Warning in full, while RkchkWarnGUI in the configuration run
		/// spells Warn, so they are two different keys.
		/// </summary>
		public const string RkchkWarningGUI												= "RkchkWarningGUI";
		public const string RkCogIODiscreteOutputLinkTextGUI							= "RkCogIODiscreteOutputLinkTextGUI";

		/* Cognex.VisionPro.QuickBuild.Controls.CogSelectedPropertyCtl.cs */
		public const string RkSelectedProperty											= "RkSelectedProperty";

		/* Cognex.VisionPro.QuickBuild.Controls.CogTree.cs */
		public const string RkCogTreeNodePropertyValue									= "RkCogTreeNodePropertyValue";
		/// <summary>
		/// StartsWith RkCogTreeNode matches eight keys, including RkCogTreeNode itself. Among them,
		/// RkCogTreeNodeMethodInfo1 and RkCogTreeNodeMethodInfo2 are numbered.
		/// </summary>
		public const string RkCogTreeNodeIndexParams									= "RkCogTreeNodeIndexParams";
		public const string RkCogTreeNodeMethodInfo1									= "RkCogTreeNodeMethodInfo1";
		public const string RkCogTreeNodeDefaultText									= "RkCogTreeNodeDefaultText";
		public const string RkBrowse													= "RkBrowse";

		/// <summary>
		/// The tree's filter keys use Expanded, while the property browser's use Expand, so
		/// RkFilterExpanded and RkFilterViewExpand cannot be matched through a shared stem.
		/// </summary>
		public const string RkFilterAll													= "RkFilterAll";
		public const string RkFilterExpanded											= "RkFilterExpanded";
		public const string RkFilterTypical												= "RkFilterTypical";

		public const string RkCogPropertyPath											= "RkCogPropertyPath";
		public const string RkIsResultSubNode											= "RkIsResultSubNode";
		public const string RkCogTreeNode												= "RkCogTreeNode";
		public const string RkCogTreeNodepropInfo										= "RkCogTreeNodepropInfo";
		public const string RkCogTreeNodepropDesc										= "RkCogTreeNodepropDesc";
		public const string RkCogTreeNodeMethodInfo2									= "RkCogTreeNodeMethodInfo2";

		/* Cognex.VisionPro.QuickBuild.Controls.CogIOExplorerCtl.cs */
		public const string RkBrowsigatorCogIOExplorer									= "RkBrowsigatorCogIOExplorer";
		/// <summary>
		/// There are four category keys, DiscreteIO, Serial, TCPIP and VirtualIO. They share the
		/// RkCogIOExplorer prefix with the button and title keys that follow, so StartsWith
		/// RkCogIOExplorer does not select categories alone.
		/// </summary>
		public const string RkCogIOExplorerDiscreteIO									= "RkCogIOExplorerDiscreteIO";
		public const string RkCogIOExplorerSerial										= "RkCogIOExplorerSerial";
		public const string RkCogIOExplorerTCPIP										= "RkCogIOExplorerTCPIP";
		public const string RkCogIOExplorerVirtualIO									= "RkCogIOExplorerVirtualIO";

		public const string RkCogIOTreeView1_Click										= "RkCogIOTreeView1_Click";
		public const string RktoolBar1_ButtonClick										= "RktoolBar1_ButtonClick";
		public const string RkCogIOExplorerValidateButton								= "RkCogIOExplorerValidateButton";
		public const string RkCogIOExplorerUpdatePolarityButton							= "RkCogIOExplorerUpdatePolarityButton";
		public const string RkCogIOExplorerViewRuntimeIOError							= "RkCogIOExplorerViewRuntimeIOError";
		public const string RKCogIOExplorerVisualIndicator								= "RKCogIOExplorerVisualIndicator";
		public const string RkCogIOExplorerName											= "RkCogIOExplorerName";
		public const string RkCogIOExplorerTitleGUI										= "RkCogIOExplorerTitleGUI";

		/* Cognex.VisionPro.QuickBuild.Controls.CogIOExplorerUI */
		public const string RkCogIOExplorermsgWarningGUI								= "RkCogIOExplorermsgWarningGUI";
		public const string RkCogIOExplorerMenuItemAdd									= "RkCogIOExplorerMenuItemAdd";
		public const string RkCogIOExplorerMenuItemDelete								= "RkCogIOExplorerMenuItemDelete";

		/* Cognex.VisionPro.QuickBuild.Controls.CogIOListView.cs */
		public const string RkGetSubItemBounds											= "RkGetSubItemBounds";
		/// <summary>
		/// All four keys start with RkGetSubItemBounds, and RkGetSubItemBoundsSubItem is also a
		/// prefix of RkGetSubItemBoundsSubItemOutOfRange, so only exact comparison separates them.
		/// </summary>
		public const string RkGetSubItemBoundsSubItemOutOfRange							= "RkGetSubItemBoundsSubItemOutOfRange";
		public const string RkCogIOListViewItemLine										= "RkCogIOListViewItemLine";
		public const string RkGetSubItemBoundsItem										= "RkGetSubItemBoundsItem";
		public const string RkGetSubItemBoundsSubItem									= "RkGetSubItemBoundsSubItem";
		public const string RkCogIOSubControlDataColumn									= "RkCogIOSubControlDataColumn";

		/// <summary>
		/// Nineteen keys share RkCogIOShowDiscreteBoards. The first seven end in GUI and the other
		/// twelve don't; that is fixed per key and cannot be derived from the control.
		/// </summary>
		public const string RkCogIOShowDiscreteBoardsDeviceNameGUI						= "RkCogIOShowDiscreteBoardsDeviceNameGUI";
		public const string RkCogIOShowDiscreteBoardsBoardIndexGUI						= "RkCogIOShowDiscreteBoardsBoardIndexGUI";
		public const string RkCogIOShowDiscreteBoardsBoardIOConfigGUI					= "RkCogIOShowDiscreteBoardsBoardIOConfigGUI";
		public const string RkCogIOShowDiscreteBoardsBoardDeviceStatusGUI				= "RkCogIOShowDiscreteBoardsBoardDeviceStatusGUI";
		public const string RkCogIOShowDiscreteBoardsReadyGUI							= "RkCogIOShowDiscreteBoardsReadyGUI";
		public const string RkCogIOShowDiscreteBoardsMissingGUI							= "RkCogIOShowDiscreteBoardsMissingGUI";
		public const string RkCogIOShowDiscreteBoardsNAGUI								= "RkCogIOShowDiscreteBoardsNAGUI";
		public const string RkCogIOShowDiscreteBoardsExpected							= "RkCogIOShowDiscreteBoardsExpected";
		public const string RkCogIOShowDiscreteBoardsIOConfigMissing					= "RkCogIOShowDiscreteBoardsIOConfigMissing";
		public const string RkCogIOShowDiscreteBoardsNone								= "RkCogIOShowDiscreteBoardsNone";
		public const string RkCogIOShowDiscreteBoardsTrue								= "RkCogIOShowDiscreteBoardsTrue";
		public const string RkCogIOShowDiscreteBoardsFalse								= "RkCogIOShowDiscreteBoardsFalse";
		public const string RkCogIOShowDiscreteBoardsAdd								= "RkCogIOShowDiscreteBoardsAdd";
		public const string RkCogIOShowDiscreteBoardsIOConfigChange						= "RkCogIOShowDiscreteBoardsIOConfigChange";
		public const string RkCogIOShowDiscreteBoardsRemoveDevice						= "RkCogIOShowDiscreteBoardsRemoveDevice";
		public const string RkCogIOShowDiscreteBoardsEnabled							= "RkCogIOShowDiscreteBoardsEnabled";
		public const string RkCogIOShowDiscreteBoardsPollRate							= "RkCogIOShowDiscreteBoardsPollRate";
		public const string RkCogIOShowDiscreteBoardsMenuItemAdd						= "RkCogIOShowDiscreteBoardsMenuItemAdd";
		public const string RkCogIOShowDiscreteBoardsMenuItemRemove						= "RkCogIOShowDiscreteBoardsMenuItemRemove";



		/// <summary>
		/// StartsWith RkCogIOShowTCPIP matches twenty-six keys: the twenty-three in this run and
		/// the three below. RkCogIOShowTCPIPFailedToAdd is a shared prefix of the Server and Client
		/// failure keys.
		/// </summary>
		public const string RkCogIOShowTCPIPRemoveDevice								= "RkCogIOShowTCPIPRemoveDevice";
		public const string RkCogIOShowTCPIPUsed										= "RkCogIOShowTCPIPUsed";
		public const string RkCogIOShowTCPIPDisconnect									= "RkCogIOShowTCPIPDisconnect";
		public const string RkCogIOShowTCPIPMode										= "RkCogIOShowTCPIPMode";
		public const string RkCogIOShowTCPIPHostName									= "RkCogIOShowTCPIPHostName";
		public const string RkCogIOShowTCPIPIPAddress									= "RkCogIOShowTCPIPIPAddress";
		public const string RkCogIOShowTCPIPPortNumber									= "RkCogIOShowTCPIPPortNumber";
		public const string RkCogIOShowTCPIPCreateDevice								= "RkCogIOShowTCPIPCreateDevice";
		public const string RkCogIOShowTCPIPNotConnected								= "RkCogIOShowTCPIPNotConnected";
		public const string RkCogIOShowTCPIPOpen										= "RkCogIOShowTCPIPOpen";
		public const string RkCogIOShowTCPIPClosed										= "RkCogIOShowTCPIPClosed";
		public const string RkCogIOShowTCPIPConnected									= "RkCogIOShowTCPIPConnected";
		public const string RkCogIOShowTCPIPRetry										= "RkCogIOShowTCPIPRetry";
		public const string RkCogIOShowTCPIPClientCount									= "RkCogIOShowTCPIPClientCount";
		public const string RkCogIOShowTCPIPServer										= "RkCogIOShowTCPIPServer";
		public const string RkCogIOShowTCPIPClient										= "RkCogIOShowTCPIPClient";
		public const string RkCogIOShowTCPIPUnknown										= "RkCogIOShowTCPIPUnknown";
		public const string RkCogIOShowTCPIPMissingEthernet								= "RkCogIOShowTCPIPMissingEthernet";
		public const string RkCogIOShowTCPIPFailedToAddServer							= "RkCogIOShowTCPIPFailedToAddServer";
		public const string RkCogIOShowTCPIPFailedToAddClient							= "RkCogIOShowTCPIPFailedToAddClient";
		public const string RkCogIOShowTCPIPFailedToRemove								= "RkCogIOShowTCPIPFailedToRemove";
		public const string RkCogIOShowTCPIPInvalidAddress								= "RkCogIOShowTCPIPInvalidAddress";
		public const string RkCogIOShowTCPIPNetworkQueryError							= "RkCogIOShowTCPIPNetworkQueryError";

		public const string RkCogIOShowTCPIPAdd											= "RkCogIOShowTCPIPAdd";
		public const string RkCogIOShowTCPIPLoading										= "RkCogIOShowTCPIPLoading";
		public const string RkCogIOShowTCPIPDelete										= "RkCogIOShowTCPIPDelete";


		/// <summary>
		/// Six serial-setting keys sit without a header: BaudRate, DataBits, StopBits, Parity,
		/// FlowControl and Encoding. RkEncoding is a different key from RkCogIOFormatEncoder.
		/// </summary>
		public const string RkBaudRate													= "RkBaudRate";
		public const string RkDataBits													= "RkDataBits";
		public const string RkStopBits													= "RkStopBits";
		public const string RkParity													= "RkParity";
		public const string RkFlowControl												= "RkFlowControl";
		public const string RkEncoding													= "RkEncoding";

		/* Cognex.VisionPro.QuickBuild.Controls.CogIOFormatCtl.cs */
		public const string RkCogIOFormatPadSpace										= "RkCogIOFormatPadSpace";
		/// <summary>
		/// StartsWith RkCogIOFormatPad matches six keys: PadSpace, PadZero, PadLeft, PadRight,
		/// PadSpaceLabel and PadLabel. RkCogIOFormatPadSpace is itself a prefix of
		/// RkCogIOFormatPadSpaceLabel.
		/// </summary>
		public const string RkCogIOFormatPadZero										= "RkCogIOFormatPadZero";
		public const string RkCogIOFormatFixedLength									= "RkCogIOFormatFixedLength";
		public const string RkCogIOFormatPadLeft										= "RkCogIOFormatPadLeft";
		public const string RkCogIOFormatPadRight										= "RkCogIOFormatPadRight";
		public const string RkCogIOFormatPadSpaceLabel									= "RkCogIOFormatPadSpaceLabel";
		public const string RkCogIOFormatPadLabel										= "RkCogIOFormatPadLabel";
		public const string RkCogIOFormatDecimalPlaces									= "RkCogIOFormatDecimalPlaces";
		public const string RkCogIOFormatUseMapping										= "RkCogIOFormatUseMapping";
		public const string RkCogIOFormatUseInteger										= "RkCogIOFormatUseInteger";
		public const string RkCogIOFormatUseCharacter									= "RkCogIOFormatUseCharacter";
		/// <summary>
		/// RkCogIOFormatOwnerLabel, RkCogIOFormatOwner and RkCogIOFormatOwnerToolTip all start with
		/// RkCogIOFormatOwner, so only exact comparison picks one of the three.
		/// </summary>
		public const string RkCogIOFormatOwnerLabel										= "RkCogIOFormatOwnerLabel";
		public const string RkCogIOFormatAppendLabel									= "RkCogIOFormatAppendLabel";
		public const string RkCogIOFormatReplaceLabel									= "RkCogIOFormatReplaceLabel";
		public const string RkCogIOFormatCloseLabel										= "RkCogIOFormatCloseLabel";
		/// <summary>
		/// Order, Prefix, Field, Format and Suffix form five keys. RkCogIOFormatFormat is the run's
		/// prefix RkCogIOFormat followed by Format.
		/// </summary>
		public const string RkCogIOFormatOrder											= "RkCogIOFormatOrder";
		public const string RkCogIOFormatPrefix											= "RkCogIOFormatPrefix";
		public const string RkCogIOFormatField											= "RkCogIOFormatField";
		public const string RkCogIOFormatFormat											= "RkCogIOFormatFormat";
		public const string RkCogIOFormatSuffix											= "RkCogIOFormatSuffix";

		/// <summary>
		/// There are five encoding keys, ASCII, RAW8BIT, UTF16, UTF16BE and UTF8.
		/// RkCogIOFormatUTF16 is a prefix of RkCogIOFormatUTF16BE, so only exact comparison
		/// separates them.
		/// </summary>
		public const string RkCogIOFormatASCII											= "RkCogIOFormatASCII";
		public const string RkCogIOFormatRAW8BIT										= "RkCogIOFormatRAW8BIT";
		public const string RkCogIOFormatUTF16											= "RkCogIOFormatUTF16";
		public const string RkCogIOFormatUTF16BE										= "RkCogIOFormatUTF16BE";
		public const string RkCogIOFormatUTF8											= "RkCogIOFormatUTF8";
		public const string RkCogIOFormatEncoder										= "RkCogIOFormatEncoder";
		/// <summary>
		/// Terminator, Delimiter and Timeout each have a ToolTip twin further down, formed by
		/// appending ToolTip, as do Encoder and Owner. RkCogIOFormatAckMs has none.
		/// </summary>
		public const string RkCogIOFormatTerminator										= "RkCogIOFormatTerminator";
		public const string RkCogIOFormatDelimiter										= "RkCogIOFormatDelimiter";
		public const string RkCogIOFormatTimeout										= "RkCogIOFormatTimeout";
		public const string RkCogIOFormatAckMs											= "RkCogIOFormatAckMs";

		/// <summary>
		/// RkCogIOFormatHostName, RkCogIOFormatIPAddress and RkCogIOFormatPortNumber parallel
		/// RkCogIOShowTCPIPHostName, RkCogIOShowTCPIPIPAddress and RkCogIOShowTCPIPPortNumber, and
		/// only the prefixes keep the two sets apart.
		/// </summary>
		public const string RkCogIOFormatDeviceType										= "RkCogIOFormatDeviceType";
		public const string RkCogIOFormatHostName										= "RkCogIOFormatHostName";
		public const string RkCogIOFormatIPAddress										= "RkCogIOFormatIPAddress";
		public const string RkCogIOFormatPortNumber										= "RkCogIOFormatPortNumber";
		public const string RkCogIOFormatFomatting										= "RkCogIOFormatFomatting";
		public const string RkCogIOFormatOutputString									= "RkCogIOFormatOutputString";
		public const string RkCogIOFormatOwner											= "RkCogIOFormatOwner";

		public const string RkCogIOFormatFailedInspectionOnly							= "RkCogIOFormatFailedInspectionOnly";


		/// <summary>
		/// There are nine separator keys: None, Comma, Space, Tab, Semicolon, Underscore,
		/// CarriageReturn, NewLine and CarriageReturnNewLine. RkCogIOFormatCarriageReturn is a
		/// prefix of RkCogIOFormatCarriageReturnNewLine, so prefix matching cannot tell them apart.
		/// </summary>
		public const string RkCogIOFormatNone											= "RkCogIOFormatNone";
		public const string RkCogIOFormatComma											= "RkCogIOFormatComma";
		public const string RkCogIOFormatSpace											= "RkCogIOFormatSpace";
		public const string RkCogIOFormatTab											= "RkCogIOFormatTab";
		public const string RkCogIOFormatSemicolon										= "RkCogIOFormatSemicolon";
		public const string RkCogIOFormatUnderscore										= "RkCogIOFormatUnderscore";
		public const string RkCogIOFormatCarriageReturn									= "RkCogIOFormatCarriageReturn";
		public const string RkCogIOFormatNewLine										= "RkCogIOFormatNewLine";
		public const string RkCogIOFormatCarriageReturnNewLine							= "RkCogIOFormatCarriageReturnNewLine";

		public const string RkCogIOConfigTCPIPHelpMsg									= "RkCogIOConfigTCPIPHelpMsg";
		public const string RkCogIOFormatSelectToolsProperty							= "RkCogIOFormatSelectToolsProperty";
		public const string RkCogIOFormatEncoderToolTip									= "RkCogIOFormatEncoderToolTip";
		public const string RkCogIOFormatDelimiterToolTip								= "RkCogIOFormatDelimiterToolTip";
		public const string RkCogIOFormatTerminatorToolTip								= "RkCogIOFormatTerminatorToolTip";
		public const string RkCogIOFormatTimeoutToolTip									= "RkCogIOFormatTimeoutToolTip";
		public const string RkCogIOFormatOwnerToolTip									= "RkCogIOFormatOwnerToolTip";


		/// <summary>
		/// The five ToolStrip keys (Add, Insert, Remove, MoveUp, MoveDown) and the five Btn keys
		/// (Add, Delete, MoveUp, MoveDown, Reset) overlap on Add, MoveUp and MoveDown. They stay
		/// distinct through the ToolStrip ending versus the Btn infix.
		/// </summary>
		public const string RkCogIOFormatAddToolStrip									= "RkCogIOFormatAddToolStrip";
		public const string RkCogIOFormatInsertToolStrip								= "RkCogIOFormatInsertToolStrip";
		public const string RkCogIOFormatRemoveToolStrip								= "RkCogIOFormatRemoveToolStrip";
		public const string RkCogIOFormatMoveUpToolStrip								= "RkCogIOFormatMoveUpToolStrip";
		public const string RkCogIOFormatMoveDownToolStrip								= "RkCogIOFormatMoveDownToolStrip";

		public const string RkCogIOFormatBtnAdd											= "RkCogIOFormatBtnAdd";
		public const string RkCogIOFormatBtnDelete										= "RkCogIOFormatBtnDelete";
		public const string RkCogIOFormatBtnMoveUp										= "RkCogIOFormatBtnMoveUp";
		public const string RkCogIOFormatBtnMoveDown									= "RkCogIOFormatBtnMoveDown";
		public const string RkCogIOFormatBtnReset										= "RkCogIOFormatBtnReset";

		/* Cognex.VisionPro.QuickBuild.Controls.CogJobQueueCtrl.cs */
		public const string RkRTQcogListView1_MouseDownOwner							= "RkRTQcogListView1_MouseDownOwner";

		/* Cognex.VisionPro.QuickBuild.Controls.CogQueueEditConfigurationCtl.cs */
		public const string RkUpdateRow													= "RkUpdateRow";

		/* Cognex.VisionPro.QuickBuild.Controls.CogIOExplorerUI.cs */
		public const string RkCogIOTreeNodeEmpty										= "RkCogIOTreeNodeEmpty";
		/// <summary>
		/// RkCogIOTreeBoardIndex and RkCogIOShowDiscreteBoardsBoardIndexGUI both contain
		/// BoardIndex, but they share no prefix beyond RkCogIO.
		/// </summary>
		public const string RkCogIOTreeBoardIndex										= "RkCogIOTreeBoardIndex";

		/* Cognex.VisionPro.QuickBuild.Controls.CogIOToolbrowserCtl.cs */
		public const string RkbtnAddToIOQueueGUI										= "RkbtnAddToIOQueueGUI";
		/// <summary>
		/// The IO tool browser repeats the All, Expand and Typical filter views with an
		/// RkIOToolBrowser prefix, so they never equal RkFilterViewAll and its siblings.
		/// </summary>
		public const string RkIOToolBrowserFilterView									= "RkIOToolBrowserFilterView";
		public const string RkIOToolBrowserFilterViewAll								= "RkIOToolBrowserFilterViewAll";
		public const string RkIOToolBrowserFilterViewExpand								= "RkIOToolBrowserFilterViewExpand";
		public const string RkIOToolBrowserFilterViewTypical							= "RkIOToolBrowserFilterViewTypical";

		/* Cognex.VisionPro.QuickBuild.Controls.CogTreeViewDiscreteIO.cs */
		public const string RkIOTitle													= "RkIOTitle";
		public const string RkCogIOTreeNodeDeviceName									= "RkCogIOTreeNodeDeviceName";

		/* Cognex.VisionPro.QuickBuild.Controls.CogIOExplorerValidate.cs */
		public const string RkCogIOValidateTitle										= "RkCogIOValidateTitle";
		/// <summary>
		/// StartsWith RkCogIOValidateMissing matches four keys: RkCogIOValidateMissing,
		/// MissingLine, MissingBoard and MissingIOConfig.
		/// </summary>
		public const string RkCogIOValidateLineErrorMsg									= "RkCogIOValidateLineErrorMsg";
		public const string RkCogIOValidateLineNotEnabled								= "RkCogIOValidateLineNotEnabled";
		public const string RkCogIOValidateMissing										= "RkCogIOValidateMissing";
		public const string RkCogIOValidateMissingLine									= "RkCogIOValidateMissingLine";

		/// <summary>
		/// Fifteen UsedAs keys run from Heartbeat to AlsoUsedAsOutput.
		/// RkCogIOValidateUsedAsAlsoUsed is a prefix of RkCogIOValidateUsedAsAlsoUsedAsOutput, and
		/// OnLine and OffLine keep the capital L.
		/// </summary>
		public const string RkCogIOValidateUsedAsHeartbeat								= "RkCogIOValidateUsedAsHeartbeat";
		public const string RkCogIOValidateUsedAsAppRunningLevel						= "RkCogIOValidateUsedAsAppRunningLevel";
		public const string RkCogIOValidateUsedAsDataReady								= "RkCogIOValidateUsedAsDataReady";
		public const string RkCogIOValidateUsedAsAcqComplete							= "RkCogIOValidateUsedAsAcqComplete";
		public const string RkCogIOValidateUsedAsMovePart								= "RkCogIOValidateUsedAsMovePart";
		public const string RkCogIOValidateUsedAsJobRunningPulsedSignal					= "RkCogIOValidateUsedAsJobRunningPulsedSignal";
		public const string RkCogIOValidateUsedAsJobRunningLevelSignal					= "RkCogIOValidateUsedAsJobRunningLevelSignal";
		public const string RkCogIOValidateUsedAsCTS									= "RkCogIOValidateUsedAsCTS";
		public const string RkCogIOValidateUsedAsRunOnce								= "RkCogIOValidateUsedAsRunOnce";
		public const string RkCogIOValidateUsedAsRunContinuously						= "RkCogIOValidateUsedAsRunContinuously";
		public const string RkCogIOValidateUsedAsOnLine									= "RkCogIOValidateUsedAsOnLine";
		public const string RkCogIOValidateUsedAsOffLine								= "RkCogIOValidateUsedAsOffLine";
		public const string RkCogIOValidateUsedAsEStop									= "RkCogIOValidateUsedAsEStop";
		public const string RkCogIOValidateUsedAsAlsoUsed								= "RkCogIOValidateUsedAsAlsoUsed";
		public const string RkCogIOValidateUsedAsAlsoUsedAsOutput						= "RkCogIOValidateUsedAsAlsoUsedAsOutput";

		public const string RkCogIOValidateNotOuputDirection							= "RkCogIOValidateNotOuputDirection";
		public const string RkCogIOValidateNotInputDirection							= "RkCogIOValidateNotInputDirection";
		public const string RkCogIOValidateDeleteConfirmation							= "RkCogIOValidateDeleteConfirmation";
		public const string RkCogIOValidateMissingBoard									= "RkCogIOValidateMissingBoard";

		public const string RkCogIOValidateUnmatchingIOConfig							= "RkCogIOValidateUnmatchingIOConfig";
		public const string RkCogIOValidateMissingIOConfig								= "RkCogIOValidateMissingIOConfig";

		/* Cognex.VisionPro.QuickBuild.Controls.CogIOErrorViewer.cs */
		public const string RkDelete													= "RkDelete";
		/// <summary>
		/// RkDelete, RkAttemptFix, RkCpToClipBrd and RkClose carry no form infix, unlike the
		/// RkIOErrorViewer keys after them. RkClose is not a prefix of RkClosingPleaseWait, which
		/// continues with ing.
		/// </summary>
		public const string RkAttemptFix												= "RkAttemptFix";
		public const string RkCpToClipBrd												= "RkCpToClipBrd";
		public const string RkClose														= "RkClose";
		public const string RkIOErrorViewer												= "RkIOErrorViewer";
		/// <summary>
		/// Seven keys start with RkIOErrorViewer. RkIOErrorViewerSave is a prefix of
		/// RkIOErrorViewerSaveTipText, so prefix matching on Save picks up both.
		/// </summary>
		public const string RkIOErrorViewerTime											= "RkIOErrorViewerTime";
		public const string RkIOErrorViewerFileSave										= "RkIOErrorViewerFileSave";
		public const string RkIOErrorViewerSave											= "RkIOErrorViewerSave";
		public const string RkIOErrorViewerSaveTipText									= "RkIOErrorViewerSaveTipText";
		public const string RkIOErrorViewerCopyToClipboardTipText						= "RkIOErrorViewerCopyToClipboardTipText";
		public const string RkIOErrorViewerDeleteTipText								= "RkIOErrorViewerDeleteTipText";

		/* Cognex.VisionPro.QuickBuild.Controls.CogIOInputJobsCtl.cs */
		public const string RkIOInputJobsApplyToAll										= "RkIOInputJobsApplyToAll";
		/// <summary>
		/// RkIOInputJobs is a prefix of all seven keys in this run, including itself. The OK and
		/// Cancel keys here differ from RkBtnOK and RkBtnCancel.
		/// </summary>
		public const string RkIOInputJobsIndividualJobs									= "RkIOInputJobsIndividualJobs";
		public const string RkIOInputJobsCancel											= "RkIOInputJobsCancel";
		public const string RkIOInputJobsOK												= "RkIOInputJobsOK";
		public const string RkIOInputJobsSelectAll										= "RkIOInputJobsSelectAll";
		public const string RkIOInputJobsDeSelectAll									= "RkIOInputJobsDeSelectAll";
		public const string RkIOInputJobs												= "RkIOInputJobs";

		/* Cognex.VisionPro.QuickBuild.Controls.CogSampleCodeForm.cs */
		public const string RkSampleCodeFormBadFile										= "RkSampleCodeFormBadFile";
		/// <summary>
		/// The RkSampleCodeForm keys number five: a bad-file message, two descriptions, an
		/// unknown-sample message and the title.
		/// </summary>
		public const string RkSampleCodeFormCategoryDescription							= "RkSampleCodeFormCategoryDescription";
		public const string RkSampleCodeFormDefaultDescription							= "RkSampleCodeFormDefaultDescription";
		public const string RkSampleCodeFormUnknownSample								= "RkSampleCodeFormUnknownSample";
		public const string RkSampleCodeFormTitle										= "RkSampleCodeFormTitle";

		/* Cognex.VisionPro.QuickBuild.Controls.CogGenericBrowserCtl.cs */
		public const string RkGenericBrowserCtlDescAndCat								= "RkGenericBrowserCtlDescAndCat";

		/* Cognex.VisionPro.QuickBuild.Controls.CogImageQueueCtrl.cs */
		public const string RkImageQueueOverflowOccurred								= "RkImageQueueOverflowOccurred";
	
		/* Cognex.VisionPro.QuickBuild.Controls.CogInfoViewerControl.cs */
		public const string RkclearButton												= "RkclearButton";
		/// <summary>
		/// The info viewer keys write the control name in camelCase after Rk, as in RkclearButton
		/// and RkokButton, and so differ from RkBtnClear and RkBtnOK in both word order and casing.
		/// </summary>
		public const string RkbusResetInfoLabel											= "RkbusResetInfoLabel";
		public const string RkbusResetInfoTextBox										= "RkbusResetInfoTextBox";
		public const string RkshowLogDetailsButton										= "RkshowLogDetailsButton";
		public const string RkokButton													= "RkokButton";
		public const string RkhelpButton												= "RkhelpButton";

		/* Cognex.VisionPro.QuickBuild.Controls.CogJobFrm.cs */
		public const string RkContextRemovePostedItems									= "RkContextRemovePostedItems";
		/// <summary>
		/// RkContextRemovePostedItems, RkContextAddPostedItems and RkBrowsigatorPostedItems share
		/// the PostedItems ending but no prefix beyond Rk.
		/// </summary>
		public const string RkContextAddPostedItems										= "RkContextAddPostedItems";

		/* Cognex.VisionPro.QuickBuild.Controls.CogSampleCodeForm.cs */
		public const string RkNavigator													= "RkNavigator";
		/// <summary>
		/// RkView is a prefix of RkViewShowMeHow, RkViewTutorial, RkViewHowToUseQB and
		/// RkViewTakeTour, so StartsWith RkView matches five keys here. RkShowMeHow and
		/// RkBtnShowMeHow are separate.
		/// </summary>
		public const string RkQBSampleApplication										= "RkQBSampleApplication";
		public const string RkShowJobs													= "RkShowJobs";
		public const string RkView														= "RkView";
		public const string RkHide														= "RkHide";
		public const string RklinkShowDesktopSample										= "RklinkShowDesktopSample";
		public const string RkViewShowMeHow												= "RkViewShowMeHow";
		public const string RkViewTutorial												= "RkViewTutorial";
		public const string RkViewHowToUseQB											= "RkViewHowToUseQB";
		public const string RkViewTakeTour												= "RkViewTakeTour";
		public const string RkApplication												= "RkApplication";
		/// <summary>
		/// RkNewQBApp is a prefix of RkNewQBAppMenu. RkRecentQBApps and RkQBSampleApplication place
		/// QB elsewhere, so no single stem gathers them.
		/// </summary>
		public const string RkNewQBApp													= "RkNewQBApp";
		public const string RkNewQBAppMenu												= "RkNewQBAppMenu";
		public const string RkRecentQBApps												= "RkRecentQBApps";
		/// <summary>
		/// RkFileNotExist starts with RkFile, as do RkFileOpenError, RkFileReadOnly and the
		/// RkFileSave and RkFileOpenJob families, so a prefix test on RkFile matches far more than
		/// these messages.
		/// </summary>
		public const string RkFileNotExist												= "RkFileNotExist";
		
		/* Cognex.VisionPro.QuickBuild.Controls.CogSfInputImageTool.cs */
		public const string RkInputImageToolNodeToolType								= "RkInputImageToolNodeToolType";
		public const string RkConfigBaseInvalidFilename									= "RkConfigBaseInvalidFilename";

		/* Cognex.VisionPro.QuickBuild.Controls.FireWireDeviceInfo.cs */
		public const string RkBusGenCountHeader											= "RkBusGenCountHeader";
		/// <summary>
		/// Eleven header keys end in Header. RKBusResetInitHeader starts with capital RK, so
		/// RkBusResetHeader shares no prefix with it under ordinal comparison, while
		/// RkBusResetInitNodeNumHeader keeps Rk.
		/// </summary>
		public const string RkSerialNumberHeader										= "RkSerialNumberHeader";
		public const string RkBusNumberHeader											= "RkBusNumberHeader";
		public const string RkNodeNumberHeader											= "RkNodeNumberHeader";
		public const string RkUnpluggedHeader											= "RkUnpluggedHeader";
		public const string RkBusResetHeader											= "RkBusResetHeader";
		public const string RKBusResetInitHeader										= "RKBusResetInitHeader";
		public const string RkBusResetInitNodeNumHeader									= "RkBusResetInitNodeNumHeader";
		public const string RkNodeCountHeader											= "RkNodeCountHeader";
		public const string RkNodeNumChangedHeader										= "RkNodeNumChangedHeader";
		public const string RkHostNodeNumChangedHeader									= "RkHostNodeNumChangedHeader";

		/* Cognex.VisionPro.QuickBuild.Controls.CogJobFrm.cs */
		public const string RkCogJobFormTitle											= "RkCogJobFormTitle";
		
		/* Cognex.VisionPro.QuickBuild.Controls.CogAcqFifoCtrl.cs */
		public const string RkAcqFifoCtrlUnexpectedError								= "RkAcqFifoCtrlUnexpectedError";

		/* Cognex.VisionPro.QuickBuild.Controls.CogJobManagerEdit.cs, CogJobEditForm.cs */
		public const string RkClosingPleaseWait											= "RkClosingPleaseWait";

		/* Cognex.VisionPro.QuickBuild.Controls.CogImageFile.cs */
		public const string RkImageFileMsg												= "RkImageFileMsg";

		/* Cognex.VisionPro.QuickBuild.Controls.CogBrowsigatorPostedItems.cs */
		public const string RkBrowsigatorPostedItems									= "RkBrowsigatorPostedItems";

		/* Cognex.VisionPro.QuickBuild.Controls.CogQueuSettingForm.cs */
		public const string RkSfJobRunsRemaining										= "RkSfJobRunsRemaining";
	}
}
