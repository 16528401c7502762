#pragma warning disable 1591

namespace Cognex.VisionPro.Implementation.Resources
{
	/// <summary>
	/// Members are reached through the type name, for example CogControlsResourceKeys.RkDeg,
	/// because C# rejects access to a const through an instance. The class is not static, so it can
	/// be instantiated, but such an object carries no data: const fields belong to the type and are
	/// not stored per object.
	/// </summary>
	public class CogControlsResourceKeys
	{
		/// <summary>
		/// The value is the ten-character text "RkHelpFile", identical to the identifier. A rename
		/// through refactoring changes only the identifier, so the literal must be edited by hand
		/// if the two should stay in step.
		/// </summary>
		public const string RkHelpFile = "RkHelpFile";
		/// <summary>
		/// These keys are named only by digits. Each value is the same six characters as its name,
		/// and nothing here links one number to the next, so Rk1036 and Rk1037 are unrelated
		/// strings even though their numbers are adjacent.
		/// </summary>
		public const string Rk1036                    = "Rk1036";
		public const string Rk1037                    = "Rk1037";
		public const string Rk1038                    = "Rk1038";
		public const string Rk1040                    = "Rk1040";
		public const string Rk1042                    = "Rk1042";
		public const string Rk1047                    = "Rk1047";
		/// <summary>
		/// The letter after Rk is a lowercase m. C# identifiers and ordinal string comparison are
		/// both case-sensitive, so "RkmTip..." and "RkMTip..." would be different fields and
		/// different strings.
		/// </summary>
		public const string RkmTipTextCogElectricProvider = "RkmTipTextCogElectricProvider";

		/// <summary>
		/// Seventeen keys here share the suffix CogFloatingPropertyBrowser. The first three and the
		/// last capitalise the letter after Rk, while the thirteen in between start with a
		/// lowercase letter (Rkcog..., Rkdisplayed..., Rkproperty..., Rkfilter..., Rkauto...).
		/// References must copy that casing exactly or they will not compile.
		/// </summary>
		public const string RkCloseCmdCogFloatingPropertyBrowser = "RkCloseCmdCogFloatingPropertyBrowser";
		public const string RkAddOutputCogFloatingPropertyBrowser = "RkAddOutputCogFloatingPropertyBrowser";
		public const string RkAddInputCogFloatingPropertyBrowser = "RkAddInputCogFloatingPropertyBrowser";
		/// <summary>
		/// This key has a lowercase "cog" right after Rk, so it is a different identifier from the
		/// final key in the group, RkCogFloatingPropertyBrowser, and the two values differ at index
		/// 2 ('c' versus 'C').
		/// </summary>
		public const string RkcogPropertyTreeCaptionCogFloatingPropertyBrowser = "RkcogPropertyTreeCaptionCogFloatingPropertyBrowser";
		public const string RkdisplayedNameCaptionCogFloatingPropertyBrowser = "RkdisplayedNameCaptionCogFloatingPropertyBrowser";
		/// <summary>
		/// The Invalid key and the InvalidCaption key are separate constants. Both begin
		/// "RkpropertyInvalid", and the second continues with "Caption", so any code that matches
		/// only on a prefix would match both strings.
		/// </summary>
		public const string RkpropertyInvalidCogFloatingPropertyBrowser = "RkpropertyInvalidCogFloatingPropertyBrowser";
		public const string RkpropertyInvalidCaptionCogFloatingPropertyBrowser = "RkpropertyInvalidCaptionCogFloatingPropertyBrowser";
		/// <summary>
		/// The filter view has a caption key, three choice keys (All, Expand, Typical) and a
		/// tooltip key. These are plain constants with no enclosing enum or array, so adding a
		/// fourth choice needs a new const line here and new code wherever the existing three are
		/// used.
		/// </summary>
		public const string RkfilterViewCaptionCogFloatingPropertyBrowser = "RkfilterViewCaptionCogFloatingPropertyBrowser";
		public const string RkfilterViewAllCogFloatingPropertyBrowser = "RkfilterViewAllCogFloatingPropertyBrowser";
		public const string RkfilterViewExpandCogFloatingPropertyBrowser = "RkfilterViewExpandCogFloatingPropertyBrowser";
		public const string RkfilterViewTypicalCogFloatingPropertyBrowser = "RkfilterViewTypicalCogFloatingPropertyBrowser";
		public const string RkfilterViewToolTipCogFloatingPropertyBrowser = "RkfilterViewToolTipCogFloatingPropertyBrowser";
		/// <summary>
		/// The auto-expand option mirrors the filter view layout: a base key, two choice keys
		/// (Common, None) and a tooltip key. The base key has no "Caption" suffix, unlike the
		/// filter view's first key.
		/// </summary>
		public const string RkautoExpandCogFloatingPropertyBrowser = "RkautoExpandCogFloatingPropertyBrowser";
		public const string RkautoExpandCommonCogFloatingPropertyBrowser = "RkautoExpandCommonCogFloatingPropertyBrowser";
		public const string RkautoExpandNoneCogFloatingPropertyBrowser = "RkautoExpandNoneCogFloatingPropertyBrowser";
		public const string RkautoExpandToolTipCogFloatingPropertyBrowser = "RkautoExpandToolTipCogFloatingPropertyBrowser";
		public const string RkCogFloatingPropertyBrowser = "RkCogFloatingPropertyBrowser";

		/// <summary>
		/// These three error keys are distinct strings. The Get and Set keys differ only at index
		/// 12 of the value ("RkAutoCreateGetError" against "RkAutoCreateSetError", 'G' versus 'S'),
		/// so a one-letter slip still compiles against a real field and quietly selects the other
		/// entry.
		/// </summary>
		public const string RkAutoCreateGetError = "RkAutoCreateGetError";
		public const string RkAutoCreateSetError = "RkAutoCreateSetError";
		public const string RkSubjectPropertyMissingError = "RkSubjectPropertyMissingError";

		/// <summary>
		/// RkDeg and RkRad are two single keys; the combined tooltip key RkTipDegRad puts "Tip"
		/// before the unit names. That is a different order from RkRectangleAffineTipDegRad further
		/// down, which is a separate constant with its own value.
		/// </summary>
		public const string RkDeg = "RkDeg";
		public const string RkRad = "RkRad";
		public const string RkTipDegRad = "RkTipDegRad";

		/// <summary>
		/// Two space-name keys. Neither one is related by name to the Use...Space keys further
		/// down, which are separate strings.
		/// </summary>
		public const string RkPixelSpace = "RkPixelSpace";
		public const string RkSelectedSpace = "RkSelectedSpace";

		/// <summary>
		/// RkTipUnitToggle starts with "RkTip", while many tooltip keys later in the class end in
		/// "Tip". Both placements appear, so search the class for both forms before assuming a
		/// tooltip key is missing.
		/// </summary>
		public const string RkTipUnitToggle = "RkTipUnitToggle";
		public const string RkUnsupportedAlternateSpace = "RkUnsupportedAlternateSpace";

		/// <summary>
		/// The panel keys differ only in the text between "RkiPanel" and "CogToolEditControlBase":
		/// nothing, 0, 01, 1, 2, 3 and 31. As strings, "01" and "1" differ in length and content,
		/// so RkiPanel01... and RkiPanel1... are two unrelated keys even though 01 and 1 are the
		/// same number.
		/// </summary>
		public const string RkiPanelCogToolEditControlBase = "RkiPanelCogToolEditControlBase";
		public const string RkiPanel0CogToolEditControlBase = "RkiPanel0CogToolEditControlBase";
		public const string RkiPanel01CogToolEditControlBase = "RkiPanel01CogToolEditControlBase";
		public const string RkiPanel1CogToolEditControlBase = "RkiPanel1CogToolEditControlBase";
		public const string RkiPanel2CogToolEditControlBase = "RkiPanel2CogToolEditControlBase";
		public const string RkiPanel3CogToolEditControlBase = "RkiPanel3CogToolEditControlBase";
		public const string RkiPanel31CogToolEditControlBase = "RkiPanel31CogToolEditControlBase";

		/// <summary>
		/// RktDisplay uses a lowercase t after Rk, with no suffix, unlike the tbb keys below, which
		/// all carry CogToolEditControlBase.
		/// </summary>
		public const string RktDisplay                        = "RktDisplay";
		/// <summary>
		/// Eleven tbb keys follow, each ending in CogToolEditControlBase and differing only in the
		/// middle word (Run, Electric, LocalDisplay, FloatingDisplay, Open, Save, SaveAs, Reset,
		/// FloatingResults, ToolTips, Help). RktbbSaveAs... begins with the full text of RktbbSave,
		/// so a prefix match on the Save key would also hit SaveAs.
		/// </summary>
		public const string RktbbRunCogToolEditControlBase                          = "RktbbRunCogToolEditControlBase";
		public const string RktbbElectricCogToolEditControlBase                     = "RktbbElectricCogToolEditControlBase";
		public const string RktbbLocalDisplayCogToolEditControlBase                 = "RktbbLocalDisplayCogToolEditControlBase";
		public const string RktbbFloatingDisplayCogToolEditControlBase              = "RktbbFloatingDisplayCogToolEditControlBase";
		public const string RktbbOpenCogToolEditControlBase                         = "RktbbOpenCogToolEditControlBase";
		public const string RktbbSaveCogToolEditControlBase                         = "RktbbSaveCogToolEditControlBase";
		public const string RktbbSaveAsCogToolEditControlBase                       = "RktbbSaveAsCogToolEditControlBase";
		public const string RktbbResetCogToolEditControlBase                        = "RktbbResetCogToolEditControlBase";
		public const string RktbbFloatingResultsCogToolEditControlBase              = "RktbbFloatingResultsCogToolEditControlBase";
		public const string RktbbToolTipsCogToolEditControlBase                     = "RktbbToolTipsCogToolEditControlBase";
		public const string RktbbHelpCogToolEditControlBase                         = "RktbbHelpCogToolEditControlBase";
		/// <summary>
		/// This tab key keeps the CogToolEditControlBase suffix, so it differs from
		/// RktabPageSettingsGUI and from tabPageSettingsText, which appear later. The three names
		/// and values must not be interchanged.
		/// </summary>
		public const string RktabPageSettingsCogToolEditControlBase                 = "RktabPageSettingsCogToolEditControlBase";
		/// <summary>
		/// RkSaveWholeTool and RkSaveMinimumTool form a pair. The milliseconds key after them ends
		/// in ToolEditControlBase, without "Cog", unlike the tbb keys above.
		/// </summary>
		public const string RkSaveWholeTool                   = "RkSaveWholeTool";
		public const string RkSaveMinimumTool                 = "RkSaveMinimumTool";
		public const string RkMillisecondsToolEditControlBase = "RkMillisecondsToolEditControlBase";

		public const string RkNoToolAttached                  = "RkNoToolAttached";

		public const string RkShowHlpGiveUp                   = "RkShowHlpGiveUp";

		public const string RkShowHlpUnableDsp                = "RkShowHlpUnableDsp";

		/// <summary>
		/// Six error keys, each a separate constant. Their values are only the key names, with no
		/// message text and no format placeholders.
		/// </summary>
		public const string RkInvalidFile                     = "RkInvalidFile";
		public const string RkNotContain                      = "RkNotContain";
		public const string RkWrongToolType                   = "RkWrongToolType";
		public const string RkSaveError                       = "RkSaveError";
		public const string RkResetOnlyImpl                   = "RkResetOnlyImpl";
		public const string RkFailedCreateSubject             = "RkFailedCreateSubject";

		public const string RkFloatResultNotImpl              = "RkFloatResultNotImpl";

		/// <summary>
		/// Two title keys and two wait keys. Opening and Closing differ only in their first word,
		/// so a value typed as "RkClosingPleaseWait" selects the closing entry.
		/// </summary>
		public const string RkDisplayTitle                    = "RkDisplayTitle";
		public const string RkResultsTitle                    = "RkResultsTitle";
		public const string RkOpeningPleaseWait               = "RkOpeningPleaseWait";
		public const string RkClosingPleaseWait               = "RkClosingPleaseWait";
		/// <summary>
		/// Two file-filter keys. The value "RkBinaryVPPFileFormatFilter" is not a prefix of or
		/// contained in "RkVPPFileFilter", so they cannot be confused by substring matching. Each
		/// is only a name, not a filter pattern.
		/// </summary>
		public const string RkBinaryVPPFileFormatFilter       = "RkBinaryVPPFileFormatFilter";
		public const string RkVPPFileFilter					  = "RkVPPFileFilter";

		/// <summary>
		/// Four node-related keys, distinct in full text, each used by name only.
		/// </summary>
		public const string RkCannotAddNode                   = "RkCannotAddNode";
		public const string RkNodeNotFound                    = "RkNodeNotFound";
		public const string RkUnknownNodeAnchor               = "RkUnknownNodeAnchor";
		public const string RkNotHaveAncestor                 = "RkNotHaveAncestor";

		/// <summary>
		/// Keys with the SEbtn prefix are separate from the plain SE keys below them. RkSEbtnUndo
		/// and RkSEUndo are two different strings, as are RkSEbtnCompile and RkSECompile, so the
		/// button key and the other key for the same action must be chosen on purpose.
		/// </summary>
		public const string RkSEbtnUndo                       = "RkSEbtnUndo";
		public const string RkSEbtnCompile                    = "RkSEbtnCompile";
		public const string RkSEbtnAddRef                     = "RkSEbtnAddRef";
		public const string RkSEbtnRefresh                    = "RkSEbtnRefresh";
		public const string RkSEbtnClear                      = "RkSEbtnClear";
		public const string RkSETitle                         = "RkSETitle";
		public const string RkSECompile                       = "RkSECompile";
		public const string RkSEAddRmRef                      = "RkSEAddRmRef";
		public const string RkSEAdvance                       = "RkSEAdvance";
		public const string RkSEClearScript                   = "RkSEClearScript";
		public const string RkSECheckInterface                = "RkSECheckInterface";
		public const string RkSEUndo                          = "RkSEUndo";
		/// <summary>
		/// RkSEError and RkSELine are independent single keys. Neither carries a numbered suffix or
		/// placeholder.
		/// </summary>
		public const string RkSEError                         = "RkSEError";
		public const string RkSELine                          = "RkSELine";

		/// <summary>
		/// The AL-prefixed keys are separate from the unprefixed ones below. RkALchkShowEnv and
		/// RkchkShowEnv both exist and are different strings, so referring to one when the other is
		/// meant still compiles.
		/// </summary>
		public const string RkALbtnAdd                        = "RkALbtnAdd";
		public const string RkALbtnAddPick                    = "RkALbtnAddPick";
		public const string RkALbtnRemove                     = "RkALbtnRemove";
		public const string RkALchkShowEnv                    = "RkALchkShowEnv";
		/// <summary>
		/// RkbtnOK and RkbtnCancel use a lowercase "btn". RkCancel near the end of the class is a
		/// third, unrelated string, not an alias.
		/// </summary>
		public const string RkbtnOK                           = "RkbtnOK";
		public const string RkbtnCancel                       = "RkbtnCancel";
		public const string RkchkShowEnv                      = "RkchkShowEnv";
		/// <summary>
		/// The two column keys use a lowercase "col" after Rk.
		/// </summary>
		public const string RkcolAsmName                      = "RkcolAsmName";
		public const string RkcolPath                         = "RkcolPath";
		public const string RkAddRemAssemblies                = "RkAddRemAssemblies";

