/*
 * Declares public string constants whose values are spelled exactly like their own identifiers, so
 * code can refer to each name through a compiled symbol instead of a typed literal. Since C#
 * identifiers in one class must be unique, every value here is unique as well. Most constants come
 * in pairs: a base name, and the same stem with a Tip or ToolTip suffix. The class has no methods,
 * fields or state, so nothing here depends on call order.
 */
namespace Cognex.VisionPro.ColorSegmenter.Implementation.Resources
{
	/// <summary>
	/// The class holds only const members, so callers use them without creating an instance. A
	/// const value is copied into each calling assembly when that assembly is compiled. If a value
	/// changes here, callers built earlier keep the old string until they are rebuilt.
	/// </summary>
	public class CogControlsResourceKeys
	{
		/// <summary>
		/// Each value must match its counterpart byte for byte, so renaming a constant means
		/// changing its string in the same edit. For example, RkHelpFile maps only to the string
		/// "RkHelpFile".
		/// </summary>
		public const string RkHelpFile = "RkHelpFile";
		public const string RkBrowsigator = "RkBrowsigator";
		public const string RktabPageSettings = "RktabPageSettings";
		public const string RktpRange = "RktpRange";
		public const string RkgbLog = "RkgbLog";
		public const string RkgbLogTip = "RkgbLogTip";
		public const string RkrbLog = "RkrbLog";
		public const string RkrbLogTip = "RkrbLogTip";
		public const string RkrbLinear = "RkrbLinear";
		public const string RkrbLinearTip = "RkrbLinearTip";
		public const string RkgbColor = "RkgbColor";
		public const string RkgbColorTip = "RkgbColorTip";
		public const string RkckEnabled = "RkckEnabled";
		public const string RkckEnabledTip = "RkckEnabledTip";
		/// <summary>
		/// The Tip constants from here through the next few lines have no base constant with the
		/// same stem, so code should not assume every Tip key has a partner.
		/// </summary>
		public const string RkcbColorNameTip = "RkcbColorNameTip";
		public const string RkpnlColorTip = "RkpnlColorTip";
		public const string RkedSpaceTip = "RkedSpaceTip";
		public const string RklblSpace = "RklblSpace";
		/// <summary>
		/// Use this stem exactly as written; it differs from RklblSpace above, and a lookup built
		/// by adding Tip to that name would not match.
		/// </summary>
		public const string RklblSpacTip = "RklblSpacTip";
		public const string RklblName = "RklblName";
		public const string RklblNameTip = "RklblNameTip";
		public const string RkgbPlane = "RkgbPlane";
		public const string RkgbPlaneTip = "RkgbPlaneTip";
		public const string RkrbPlane2 = "RkrbPlane2";
		public const string RkrbPlane2Tip = "RkrbPlane2Tip";
		public const string RkrbPlane1 = "RkrbPlane1";
		public const string RkrbPlane1Tip = "RkrbPlane1Tip";
		public const string RkrbPlane0 = "RkrbPlane0";
		public const string RkrbPlane0Tip = "RkrbPlane0Tip";
		public const string RktpGraphic = "RktpGraphic";
		public const string RkgbDiag = "RkgbDiag";
		public const string RkgbDiagTip = "RkgbDiagTip";
		public const string RkckRegion = "RkckRegion";
		public const string RkckRegionTip = "RkckRegionTip";
		public const string RkrbNoImg = "RkrbNoImg";
		public const string RkrbNoImgTip = "RkrbNoImgTip";
		public const string RkrbCopyImg = "RkrbCopyImg";
		public const string RkrbCopyImgTip = "RkrbCopyImgTip";
		public const string RkrbNoCopy = "RkrbNoCopy";
		public const string RkrbNoCopyTip = "RkrbNoCopyTip";
		/// <summary>
		/// Its paired ToolTip constant, Rklabel1ToolTip, is declared much further down rather than
		/// next to it.
		/// </summary>
		public const string Rklabel1 = "Rklabel1";
		public const string RkShowInputImageTip = "RkShowInputImageTip";
		public const string RkgbResult = "RkgbResult";
		public const string RkgbResultTip = "RkgbResultTip";
		public const string RkpnlOvlColorTip = "RkpnlOvlColorTip";
		public const string RkckSegImage = "RkckSegImage";
		public const string RkckSegImageTip = "RkckSegImageTip";
		public const string RkbtnChangeOvlColor = "RkbtnChangeOvlColor";
		public const string RkbtnChangeOvlColorTip = "RkbtnChangeOvlColorTip";
		public const string RkckOverlay = "RkckOverlay";
		public const string RkckOverlayTip = "RkckOverlayTip";
		public const string RkgbColorFromPoint = "RkgbColorFromPoint";
		public const string RkgbColorFromPointTip = "RkgbColorFromPointTip";
		public const string RkbtnColorFromPointCancel = "RkbtnColorFromPointCancel";
		public const string RkbtnColorFromPointCancelTip = "RkbtnColorFromPointCancelTip";
		public const string RkbtnColorFromPointAccept = "RkbtnColorFromPointAccept";
		public const string RkbtnColorFromPointAcceptTip = "RkbtnColorFromPointAcceptTip";
		public const string RkgbColorFromRegion = "RkgbColorFromRegion";
		public const string RkgbColorFromRegionTip = "RkgbColorFromRegionTip";
		public const string RkbtnColorFromRegionCancel = "RkbtnColorFromRegionCancel";
		public const string RkbtnColorFromRegionCancelTip = "RkbtnColorFromRegionCancelTip";
		public const string RkbtnColorFromRegionAccept = "RkbtnColorFromRegionAccept";
		public const string RkbtnColorFromRegionAcceptTip = "RkbtnColorFromRegionAcceptTip";
		public const string RktpRegion = "RktpRegion";
		public const string RkgbSelectedColor = "RkgbSelectedColor";
		public const string RkgbSelectedColorTip = "RkgbSelectedColorTip";
		/// <summary>
		/// These two keys share one stem and end in Message and Title instead of following the Tip
		/// pattern.
		/// </summary>
		public const string RkColorFromRegionWarningMessage = "RkColorFromRegionWarningMessage";
		public const string RkColorFromRegionWarningTitle = "RkColorFromRegionWarningTitle";
		/// <summary>
		/// These six keys have single-letter stems; the same six letters recur later with a Plane
		/// suffix as separate, distinct keys.
		/// </summary>
		public const string RkR = "RkR";
		public const string RkG = "RkG";
		public const string RkB = "RkB";
		public const string RkH = "RkH";
		public const string RkS = "RkS";
		public const string RkI = "RkI";
		/// <summary>
		/// From here on, most hover-text keys use the longer ToolTip suffix, unlike the Tip suffix
		/// used above.
		/// </summary>
		public const string RkAddToolTip = "RkAddToolTip";
		public const string RkRemoveToolTip = "RkRemoveToolTip";
		public const string RkUpToolTip = "RkUpToolTip";
		public const string RkDownToolTip = "RkDownToolTip";
		/// <summary>
		/// Column keys pair a Header value with a ToolTip value, for example RkcolNameHeader with
		/// RkcolNameToolTip.
		/// </summary>
		public const string RkcolNameHeader = "RkcolNameHeader";
		public const string RkcolNameToolTip = "RkcolNameToolTip";
		public const string RkcolSpaceHeader = "RkcolSpaceHeader";
		public const string RkcolSpaceToolTip = "RkcolSpaceToolTip";
		public const string RkcolColorHeader = "RkcolColorHeader";
		public const string RkcolColorToolTip = "RkcolColorToolTip";
		public const string RkcolSelectedHeader = "RkcolSelectedHeader";
		public const string RkcolSelectedToolTip = "RkcolSelectedToolTip";
		public const string RkmePoint = "RkmePoint";
		public const string RkmeRegion = "RkmeRegion";
		public const string RkSelectAll = "RkSelectAll";
		public const string RkSelectAllToolTip = "RkSelectAllToolTip";
		public const string RkDeselectAll = "RkDeselectAll";
		public const string RkDeselectAllToolTip = "RkDeselectAllToolTip";
		/// <summary>
		/// These are distinct from the single-letter keys above because their values include the
		/// Plane suffix.
		/// </summary>
		public const string RkRPlane = "RkRPlane";
		public const string RkGPlane = "RkGPlane";
		public const string RkBPlane = "RkBPlane";
		public const string RkHPlane = "RkHPlane";
		public const string RkSPlane = "RkSPlane";
		public const string RkIPlane = "RkIPlane";
		public const string RkHistogram = "RkHistogram";
		public const string RkHistogramToolTip = "RkHistogramToolTip";
		public const string RkMeanToolTip = "RkMeanToolTip";
		public const string RkNominal = "RkNominal";
		public const string Rklabel1ToolTip = "Rklabel1ToolTip";
		public const string RkSlopeToolTip = "RkSlopeToolTip";
		public const string RklblSlope = "RklblSlope";
		public const string RklblSlopeToolTip = "RklblSlopeToolTip";
		public const string RkMaxToolTip = "RkMaxToolTip";
		public const string RklblMax = "RklblMax";
		public const string RklblMaxToolTip = "RklblMaxToolTip";
		public const string RkMinToolTip = "RkMinToolTip";
		public const string RklblMin = "RklblMin";
		public const string RklblMinToolTip = "RklblMinToolTip";
		/// <summary>
		/// This is the last constant; new keys must be added inside the class body above the
		/// closing brace, and each value should stay identical to its name.
		/// </summary>
		public const string RkHistToolTip = "RkHistToolTip";
	}
}