		/// <summary>
		/// Region-edit keys. RkToolRegionEditPathErr puts "Tool" before "RegionEdit", so it does
		/// not share the RkRegionEdit prefix with the others.
		/// </summary>
		public const string RkRegionEditLabel                 = "RkRegionEditLabel";
		public const string RkRegionEditNone                  = "RkRegionEditNone";
		public const string RkRegionEditTip                   = "RkRegionEditTip";
		public const string RkRegionEditAllowedShapesErr      = "RkRegionEditAllowedShapesErr";
		public const string RkRegionEditSubjectErr            = "RkRegionEditSubjectErr";
		public const string RkToolRegionEditPathErr           = "RkToolRegionEditPathErr";
		/// <summary>
		/// The simple color keys come in groups: two combo labels, two space choices (RGB, HSI),
		/// six component labels, tips, and plane tips numbered 0 to 2. Each is a standalone
		/// constant; no array or enum here ties a plane number to a label.
		/// </summary>
		public const string RkSimpleColorNameLabel            = "RkSimpleColorNameLabel";
		public const string RkSimpleColorSpaceLabel           = "RkSimpleColorSpaceLabel";
		public const string RkSimpleColorSpaceRGB             = "RkSimpleColorSpaceRGB";
		public const string RkSimpleColorSpaceHSI             = "RkSimpleColorSpaceHSI";
		public const string RkSimpleColorRedLabel             = "RkSimpleColorRedLabel";
		public const string RkSimpleColorGreenLabel           = "RkSimpleColorGreenLabel";
		public const string RkSimpleColorBlueLabel            = "RkSimpleColorBlueLabel";
		public const string RkSimpleColorHueLabel             = "RkSimpleColorHueLabel";
		public const string RkSimpleColorSaturationLabel      = "RkSimpleColorSaturationLabel";
		public const string RkSimpleColorIntensityLabel       = "RkSimpleColorIntensityLabel";
		public const string RkSimpleColorNameTip              = "RkSimpleColorNameTip";
		public const string RkSimpleColorSpaceTip             = "RkSimpleColorSpaceTip";
		/// <summary>
		/// Three plane tip keys are numbered from 0, so an index that counts from 1 would reach
		/// Plane1 for the first plane. No Plane3 key exists, and a reference to it fails to
		/// compile.
		/// </summary>
		public const string RkSimpleColorPlane0Tip            = "RkSimpleColorPlane0Tip";
		public const string RkSimpleColorPlane1Tip            = "RkSimpleColorPlane1Tip";
		public const string RkSimpleColorPlane2Tip            = "RkSimpleColorPlane2Tip";
		public const string RkSimpleColorPanelTip             = "RkSimpleColorPanelTip";
		/// <summary>
		/// Two FromRegion keys share the prefix RkSimpleColorFromRegion. CouldNotUpdate and Error
		/// are separate strings.
		/// </summary>
		public const string RkSimpleColorFromRegionCouldNotUpdate = "RkSimpleColorFromRegionCouldNotUpdate";
		public const string RkSimpleColorFromRegionError      = "RkSimpleColorFromRegionError";
		/// <summary>
		/// RkObservedColor and its tip do not carry the RkSimpleColor prefix even though they sit
		/// beside that group.
		/// </summary>
		public const string RkObservedColor                   = "RkObservedColor";
		public const string RkObservedColorTip                = "RkObservedColorTip";

		/// <summary>
		/// Assembly name edit keys. The three message box keys are told apart only by their
		/// trailing digit 1, 2 or 3.
		/// </summary>
		public const string RkAssemblyBrowserTitle            = "RkAssemblyBrowserTitle";
		public const string RkAssemblyNameEditBrowse          = "RkAssemblyNameEditBrowse";
		public const string RkAssemblyNameEditTitle           = "RkAssemblyNameEditTitle";
		public const string RkAssemblyNameEditFilter          = "RkAssemblyNameEditFilter";
		public const string RkAssemblyNameEditOpenDlg         = "RkAssemblyNameEditOpenDlg";
		public const string RkAssemblyNameEditMsgBox1         = "RkAssemblyNameEditMsgBox1";
		public const string RkAssemblyNameEditMsgBox2         = "RkAssemblyNameEditMsgBox2";
		public const string RkAssemblyNameEditMsgBox3         = "RkAssemblyNameEditMsgBox3";

		public const string RkNotAccessFromView               = "RkNotAccessFromView";
		public const string RkPropertyPathSelectorViewTip     = "RkPropertyPathSelectorViewTip";
		/// <summary>
		/// The value is the literal text "RkContactUsWebLink", the key name itself, not an address.
		/// </summary>
		public const string RkContactUsWebLink                = "RkContactUsWebLink";

		/// <summary>
		/// Three SSN label keys: Normal, NotInTree, Duplicate. They are used as stated by name and
		/// nothing here expands the abbreviation.
		/// </summary>
		public const string RkSSNLabelNormal                  = "RkSSNLabelNormal";
		public const string RkSSNLabelNotInTree       		  = "RkSSNLabelNotInTree";
		public const string RkSSNLabelDuplicate               = "RkSSNLabelDuplicate";

		/// <summary>
		/// Four SSN "Use...Space" keys: InputImage, Pixel, Root and Screen. They are separate from
		/// RkPixelSpace near the top of the class, which is a different string.
		/// </summary>
		public const string RkSSNUseInputImageSpace           = "RkSSNUseInputImageSpace";
		public const string RkSSNUsePixelSpace                = "RkSSNUsePixelSpace";
		public const string RkSSNUseRootSpace                 = "RkSSNUseRootSpace";
		public const string RkSSNUseScreenSpace               = "RkSSNUseScreenSpace";

		/// <summary>
		/// Two SSN tip keys.
		/// </summary>
		public const string RkSSNTipNoSubject                 = "RkSSNTipNoSubject";
		public const string RkSSNTipCurrentSSN                = "RkSSNTipCurrentSSN";

		public const string RkInteractiveDOFDisableTip        = "RkInteractiveDOFDisableTip";

		/// <summary>
		/// Four circle value keys, and each has a Tip twin formed by inserting "Tip" after
		/// "RkCircle". RkCircleFitInImage becomes RkCircleTipFitInImage.
		/// </summary>
		public const string RkCircleCenterX                   = "RkCircleCenterX";
		public const string RkCircleCenterY                   = "RkCircleCenterY";
		public const string RkCircleRadius                    = "RkCircleRadius";
		public const string RkCircleFitInImage                = "RkCircleFitInImage";
		public const string RkCircleTipCenterX                = "RkCircleTipCenterX";
		public const string RkCircleTipCenterY                = "RkCircleTipCenterY";
		public const string RkCircleTipRadius                 = "RkCircleTipRadius";
		public const string RkCircleTipFitInImage             = "RkCircleTipFitInImage";

		/// <summary>
		/// Fourteen plain affine rectangle keys are followed by fifteen tip keys, made by inserting
		/// "Tip" after "RkRectangleAffine". The extra tip, RkRectangleAffineTipDegRad, has no plain
		/// twin. It is also a different string from RkTipDegRad near the top.
		/// </summary>
		public const string RkRectangleAffineSelectMode       = "RkRectangleAffineSelectMode";
		public const string RkRectangleAffineOrigin           = "RkRectangleAffineOrigin";
		public const string RkRectangleAffineCenter           = "RkRectangleAffineCenter";
		/// <summary>
		/// The "3Points" part starts with a digit, which C# allows here because it is not the first
		/// character of the identifier.
		/// </summary>
		public const string RkRectangleAffine3Points          = "RkRectangleAffine3Points";
		public const string RkRectangleAffineOriginX          = "RkRectangleAffineOriginX";
		public const string RkRectangleAffineOriginY          = "RkRectangleAffineOriginY";
		public const string RkRectangleAffineLengthX          = "RkRectangleAffineLengthX";
		public const string RkRectangleAffineLengthY          = "RkRectangleAffineLengthY";
		public const string RkRectangleAffineRotation         = "RkRectangleAffineRotation";
		public const string RkRectangleAffineSkew             = "RkRectangleAffineSkew";
		/// <summary>
		/// The four corner keys differ only in their last two letters (XX, XY, YX, YY). Swapping
		/// the pair, for example XY for YX, gives a valid key for a different entry.
		/// </summary>
		public const string RkRectangleAffineCornerXX         = "RkRectangleAffineCornerXX";
		public const string RkRectangleAffineCornerXY         = "RkRectangleAffineCornerXY";
		public const string RkRectangleAffineCornerYX         = "RkRectangleAffineCornerYX";
		public const string RkRectangleAffineCornerYY         = "RkRectangleAffineCornerYY";
		public const string RkRectangleAffineTipSelectMode    = "RkRectangleAffineTipSelectMode";
		public const string RkRectangleAffineTipOrigin        = "RkRectangleAffineTipOrigin";
		public const string RkRectangleAffineTipCenter        = "RkRectangleAffineTipCenter";
		public const string RkRectangleAffineTip3Points       = "RkRectangleAffineTip3Points";
		public const string RkRectangleAffineTipOriginX       = "RkRectangleAffineTipOriginX";
		public const string RkRectangleAffineTipOriginY       = "RkRectangleAffineTipOriginY";
		public const string RkRectangleAffineTipLengthX       = "RkRectangleAffineTipLengthX";
		public const string RkRectangleAffineTipLengthY       = "RkRectangleAffineTipLengthY";
		public const string RkRectangleAffineTipRotation      = "RkRectangleAffineTipRotation";
		public const string RkRectangleAffineTipSkew          = "RkRectangleAffineTipSkew";
		public const string RkRectangleAffineTipCornerXX      = "RkRectangleAffineTipCornerXX";
		public const string RkRectangleAffineTipCornerXY      = "RkRectangleAffineTipCornerXY";
		public const string RkRectangleAffineTipCornerYX      = "RkRectangleAffineTipCornerYX";
		public const string RkRectangleAffineTipCornerYY      = "RkRectangleAffineTipCornerYY";
		public const string RkRectangleAffineTipDegRad        = "RkRectangleAffineTipDegRad";

		/// <summary>
		/// The plain rectangle group has value keys only for Width and Height. SelectMode, Origin
		/// and Center appear only as Tip keys. RkRectangleSelectMode, RkRectangleOrigin and
		/// RkRectangleCenter are not fields here, so references to them will not compile.
		/// </summary>
		public const string RkRectangleWidth                  = "RkRectangleWidth";
		public const string RkRectangleHeight                 = "RkRectangleHeight";
		public const string RkRectangleTipSelectMode          = "RkRectangleTipSelectMode";
		public const string RkRectangleTipOrigin              = "RkRectangleTipOrigin";
		public const string RkRectangleTipCenter              = "RkRectangleTipCenter";
		public const string RkRectangleTipWidth               = "RkRectangleTipWidth";
		public const string RkRectangleTipHeight              = "RkRectangleTipHeight";

		/// <summary>
		/// Two ellipse radius keys use "Rk", while their tip twins below use "RK". The tip
		/// identifiers must be written RKEllipseTipRadiusX and RKEllipseTipRadiusY.
		/// </summary>
		public const string RkEllipseRadiusX                  = "RkEllipseRadiusX";
		public const string RkEllipseRadiusY                  = "RkEllipseRadiusY";
		/// <summary>
		/// The uppercase K is part of both the identifier and the value. "RKEllipseTipRadiusX" and
		/// "RkEllipseTipRadiusX" differ at index 1 ('K' against 'k'), so the ordinal comparison
		/// that C# uses by default for string equality treats them as unequal.
		/// </summary>
		public const string RKEllipseTipRadiusX               = "RKEllipseTipRadiusX";
		public const string RKEllipseTipRadiusY               = "RKEllipseTipRadiusY";

		/// <summary>
		/// The numbered keys in this block are not in numeric order. 1156 comes before 1210, then
		/// 1157, and so on. Declaration order of const fields has no effect on their values or on
		/// lookups by name, so new keys may go anywhere in the block.
		/// </summary>
		public const string Rk1156="Rk1156";
		public const string Rk1210="Rk1210";
		public const string Rk1211="Rk1211";
		public const string Rk1157="Rk1157";
		public const string Rk1158="Rk1158";
		public const string Rk1155="Rk1155";
		public const string Rk1150="Rk1150";
		public const string Rk1151="Rk1151";
		/// <summary>
		/// Eight keys numbered 3001 to 3008 in sequence. Like the other digit-only keys, each value
		/// is just its own name.
		/// </summary>
		public const string Rk3001="Rk3001";
		public const string Rk3002="Rk3002";
		public const string Rk3003="Rk3003";
		public const string Rk3004="Rk3004";
		public const string Rk3005="Rk3005";
		public const string Rk3006="Rk3006";
		public const string Rk3007="Rk3007";
		public const string Rk3008="Rk3008";
		public const string Rk1154="Rk1154";
		public const string Rk1201="Rk1201";
		public const string Rk1202="Rk1202";
		public const string Rk1203="Rk1203";
		public const string Rk1204="Rk1204";
		public const string Rk1205="Rk1205";
		public const string Rk1207="Rk1207";
		public const string Rk1208="Rk1208";

		/// <summary>
		/// Keys 1300 to 1310 run in order except for 1137 and 1138, which are declared among them.
		/// Position again has no effect on behaviour.
		/// </summary>
		public const string Rk1300="Rk1300";
		public const string Rk1301="Rk1301";
		public const string Rk1302="Rk1302";
		public const string Rk1303="Rk1303";
		public const string Rk1304="Rk1304";
		public const string Rk1305="Rk1305";
		public const string Rk1306="Rk1306";
		public const string Rk1307="Rk1307";
		public const string Rk1308="Rk1308";
		public const string Rk1137="Rk1137";
		public const string Rk1138="Rk1138";
		public const string Rk1309="Rk1309";
		public const string Rk1310="Rk1310";

		/// <summary>
		/// Transform keys: five plain keys (TranslationX, TranslationY, Scaling, AspectRatio, YX)
		/// and six tip keys. The tips for Rotation and Skew have no plain twin, and YX has no tip
		/// twin, so the two sets cannot be paired one-for-one.
		/// </summary>
		public const string RkTransform2DLinearTranslationX="RkTransform2DLinearTranslationX";
		public const string RkTransform2DLinearTranslationY="RkTransform2DLinearTranslationY";
		public const string RkTransform2DLinearScaling="RkTransform2DLinearScaling";
		public const string RkTransform2DLinearAspectRatio="RkTransform2DLinearAspectRatio";
		public const string RkTransform2DLinearYX="RkTransform2DLinearYX";
		public const string RkTransform2DLinearTipTranslationX="RkTransform2DLinearTipTranslationX";
		public const string RkTransform2DLinearTipTranslationY="RkTransform2DLinearTipTranslationY";
		public const string RkTransform2DLinearTipScaling="RkTransform2DLinearTipScaling";
		public const string RkTransform2DLinearTipAspectRatio="RkTransform2DLinearTipAspectRatio";
		public const string RkTransform2DLinearTipRotation="RkTransform2DLinearTipRotation";
		public const string RkTransform2DLinearTipSkew="RkTransform2DLinearTipSkew";

		/// <summary>
		/// The second key is spelled "ExpandedInforTooltip", not "ExpandedInformationTooltip".
		/// References must match that spelling exactly, and the two values share only the prefix
		/// "RkInfoBoxExpandedInfor".
		/// </summary>
		public const string RkInfoBoxExpandedInformation      = "RkInfoBoxExpandedInformation";
		public const string RkInfoBoxExpandedInforTooltip     = "RkInfoBoxExpandedInforTooltip";
		/// <summary>
		/// Status bar keys. The plain PelPanel key and the PelPanel3D key are separate.
		/// "RkDisplayStatusBarPelPanel" is a prefix of "RkDisplayStatusBarPelPanel3D", which
		/// matters to any prefix-based matching.
		/// </summary>
		public const string RkDisplayStatusBarValue           = "RkDisplayStatusBarValue";
		public const string RkDisplayStatusBarPelPanel        = "RkDisplayStatusBarPelPanel";
		public const string RkDisplayStatusBarPelPanel3D      = "RkDisplayStatusBarPelPanel3D";
		public const string RkDisplayStatusBarZoomPanel       = "RkDisplayStatusBarZoomPanel";
		public const string RkDisplayStatusBarMousePanelError = "RkDisplayStatusBarMousePanelError";
		/// <summary>
		/// Five status bar tip keys place "Tip" after "StatusBar". This is a different pattern from
		/// the separate MousePanelError key above.
		/// </summary>
		public const string RkDisplayStatusBarTipDimensions   = "RkDisplayStatusBarTipDimensions";
		public const string RkDisplayStatusBarTipMousePanel   = "RkDisplayStatusBarTipMousePanel";
		public const string RkDisplayStatusBarTipZoomPanel    = "RkDisplayStatusBarTipZoomPanel";
		public const string RkDisplayStatusBarTipPelPanel     = "RkDisplayStatusBarTipPelPanel";
		public const string RkDisplayStatusBarTipDropDown     = "RkDisplayStatusBarTipDropDown";

		/// <summary>
		/// Eight display toolbar keys, each a distinct constant. Zoom100 ends in digits, and
		/// RkDisplayToolBarGrid is a prefix of neither SubGrid key, because "Sub" comes before
		/// "Grid".
		/// </summary>
		public const string RkDisplayToolBarPointer           = "RkDisplayToolBarPointer";
		public const string RkDisplayToolBarPan               = "RkDisplayToolBarPan";
		public const string RkDisplayToolBarZoomIn            = "RkDisplayToolBarZoomIn";
		public const string RkDisplayToolBarZoomOut           = "RkDisplayToolBarZoomOut";
		public const string RkDisplayToolBarFitImage          = "RkDisplayToolBarFitImage";
		public const string RkDisplayToolBarZoom100           = "RkDisplayToolBarZoom100";
		public const string RkDisplayToolBarGrid              = "RkDisplayToolBarGrid";
		public const string RkDisplayToolBarSubGrid           = "RkDisplayToolBarSubGrid";

		/// <summary>
		/// Coordinate axes keys: five plain keys and fourteen tip keys. Only ScreenXLen,
		/// ScreenRatio, AspectRatio, ScaleX and ScaleY have both forms. Origin, 3Points, OriginX,
		/// OriginY, LengthX and the four Corner keys exist only as tips.
		/// </summary>
		public const string RkCoordinateAxesScreenXLen="RkCoordinateAxesScreenXLen";
		public const string RkCoordinateAxesScreenRatio="RkCoordinateAxesScreenRatio";
		public const string RkCoordinateAxesAspectRatio="RkCoordinateAxesAspectRatio";
		public const string RkCoordinateAxesScaleX="RkCoordinateAxesScaleX";
		public const string RkCoordinateAxesScaleY="RkCoordinateAxesScaleY";
		public const string RkCoordinateAxesTipOrigin="RkCoordinateAxesTipOrigin";
		public const string RkCoordinateAxesTip3Points="RkCoordinateAxesTip3Points";
		public const string RkCoordinateAxesTipOriginX="RkCoordinateAxesTipOriginX";
		public const string RkCoordinateAxesTipOriginY="RkCoordinateAxesTipOriginY";
		public const string RkCoordinateAxesTipScreenXLen="RkCoordinateAxesTipScreenXLen";
		public const string RkCoordinateAxesTipScreenRatio="RkCoordinateAxesTipScreenRatio";
		public const string RkCoordinateAxesTipLengthX="RkCoordinateAxesTipLengthX";
		public const string RkCoordinateAxesTipAspectRatio="RkCoordinateAxesTipAspectRatio";
		public const string RkCoordinateAxesTipCornerXX="RkCoordinateAxesTipCornerXX";
		public const string RkCoordinateAxesTipCornerXY="RkCoordinateAxesTipCornerXY";
		public const string RkCoordinateAxesTipScaleX="RkCoordinateAxesTipScaleX";
		public const string RkCoordinateAxesTipScaleY="RkCoordinateAxesTipScaleY";
		public const string RkCoordinateAxesTipCornerYX="RkCoordinateAxesTipCornerYX";
		public const string RkCoordinateAxesTipCornerYY="RkCoordinateAxesTipCornerYY";
		/// <summary>
		/// Keys with the word Browsigator are used here as they stand. This one ends in V2, and the
		/// suffix is part of the string.
		/// </summary>
		public const string RkBrowsigatorCogDataAnalysisEditV2 = "RkBrowsigatorCogDataAnalysisEditV2";

		/// <summary>
		/// Each numbered data analysis key is followed by a blank line in this part of the class.
		/// The numbers are neither contiguous nor ascending (1035 sits between 1005 and 1006), so
		/// finding a key means searching for its full name rather than scanning by number.
		/// </summary>
		public const string RkDataAnalysisEdit1002 = "RkDataAnalysisEdit1002";

		public const string RkDataAnalysisEdit1003 = "RkDataAnalysisEdit1003";

		public const string RkDataAnalysisEdit1004 = "RkDataAnalysisEdit1004";

		public const string RkDataAnalysisEdit1005 = "RkDataAnalysisEdit1005";

		public const string RkDataAnalysisEdit1035 = "RkDataAnalysisEdit1035";

		public const string RkDataAnalysisEdit1006 = "RkDataAnalysisEdit1006";

		public const string RkDataAnalysisEdit1036 = "RkDataAnalysisEdit1036";

		public const string RkDataAnalysisEdit1007 = "RkDataAnalysisEdit1007";

		/// <summary>
		/// 1102 is declared in the middle of the 10xx keys. Ordering has no effect, but it means
		/// keys beyond 1100 are not all gathered in one place.
		/// </summary>
		public const string RkDataAnalysisEdit1102 = "RkDataAnalysisEdit1102";

		public const string RkDataAnalysisEdit1008 = "RkDataAnalysisEdit1008";

		public const string RkDataAnalysisEdit1038 = "RkDataAnalysisEdit1038";

		public const string RkDataAnalysisEdit1009 = "RkDataAnalysisEdit1009";

		public const string RkDataAnalysisEdit1047 = "RkDataAnalysisEdit1047";

		public const string RkDataAnalysisEdit1010 = "RkDataAnalysisEdit1010";

		public const string RkDataAnalysisEdit1053 = "RkDataAnalysisEdit1053";

		public const string RkDataAnalysisEdit1030 = "RkDataAnalysisEdit1030";

		public const string RkDataAnalysisEdit1032 = "RkDataAnalysisEdit1032";

		public const string RkDataAnalysisEdit1033 = "RkDataAnalysisEdit1033";

		public const string RkDataAnalysisEdit1107 = "RkDataAnalysisEdit1107";

		public const string RkDataAnalysisEdit1039 = "RkDataAnalysisEdit1039";

		public const string RkDataAnalysisEdit1040 = "RkDataAnalysisEdit1040";

		public const string RkDataAnalysisEdit1041 = "RkDataAnalysisEdit1041";

		public const string RkDataAnalysisEdit1042 = "RkDataAnalysisEdit1042";

		public const string RkDataAnalysisEdit1044 = "RkDataAnalysisEdit1044";

		public const string RkDataAnalysisEdit1045 = "RkDataAnalysisEdit1045";

		public const string RkDataAnalysisEdit1046 = "RkDataAnalysisEdit1046";

		public const string RkDataAnalysisEdit1048 = "RkDataAnalysisEdit1048";

		public const string RkDataAnalysisEdit1049 = "RkDataAnalysisEdit1049";

		public const string RkDataAnalysisEdit1050 = "RkDataAnalysisEdit1050";

		public const string RkDataAnalysisEdit1051 = "RkDataAnalysisEdit1051";

		public const string RkDataAnalysisEdit1052 = "RkDataAnalysisEdit1052";

		public const string RkDataAnalysisEdit1054 = "RkDataAnalysisEdit1054";

		public const string RkDataAnalysisEdit1055 = "RkDataAnalysisEdit1055";

		public const string RkDataAnalysisEdit1056 = "RkDataAnalysisEdit1056";

		public const string RkDataAnalysisEdit1057 = "RkDataAnalysisEdit1057";

		public const string RkDataAnalysisEdit1058 = "RkDataAnalysisEdit1058";

		public const string RkDataAnalysisEdit1060 = "RkDataAnalysisEdit1060";

		public const string RkDataAnalysisEdit1061 = "RkDataAnalysisEdit1061";

		public const string RkDataAnalysisEdit1062 = "RkDataAnalysisEdit1062";

		public const string RkDataAnalysisEdit1063 = "RkDataAnalysisEdit1063";

		public const string RkDataAnalysisEdit1064 = "RkDataAnalysisEdit1064";

		public const string RkDataAnalysisEdit1066 = "RkDataAnalysisEdit1066";

		public const string RkDataAnalysisEdit1067 = "RkDataAnalysisEdit1067";

		public const string RkDataAnalysisEdit1068 = "RkDataAnalysisEdit1068";

		/// <summary>
		/// From here the numbered keys are packed without blank lines. 1059 and 1065 are declared
		/// apart from 1058 and 1064 above, and are still separate strings.
		/// </summary>
		public const string RkDataAnalysisEdit1059 = "RkDataAnalysisEdit1059";
		public const string RkDataAnalysisEdit1065 = "RkDataAnalysisEdit1065";

		public const string RkDataAnalysisEdit1103 = "RkDataAnalysisEdit1103";
		public const string RkDataAnalysisEdit1104 = "RkDataAnalysisEdit1104";
		public const string RkDataAnalysisEdit1012 = "RkDataAnalysisEdit1012";
		public const string RkDataAnalysisEdit1069 = "RkDataAnalysisEdit1069";
		public const string RkDataAnalysisEdit1013 = "RkDataAnalysisEdit1013";
		public const string RkDataAnalysisEdit1014 = "RkDataAnalysisEdit1014";
		public const string RkDataAnalysisEdit1075 = "RkDataAnalysisEdit1075";
		public const string RkDataAnalysisEdit1015 = "RkDataAnalysisEdit1015";
		public const string RkDataAnalysisEdit1076 = "RkDataAnalysisEdit1076";
		public const string RkDataAnalysisEdit1016 = "RkDataAnalysisEdit1016";
		public const string RkDataAnalysisEdit1077 = "RkDataAnalysisEdit1077";
		public const string RkDataAnalysisEdit1017 = "RkDataAnalysisEdit1017";
		public const string RkDataAnalysisEdit1078 = "RkDataAnalysisEdit1078";
		public const string RkDataAnalysisEdit1018 = "RkDataAnalysisEdit1018";
		public const string RkDataAnalysisEdit1079 = "RkDataAnalysisEdit1079";
		/// <summary>
		/// Seven status keys: Pass, Warn, Reject, and high and low variants of Reject and Warn.
		/// "RkDataAnalysisEditReject" is a prefix of both RejectHigh and RejectLow, and the Warn
		/// keys follow the same pattern.
		/// </summary>
		public const string RkDataAnalysisEditPass = "RkDataAnalysisEditPass";
		public const string RkDataAnalysisEditWarn = "RkDataAnalysisEditWarn";
		public const string RkDataAnalysisEditReject = "RkDataAnalysisEditReject";
		public const string RkDataAnalysisEditRejectHigh = "RkDataAnalysisEditRejectHigh";
		public const string RkDataAnalysisEditRejectLow = "RkDataAnalysisEditRejectLow";
		public const string RkDataAnalysisEditWarnHigh = "RkDataAnalysisEditWarnHigh";
		public const string RkDataAnalysisEditWarnLow = "RkDataAnalysisEditWarnLow";
		/// <summary>
		/// InvalidValue and NoResults are two more word-named keys mixed in with the numbered ones.
		/// </summary>
		public const string RkDataAnalysisEditInvalidValue = "RkDataAnalysisEditInvalidValue";
		public const string RkDataAnalysisEditNoResults = "RkDataAnalysisEditNoResults";
		/// <summary>
		/// The numbered keys here jump from 1083 to 1085 and then run to 1101, followed by 1106. No
		/// 1084 field exists in this class.
		/// </summary>
		public const string RkDataAnalysisEdit1083 = "RkDataAnalysisEdit1083";
		public const string RkDataAnalysisEdit1085 = "RkDataAnalysisEdit1085";
		public const string RkDataAnalysisEdit1086 = "RkDataAnalysisEdit1086";
		public const string RkDataAnalysisEdit1087 = "RkDataAnalysisEdit1087";
		public const string RkDataAnalysisEdit1088 = "RkDataAnalysisEdit1088";
		public const string RkDataAnalysisEdit1089 = "RkDataAnalysisEdit1089";
		public const string RkDataAnalysisEdit1090 = "RkDataAnalysisEdit1090";
		public const string RkDataAnalysisEdit1091 = "RkDataAnalysisEdit1091";
		public const string RkDataAnalysisEdit1092 = "RkDataAnalysisEdit1092";
		public const string RkDataAnalysisEdit1093 = "RkDataAnalysisEdit1093";
		public const string RkDataAnalysisEdit1094 = "RkDataAnalysisEdit1094";
		public const string RkDataAnalysisEdit1095 = "RkDataAnalysisEdit1095";
		public const string RkDataAnalysisEdit1096 = "RkDataAnalysisEdit1096";
		public const string RkDataAnalysisEdit1097 = "RkDataAnalysisEdit1097";
		public const string RkDataAnalysisEdit1098 = "RkDataAnalysisEdit1098";
		public const string RkDataAnalysisEdit1099 = "RkDataAnalysisEdit1099";
		public const string RkDataAnalysisEdit1100 = "RkDataAnalysisEdit1100";
		public const string RkDataAnalysisEdit1101 = "RkDataAnalysisEdit1101";
		public const string RkDataAnalysisEdit1106 = "RkDataAnalysisEdit1106";


		/// <summary>
		/// Fourteen column keys: Name, Value, Status, five plain statistics (Samples, Mean, StdDev,
		/// Min, Max), the same five with a Buffered prefix, and Nominal. Each Buffered key inserts
		/// "Buffered" before the statistic, so RkDataAnalysisEditMean and
		/// RkDataAnalysisEditBufferedMean share no prefix beyond "RkDataAnalysisEdit".
		/// </summary>
		public const string RkDataAnalysisEditName = "RkDataAnalysisEditName";
		public const string RkDataAnalysisEditValue = "RkDataAnalysisEditValue";
		public const string RkDataAnalysisEditStatus = "RkDataAnalysisEditStatus";
		public const string RkDataAnalysisEditSamples = "RkDataAnalysisEditSamples";
		public const string RkDataAnalysisEditMean = "RkDataAnalysisEditMean";
		public const string RkDataAnalysisEditStdDev = "RkDataAnalysisEditStdDev";
		public const string RkDataAnalysisEditMin = "RkDataAnalysisEditMin";
		public const string RkDataAnalysisEditMax = "RkDataAnalysisEditMax";
		public const string RkDataAnalysisEditBufferedSamples = "RkDataAnalysisEditBufferedSamples";
		public const string RkDataAnalysisEditBufferedMean = "RkDataAnalysisEditBufferedMean";
		public const string RkDataAnalysisEditBufferedStdDev = "RkDataAnalysisEditBufferedStdDev";
		public const string RkDataAnalysisEditBufferedMin = "RkDataAnalysisEditBufferedMin";
		public const string RkDataAnalysisEditBufferedMax = "RkDataAnalysisEditBufferedMax";
		public const string RkDataAnalysisEditNominal = "RkDataAnalysisEditNominal";

		/// <summary>
		/// Dialog caption and text keys share the RkRemoveDialog prefix.
		/// </summary>
		public const string RkRemoveDialogCaption = "RkRemoveDialogCaption";
		public const string RkRemoveDialogText = "RkRemoveDialogText";

		public const string RkAddNew = "RkAddNew";

		/// <summary>
		/// Three digit-only keys, 1184 to 1186, separate from the digit-only blocks above.
		/// </summary>
		public const string Rk1184="Rk1184";
		public const string Rk1185="Rk1185";
		public const string Rk1186="Rk1186";

		/// <summary>
		/// A single word-named key placed before the numbered fit shape keys.
		/// </summary>
		public const string RkDemoModeReadOnly = "RkDemoModeReadOnly";
		/// <summary>
		/// Thirty-one numbered fit shape keys with gaps in the numbering (1003, then 1011, then
		/// 1016). Only the listed numbers exist, so an unlisted one fails to compile.
		/// </summary>
		public const string RkFitShape1003   = "RkFitShape1003";
		public const string RkFitShape1011   = "RkFitShape1011";
		public const string RkFitShape1016   = "RkFitShape1016";
		public const string RkFitShape1017   = "RkFitShape1017";
		public const string RkFitShape1018   = "RkFitShape1018";
		public const string RkFitShape1020   = "RkFitShape1020";
		public const string RkFitShape1022   = "RkFitShape1022";
		public const string RkFitShape1023   = "RkFitShape1023";
		public const string RkFitShape1024   = "RkFitShape1024";
		public const string RkFitShape1025   = "RkFitShape1025";
		public const string RkFitShape1026   = "RkFitShape1026";
		public const string RkFitShape1027   = "RkFitShape1027";
		public const string RkFitShape1028   = "RkFitShape1028";
		public const string RkFitShape1029   = "RkFitShape1029";
		public const string RkFitShape1031   = "RkFitShape1031";
		public const string RkFitShape1032   = "RkFitShape1032";
		public const string RkFitShape1034   = "RkFitShape1034";
		public const string RkFitShape1035   = "RkFitShape1035";
		public const string RkFitShape1036   = "RkFitShape1036";
		public const string RkFitShape1037   = "RkFitShape1037";
		public const string RkFitShape1038   = "RkFitShape1038";
		public const string RkFitShape1039   = "RkFitShape1039";
		public const string RkFitShape1040   = "RkFitShape1040";
		public const string RkFitShape1041   = "RkFitShape1041";
		public const string RkFitShape1042   = "RkFitShape1042";
		public const string RkFitShape1043   = "RkFitShape1043";
		public const string RkFitShape1046   = "RkFitShape1046";
		public const string RkFitShape1047   = "RkFitShape1047";
		public const string RkFitShape1048   = "RkFitShape1048";
		public const string RkFitShape1101   = "RkFitShape1101";
		public const string RkFitShape1102   = "RkFitShape1102";

		/// <summary>
		/// Each fit tool group begins with a Browsigator V2 key followed by numbered keys. Circle
		/// and ellipse both have 1057, 1058 and 1059, and the line group has 1057. These are
		/// separate strings because the prefix differs: "RkFitCircle1057" is not equal to
		/// "RkFitEllipse1057" or "RkFitLine1057".
		/// </summary>
		public const string RkBrowsigatorCogFitCircleEditV2  = "RkBrowsigatorCogFitCircleEditV2";
		public const string RkFitCircle1030   = "RkFitCircle1030";
		public const string RkFitCircle1013   = "RkFitCircle1013";
		public const string RkFitCircle1057   = "RkFitCircle1057";
		public const string RkFitCircle1058   = "RkFitCircle1058";
		public const string RkFitCircle1059   = "RkFitCircle1059";
		public const string RkBrowsigatorCogFitEllipseEditV2  = "RkBrowsigatorCogFitEllipseEditV2";
		public const string RkFitEllipse1050   = "RkFitEllipse1050";
		public const string RkFitEllipse1015   = "RkFitEllipse1015";
		public const string RkFitEllipse1057   = "RkFitEllipse1057";
		public const string RkFitEllipse1058   = "RkFitEllipse1058";
		public const string RkFitEllipse1059   = "RkFitEllipse1059";
		public const string RkBrowsigatorCogFitLineEditV2  = "RkBrowsigatorCogFitLineEditV2";
		public const string RkFitLine1057   = "RkFitLine1057";

		/// <summary>
		/// The two pixel keys are a pair. "RkImageMaskCarePixel" is not a substring of
		/// "RkImageMaskDontCarePixel", because "Dont" comes between the prefix and "Care".
		/// </summary>
		public const string RkImageMaskCarePixel = "RkImageMaskCarePixel";
		public const string RkImageMaskDontCarePixel = "RkImageMaskDontCarePixel";
		public const string RkImageMaskDrawColorButtonTooltip = "RkImageMaskDrawColorButtonTooltip";
		public const string RkImageMaskFillMaskMenuItemText = "RkImageMaskFillMaskMenuItemText";
		public const string RkImageMaskFillMaskMenuItemTooltip = "RkImageMaskFillMaskMenuItemTooltip";
		/// <summary>
		/// File dialog keys: caption, save-as, three file type keys (bitmap, TIFF, all) and a save
		/// error. The type keys are names only, not filter patterns.
		/// </summary>
		public const string RkImageMaskFileDialogCaption = "RkImageMaskFileDialogCaption";
		public const string RkImageMaskFileSaveAs = "RkImageMaskFileSaveAs";
		public const string RkImageMaskBitmapFiles = "RkImageMaskBitmapFiles";
		public const string RkImageMaskTiffFiles = "RkImageMaskTiffFiles";
		public const string RkImageMaskAllFiles = "RkImageMaskAllFiles";
		public const string RkImageMaskFileSaveError = "RkImageMaskFileSaveError";
		/// <summary>
		/// Four draw setting keys: pencil color, brush color, brush size and fill color. They are
		/// distinct from the tool mode keys RkImageMaskPencil and RkImageMaskBrush further down.
		/// </summary>
		public const string RkImageMaskPencilColor = "RkImageMaskPencilColor";
		public const string RkImageMaskBrushColor = "RkImageMaskBrushColor";
		public const string RkImageMaskBrushSize = "RkImageMaskBrushSize";
		public const string RkImageMaskFillColor = "RkImageMaskFillColor";
		public const string RkImageMaskToolTip = "RkImageMaskToolTip";
		public const string RkImageMaskShowShapeControl = "RkImageMaskShowShapeControl";
		public const string RkImageMaskFillCurrentSelection = "RkImageMaskFillCurrentSelection";
		public const string RkImageMaskTipFillCurrentSelection = "RkImageMaskTipFillCurrentSelection";
		public const string RkImageMaskShapeProperties = "RkImageMaskShapeProperties";
		public const string RkImageMaskTipShapeProperties = "RkImageMaskTipShapeProperties";
		/// <summary>
		/// The paste tips are OK, Cancel and Apply. RkImageMaskApply is the matching non-tip key
		/// only for Apply.
		/// </summary>
		public const string RkImageMaskTipPasteOK = "RkImageMaskTipPasteOK";
		public const string RkImageMaskTipPasteCancel = "RkImageMaskTipPasteCancel";
		public const string RkImageMaskApply = "RkImageMaskApply";
		public const string RkImageMaskTipPasteApply = "RkImageMaskTipPasteApply";
		/// <summary>
		/// The offset, size and fit keys come before their tip versions further down. The tip names
		/// use different words: OffsetX/OffsetY and MaskHeight/MaskWidth rather than OffsetInPixels
		/// and SizeInPixels.
		/// </summary>
		public const string RkImageMaskOffsetInPixels = "RkImageMaskOffsetInPixels";
		public const string RkImageMaskSizeInPixels = "RkImageMaskSizeInPixels";
		public const string RkImageMaskFitToImage = "RkImageMaskFitToImage";
		public const string RkImageMaskMaskOffsetAndSizeSetting = "RkImageMaskMaskOffsetAndSizeSetting";
		public const string RkImageMaskTipEraseMask = "RkImageMaskTipEraseMask";
		/// <summary>
		/// File open keys: a label, an open error and an invalid-file key.
		/// </summary>
		public const string RkImageMaskFileOpen = "RkImageMaskFileOpen";
		public const string RkImageMaskFileOpenError = "RkImageMaskFileOpenError";
		public const string RkImageMaskInvalidMaskImageFile = "RkImageMaskInvalidMaskImageFile";

		/// <summary>
		/// Six selection and drawing mode keys. Rectangle and AffineRectangle are separate, with
		/// "Affine" placed before "Rectangle".
		/// </summary>
		public const string RkImageMaskRectangleSelect = "RkImageMaskRectangleSelect";
		public const string RkImageMaskAffineRectangleSelect = "RkImageMaskAffineRectangleSelect";
		public const string RkImageMaskEllipseSelect = "RkImageMaskEllipseSelect";
		public const string RkImageMaskPencil = "RkImageMaskPencil";
		public const string RkImageMaskBrush = "RkImageMaskBrush";
		public const string RkImageMaskPaste = "RkImageMaskPaste";

		/// <summary>
		/// Four error keys in the mask editor, each only a name with no placeholder text.
		/// </summary>
		public const string RkImageMaskDisplayFrozenError = "RkImageMaskDisplayFrozenError";
		public const string RkImageMaskCannotEnableDisplayNull = "RkImageMaskCannotEnableDisplayNull";
		public const string RkImageMaskCommandInvokerNotInitialized = "RkImageMaskCommandInvokerNotInitialized";
		public const string RkImageMaskInvalidMouseCommandArgs = "RkImageMaskInvalidMouseCommandArgs";

		/// <summary>
		/// Four brush size keys ordered Smallest, Small, Large, Largest. "RkImageMaskSmallBrush" is
		/// not a prefix of "RkImageMaskSmallestBrush", because the texts differ after "Small".
		/// </summary>
		public const string RkImageMaskSmallestBrush = "RkImageMaskSmallestBrush";
		public const string RkImageMaskSmallBrush = "RkImageMaskSmallBrush";
		public const string RkImageMaskLargeBrush = "RkImageMaskLargeBrush";
		public const string RkImageMaskLargestBrush = "RkImageMaskLargestBrush";

		/// <summary>
		/// Tip keys for file, clipboard, history and mask geometry actions. Height is listed before
		/// Width here, and that order has no effect.
		/// </summary>
		public const string RkImageMaskTipOpenImageMask       = "RkImageMaskTipOpenImageMask";
		public const string RkImageMaskTipSaveImageMask       = "RkImageMaskTipSaveImageMask";
		public const string RkImageMaskTipSaveAs              = "RkImageMaskTipSaveAs";
		public const string RkImageMaskTipCut                 = "RkImageMaskTipCut";
		public const string RkImageMaskTipCopy                = "RkImageMaskTipCopy";
		public const string RkImageMaskTipUndo                = "RkImageMaskTipUndo";
		public const string RkImageMaskTipRedo                = "RkImageMaskTipRedo";
		public const string RkImageMaskTipChangeMaskOffsetAndSize = "RkImageMaskTipChangeMaskOffsetAndSize";
		public const string RkImageMaskTipOffsetX             = "RkImageMaskTipOffsetX";
		public const string RkImageMaskTipOffsetY             = "RkImageMaskTipOffsetY";
		public const string RkImageMaskTipMaskHeight          = "RkImageMaskTipMaskHeight";
		public const string RkImageMaskTipMaskWidth           = "RkImageMaskTipMaskWidth";
		public const string RkImageMaskTipFitToImage          = "RkImageMaskTipFitToImage";

		/// <summary>
		/// These keys are named after programming errors rather than UI labels. The long identifier
		/// below is legal because C# does not limit identifier length in practice, and its value
		/// repeats it in full.
		/// </summary>
		public const string RkImageMaskCogToolPaletteButtonCannotBeCheckOnClick = "RkImageMaskCogToolPaletteButtonCannotBeCheckOnClick";
		public const string RkImageMaskToolDropDownButtonCaption = "RkImageMaskToolDropDownButtonCaption";
		public const string RkImageMaskTransactionsCannotOverlap = "RkImageMaskTransactionsCannotOverlap";
		public const string RkImageMaskEndBeforeStartError = "RkImageMaskEndBeforeStartError";
		public const string RkImageMaskICogToolPaletteToolButtonObjectMustSubclassToolStripMenuItem = "RkImageMaskICogToolPaletteToolButtonObjectMustSubclassToolStripMenuItem";

		/// <summary>
		/// The editor caption key and a show-input-image tip that does not carry the ImageMask
		/// prefix.
		/// </summary>
		public const string RkImageMaskEditorFormCaption = "RkImageMaskEditorFormCaption";
		public const string RkTipShowInputImage = "RkTipShowInputImage";
		
		/// <summary>
		/// Four grid exception keys: Move, Remove, Add and Insert.
		/// </summary>
		public const string RkCogEditGridMoveException = "RkCogEditGridMoveException";
		public const string RkCogEditGridRemoveException = "RkCogEditGridRemoveException";
		public const string RkCogEditGridAddException = "RkCogEditGridAddException";
		public const string RkCogEditGridInsertException = "RkCogEditGridInsertException";

		/// <summary>
		/// Acquisition keys begin here. RkNotCreateIdbFifo and RkNotSetNewIdbFileName keep "Idb" as
		/// written.
		/// </summary>
		public const string RkBrowsigatorAcqFifo = "RkBrowsigatorAcqFifo";
		public const string RkNotCreateIdbFifo = "RkNotCreateIdbFifo";
		public const string RkNotSetNewIdbFileName = "RkNotSetNewIdbFileName";
		public const string RkNoCameraLink = "RkNoCameraLink";
		public const string RkBtnLiveDisplay = "RkBtnLiveDisplay";
		public const string RkToolBarButtonShowToolTips = "RkToolBarButtonShowToolTips";
		public const string RkToolBarButtonHelp = "RkToolBarButtonHelp";
		public const string RkStatusBar1 = "RkStatusBar1";
		public const string RkLblExposure = "RkLblExposure";
		/// <summary>
		/// RkLabelChannelCount and RkLblChannelCount are two different constants with different
		/// values, and the same holds for RkLabelSerialNumber and RkLblSerialNumber below. Check
		/// which spelling the caller means, since both compile.
		/// </summary>
		public const string RkLabelChannelCount = "RkLabelChannelCount";
		public const string RkLblChannelCount = "RkLblChannelCount";
		public const string RkLblBrightness = "RkLblBrightness";
		public const string RkLblContrast = "RkLblContrast";
		public const string RkLabelSerialNumber = "RkLabelSerialNumber";
		public const string RkLblSerialNumber = "RkLblSerialNumber";
		/// <summary>
		/// Label keys for strobe and trigger timing use the "RkLbl" prefix. The matching numeric
		/// input keys further down use "RkNum" (RkNumStrobePulseDuration, RkNumTriggerDelay and so
		/// on), so a label and its input are different strings.
		/// </summary>
		public const string RkLblPulseDuration = "RkLblPulseDuration";
		public const string RkLblDelay = "RkLblDelay";
		public const string RkLblTriggerSettlingTime = "RkLblTriggerSettlingTime";
		public const string RkLblTriggerDelay = "RkLblTriggerDelay";
		public const string RkLblTriggerMinimumPeriod = "RkLblTriggerMinimumPeriod";
		public const string RkLblTriggerMinWidth = "RkLblTriggerMinWidth";
		public const string RkLblVideoFormats = "RkLblVideoFormats";
		public const string RkLblCameraPort = "RkLblCameraPort";
		public const string RkCboPorts = "RkCboPorts";
		public const string RklblFrameGrabbers = "RklblFrameGrabbers";
		public const string RkCboFrameGrabbers = "RkCboFrameGrabbers";
		public const string RkBtnCreateFifo = "RkBtnCreateFifo";
		public const string RkBtnInvert = "RkBtnInvert";
		public const string RkBtnReset = "RkBtnReset";
		public const string RkLblCogLinkCamera = "RkLblCogLinkCamera";
		public const string RkLblCogLinkCameraVideoFormat = "RkLblCogLinkCameraVideoFormat";
		public const string RkCboCogLinkCameraVideoFormat = "RkCboCogLinkCameraVideoFormat";
		public const string RkGrpOffsetClamp = "RkGrpOffsetClamp";
		public const string RkGrpCamerCalibrationEnabled = "RkGrpCamerCalibrationEnabled";
		public const string RkGrpSubSampling = "RkGrpSubSampling";
		public const string RkGrpReadoutDirection = "RkGrpReadoutDirection";
		public const string RkLblEncoderOffset = "RkLblEncoderOffset";
		public const string RkLblEncoderPort = "RkLblEncoderPort";
		public const string RkCboEncoderPort = "RkCboEncoderPort";
		/// <summary>
		/// The label key is spelled "Step16ths", while the numeric key RkNumStep16hs further down
		/// is spelled "Step16hs". Both spellings must be kept exactly as declared.
		/// </summary>
		public const string RkLblStep16ths = "RkLblStep16ths";
		public const string RkLblUpdateInterval = "RkLblUpdateInterval";
		public const string RkLblEncoderCount = "RkLblEncoderCount";
		public const string RkLblEncoderCounter = "RkLblEncoderCounter";
		public const string RkLblMasterClockFrequency = "RkLblMasterClockFrequency";
		public const string RkCmdEncoderCounterReset = "RkCmdEncoderCounterReset";
		public const string RkLblSubSamplingSampleX = "RkLblSubSamplingSampleX";
		public const string RkCboSampleX = "RkCboSampleX";
		public const string RkLblSubSamplingSampleY = "RkLblSubSamplingSampleY";
		public const string RkCboSampleY = "RkCboSampleY";
		public const string RkLblSyncModel = "RkLblSyncModel";
		public const string RkCboSyncModel = "RkCboSyncModel";
		public const string RkLblRegionOriginX = "RkLblRegionOriginX";
		public const string RkLblRegionOriginY = "RkLblRegionOriginY";
		public const string RkLblRegionWidth = "RkLblRegionWidth";
		public const string RkLblRegionHeight = "RkLblRegionHeight";
		public const string RkRadHIPRecommended = "RkRadHIPRecommended";
		public const string RkRadHIPCustom = "RkRadHIPCustom";
		public const string RkNumHardwareBuffers = "RkNumHardwareBuffers";
		public const string RkCogPickVideoFormatArgumentException = "RkCogPickVideoFormatArgumentException";
		/// <summary>
		/// The value joins two words into "RkResetAcqFIFORkStatusBar1", with Rk appearing twice and
		/// "FIFO" in capitals, unlike the "Fifo" used elsewhere.
		/// </summary>
		public const string RkResetAcqFIFORkStatusBar1 = "RkResetAcqFIFORkStatusBar1";
		/// <summary>
		/// These keys are numbered 1 and 2 in pairs, and each number is a separate string.
		/// </summary>
		public const string RkCheckFrameGrabber1 = "RkCheckFrameGrabber1";
		public const string RkCheckFrameGrabber2 = "RkCheckFrameGrabber2";
		public const string RkNoFrameGrabber1 = "RkNoFrameGrabber1";
		public const string RkNoFrameGrabber2 = "RkNoFrameGrabber2";
		public const string RkPopulateCogLinkCamera = "RkPopulateCogLinkCamera";
		public const string RkPopulateCogLinkVideoFormats = "RkPopulateCogLinkVideoFormats";
		/// <summary>
		/// The underscore belongs to both the identifier and the value, so RkBtnInvert_Click
		/// differs from RkBtnInvert. RkCmdEncoderCounterReset_Click below works the same way.
		/// </summary>
		public const string RkBtnInvert_Click = "RkBtnInvert_Click";
		/// <summary>
		/// Starts with "RK" in capitals, unlike the surrounding keys. The value keeps the same
		/// casing, so "RkLookupTableTab" would not match it.
		/// </summary>
		public const string RKLookupTableTab = "RKLookupTableTab";
		public const string RkSetRegion = "RkSetRegion";
		/// <summary>
		/// Seven sync model choice keys. Two are Internal (Composite, Drive), three are ExternalPLL
		/// (Composite, Sync, Drive) and two are ExternalPixel (Sync, Drive). Each is a separate
		/// constant, with no ordering or index between them.
		/// </summary>
		public const string RkCboSyncModelInternalComposite = "RkCboSyncModelInternalComposite";
		public const string RkCboSyncModelInternalDrive = "RkCboSyncModelInternalDrive";
		public const string RkCboSyncModelExternalPLLComposite = "RkCboSyncModelExternalPLLComposite";
		public const string RkCboSyncModelExternalPLLSync = "RkCboSyncModelExternalPLLSync";
		public const string RkCboSyncModelExternalPLLDrive = "RkCboSyncModelExternalPLLDrive";
		public const string RkCboSyncModelExternalPixelSync = "RkCboSyncModelExternalPixelSync";
		public const string RkCboSyncModelExternalPixelDrive = "RkCboSyncModelExternalPixelDrive";
		public const string RkRegionTabCboSyncModel = "RkRegionTabCboSyncModel";
		public const string RkLineScanTab = "RkLineScanTab";
		public const string RkNumSteps = "RkNumSteps";
		/// <summary>
		/// RkNumSteps and RkNumStep16hs are the numeric entry keys. The tooltip keys below repeat
		/// them with the suffix "SetupToolTip".
		/// </summary>
		public const string RkNumStep16hs = "RkNumStep16hs";
		public const string RkMAcqFifo = "RkMAcqFifo";
		public const string RkTimer1 = "RkTimer1";
		public const string RkChkUpdateDynamically = "RkChkUpdateDynamically";
		public const string RkNumEncoderUpdateInterval = "RkNumEncoderUpdateInterval";
		public const string RkCmdEncoderCounterReset_Click = "RkCmdEncoderCounterReset_Click";
		public const string RkMiscTab = "RkMiscTab";
		public const string RkradFreeRunToolTip = "RkradFreeRunToolTip";
		public const string RkNumExposure = "RkNumExposure";
		public const string RkNumBrightness = "RkNumBrightness";
		public const string RkNumContrast = "RkNumContrast";
		public const string RkChkStrobeEnabled = "RkChkStrobeEnabled";
		public const string RkChkPulseHigh = "RkChkPulseHigh";
		public const string RkNumStrobePulseDuration = "RkNumStrobePulseDuration";
		public const string RkNumStrobeDelay = "RkNumStrobeDelay";
		public const string RkNumTimeout = "RkNumTimeout";
		public const string RkChkTimeout = "RkChkTimeout";
		public const string RkNumTriggerSettlingTime = "RkNumTriggerSettlingTime";
		public const string RkNumTriggerDelay = "RkNumTriggerDelay";
		public const string RkNumTriggerMinPeriod = "RkNumTriggerMinPeriod";
		public const string RkNumTriggerMinWidth = "RkNumTriggerMinWidth";
		public const string RkRadSemiAuto = "RkRadSemiAuto";
		public const string RkRadAuto = "RkRadAuto";
		public const string RkRadManual = "RkRadManual";
		public const string RkChkTriggerLowToHigh = "RkChkTriggerLowToHigh";
		/// <summary>
		/// Three offset/clamp choice keys: None, ClampPixelValues and OffsetClampPixelValues.
		/// "RkRadClampPixelValues" is not a prefix of the third key, because "Offset" comes first
		/// there.
		/// </summary>
		public const string RkRadOffsetClampNone = "RkRadOffsetClampNone";
		public const string RkRadClampPixelValues = "RkRadClampPixelValues";
		public const string RkRadOffsetClampPixelValues = "RkRadOffsetClampPixelValues";
		public const string RkChkOutlierPixelCorrectionEnabled = "RkChkOutlierPixelCorrectionEnabled";
		public const string RkChkRowColumnCalibrationEnabled = "RkChkRowColumnCalibrationEnabled";
		public const string RkChkHorzReadoutReversed = "RkChkHorzReadoutReversed";
		public const string RkChkVertReadoutReversed = "RkChkVertReadoutReversed";
		public const string RkNumEncoderOffset = "RkNumEncoderOffset";
		public const string RkCboEncoderPortSetupToolTip = "RkCboEncoderPortSetupToolTip";
		public const string RkNumStepsSetupToolTip = "RkNumStepsSetupToolTip";
		public const string RkNumStep16hsSetupToolTip = "RkNumStep16hsSetupToolTip";
		public const string RkNumEncoderUpdateIntervalSetupToolTip = "RkNumEncoderUpdateIntervalSetupToolTip";
		public const string RkChkPositiveAcquireDirection = "RkChkPositiveAcquireDirection";
		public const string RkChkResetCounterOnHardwareTrigger = "RkChkResetCounterOnHardwareTrigger";
		public const string RkChkTriggerFromEncoder = "RkChkTriggerFromEncoder";
		public const string RkNumMasterClockFrequency = "RkNumMasterClockFrequency";
		public const string RkChkUseTestEncoder = "RkChkUseTestEncoder";
		public const string RkChkPositiveTestEncoderDirection = "RkChkPositiveTestEncoderDirection";
		public const string RkChkDigitalHighGain = "RkChkDigitalHighGain";
		public const string RkChkUpdateDynamicallySetupToolTip = "RkChkUpdateDynamicallySetupToolTip";
		public const string RkNumRegionX = "RkNumRegionX";
		public const string RkNumRegionY = "RkNumRegionY";
		/// <summary>
		/// Four keys here have no Rk prefix in either name or value (tabPageSettingsText,
		/// radioMasterText, radioSlaveText, lblFrameGrabbersText). Any code that expects every key
		/// to begin with "Rk" would treat these differently.
		/// </summary>
		public const string tabPageSettingsText = "tabPageSettingsText";
		public const string radioMasterText = "radioMasterText";
		public const string radioSlaveText = "radioSlaveText";
		public const string lblFrameGrabbersText = "lblFrameGrabbersText";
		public const string RkChkUseSingleChannel = "RkChkUseSingleChannel";
		public const string RkRadioImageSource = "RkRadioImageSource";
		public const string RkImageSourceFrameRate = "RkImageSourceFrameRate";
		public const string RkBtnChooseFile = "RkBtnChooseFile";
		public const string RkBtnChooseFolder = "RkBtnChooseFolder";
		public const string RkRadioAcqSource = "RkRadioAcqSource";
		/// <summary>
		/// U and V gain keys differ only in that one letter.
		/// </summary>
		public const string RkNumUGain = "RkNumUGain";
		public const string RkNumVGain = "RkNumVGain";
		public const string RkBtnAutoWhite = "RkBtnAutoWhite";
		public const string RkCboConversion = "RkCboConversion";
		public const string RkROIModeToolTip = "RkROIModeToolTip";
		public const string RkCboResolution = "RkCboResolution";
		/// <summary>
		/// The letters BECBA are kept as written in both this key and RkchkIgnoreBECBAGUI below.
		/// </summary>
		public const string RkChkIgnoreBECBA = "RkChkIgnoreBECBA";
		public const string RkNumStartAcqOnEncoderCount = "RkNumStartAcqOnEncoderCount";
		public const string RkNumEndAcqOnEncoderCount = "RkNumEndAcqOnEncoderCount";
		public const string RkRegisterAddressTextBoxToolTip = "RkRegisterAddressTextBoxToolTip";
		public const string RkRegisterValueTextBoxToolTip = "RkRegisterValueTextBoxToolTip";
		public const string RkRegisterReadButtonToolTip = "RkRegisterReadButtonToolTip";
		public const string RkRegisterWriteButtonToolTip = "RkRegisterWriteButtonToolTip";
		public const string RkCameraBandwidthNumBoxToolTip = "RkCameraBandwidthNumBoxToolTip";
		/// <summary>
		/// GigE action keys: read, write and execute buttons, plus feature, value and address text
		/// keys.
		/// </summary>
		public const string RkBtnGigERead = "RkBtnGigERead";
		public const string RkBtnGigEWrite = "RkBtnGigEWrite";
		public const string RkBtnGigEExecute = "RkBtnGigEExecute";
		public const string RkTextGigEFeature = "RkTextGigEFeature";
		public const string RkTextGigEValue = "RkTextGigEValue";
		public const string RkTextGigEIPAddr = "RkTextGigEIPAddr";
		public const string RkTextGigEHostAddr = "RkTextGigEHostAddr";
		/// <summary>
		/// Two checkbox keys, each paired with a tip key that swaps "Chk" for "Tip".
		/// </summary>
		public const string RkChkIgnoreMissedTrigger = "RkChkIgnoreMissedTrigger";
		public const string RkChkIgnoreTooFastEncoder = "RkChkIgnoreTooFastEncoder";
		public const string RkTipIgnoreMissedTrigger = "RkTipIgnoreMissedTrigger";
		public const string RkTipIgnoreTooFastEncoder = "RkTipIgnoreTooFastEncoder";
		public const string RkTransportTimeoutTip = "RkTransportTimeoutTip";
		public const string RkLatencyLevelTip = "RkLatencyLevelTip";
		public const string RkPacketSizeTip = "RkPacketSizeTip";

		public const string RkZOriginOffsetTip = "RkZOriginOffsetTip";

		/// <summary>
		/// Seven tab page keys end in GUI. They are distinct from the tab keys with other suffixes
		/// elsewhere in the class.
		/// </summary>
		public const string RktabPageSettingsGUI = "RktabPageSettingsGUI";
		public const string RktabPageStrobeTriggerGUI = "RktabPageStrobeTriggerGUI";
		public const string RktabPageRegionGUI = "RktabPageRegionGUI";
		public const string RktabPageLookupTableGUI = "RktabPageLookupTableGUI";
		public const string RktabPageLineScanGUI = "RktabPageLineScanGUI";
		public const string RktabPageFireWireGUI = "RktabPageFireWireGUI";
		public const string RktabPageMiscGUI = "RktabPageMiscGUI";

		/// <summary>
		/// A separate tab key for the displacement sensor, set apart from the seven tab keys above
		/// by a blank line only.
		/// </summary>
		public const string RktabPageDisplacementSensorGUI = "RktabPageDisplacementSensorGUI";
		public const string RkAcqFromIdb = "RkAcqFromIdb";
		public const string RkAcqFromCamera = "RkAcqFromCamera";
		public const string RkChooseFile = "RkChooseFile";
		public const string RkChooseFolder = "RkChooseFolder";
		public const string RkAcqRate = "RkAcqRate";
		public const string RkFps = "RkFps";
		/// <summary>
		/// The Idb file and folder keys are separate from RkChooseFile and RkChooseFolder just
		/// above, and those two are also separate from RkBtnChooseFile and RkBtnChooseFolder.
		/// </summary>
		public const string RkChooseIdbFile = "RkChooseIdbFile";
		public const string RkChooseIdbFolder = "RkChooseIdbFolder";
		/// <summary>
		/// The GUI-suffixed keys mostly repeat earlier keys with different casing and a GUI suffix.
		/// For example, "RkLblExposure" and "RklblExposureGUI" differ at index 2 ('L' against 'l')
		/// and in the suffix, so they are unrelated strings.
		/// </summary>
		public const string RkradioMasterGUI = "RkradioMasterGUI";
		public const string RkradioSlaveGUI = "RkradioSlaveGUI";
		public const string RklblFrameGrabbersGUI = "RklblFrameGrabbersGUI";
		public const string RkbtnCreateFifoGUI = "RkbtnCreateFifoGUI";
		public const string RklblCogLinkCameraGUI = "RklblCogLinkCameraGUI";
		public const string RklblCogLinkCameraVideoFormatGUI = "RklblCogLinkCameraVideoFormatGUI";
		public const string RklblCameraPortGUI = "RklblCameraPortGUI";
		public const string RklblExposureGUI = "RklblExposureGUI";
		public const string RklblBrightnessGUI = "RklblBrightnessGUI";
		public const string RklblContrastGUI = "RklblContrastGUI";
		public const string RkchkTimeoutGUI = "RkchkTimeoutGUI";
		public const string RkLabelSerialNumberGUI = "RkLabelSerialNumberGUI";
		public const string RkLabelChannelCountGUI = "RkLabelChannelCountGUI";
		public const string RklblVideoFormatsGUI = "RklblVideoFormatsGUI";
		public const string RkchkPulseHighGUI = "RkchkPulseHighGUI";
		public const string RkradFreeRunGUI = "RkradFreeRunGUI";
		public const string RkbtnAutoWhiteGUI = "RkbtnAutoWhiteGUI";
		public const string RklblUGainGUI = "RklblUGainGUI";
		public const string RklblVGainGUI = "RklblVGainGUI";
		public const string RkFlushFifo = "RkFlushFifo";
		public const string RkchkStrobeEnabledGUI = "RkchkStrobeEnabledGUI";
		public const string RklblPulseDurationGUI = "RklblPulseDurationGUI";
		public const string RklblDelayGUI = "RklblDelayGUI";
		public const string RkgrpTriggerModeGUI = "RkgrpTriggerModeGUI";
		public const string RkradManualGUI = "RkradManualGUI";
		public const string RkradAutoGUI = "RkradAutoGUI";
		public const string RkradSemiAutoGUI = "RkradSemiAutoGUI";
		public const string RkchkTriggerLowToHighGUI = "RkchkTriggerLowToHighGUI";
		public const string RklblTriggerMinWidthGUI = "RklblTriggerMinWidthGUI";
		public const string RklblTriggerMinimumPeriodGUI = "RklblTriggerMinimumPeriodGUI";
		public const string RklblTriggerDelayGUI = "RklblTriggerDelayGUI";
		public const string RklblTriggerSettlingTimeGUI = "RklblTriggerSettlingTimeGUI";
		public const string RklblTriggerSignalGUI = "RklblTriggerSignalGUI";
		/// <summary>
		/// Two trigger signal choices numbered 0 and 1. The plain tip key RkTipTriggerSignal below
		/// has no GUI suffix.
		/// </summary>
		public const string RkcboTriggerSignal0GUI = "RkcboTriggerSignal0GUI";
		public const string RkcboTriggerSignal1GUI = "RkcboTriggerSignal1GUI";
		public const string RkTipTriggerSignal = "RkTipTriggerSignal";
		public const string RkgrpRegionGUI = "RkgrpRegionGUI";
		public const string RklblRegionOriginXGUI = "RklblRegionOriginXGUI";
		public const string RklblRegionOriginYGUI = "RklblRegionOriginYGUI";
		public const string RklblRegionWidthGUI = "RklblRegionWidthGUI";
		public const string RklblRegionHeightGUI = "RklblRegionHeightGUI";
		public const string RklblSyncModelGUI = "RklblSyncModelGUI";
		public const string RklblOutputPixFormatGUI = "RklblOutputPixFormatGUI";
		public const string RklblROIModeGUI = "RklblROIModeGUI";
		/// <summary>
		/// Five conversion choice keys numbered 0 to 4. Only those indices exist, so
		/// RkcboConversion5GUI is not a field here.
		/// </summary>
		public const string RkcboConversion0GUI = "RkcboConversion0GUI";
		public const string RkcboConversion1GUI = "RkcboConversion1GUI";
		public const string RkcboConversion2GUI = "RkcboConversion2GUI";
		public const string RkcboConversion3GUI = "RkcboConversion3GUI";
		public const string RkcboConversion4GUI = "RkcboConversion4GUI";
		public const string RkgrpImageBufferGUI = "RkgrpImageBufferGUI";
		public const string RkradHIPRecommendedGUI = "RkradHIPRecommendedGUI";
		public const string RkradHIPCustomGUI = "RkradHIPCustomGUI";
		public const string RklblHIPUnitsGUI = "RklblHIPUnitsGUI";
		public const string RkbtnInvertGUI = "RkbtnInvertGUI";
		public const string RkbtnResetGUI = "RkbtnResetGUI";
		public const string RkgrpEncoderSettingsGUI = "RkgrpEncoderSettingsGUI";
		public const string RklblEncoderPortGUI = "RklblEncoderPortGUI";
		public const string RkgrpStepsPerLineGUI = "RkgrpStepsPerLineGUI";
		public const string RklblStepsGUI = "RklblStepsGUI";
		public const string RklblStep16thsGUI = "RklblStep16thsGUI";
		public const string RkchkPositiveAcquireDirectionGUI = "RkchkPositiveAcquireDirectionGUI";
		public const string RkchkResetCounterOnHardwareTriggerGUI = "RkchkResetCounterOnHardwareTriggerGUI";
		public const string RkchkTriggerFromEncoderGUI = "RkchkTriggerFromEncoderGUI";
		public const string RklblEncoderOffsetGUI = "RklblEncoderOffsetGUI";
		public const string RkgrpEncoderCounterGUI = "RkgrpEncoderCounterGUI";
		public const string RkchkUpdateDynamicallyGUI = "RkchkUpdateDynamicallyGUI";
		public const string RklblUpdateIntervalGUI = "RklblUpdateIntervalGUI";
		public const string RkcmdEncoderCounterResetGUI = "RkcmdEncoderCounterResetGUI";
		public const string RklblEncoderCounterGUI = "RklblEncoderCounterGUI";
		public const string RkchkUseTestEncoderGUI = "RkchkUseTestEncoderGUI";
		public const string RkchkDigitalHighGainGUI = "RkchkDigitalHighGainGUI";
		public const string RkchkPositiveTestEncoderDirectionGUI = "RkchkPositiveTestEncoderDirectionGUI";
		public const string RklblMasterClockFrequencyGUI = "RklblMasterClockFrequencyGUI";
		public const string RkchkUseSingleChannelGUI = "RkchkUseSingleChannelGUI";
		public const string RklblEncoderResolutionGUI = "RklblEncoderResolutionGUI";
		public const string RklblStartOnCountGUI = "RklblStartOnCountGUI";
		public const string RkchkIgnoreBECBAGUI = "RkchkIgnoreBECBAGUI";
		/// <summary>
		/// Three resolution choice keys numbered 0 to 2, following the same indexed naming as the
		/// conversion keys.
		/// </summary>
		public const string RkcboResolution0GUI = "RkcboResolution0GUI";
		public const string RkcboResolution1GUI = "RkcboResolution1GUI";
		public const string RkcboResolution2GUI = "RkcboResolution2GUI";
		/// <summary>
		/// Group box and label keys for camera information and register access. The read and write
		/// button keys here are separate from the tooltip keys RkRegisterReadButtonToolTip and
		/// RkRegisterWriteButtonToolTip above.
		/// </summary>
		public const string RkRegisterAccessGroupBoxGUI = "RkRegisterAccessGroupBoxGUI";
		public const string RkCameraInformationGroupBoxGUI = "RkCameraInformationGroupBoxGUI";
		public const string RkBandwidthAllocationGroupBoxGUI = "RkBandwidthAllocationGroupBoxGUI";
		public const string RkVendorIDLabelGUI = "RkVendorIDLabelGUI";
		public const string RkControllerIDLabelGUI = "RkControllerIDLabelGUI";
		public const string RkNodeNumberLabelGUI = "RkNodeNumberLabelGUI";
		public const string RkBusNumberLabelGUI = "RkBusNumberLabelGUI";
		public const string RkCameraBandwidthLabelGUI = "RkCameraBandwidthLabelGUI";
		public const string RkRegisterAddressLabelGUI = "RkRegisterAddressLabelGUI";
		public const string RkRegisterValueLabelGUI = "RkRegisterValueLabelGUI";
		public const string RkRegisterReadButtonGUI = "RkRegisterReadButtonGUI";
		public const string RkRegisterWriteButtonGUI = "RkRegisterWriteButtonGUI";
		public const string RkVendorNameLabelGUI = "RkVendorNameLabelGUI";
		public const string RkCameraModelLabelGUI = "RkCameraModelLabelGUI";
		public const string RkAdapterLocationLabelGUI = "RkAdapterLocationLabelGUI";
		public const string RkSerialNumberLabelGUI = "RkSerialNumberLabelGUI";
		public const string RkgrpOffsetClampGUI = "RkgrpOffsetClampGUI";
		public const string RkradOffsetClampNoneGUI = "RkradOffsetClampNoneGUI";
		public const string RkradClampPixelValuesGUI = "RkradClampPixelValuesGUI";
		public const string RkradOffsetClampPixelValuesGUI = "RkradOffsetClampPixelValuesGUI";
		public const string RkgrpCamerCalibrationEnabledGUI = "RkgrpCamerCalibrationEnabledGUI";
		public const string RkchkOutlierPixelCorrectionEnabledGUI = "RkchkOutlierPixelCorrectionEnabledGUI";
		public const string RkchkRowColumnCalibrationEnabledGUI = "RkchkRowColumnCalibrationEnabledGUI";
		public const string RkgrpSubSamplingGUI = "RkgrpSubSamplingGUI";
		public const string RklblSubSamplingSampleXGUI = "RklblSubSamplingSampleXGUI";
		public const string RklblSubSamplingSampleYGUI = "RklblSubSamplingSampleYGUI";
		public const string RkgrpReadoutDirectionGUI = "RkgrpReadoutDirectionGUI";
		public const string RkchkHorzReadoutReversedGUI = "RkchkHorzReadoutReversedGUI";
		public const string RkchkVertReadoutReversedGUI = "RkchkVertReadoutReversedGUI";
		/// <summary>
		/// GigE GUI keys each end in "GigEGUI" after the word they label. They differ from the
		/// earlier RkBtnGigE... and RkTextGigE... keys, which put GigE before the word.
		/// </summary>
		public const string RkFeatureAccessGigEGUI = "RkFeatureAccessGigEGUI";
		public const string RkExecuteGigEGUI = "RkExecuteGigEGUI";
		public const string RkWriteGigEGUI = "RkWriteGigEGUI";
		public const string RkReadGigEGUI = "RkReadGigEGUI";
		public const string RkValueGigEGUI = "RkValueGigEGUI";
		public const string RkFeatureGigEGUI = "RkFeatureGigEGUI";
		public const string RkCamInfoGigEGUI = "RkCamInfoGigEGUI";
		public const string RkModelGigEGUI = "RkModelGigEGUI";
		public const string RkSerialGigEGUI = "RkSerialGigEGUI";
		public const string RkFirmwareGigEGUI = "RkFirmwareGigEGUI";
		public const string RkAdapterIPGigEGUI = "RkAdapterIPGigEGUI";
		public const string RkIPAddressGigEGUI = "RkIPAddressGigEGUI";
		public const string RkNotAvailableGigEGUI = "RkNotAvailableGigEGUI";
		public const string RkGigECustomProperties = "RkGigECustomProperties";

		/// <summary>
		/// Wizard keys. RkAcquitionWizardGroupBox is spelled as declared, and references must copy
		/// that spelling to compile.
		/// </summary>
		public const string RkLaserWarningLbl = "RkLaserWarningLbl";
		public const string RkWizardDescriptionLbl = "RkWizardDescriptionLbl";
		public const string RkLaunchAcqWizardBtn = "RkLaunchAcqWizardBtn";
		public const string RkLaunchAcqWizardTip = "RkLaunchAcqWizardTip";
		public const string RkAcquitionWizardGroupBox = "RkAcquitionWizardGroupBox";

		/// <summary>
		/// Both line frequency keys start with "RK" in capitals, unlike most of their neighbours.
		/// </summary>
		public const string RKLineFrequencyLbl = "RKLineFrequencyLbl";
		public const string RKLineFrequencyTip = "RKLineFrequencyTip";
		public const string RkContrastValuelbl = "RkContrastValuelbl";
		public const string RkCameraModeLbl = "RkCameraModeLbl";
		/// <summary>
		/// Camera mode choice keys: IntwGraph, Intensity and Range here, and RangeAndGrey further
		/// down. "RkCameraModeRangeCmbItem" and "RkCameraModeRangeAndGreyCmbItem" differ after
		/// "Range".
		/// </summary>
		public const string RkCameraModeIntwGraphCmbItem = "RkCameraModeIntwGraphCmbItem";
		public const string RkCameraModeIntensityCmbItem = "RkCameraModeIntensityCmbItem";
		public const string RkCameraModeRangeCmbItem = "RkCameraModeRangeCmbItem";
		public const string RkCameraModeTip = "RkCameraModeTip";

		public const string RkStartOnEncoderCountLbl = "RkStartOnEncoderCountLbl";
		public const string RkEndOnEncoderCountLbl = "RkEndOnEncoderCountLbl";
		public const string RkchkAutoCorrectOrder = "RkchkAutoCorrectOrder";
		public const string RkTipAutoCorrectOrder = "RkTipAutoCorrectOrder";
		/// <summary>
		/// RkCamerLbl is spelled as declared. RkGrpCamerCalibrationEnabled above uses the same
		/// "Camer" spelling.
		/// </summary>
		public const string RkCamerLbl = "RkCamerLbl";
		public const string RkStatusLbl = "RkStatusLbl";
		public const string RkExposureTimeLbl = "RkExposureTimeLbl";
		public const string RkExposureTimeUnit = "RkExposureTimeUnit";

		public const string RkDetectionSensitivityLbl = "RkDetectionSensitivityLbl";
		public const string RkDetectionSensitivityTip = "RkDetectionSensitivityTip";

		public const string RkHighDynamicRangeLbl = "RkHighDynamicRangeLbl";
		public const string RkHighDynamicRangeTip = "RkHighDynamicRangeTip";

		/// <summary>
		/// Laser mode has three choice keys. The strobed one starts with "RK", while the off and on
		/// keys start with "Rk".
		/// </summary>
		public const string RkLaserModeLbl = "RkLaserModeLbl";
		public const string RkLaserModeTip = "RkLaserModeTip";
		public const string RkOffCmbItem = "RkOffCmbItem";
		public const string RkOnCmbItem = "RkOnCmbItem";
		public const string RKStrobedCmbItem = "RKStrobedCmbItem";

		/// <summary>
		/// Line finding mode has two choice keys, Standard and Fast.
		/// </summary>
		public const string RkLineFindingModeLbl = "RkLineFindingModeLbl";
		public const string RkLineFindingModeTip = "RkLineFindingModeTip";
		public const string RkStandardCmbItem = "RkStandardCmbItem";
		public const string RkFastCmbItem = "RkFastCmbItem";

		public const string RkSensorResolutionLbl = "RkSensorResolutionLbl";

		public const string RkBinningLbl = "RkBinningLbl";
		public const string RkBinningTip = "RkBinningTip";

		/// <summary>
		/// Zone 1 and zone 2 keys each come as a label and a tip, differing only in the digit.
		/// </summary>
		public const string RkZone1Lbl = "RkZone1Lbl";
		public const string RkZone1Tip = "RkZone1Tip";
		public const string RkZone2Lbl = "RkZone2Lbl";
		public const string RkZone2Tip = "RkZone2Tip";

		public const string RkBridgeZonesLbl = "RkBridgeZonesLbl";
		public const string RkBridgeZonesTip = "RkBridgeZonesTip";

		public const string RkLinkZonesLbl = "RkLinkZonesLbl";
		public const string RkLinkZonesTip = "RkLinkZonesTip";

		public const string RkEnableGraphicsLbl = "RkEnableGraphicsLbl";
		public const string RkEnableGraphicsTip = "RkEnableGraphicsTip";

		/// <summary>
		/// Three motion input choice keys. "RkEncoderCmbItem" is a suffix of
		/// "RkSimulatedEncoderCmbItem" only after "Simulated", so the two share no common prefix
		/// beyond "Rk".
		/// </summary>
		public const string RkMotionInputLbl = "RkMotionInputLbl";
		public const string RkMotionInputTip = "RkMotionInputTip";
		public const string RkEncoderlessCmbItem = "RkEncoderlessCmbItem";
		public const string RkSimulatedEncoderCmbItem = "RkSimulatedEncoderCmbItem";
		public const string RkEncoderCmbItem = "RkEncoderCmbItem";

		public const string RkEncoderCountLbl = "RkEncoderCountLbl";

		public const string RkResetEncoderLbl = "RkResetEncoderLbl";
		public const string RkResetEncoderTip = "RkResetEncoderTip";

		public const string RkMotionSpeedLbl = "RkMotionSpeedLbl";
		public const string RkMotionSpeedTip = "RkMotionSpeedTip";

		public const string RkScanLengthMmLbl = "RkScanLengthMmLbl";
		public const string RkScanLengthMmTip = "RkScanLengthMmTip";

		public const string RkScanLengthPixelLbl = "RkScanLengthPixelLbl";
		public const string RkScanLengthPixelTip = "RkScanLengthPixelTip";

		/// <summary>
		/// X scale has a label, a tip and an extra padlock tip. Y scale below has only a label and
		/// a tip.
		/// </summary>
		public const string RkXScaleLbl = "RkXScaleLbl";
		public const string RkXScaleTip = "RkXScaleTip";

		public const string RkXScalePadlockTip = "RkXScalePadlockTip";

		public const string RkYScaleLbl = "RkYScaleLbl";
		public const string RkYScaleTip = "RkYScaleTip";

		public const string RkEncoderResolutionLbl = "RkEncoderResolutionLbl";

		public const string RkAcquireDirectionLbl = "RkAcquireDirectionLbl";
		public const string RkTipAcquireDirection = "RkTipAcquireDirection";

		public const string RkEncoderDirectionLbl = "RkEncoderDirectionLbl";
		public const string RkEncoderDirectionTip = "RkEncoderDirectionTip";

		public const string RkStepsPerLineLbl = "RkStepsPerLineLbl";
		public const string RkStepsPerLineTip = "RkStepsPerLineTip";

		public const string RkDistancePerCycleLbl = "RkDistancePerCycleLbl";
		public const string RkDistancePerCycleTip = "RkDistancePerCycleTip";

		public const string RkFirstPixelLocationLbl = "RkFirstPixelLocationLbl";
		public const string RkFirstPixelLocationTip = "RkFirstPixelLocationTip";

		public const string RkOriginXLbl = "RkOriginXLbl";
		public const string RkOriginXTip = "RkOriginXTip";

		/// <summary>
		/// Starts with "RK" in capitals, while RkOriginXLbl just above uses "Rk".
		/// </summary>
		public const string RKWidthXLbl = "RKWidthXLbl";
		public const string RKWidthXTip = "RKWidthXTip";

		public const string RkZOffsetLbl = "RkZOffsetLbl";
		public const string RkZOffsetTip = "RkZOffsetTip";

		/// <summary>
		/// The tip key keeps "Lbl" before "Tip" ("...ZoneLblTip"), unlike the other label/tip pairs
		/// in this area, which replace Lbl with Tip.
		/// </summary>
		public const string RkUseBottomDetectionZoneLbl = "RkUseBottomDetectionZoneLbl";
		public const string RkUseBottomDetectionZoneLblTip = "RkUseBottomDetectionZoneLblTip";

		public const string RkZScaleLbl = "RkZScaleLbl";
		public const string RkZScaleTip = "RkZScaleTip";

		public const string RkAutoZScaleLbl = "RkAutoZScaleLbl";
		public const string RkAutoZScaleTip = "RkAutoZScaleTip";

		/// <summary>
		/// The Z detection base has a label, a tip and a second tip numbered 2. The upper-line tip
		/// further down has no label key.
		/// </summary>
		public const string RkZDetectionBaseLbl = "RkZDetectionBaseLbl";
		public const string RkZDetectionBaseTip = "RkZDetectionBaseTip";

		public const string RkZDetectionBase2Tip = "RkZDetectionBase2Tip";

		public const string RkZDetectionHeightLbl = "RkZDetectionHeightLbl";
		public const string RkZDetectionHeightTip = "RkZDetectionHeightTip";

		public const string RkZDetectionUpperLineTip = "RkZDetectionUpperLineTip";

		public const string RkZDetectionSamplingLbl = "RkZDetectionSamplingLbl";
		public const string RkZDetectionSamplingTip = "RkZDetectionSamplingTip";

		/// <summary>
		/// Margin and bound keys: two bound tips, two margin labels and a center label.
		/// </summary>
		public const string RkLeftBoundTip = "RkLeftBoundTip";
		public const string RkRightBoundTip = "RkRightBoundTip";
		public const string RkLeftMarginLabel = "RkLeftMarginLabel";
		public const string RkRightMarginLabel = "RkRightMarginLabel";
		public const string RkCenterLabel = "RkCenterLabel";

		/// <summary>
		/// Four tab keys, each paired as "TabItm" and "TabTip": camera setup, encoder setup, range
		/// image and advanced.
		/// </summary>
		public const string RkCameraSetupTabItm = "RkCameraSetupTabItm";
		public const string RkCameraSetupTabTip = "RkCameraSetupTabTip";

		public const string RkEncoderSetupTabItm = "RkEncoderSetupTabItm";
		public const string RkEncoderSetupTabTip = "RkEncoderSetupTabTip";

		public const string RkRangeImageTabItm = "RkRangeImageTabItm";
		public const string RkRangeImageTabTip = "RkRangeImageTabTip";

		public const string RkAdvancedTabItm = "RkAdvancedTabItm";
		public const string RkAdvancedTabTip = "RkAdvancedTabTip";

		public const string RkBackNavigationBtn = "RkBackNavigationBtn";
		public const string RkBackNavigationTip = "RkBackNavigationTip";

		public const string RkNextNavigationBtn = "RkNextNavigationBtn";
		public const string RkNextNavigationTip = "RkNextNavigationTip";

		/// <summary>
		/// Range image view tips. 2D, 3D and 2D3D are three separate keys, and
		/// "RkRangeImage2DViewTip" is not a prefix of "RkRangeImage2D3DViewTip".
		/// </summary>
		public const string RkRangeImage2DViewTip = "RkRangeImage2DViewTip";
		public const string RkRangeImage3DViewTip = "RkRangeImage3DViewTip";
		public const string RkRangeImage2D3DViewTip = "RkRangeImage2D3DViewTip";
		public const string RkRangeImageStartPauseAcquisitionTip= "RkRangeImageStartPauseAcquisitionTip";
		public const string RkRangeImageRefresh3DViewTip= "RkRangeImageRefresh3DViewTip";
		public const string RkClearImageTip = "RkClearImageTip";
		public const string RkGreyTuneTip = "RkGreyTuneTip";
		public const string RkColoredTuneTip = "RkColoredTuneTip";
		public const string RkAutoSizeXTip = "RkAutoSizeXTip";

		/// <summary>
		/// Two orientation captions that use the same words in opposite order.
		/// </summary>
		public const string RkLaserToLensCaption = "RkLaserToLensCaption";
		public const string RkLensToLaserCaption = "RkLensToLaserCaption";

		public const string RkMaxLineFreqLbl = "RkMaxLineFreqLbl";
		public const string RkMaxLineFreqUnit = "RkMaxLineFreqUnit";
		public const string RkMaxLineFreqTip = "RkMaxLineFreqTip";

		public const string RkLengthUnitMillimeter = "RkLengthUnitMillimeter";

		/// <summary>
		/// Group box caption keys all end in "GroupBoxCaption". RkImageGroupBoxCaption at the end
		/// of this run follows the same pattern.
		/// </summary>
		public const string RkZoneTop = "RkZoneTop";
		public const string RkZoneBottom = "RkZoneBottom";
		public const string RkPixelAbbrev = "RkPixelAbbrev";
		public const string RkAdvancedGroupBoxCaption = "RkAdvancedGroupBoxCaption";
		public const string RkPerformanceGroupBoxCaption = "RkPerformanceGroupBoxCaption";
		public const string RkProfDetectionGroupBoxCaption = "RkProfDetectionGroupBoxCaption";
		public const string RkProfWindowingGroupBoxCaption = "RkProfWindowingGroupBoxCaption";
		public const string RkTypeGroupBoxCaption = "RkTypeGroupBoxCaption";
		public const string RkEncoderGroupBoxCaption = "RkEncoderGroupBoxCaption";
		public const string RkDirectionGroupBoxCaption = "RkDirectionGroupBoxCaption";
		public const string RkScaleAndOffsetGroupBoxCaption = "RkScaleAndOffsetGroupBoxCaption";
		public const string RkIndicatorMaximum = "RkIndicatorMaximum";
		public const string RkAcqWizardHelpTopic = "RkAcqWizardHelpTopic";
		public const string RkImageGroupBoxCaption = "RkImageGroupBoxCaption";

		public const string RkPeakDetectionModeLbl = "RkPeakDetectionModeLbl";
		public const string RkPeakDetectionModeTip = "RkPeakDetectionModeTip";

		public const string RkBinarizationSensitivityLbl = "RkBinarizationSensitivityLbl";
		public const string RkBinarizationSensitivityTip = "RkBinarizationSensitivityTip";

		/// <summary>
		/// Peak detection choice keys Max, Closest and Farthest. The camera mode key that follows
		/// belongs with the camera mode items declared earlier.
		/// </summary>
		public const string RkMaxCmbItem = "RkMaxCmbItem";
		public const string RkClosestCmbItem = "RkClosestCmbItem";
		public const string RkFarthestCmbItem = "RkFarthestCmbItem";
		public const string RkCameraModeRangeAndGreyCmbItem = "RkCameraModeRangeAndGreyCmbItem";

		public const string RkBinaryCmbItem = "RkBinaryCmbItem";

		public const string RkZContinuityLbl = "RkZContinuityLbl";
		public const string RkZContinuityTip = "RkZContinuityTip";

		/// <summary>
		/// Peak width has a label, a tip and a unit label.
		/// </summary>
		public const string RkPeakWidthLbl = "RkPeakWidthLbl";
		public const string RkPeakWidthTip = "RkPeakWidthTip";
		public const string RkPeakWidthUnitLbl = "RkPeakWidthUnitLbl";

		public const string RkDeSkewTip = "RkDeSkewTip";

        /// <summary>
        /// This line is indented with spaces where its neighbours use tabs. Whitespace has no
        /// effect on the constant.
        /// </summary>
        public const string RkLoadFailed = "RkLoadFailed";
		public const string RkLoadedSuccessfully = "RkLoadedSuccessfully";
		public const string RkUpdateTitleCogLiveDisplay = "RkUpdateTitleCogLiveDisplay";
		/// <summary>
		/// The underscore is part of the key, and RkMenuBounds below is an unrelated string.
		/// </summary>
		public const string RkMenu_ClickCogPopupMenu = "RkMenu_ClickCogPopupMenu";
		public const string RkMenuBounds = "RkMenuBounds";

		public const string RkLoadAcqFifoTool = "RkLoadAcqFifoTool";
		public const string RkAcqFifoCtrlUnexpectedError = "RkAcqFifoCtrlUnexpectedError";

		public const string RkTriggerEnabled = "RkTriggerEnabled";
		public const string RkTriggerEnabledDesc = "RkTriggerEnabledDesc";

		
		/// <summary>
		/// Script editor menu keys use "SE2mi". Build mode has two child keys, Release and Debug,
		/// whose values begin with the full text of "RkSE2miBuildMode", so a prefix match on the
		/// parent also matches both children.
		/// </summary>
		public const string RkSE2miFile = "RkSE2miFile";
		public const string RkSE2miOpen = "RkSE2miOpen";
		public const string RkSE2miSaveAs = "RkSE2miSaveAs";
		public const string RkSE2miPrintPreview = "RkSE2miPrintPreview";
		public const string RkSE2miPrint = "RkSE2miPrint";
		public const string RkSE2miPageSetup = "RkSE2miPageSetup";
		public const string RkSE2miExit = "RkSE2miExit";
		public const string RkSE2miEdit = "RkSE2miEdit";
		public const string RkSE2miUndo = "RkSE2miUndo";
		public const string RkSE2miRedo = "RkSE2miRedo";
		public const string RkSE2miCut = "RkSE2miCut";
		public const string RkSE2miCopy = "RkSE2miCopy";
		public const string RkSE2miPaste = "RkSE2miPaste";
		public const string RkSE2miSelectAll = "RkSE2miSelectAll";
		public const string RkSE2miSearch = "RkSE2miSearch";
		public const string RkSE2miFind = "RkSE2miFind";
		public const string RkSE2miReplace = "RkSE2miReplace";
		public const string RkSE2miGoto = "RkSE2miGoto";
		public const string RkSE2miScript = "RkSE2miScript";
		public const string RkSE2miReferences = "RkSE2miReferences";
		public const string RkSE2miRefresh = "RkSE2miRefresh";
        /// <summary>
        /// The read and write tool keys are indented with spaces, unlike their neighbours, and this
        /// has no effect on the values.
        /// </summary>
        public const string RkSE2miReadFromTool = "RkSE2miReadFromTool";
        public const string RkSE2miWriteToTool = "RkSE2miWriteToTool";
		public const string RkSE2miRestoreScript = "RkSE2miRestoreScript";
		public const string RkSE2miDeleteScript = "RkSE2miDeleteScript";
		public const string RkSE2miBuild = "RkSE2miBuild";
		public const string RkSE2miBuildMode = "RkSE2miBuildMode";
		public const string RkSE2miBuildModeRelease = "RkSE2miBuildModeRelease";
		public const string RkSE2miBuildModeDebug = "RkSE2miBuildModeDebug";
		/// <summary>
		/// The "tsb", "tp" and "ch" parts are kept as written. The three "ch" keys (Line, Col,
		/// Desc) are separate from RkSELine above.
		/// </summary>
		public const string RkSE2tsbHelp = "RkSE2tsbHelp";
		public const string RkSE2tpMessages = "RkSE2tpMessages";
		public const string RkSE2chLine = "RkSE2chLine";
		public const string RkSE2chCol = "RkSE2chCol";
		public const string RkSE2chDesc = "RkSE2chDesc";
		/// <summary>
		/// Three message pairs, each with a Text key and a Title key, for delete, refresh and undo.
		/// </summary>
		public const string RkSE2MsgDelText = "RkSE2MsgDelText";
		public const string RkSE2MsgDelTitle = "RkSE2MsgDelTitle";
		public const string RkSE2MsgRefrText = "RkSE2MsgRefrText";
		public const string RkSE2MsgRefrTitle = "RkSE2MsgRefrTitle";
		public const string RkSE2MsgUndoText = "RkSE2MsgUndoText";
		public const string RkSE2MsgUndoTitle = "RkSE2MsgUndoTitle";
		public const string RkBrowsigatorScriptEditorV2 = "RkBrowsigatorScriptEditorV2";

		/// <summary>
		/// Contour grid columns come in seven header and tooltip pairs: segment number, start X/Y,
		/// end X/Y and start/end flags. Only the segment number pair lacks the "ContourGrid"
		/// prefix.
		/// </summary>
		public const string RkSegmentNumHeader		= "RkSegmentNumHeader";
		public const string RkSegmentNumToolTip		= "RkSegmentNumToolTip";
		public const string RkContourGridStartXHeader = "RkContourGridStartXHeader";
		public const string RkContourGridStartXToolTip = "RkContourGridStartXToolTip";
		public const string RkContourGridStartYHeader = "RkContourGridStartYHeader";
		public const string RkContourGridStartYToolTip = "RkContourGridStartYToolTip";
		public const string RkContourGridEndXHeader = "RkContourGridEndXHeader";
		public const string RkContourGridEndXToolTip = "RkContourGridEndXToolTip";
		public const string RkContourGridEndYHeader = "RkContourGridEndYHeader";
		public const string RkContourGridEndYToolTip = "RkContourGridEndYToolTip";
		public const string RkContourGridStartFlagsHeader = "RkContourGridStartFlagsHeader";
		public const string RkContourGridStartFlagsToolTip = "RkContourGridStartFlagsToolTip";
		public const string RkContourGridEndFlagsHeader = "RkContourGridEndFlagsHeader";
		public const string RkContourGridEndFlagsToolTip = "RkContourGridEndFlagsToolTip";
		/// <summary>
		/// Four menu keys: insert and append for line segments and for elliptical arcs.
		/// </summary>
		public const string RkMnuInsertLineSegment = "RkMnuInsertLineSegment";
		public const string RkMnuAppendLineSegment = "RkMnuAppendLineSegment";
		public const string RkMnuInsertEllipticalArc = "RkMnuInsertEllipticalArc";
		public const string RkMnuAppendEllipticalArc = "RkMnuAppendEllipticalArc";
		/// <summary>
		/// Five flag keys, with short forms only for StartConnected, StartClosed and FlagNone.
		/// EndConnected_Short and EndClosed_Short are not fields here, so references to them will
		/// not compile.
		/// </summary>
		public const string RkStartConnected      = "RkStartConnected";
		public const string RkStartClosed         = "RkStartClosed";
		public const string RkFlagNone            = "RkFlagNone";
		public const string RkEndConnected        = "RkEndConnected";
		public const string RkEndClosed           = "RkEndClosed";
		public const string RkStartConnected_Short = "RkStartConnected_Short";
		public const string RkStartClosed_Short    = "RkStartClosed_Short";
		public const string RkFlagNone_Short       = "RkFlagNone_Short";
		/// <summary>
		/// A single error key for inserting between connected segments.
		/// </summary>
		public const string RkCannotInsertBetweenTwoConnectedSegments = "RkCannotInsertBetweenTwoConnectedSegments";
		/// <summary>
		/// Segment field keys: two segment types, a type label, start, mid and end coordinates, and
		/// an ellipse fraction. They are plain names such as "RkStartX", with no contour prefix, so
		/// they are not grouped with the contour grid keys by name.
		/// </summary>
		public const string RkLineSegment = "RkLineSegment";
		public const string RkEllipticalArc = "RkEllipticalArc";
		public const string RkSegmentType = "RkSegmentType";
		public const string RkStartX = "RkStartX";
		public const string RkStartY = "RkStartY";
		public const string RkMidX = "RkMidX";
		public const string RkMidY = "RkMidY";
		public const string RkEndX = "RkEndX";
		public const string RkEndY = "RkEndY";
		public const string RkEllipseFraction = "RkEllipseFraction";
		/// <summary>
		/// The contour fit key and its tip use "RkCon" as the prefix, which keeps them distinct
		/// from RkCircleFitInImage and RkCircleTipFitInImage.
		/// </summary>
		public const string RkConContourFitInImage		= "RkConContourFitInImage";
		public const string RkConContourTipFitInImage	= "RkConContourTipFitInImage";

		public const string RkSegmentGeometry = "RkSegmentGeometry";

		/// <summary>
		/// Image transfer keys with a GUI suffix, except the trigger type tip, which ends in "Tip".
		/// </summary>
		public const string RkImageTransferParamsGUI = "RkImageTransferParamsGUI";
		public const string RkTransportTimeoutGUI = "RkTransportTimeoutGUI";
		public const string RkBufferPrequeueCountGUI = "RkBufferPrequeueCountGUI";
		public const string RkLatencyLevelGUI = "RkLatencyLevelGUI";
		public const string RkPacketSizeGUI = "RkPacketSizeGUI";
		public const string RkPacketSizeUnitGUI = "RkPacketSizeUnitGUI";
		public const string RkTriggerTypeGUI = "RkTriggerTypeGUI";
		public const string RkTriggerTypeTip = "RkTriggerTypeTip";

		/// <summary>
		/// Calibration keys come mostly in name and tip pairs, such as RkEnableFieldCalibration and
		/// RkEnableFieldCalibrationTip. The load result keys have no tip.
		/// </summary>
		public const string RkCalibrationTabGUI = "RkCalibrationTabGUI";
		public const string RkEnableFieldCalibration = "RkEnableFieldCalibration";
		public const string RkEnableFieldCalibrationTip = "RkEnableFieldCalibrationTip";
		public const string RkFieldCalibrationParameters = "RkFieldCalibrationParameters";
		public const string RkFieldCalibrationParametersTip = "RkFieldCalibrationParametersTip";
		public const string RkFieldCalibrationDataFile = "RkFieldCalibrationDataFile";
		public const string RkFieldCalibrationDataFileTip = "RkFieldCalibrationDataFileTip";
		public const string RkBrowseCalibrationDataFile = "RkBrowseCalibrationDataFile";
		public const string RkBrowseCalibrationDataFileTip = "RkBrowseCalibrationDataFileTip";
		public const string RkCalibrationFileLoadFailed = "RkCalibrationFileLoadFailed";
		public const string RkCalibrationFileLoadSuccess = "RkCalibrationFileLoadSuccess";
		public const string RkUseDefaultScales = "RkUseDefaultScales";
		public const string RkUseDefaultScalesTip = "RkUseDefaultScalesTip";
		/// <summary>
		/// Axis keys RkX, RkY and RkZ, each with a tip. At three characters, "RkX" is a prefix of
		/// "RkXTip", "RkXScaleLbl" and "RkXScaleTip", so any prefix-based matching would collide
		/// here.
		/// </summary>
		public const string RkX = "RkX";
		public const string RkXTip = "RkXTip";
		public const string RkY = "RkY";
		public const string RkYTip = "RkYTip";
		public const string RkZ                                 = "RkZ";
		public const string RkZTip                              = "RkZTip";

		public const string RkRemoveSkewFromImage                = "RkRemoveSkewFromImage";
		public const string RkRemoveSkewFromImageTip             = "RkRemoveSkewFromImageTip";
		/// <summary>
		/// Sensor and calibrated space keys in name and tip pairs. The 2D and 3D variants differ
		/// only in their suffix.
		/// </summary>
		public const string RkAcqFifoSensor = "RkAcqFifoSensor";
		public const string RkAcqFifoSensorTip = "RkAcqFifoSensorTip";
		public const string RkPrimary3DSensor = "RkPrimary3DSensor";
		public const string RkPrimary3DSensorTip = "RkPrimary3DSensorTip";
		public const string RkPrimaryCalibratedSpace3D = "RkPrimaryCalibratedSpace3D";
		public const string RkPrimaryCalibratedSpace3DTip = "RkPrimaryCalibratedSpace3DTip";
		public const string RkCalibratedSpaceName3D = "RkCalibratedSpaceName3D";
		public const string RkCalibratedSpaceName3DTip = "RkCalibratedSpaceName3DTip";
		public const string RkCalibratedSpaceName2D = "RkCalibratedSpaceName2D";
		public const string RkCalibratedSpaceName2DTip = "RkCalibratedSpaceName2DTip";
		public const string RkSelectCalibratedSpace2D = "RkSelectCalibratedSpace2D";
		public const string RkSelectCalibratedSpace2DTip = "RkSelectCalibratedSpace2DTip";
		public const string RklblUnit = "RklblUnit";
		
		/// <summary>
		/// Starts with "RK" in capitals.
		/// </summary>
		public const string RKGhostFifoInWizard = "RKGhostFifoInWizard";

		/// <summary>
		/// Three warning keys, then a zone message and title that both start with "RK".
		/// </summary>
		public const string RkWarnNetworkError = "RkWarnNetworkError";
		public const string RkWarnQueueFull = "RkWarnQueueFull";
		public const string RkWarnUnknown = "RkWarnUnknown";
		public const string RKInvalidZoneMessage = "RKInvalidZoneMessage";
		public const string RKInvalidZoneTitle = "RKInvalidZoneTitle";

		/// <summary>
		/// Fifteen named color keys, followed by RkCogColorCustom and a separate dropdown key,
		/// RkColorPickerDropdownItemCustom. The two Custom keys are different strings.
		/// </summary>
		public const string RkCogColorBlack = "RkCogColorBlack";
		public const string RkCogColorDarkRed = "RkCogColorDarkRed";
		public const string RkCogColorRed = "RkCogColorRed";
		public const string RkCogColorDarkGreen = "RkCogColorDarkGreen";
		public const string RkCogColorOrange = "RkCogColorOrange";		
		public const string RkCogColorGreen = "RkCogColorGreen";
		public const string RkCogColorYellow = "RkCogColorYellow";
		public const string RkCogColorDarkGrey = "RkCogColorDarkGrey";
		public const string RkCogColorGrey = "RkCogColorGrey";
		public const string RkCogColorLightGrey = "RkCogColorLightGrey";
		public const string RkCogColorBlue = "RkCogColorBlue";
		public const string RkCogColorPurple = "RkCogColorPurple";
		public const string RkCogColorMagenta = "RkCogColorMagenta";
		public const string RkCogColorCyan = "RkCogColorCyan";
		public const string RkCogColorWhite = "RkCogColorWhite";
		public const string RkCogColorCustom = "RkCogColorCustom";
		public const string RkColorPickerDropdownItemCustom = "RkColorPickerDropdownItemCustom";

		/// <summary>
		/// Two grid column header keys: feature and value.
		/// </summary>
		public const string RkGridFeatureColumnHeader = "RkGridFeatureColumnHeader";
		public const string RkGridValueColumnHeader = "RkGridValueColumnHeader";

		/// <summary>
		/// Protection keys. RkCancel here is unrelated to RkbtnCancel, and "RkProtect" is a prefix
		/// of both "RkProtected" and "RkProtectWarn".
		/// </summary>
		public const string RktbbProtect = "RktbbProtect";
		public const string RkProtectWarn = "RkProtectWarn";
		public const string RkEnterPassword = "RkEnterPassword";
		public const string RkEnterPasswordAgain = "RkEnterPasswordAgain";
		public const string RkProtect = "RkProtect";
		public const string RkCancel = "RkCancel";
		public const string RkProtected = "RkProtected";
		public const string RkRemoveProtection = "RkRemoveProtection";

		/// <summary>
		/// GenTL keys. The execute key is spelled "RkbntGenTLExecute" with "bnt", while the write
		/// and read keys use "btn", and references must follow each spelling.
		/// </summary>
		public const string RktabPageGenTL = "RktabPageGenTL";
		public const string RkgrpGenTLInfo = "RkgrpGenTLInfo";
		public const string RklblGenTLName = "RklblGenTLName";
		public const string RklblGenTLTransport = "RklblGenTLTransport";
		public const string RklblGenTLSerial = "RklblGenTLSerial";
		public const string RkgrpGenTLFeatures = "RkgrpGenTLFeatures";
		public const string RkbtnGenTLWrite = "RkbtnGenTLWrite";
		public const string RkbtnGenTLRead = "RkbtnGenTLRead";
		public const string RklblGenTLValue = "RklblGenTLValue";
		public const string RklblGenTLFeature = "RklblGenTLFeature";
		public const string RkbntGenTLExecute = "RkbntGenTLExecute";
		public const string RkgrpGenTLTransferSettingsGUI = "RkgrpGenTLTransferSettingsGUI";
		public const string RklblGenTLNumberOfBuffersGUI = "RklblGenTLNumberOfBuffersGUI";

		/// <summary>
		/// A long run of keys sharing one product prefix starts here, grouped as settings labels,
		/// then tips, then error keys. Each is still only its own name.
		/// </summary>
		public const string RkTrevistaLightingControl = "RkTrevistaLightingControl";
		public const string RkTrevistaLightingSequenceType = "RkTrevistaLightingSequenceType";
		public const string RkTrevistaLightingOrientation = "RkTrevistaLightingOrientation";
		public const string RkTrevistaImageOrientation = "RkTrevistaImageOrientation";
		public const string RkTrevistaReverseXY = "RkTrevistaReverseXY";
		public const string RkTrevistaGigESettings = "RkTrevistaGigESettings";
		public const string RkTrevistaLatencyLevel = "RkTrevistaLatencyLevel";
		public const string RkTrevistaInterpacketDelay = "RkTrevistaInterpacketDelay";
		public const string RkTrevistaRequestTimeout = "RkTrevistaRequestTimeout";
		public const string RkTrevistaControllerProperties = "RkTrevistaControllerProperties";
		public const string RkTrevistaScannerType = "RkTrevistaScannerType";
		public const string RkTrevistaDeviceImageSource = "RkTrevistaDeviceImageSource";
		public const string RkTrevistaDetectDeviceImageSource = "RkTrevistaDetectDeviceImageSource";
		public const string RkTrevistaNoDeviceImageSourcesDetected = "RkTrevistaNoDeviceImageSourcesDetected";
		public const string RkTrevistaGreyscaleImagePreview = "RkTrevistaGreyscaleImagePreview";
		public const string RkTrevistaDetectingDeviceImageSourceDialog = "RkTrevistaDetectingDeviceImageSourceDialog";
		public const string RkTrevistaTriggerSettings = "RkTrevistaTriggerSettings";
		public const string RkTrevistaTriggerMode = "RkTrevistaTriggerMode";
		public const string RkTrevistaCameraSettings = "RkTrevistaCameraSettings";
		public const string RkTrevistaExposure = "RkTrevistaExposure";
		public const string RkTrevistaContrast = "RkTrevistaContrast";
		public const string RkTrevistaTimeout = "RkTrevistaTimeout";
		public const string RkTrevistaImageProperties = "RkTrevistaImageProperties";
		public const string RkTrevistaOffsetX = "RkTrevistaOffsetX";
		public const string RkTrevistaOffsetY = "RkTrevistaOffsetY";
		public const string RkTrevistaWidth = "RkTrevistaWidth";
		public const string RkTrevistaHeight = "RkTrevistaHeight";
		public const string RkTrevistaLinescanProperties = "RkTrevistaLinescanProperties";
		public const string RkTrevistaUseSimulatedEncoder = "RkTrevistaUseSimulatedEncoder";
		public const string RkTrevistaAcquisitionLineRate = "RkTrevistaAcquisitionLineRate";
		public const string RkTrevistaEncoderResolution = "RkTrevistaEncoderResolution";
		public const string RkTrevistaLineTriggerRates = "RkTrevistaLineTriggerRates";
		public const string RkTrevistaAcquisitionLineRateCurrentMaximum = "RkTrevistaAcquisitionLineRateCurrentMaximum";
		public const string RkTrevistaAcquisitionLineRateCameraMaximum = "RkTrevistaAcquisitionLineRateCameraMaximum";
		public const string RkTrevistaAcquisitionLineRateUsageRate = "RkTrevistaAcquisitionLineRateUsageRate";
		public const string RkTrevistaBasic = "RkTrevistaBasic";
		public const string RkTrevistaAdvanced = "RkTrevistaAdvanced";
		public const string RkTrevistaDiagnostics = "RkTrevistaDiagnostics";
		public const string RkTrevistaLaunchWizard = "RkTrevistaLaunchWizard";
		public const string RkTrevistaAcquiring = "RkTrevistaAcquiring";
		public const string RkTrevistaAcquisitionComplete = "RkTrevistaAcquisitionComplete";
		public const string RkTrevistaAcquisitionNoImage = "RkTrevistaAcquisitionNoImage";
		public const string RkTrevistaAcquisitionWarning = "RkTrevistaAcquisitionWarning";
		public const string RkTrevistaSelectDiagnostic = "RkTrevistaSelectDiagnostic";
		public const string RkTrevistaStartDiagnostic = "RkTrevistaStartDiagnostic";
		public const string RkTrevistaDiagnosticInstructions = "RkTrevistaDiagnosticInstructions";
		public const string RkTrevistaDiagnosticResult = "RkTrevistaDiagnosticResult";
		public const string RkTrevistaEndDiagnostic = "RkTrevistaEndDiagnostic";
		public const string RkTrevistaDiagnosticNext = "RkTrevistaDiagnosticNext";

		/// <summary>
		/// Twenty-five tip keys, each made by adding "Tip" to the end of a settings key declared
		/// above.
		/// </summary>
		public const string RkTrevistaLightingSequenceTypeTip = "RkTrevistaLightingSequenceTypeTip";
		public const string RkTrevistaLightingOrientationTip = "RkTrevistaLightingOrientationTip";
		public const string RkTrevistaReverseXYTip = "RkTrevistaReverseXYTip";
		public const string RkTrevistaLatencyLevelTip = "RkTrevistaLatencyLevelTip";
		public const string RkTrevistaInterpacketDelayTip = "RkTrevistaInterpacketDelayTip";
		public const string RkTrevistaRequestTimeoutTip = "RkTrevistaRequestTimeoutTip";
		public const string RkTrevistaScannerTypeTip = "RkTrevistaScannerTypeTip";
		public const string RkTrevistaDeviceImageSourceTip = "RkTrevistaDeviceImageSourceTip";
		public const string RkTrevistaDetectDeviceImageSourceTip = "RkTrevistaDetectDeviceImageSourceTip";
		public const string RkTrevistaGreyscaleImagePreviewTip = "RkTrevistaGreyscaleImagePreviewTip";
		public const string RkTrevistaNoDeviceImageSourcesDetectedTip = "RkTrevistaNoDeviceImageSourcesDetectedTip";
		public const string RkTrevistaTriggerModeTip = "RkTrevistaTriggerModeTip";
		public const string RkTrevistaExposureTip = "RkTrevistaExposureTip";
		public const string RkTrevistaContrastTip = "RkTrevistaContrastTip";
		public const string RkTrevistaTimeoutTip = "RkTrevistaTimeoutTip";
		public const string RkTrevistaOffsetXTip = "RkTrevistaOffsetXTip";
		public const string RkTrevistaOffsetYTip = "RkTrevistaOffsetYTip";
		public const string RkTrevistaWidthTip = "RkTrevistaWidthTip";
		public const string RkTrevistaHeightTip = "RkTrevistaHeightTip";
		public const string RkTrevistaUseSimulatedEncoderTip = "RkTrevistaUseSimulatedEncoderTip";
		public const string RkTrevistaAcquisitionLineRateTip = "RkTrevistaAcquisitionLineRateTip";
		public const string RkTrevistaEncoderResolutionTip = "RkTrevistaEncoderResolutionTip";
		public const string RkTrevistaAcquisitionLineRateCameraMaximumTip = "RkTrevistaAcquisitionLineRateCameraMaximumTip";
		public const string RkTrevistaAcquisitionLineRateCurrentMaximumTip = "RkTrevistaAcquisitionLineRateCurrentMaximumTip";
		public const string RkTrevistaAcquisitionLineRateUsageRateTip = "RkTrevistaAcquisitionLineRateUsageRateTip";

		/// <summary>
		/// Error keys for this prefix. Six of them end in "Format_2", but their values are only the
		/// key names and contain no braces, so the suffix is part of the name and not a placeholder
		/// in the stored text.
		/// </summary>
		public const string RkTrevistaAcqFifoCtrlErrorInitializingFifo = "RkTrevistaAcqFifoCtrlErrorInitializingFifo";
		public const string RkTrevistaAcqFifoCtrlErrorSync = "RkTrevistaAcqFifoCtrlErrorSync";
		public const string RkTrevistaCannotAccessFeaturesMessage = "RkTrevistaCannotAccessFeaturesMessage";
		public const string RkTrevistaSetCustomFeatureParseErrorMessageFormat_2 = "RkTrevistaSetCustomFeatureParseErrorMessageFormat_2";
		public const string RkTrevistaGetCustomFeatureErrorMessageFormat_2 = "RkTrevistaGetCustomFeatureErrorMessageFormat_2";
		public const string RkTrevistaSetCustomFeatureErrorMessageFormat_2 = "RkTrevistaSetCustomFeatureErrorMessageFormat_2";
		public const string RkTrevistaGetCustomFeatureErrorEnumValuesMessageFormat_2 = "RkTrevistaGetCustomFeatureErrorEnumValuesMessageFormat_2";
		public const string RkTrevistaExecuteCommandErrorMessageFormat_2 = "RkTrevistaExecuteCommandErrorMessageFormat_2";
		public const string RkTrevistaDetectDeviceImageSourceFailed = "RkTrevistaDetectDeviceImageSourceFailed";
		public const string RkTrevistaDiagnosticAcquisitionFailed = "RkTrevistaDiagnosticAcquisitionFailed";
		public const string RkTrevistaErrorDiagnosticStart = "RkTrevistaErrorDiagnosticStart";
		public const string RkTrevistaErrorDiagnosticNextStep = "RkTrevistaErrorDiagnosticNextStep";
		public const string RkTrevistaErrorDiagnosticEnd = "RkTrevistaErrorDiagnosticEnd";
		public const string RkTrevistaGhostFifoDepersistErrorMessageFormat_2 = "RkTrevistaGhostFifoDepersistErrorMessageFormat_2";
		
		/// <summary>
		/// A single error key for custom property enums, declared before the labels described by
		/// the existing comment below.
		/// </summary>
		public const string RkCustomPropsEnumError = "RkCustomPropsEnumError";
		// The line-scan plus edit's labels.
		public const string RkNumDistancePerCycleGUI = "RkNumDistancePerCycleGUI";
		/// <summary>
		/// The unit key joins RkDistancePerCycleLbl and RkDistancePerCycleTip from earlier as a
		/// third distinct string. The two label keys that follow put "lbl" first, so
		/// RklblAcquireDirection differs from RkAcquireDirectionLbl.
		/// </summary>
		public const string RkDistancePerCycleUnit = "RkDistancePerCycleUnit";
		public const string RklblPositiveEncoderDirection = "RklblPositiveEncoderDirection";
		public const string RklblAcquireDirection = "RklblAcquireDirection";
		public const string RkgrpAcquisitionSettings = "RkgrpAcquisitionSettings";
	}
}
#pragma warning restore 1591
