/*
 * Supplies the view's display text through static accessors, each of which hands one fixed
 * resource key to StringResources.GetString and returns whatever that call yields. Nothing is
 * cached and no state is kept, so every call repeats the lookup. In the outer Strings class the
 * key is normally the method name spelled exactly, while nested classes such as MCProtocolScanner,
 * SetupInputs.Force and SetupComm.Protocol prefix their keys with their dotted path inside
 * Strings, so one member name can map to several separate entries. Accessors that take object
 * arguments pass them, in order, together with the key to the GetString overload of matching
 * arity. Every class here is sealed, has a private constructor and is used only through static
 * members, and each NL helper returns its argument unchanged.
 */
using System;
using Cognex.Common;

namespace Cognex.Explorer.InSight.EZBuilderView.Internal {
	/// <summary>
	/// Holds only static members. Sealed stops subclassing, and with the private constructor below,
	/// callers can only use it as Strings.Member(); there is no instance to pass around or mock.
	/// </summary>
	internal sealed class Strings {
		Strings() {}  // Uninstantiable class

		/// <summary>
		/// Identity helper: it hands back the very reference it was given, null and empty strings
		/// included, and never touches StringResources, so wrapping a literal in NL does not change
		/// what is shown.
		/// </summary>
		public static string NL(string s) {
			return s; // used to flag string to be moved to resource table
		}

		/// <summary>
		/// Shows the pattern every parameterless accessor below follows: the string literal is the
		/// key, it is passed to GetString on each call, and the result is returned as is. Renaming
		/// the method does not rename the key, and editing the literal points the method at a
		/// different entry without any compile error.
		/// </summary>
		public static string Dravevio() {
			return StringResources.GetString("Dravevio");
		}
		public static string Add() {
			return StringResources.GetString("Add");
		}
		public static string AddCustomPrivilegeTitle() {
			return StringResources.GetString("AddCustomPrivilegeTitle");
		}
		public static string AddDevice() {
			return StringResources.GetString("AddDevice");
		}
		/// <summary>
		/// The AddEditUser keys are four independent entries with no shared parameter; a caller
		/// that reports one outcome picks the matching accessor itself, since nothing here chooses
		/// among them.
		/// </summary>
		public static string AddEditUserInvalidUserName() {
			return StringResources.GetString("AddEditUserInvalidUserName");
		}
		public static string AddEditUserNameDuplicateError() {
			return StringResources.GetString("AddEditUserNameDuplicateError");
		}
		public static string AddEditUserPasswordError() {
			return StringResources.GetString("AddEditUserPasswordError");
		}
		public static string AddEditUserVerifyPasswordError() {
			return StringResources.GetString("AddEditUserVerifyPasswordError");
		}
		public static string AddNew() {
			return StringResources.GetString("AddNew");
		}
		/// <summary>
		/// Takes no arguments, so no address value or limit reaches this text through the accessor;
		/// any number the user should see must be added by the caller.
		/// </summary>
		public static string AddressIsTooLarge() {
			return StringResources.GetString("AddressIsTooLarge");
		}
		public static string AllowBinaryResults() {
			return StringResources.GetString("AllowBinaryResults");
		}
		public static string AllowIdentical1DSymbols() {
			return StringResources.GetString("AllowIdentical1DSymbols");
		}
		public static string Angle() {
			return StringResources.GetString("Angle");
		}
		public static string AppStepsHelpTopic() {
			return StringResources.GetString("AppStepsHelpTopic");
		}
		public static string Arc() {
			return StringResources.GetString("Arc");
		}
		/// <summary>
		/// The message and its caption below are two separate keys fetched by two separate calls;
		/// changing one in the resources does not affect the other.
		/// </summary>
		public static string AreYouSureYouWantToCloseThisEasybuilderView() {
			return StringResources.GetString("AreYouSureYouWantToCloseThisEasybuilderView");
		}
		public static string AreYouSureYouWantToCloseThisEasybuilderViewCaption() {
			return StringResources.GetString("AreYouSureYouWantToCloseThisEasybuilderViewCaption");
		}
		public static string AreYouSureYouWantToDeleteTheCurrentGroup() {
			return StringResources.GetString("AreYouSureYouWantToDeleteTheCurrentGroup");
		}
		public static string AreYouSureYouWantToDeleteTheCurrentTool() {
			return StringResources.GetString("AreYouSureYouWantToDeleteTheCurrentTool");
		}
		public static string AutoConvertCaption() {
			return StringResources.GetString("AutoConvertCaption");
		}
		/// <summary>
		/// No count is passed to either of the AutoConvert message accessors, so any choice between
		/// the plural and the singular entry is made by the caller, for example by testing whether
		/// a count equals 1 before calling one or the other.
		/// </summary>
		public static string AutoConvertMessagePlural() {
			return StringResources.GetString("AutoConvertMessagePlural");
		}
		public static string AutoConvertMessageSingular() {
			return StringResources.GetString("AutoConvertMessageSingular");
		}
		public static string AutoFocus() {
			return StringResources.GetString("AutoFocus");
		}
		public static string AutoSplitCaption() {
			return StringResources.GetString("AutoSplitCaption");
		}
		/// <summary>
		/// Same split as the AutoConvert pair: two unrelated keys with no count parameter, left to
		/// the caller to choose between.
		/// </summary>
		public static string AutoSplitMessagePlural() {
			return StringResources.GetString("AutoSplitMessagePlural");
		}
		public static string AutoSplitMessageSingular() {
			return StringResources.GetString("AutoSplitMessageSingular");
		}
		public static string AutoTune() {
			return StringResources.GetString("AutoTune");
		}
		public static string AvailableDescription() {
			return StringResources.GetString("AvailableDescription");
		}
		public static string BandR() {
			return StringResources.GetString("BandR");
		}
		/// <summary>
		/// Each baud rate has its own key and its own accessor; the label is never built from a
		/// number here. Adding a rate therefore takes a new resource entry and a new method, and
		/// the digits in the method name carry no value that code can read back.
		/// </summary>
		public static string Baud115200() {
			return StringResources.GetString("Baud115200");
		}
		public static string Baud1200() {
			return StringResources.GetString("Baud1200");
		}
		public static string Baud19200() {
			return StringResources.GetString("Baud19200");
		}
		public static string Baud2400() {
			return StringResources.GetString("Baud2400");
		}
		public static string Baud38400() {
			return StringResources.GetString("Baud38400");
		}
		public static string Baud4800() {
			return StringResources.GetString("Baud4800");
		}
		public static string Baud57600() {
			return StringResources.GetString("Baud57600");
		}
		public static string Baud9600() {
			return StringResources.GetString("Baud9600");
		}
		public static string Bisect() {
			return StringResources.GetString("Bisect");
		}
		/// <summary>
		/// The Bisect keys form a family of name, description and instructions entries; each is
		/// looked up on its own, so a missing description does not stop the name from resolving.
		/// </summary>
		public static string BisectAngle() {
			return StringResources.GetString("BisectAngle");
		}
		public static string BisectAngleDescription() {
			return StringResources.GetString("BisectAngleDescription");
		}
		public static string BisectAngleInstructions() {
			return StringResources.GetString("BisectAngleInstructions");
		}
		public static string BisectedFeature() {
			return StringResources.GetString("BisectedFeature");
		}
		public static string BisectedFeatureDefaultName() {
			return StringResources.GetString("BisectedFeatureDefaultName");
		}
		public static string BisectedFeatureDescription() {
			return StringResources.GetString("BisectedFeatureDescription");
		}
		public static string BisectedFeatureInstructions() {
			return StringResources.GetString("BisectedFeatureInstructions");
		}
		public static string Blob() {
			return StringResources.GetString("Blob");
		}
		/// <summary>
		/// BlobArea and BlobAreas, and their DefaultName variants, are four distinct keys; the
		/// plural form is not derived from the singular by adding a letter at run time.
		/// </summary>
		public static string BlobArea() {
			return StringResources.GetString("BlobArea");
		}
		public static string BlobAreaDefaultName() {
			return StringResources.GetString("BlobAreaDefaultName");
		}
		public static string BlobAreas() {
			return StringResources.GetString("BlobAreas");
		}
		public static string BlobAreasDefaultName() {
			return StringResources.GetString("BlobAreasDefaultName");
		}
		public static string BlobLocation() {
			return StringResources.GetString("BlobLocation");
		}
		public static string BlobLocationDescription() {
			return StringResources.GetString("BlobLocationDescription");
		}
		public static string BlobLocationInstructions() {
			return StringResources.GetString("BlobLocationInstructions");
		}
		public static string BlobLocationModelRegionInstructions() {
			return StringResources.GetString("BlobLocationModelRegionInstructions");
		}
		public static string BlobLocationsDescription() {
			return StringResources.GetString("BlobLocationsDescription");
		}
		public static string BlobPresenceDefaultName() {
			return StringResources.GetString("BlobPresenceDefaultName");
		}
		public static string BlobPresenceDescription() {
			return StringResources.GetString("BlobPresenceDescription");
		}
		public static string BlobPresenceInstructions() {
			return StringResources.GetString("BlobPresenceInstructions");
		}
		public static string BlobPresenceModelRegionInstructions() {
			return StringResources.GetString("BlobPresenceModelRegionInstructions");
		}
		public static string Brightness() {
			return StringResources.GetString("Brightness");
		}
		public static string BrightnessDefaultName() {
			return StringResources.GetString("BrightnessDefaultName");
		}
		public static string Calibrated() {
			return StringResources.GetString("Calibrated");
		}
		/// <summary>
		/// The Calibration accessors from here on are plain lookups with no shared prefix
		/// mechanism: each key carries the word Calibration in full in its literal rather than
		/// having it joined on by a nested class.
		/// </summary>
		public static string CalibrationActive() {
			return StringResources.GetString("CalibrationActive");
		}
		public static string CalibrationCalibrate() {
			return StringResources.GetString("CalibrationCalibrate");
		}
		public static string CalibrationColumnOffset() {
			return StringResources.GetString("CalibrationColumnOffset");
		}
		public static string CalibrationDimension() {
			return StringResources.GetString("CalibrationDimension");
		}
		public static string CalibrationErrorString() {
			return StringResources.GetString("CalibrationErrorString");
		}
		public static string CalibrationHorizontalScale() {
			return StringResources.GetString("CalibrationHorizontalScale");
		}
		public static string CalibrationModelRegion() {
			return StringResources.GetString("CalibrationModelRegion");
		}
		public static string CalibrationRowOffset() {
			return StringResources.GetString("CalibrationRowOffset");
		}
		public static string CalibrationTools() {
			return StringResources.GetString("CalibrationTools");
		}
		public static string CalibrationToolsDescription() {
			return StringResources.GetString("CalibrationToolsDescription");
		}
		public static string CalibrationTrainModel() {
			return StringResources.GetString("CalibrationTrainModel");
		}
		public static string CalibrationType() {
			return StringResources.GetString("CalibrationType");
		}
		/// <summary>
		/// The Grid, Pixel and Scale calibration type labels are three separate entries; nothing
		/// here maps an enum or index to them, so any such mapping has to be made by the caller.
		/// </summary>
		public static string CalibrationTypeGrid() {
			return StringResources.GetString("CalibrationTypeGrid");
		}
		public static string CalibrationTypePixel() {
			return StringResources.GetString("CalibrationTypePixel");
		}
		public static string CalibrationTypeScale() {
			return StringResources.GetString("CalibrationTypeScale");
		}
		public static string CalibrationUnits() {
			return StringResources.GetString("CalibrationUnits");
		}
		public static string CalibrationVerticalScale() {
			return StringResources.GetString("CalibrationVerticalScale");
		}
		public static string CalibrationXDimension() {
			return StringResources.GetString("CalibrationXDimension");
		}
		public static string CalibrationYDimension() {
			return StringResources.GetString("CalibrationYDimension");
		}
		/// <summary>
		/// The key starts with Calib and not Calibration; the literal is handed over exactly as
		/// written, so a resource entry spelled any other way will not be the one this accessor
		/// reads.
		/// </summary>
		public static string CalibToolBaseName() {
			return StringResources.GetString("CalibToolBaseName");
		}
		public static string CanNotCreateCircularLink() {
			return StringResources.GetString("CanNotCreateCircularLink");
		}
		public static string CanNotCreateLink() {
			return StringResources.GetString("CanNotCreateLink");
		}
		public static string CanNotCreateLinksInTheSameToolNode() {
			return StringResources.GetString("CanNotCreateLinksInTheSameToolNode");
		}
		/// <summary>
		/// The caption for this message is the next accessor; each call does its own lookup, so
		/// showing both costs two GetString calls.
		/// </summary>
		public static string CannotPlaceInGroupDueToCircularReference() {
			return StringResources.GetString("CannotPlaceInGroupDueToCircularReference");
		}
		public static string CannotPlaceInGroupTitle() {
			return StringResources.GetString("CannotPlaceInGroupTitle");
		}
		public static string CclinkCommunicationsSettings() {
			return StringResources.GetString("CclinkCommunicationsSettings");
		}
		public static string FENVAVELJobTagSyncErrorCaption() {
			return StringResources.GetString("FENVAVELJobTagSyncErrorCaption");
		}
		public static string FENVAVELJobTagSyncErrorMessage() {
			return StringResources.GetString("FENVAVELJobTagSyncErrorMessage");
		}
		public static string Centimeters() {
			return StringResources.GetString("Centimeters");
		}
		public static string CharacterColumn() {
			return StringResources.GetString("CharacterColumn");
		}
		public static string ChartDefaultTabName() {
			return StringResources.GetString("ChartDefaultTabName");
		}
		/// <summary>
		/// The underscore in the key is kept as written; GetString receives the literal unchanged,
		/// unlike the dotted keys of the nested classes, where a dot separates path segments.
		/// </summary>
		public static string Check_X() {
			return StringResources.GetString("Check_X");
		}
		public static string Chinese() {
			return StringResources.GetString("Chinese");
		}
		public static string Circle() {
			return StringResources.GetString("Circle");
		}
		public static string CircleCalibration() {
			return StringResources.GetString("CircleCalibration");
		}
		public static string CircleConcentricity() {
			return StringResources.GetString("CircleConcentricity");
		}
		public static string CircleDiameter() {
			return StringResources.GetString("CircleDiameter");
		}
		public static string CircleDiameterDefaultName() {
			return StringResources.GetString("CircleDiameterDefaultName");
		}
		public static string CircleFromNPoints() {
			return StringResources.GetString("CircleFromNPoints");
		}
		public static string CircleFromNPointsDescription() {
			return StringResources.GetString("CircleFromNPointsDescription");
		}
		public static string CircleFromNPointsInstructions() {
			return StringResources.GetString("CircleFromNPointsInstructions");
		}
		public static string CircleLineIntersection() {
			return StringResources.GetString("CircleLineIntersection");
		}
		public static string CircleLineIntersectionDescription() {
			return StringResources.GetString("CircleLineIntersectionDescription");
		}
		public static string CircleLineIntersectionInstructions() {
			return StringResources.GetString("CircleLineIntersectionInstructions");
		}
		public static string CircleLocationDefaultName() {
			return StringResources.GetString("CircleLocationDefaultName");
		}
		public static string CircleLocationDescription() {
			return StringResources.GetString("CircleLocationDescription");
		}
		/// <summary>
		/// The PassFailOnly variant is a separate key from CircleLocationDescription; the code does
		/// not add a suffix on the fly, so the caller decides which of the two to fetch.
		/// </summary>
		public static string CircleLocationDescriptionPassFailOnly() {
			return StringResources.GetString("CircleLocationDescriptionPassFailOnly");
		}
		public static string CircleLocationInstructions() {
			return StringResources.GetString("CircleLocationInstructions");
		}
		public static string CircleNotFound() {
			return StringResources.GetString("CircleNotFound");
		}
		public static string CircleQualityDefaultName() {
			return StringResources.GetString("CircleQualityDefaultName");
		}
		public static string Circular() {
			return StringResources.GetString("Circular");
		}
		public static string ClientUdpMode() {
			return StringResources.GetString("ClientUdpMode");
		}
		public static string ClientWResponseUdpMode() {
			return StringResources.GetString("ClientWResponseUdpMode");
		}
		public static string Color() {
			return StringResources.GetString("Color");
		}
		public static string ColorBlob() {
			return StringResources.GetString("ColorBlob");
		}
		public static string ColorBlobArea() {
			return StringResources.GetString("ColorBlobArea");
		}
		public static string ColorBlobAreaDefaultName() {
			return StringResources.GetString("ColorBlobAreaDefaultName");
		}
		public static string ColorBlobAreaDescription() {
			return StringResources.GetString("ColorBlobAreaDescription");
		}
		public static string ColorBlobAreas() {
			return StringResources.GetString("ColorBlobAreas");
		}
		public static string ColorBlobAreasDefaultName() {
			return StringResources.GetString("ColorBlobAreasDefaultName");
		}
		public static string ColorBlobAreasDescription() {
			return StringResources.GetString("ColorBlobAreasDescription");
		}
		public static string ColorBlobCountDefaultName() {
			return StringResources.GetString("ColorBlobCountDefaultName");
		}
		public static string ColorBlobCountDescription() {
			return StringResources.GetString("ColorBlobCountDescription");
		}
		public static string ColorBlobDefaultName() {
			return StringResources.GetString("ColorBlobDefaultName");
		}
		public static string ColorBlobLocationDescription() {
			return StringResources.GetString("ColorBlobLocationDescription");
		}
		public static string ColorBlobPresenceDefaultName() {
			return StringResources.GetString("ColorBlobPresenceDefaultName");
		}
		public static string ColorBlobPresenceDescription() {
			return StringResources.GetString("ColorBlobPresenceDescription");
		}
		public static string ColorBlobs() {
			return StringResources.GetString("ColorBlobs");
		}
		public static string ColorBlobsDefaultName() {
			return StringResources.GetString("ColorBlobsDefaultName");
		}
		public static string ColorBlobsLocationDescription() {
			return StringResources.GetString("ColorBlobsLocationDescription");
		}
		public static string ColorClassDefaultName() {
			return StringResources.GetString("ColorClassDefaultName");
		}
		public static string ColorClassifierDescription() {
			return StringResources.GetString("ColorClassifierDescription");
		}
		public static string ColorClassifierInstructions() {
			return StringResources.GetString("ColorClassifierInstructions");
		}
		public static string ColorExtractFilter() {
			return StringResources.GetString("ColorExtractFilter");
		}
		public static string ColorExtractTable() {
			return StringResources.GetString("ColorExtractTable");
		}
		public static string ColorIdentification() {
			return StringResources.GetString("ColorIdentification");
		}
		public static string ColorIdentificationDefaultName() {
			return StringResources.GetString("ColorIdentificationDefaultName");
		}
		public static string ColorIdentificationDescription() {
			return StringResources.GetString("ColorIdentificationDescription");
		}
		public static string ColorIdentificationInstructions() {
			return StringResources.GetString("ColorIdentificationInstructions");
		}
		public static string ColorIdentificationModelRegionInstructions() {
			return StringResources.GetString("ColorIdentificationModelRegionInstructions");
		}
		/// <summary>
		/// The three arguments are boxed if they are value types and are passed to GetString in the
		/// order arg0, arg1, arg2; swapping them at a call site changes which value GetString
		/// receives in which position.
		/// </summary>
		public static string ColorMatchFormat(object arg0, object arg1, object arg2) {
			return StringResources.GetString("ColorMatchFormat", arg0, arg1, arg2);
		}
		public static string ColorMatchTable() {
			return StringResources.GetString("ColorMatchTable");
		}
		public static string ColorModelId() {
			return StringResources.GetString("ColorModelId");
		}
		public static string ColorModelIdDefaultName() {
			return StringResources.GetString("ColorModelIdDefaultName");
		}
		public static string ColorModelIdDescription() {
			return StringResources.GetString("ColorModelIdDescription");
		}
		public static string ColorModelIdInstructions() {
			return StringResources.GetString("ColorModelIdInstructions");
		}
		public static string ColorModelIdModelRegionInstructions() {
			return StringResources.GetString("ColorModelIdModelRegionInstructions");
		}
		public static string ColorNameColumn() {
			return StringResources.GetString("ColorNameColumn");
		}
		public static string ColorPixelCount() {
			return StringResources.GetString("ColorPixelCount");
		}
		public static string ColorPixelCountDefaultName() {
			return StringResources.GetString("ColorPixelCountDefaultName");
		}
		public static string ColorPixelCountDescription() {
			return StringResources.GetString("ColorPixelCountDescription");
		}
		public static string ColorPixelCountInstructions() {
			return StringResources.GetString("ColorPixelCountInstructions");
		}
		public static string ColorToGreyFilter() {
			return StringResources.GetString("ColorToGreyFilter");
		}
		public static string ColorToolAddOperation() {
			return StringResources.GetString("ColorToolAddOperation");
		}
		/// <summary>
		/// Follows the same three-argument pattern as ColorMatchFormat but with its own key; the
		/// order in which the three components are given at the call site is the order GetString
		/// receives them.
		/// </summary>
		public static string ColorToolRgbFormat(object arg0, object arg1, object arg2) {
			return StringResources.GetString("ColorToolRgbFormat", arg0, arg1, arg2);
		}
		public static string ColorToolSubtractOperation() {
			return StringResources.GetString("ColorToolSubtractOperation");
		}
		public static string CommunicationChanges() {
			return StringResources.GetString("CommunicationChanges");
		}
		public static string CommunicationSetupInstructions() {
			return StringResources.GetString("CommunicationSetupInstructions");
		}
		public static string CommunicationSetupInstructionsPassFailOnly() {
			return StringResources.GetString("CommunicationSetupInstructionsPassFailOnly");
		}
		public static string ComputeFixture() {
			return StringResources.GetString("ComputeFixture");
		}
		public static string ComputeFixtureDescription() {
			return StringResources.GetString("ComputeFixtureDescription");
		}
		public static string ComputeFixtureInstructions() {
			return StringResources.GetString("ComputeFixtureInstructions");
		}
		public static string ComputePoint() {
			return StringResources.GetString("ComputePoint");
		}
		public static string ComputePointDescription() {
			return StringResources.GetString("ComputePointDescription");
		}
		public static string ComputePointInstructions() {
			return StringResources.GetString("ComputePointInstructions");
		}
		public static string ConcentricityDefaultName() {
			return StringResources.GetString("ConcentricityDefaultName");
		}
		public static string ConfirmUsersDeleteMessage() {
			return StringResources.GetString("ConfirmUsersDeleteMessage");
		}
		public static string ConnectedTo() {
			return StringResources.GetString("ConnectedTo");
		}
		public static string Contrast() {
			return StringResources.GetString("Contrast");
		}
		public static string ContrastDefaultName() {
			return StringResources.GetString("ContrastDefaultName");
		}
		public static string ControlSystemCpuModuleType() {
			return StringResources.GetString("ControlSystemCpuModuleType");
		}
		public static string CoubtBlobsInstructions() {
			return StringResources.GetString("CoubtBlobsInstructions");
		}
		public static string CoubtBlobsModelRegionInstructions() {
			return StringResources.GetString("CoubtBlobsModelRegionInstructions");
		}
		public static string CountBlobs() {
			return StringResources.GetString("CountBlobs");
		}
		public static string CountBlobsDefaultName() {
			return StringResources.GetString("CountBlobsDefaultName");
		}
		public static string CountBlobsDescription() {
			return StringResources.GetString("CountBlobsDescription");
		}
		public static string CountColorBlobs() {
			return StringResources.GetString("CountColorBlobs");
		}
		public static string CountEdgePairsDefaultName() {
			return StringResources.GetString("CountEdgePairsDefaultName");
		}
		public static string CountEdgePairsDescription() {
			return StringResources.GetString("CountEdgePairsDescription");
		}
		public static string CountEdgePairsInstructions() {
			return StringResources.GetString("CountEdgePairsInstructions");
		}
		public static string CountEdgesDefaultName() {
			return StringResources.GetString("CountEdgesDefaultName");
		}
		public static string CountEdgesDescription() {
			return StringResources.GetString("CountEdgesDescription");
		}
		public static string CountEdgesInstructions() {
			return StringResources.GetString("CountEdgesInstructions");
		}
		public static string CountFeaturesBasicDescription() {
			return StringResources.GetString("CountFeaturesBasicDescription");
		}
		public static string CountFeaturesBasicInstructions() {
			return StringResources.GetString("CountFeaturesBasicInstructions");
		}
		public static string CountFeaturesDescription() {
			return StringResources.GetString("CountFeaturesDescription");
		}
		public static string CountFeaturesInstructions() {
			return StringResources.GetString("CountFeaturesInstructions");
		}
		public static string CountFeaturesModelRegionInstructions() {
			return StringResources.GetString("CountFeaturesModelRegionInstructions");
		}
		public static string CountingTools() {
			return StringResources.GetString("CountingTools");
		}
		public static string CountingToolsDescription() {
			return StringResources.GetString("CountingToolsDescription");
		}
		public static string CountPatmaxPatterns() {
			return StringResources.GetString("CountPatmaxPatterns");
		}
		public static string CountPatmaxRedLinePatterns() {
			return StringResources.GetString("CountPatmaxRedLinePatterns");
		}
		public static string CountPatterns() {
			return StringResources.GetString("CountPatterns");
		}
		public static string CountPatternsDefaultName() {
			return StringResources.GetString("CountPatternsDefaultName");
		}
		public static string CountPixelsDefaultName() {
			return StringResources.GetString("CountPixelsDefaultName");
		}
		public static string CountPixelsDescription() {
			return StringResources.GetString("CountPixelsDescription");
		}
		public static string CountPixelsInstructions() {
			return StringResources.GetString("CountPixelsInstructions");
		}
		public static string CountPixelsModelRegionInstructions() {
			return StringResources.GetString("CountPixelsModelRegionInstructions");
		}
		public static string CountRedLineFeaturesDescription() {
			return StringResources.GetString("CountRedLineFeaturesDescription");
		}
		public static string CountRedLineFeaturesModelRegionInstructions() {
			return StringResources.GetString("CountRedLineFeaturesModelRegionInstructions");
		}
		/// <summary>
		/// Four separate CPU module type keys, numbered 1 to 4 in their names only; there is no
		/// indexed accessor, so code that picks one by number has to map the number to the method
		/// itself.
		/// </summary>
		public static string Cpu1ModuleType() {
			return StringResources.GetString("Cpu1ModuleType");
		}
		public static string Cpu2ModuleType() {
			return StringResources.GetString("Cpu2ModuleType");
		}
		public static string Cpu3ModuleType() {
			return StringResources.GetString("Cpu3ModuleType");
		}
		public static string Cpu4ModuleType() {
			return StringResources.GetString("Cpu4ModuleType");
		}
		/// <summary>
		/// Forwards four arguments in order to the four-argument GetString overload. RemovedLink
		/// takes the same four parameters under a different key, so a caller that logs both events
		/// can pass the same values in the same order to each.
		/// </summary>
		public static string CreatedLink(object arg0, object arg1, object arg2, object arg3) {
			return StringResources.GetString("CreatedLink", arg0, arg1, arg2, arg3);
		}
		public static string CreateLinkFailed() {
			return StringResources.GetString("CreateLinkFailed");
		}
		public static string Cross() {
			return StringResources.GetString("Cross");
		}
		public static string CurrentJob() {
			return StringResources.GetString("CurrentJob");
		}
		public static string CurrentUserDoesNotHaveJobEdit() {
			return StringResources.GetString("CurrentUserDoesNotHaveJobEdit");
		}
		public static string Curve() {
			return StringResources.GetString("Curve");
		}
		/// <summary>
		/// Data bit options are fixed keys, one per choice; nothing here checks or converts the
		/// number of bits.
		/// </summary>
		public static string DataBits7() {
			return StringResources.GetString("DataBits7");
		}
		public static string DataBits8() {
			return StringResources.GetString("DataBits8");
		}
		public static string DataBlocksDescriptionColumn() {
			return StringResources.GetString("DataBlocksDescriptionColumn");
		}
		public static string DataBlocksLengthColumn() {
			return StringResources.GetString("DataBlocksLengthColumn");
		}
		public static string DataBlocksNameColumn() {
			return StringResources.GetString("DataBlocksNameColumn");
		}
		public static string DataBlocksOffsetColumn() {
			return StringResources.GetString("DataBlocksOffsetColumn");
		}
		public static string DataBlocksSelectedDeviceColumn() {
			return StringResources.GetString("DataBlocksSelectedDeviceColumn");
		}
		public static string DateTimeSettingsServerNameError() {
			return StringResources.GetString("DateTimeSettingsServerNameError");
		}
		/// <summary>
		/// Dec and the DecimalUnits entry below are separate keys, as are Hex and HexadecimalUnits;
		/// neither accessor formats a number.
		/// </summary>
		public static string Dec() {
			return StringResources.GetString("Dec");
		}
		public static string DecimalUnits() {
			return StringResources.GetString("DecimalUnits");
		}
		public static string DefaultFilterName() {
			return StringResources.GetString("DefaultFilterName");
		}
		public static string DefectDetectionCategory() {
			return StringResources.GetString("DefectDetectionCategory");
		}
		public static string DefectDetectionToolsDescription() {
			return StringResources.GetString("DefectDetectionToolsDescription");
		}
		public static string DefineHorizontalMeasurement() {
			return StringResources.GetString("DefineHorizontalMeasurement");
		}
		public static string DefineVerticalMeasurement() {
			return StringResources.GetString("DefineVerticalMeasurement");
		}
		public static string DefinitionColumn() {
			return StringResources.GetString("DefinitionColumn");
		}
		public static string Delete() {
			return StringResources.GetString("Delete");
		}
		public static string DeleteCalibration() {
			return StringResources.GetString("DeleteCalibration");
		}
		public static string DeleteCaption() {
			return StringResources.GetString("DeleteCaption");
		}
		public static string Denso() {
			return StringResources.GetString("Denso");
		}
		public static string Description() {
			return StringResources.GetString("Description");
		}
		public static string DescriptionCaption() {
			return StringResources.GetString("DescriptionCaption");
		}
		/// <summary>
		/// The DetailedResults keys are long, flat names; nothing groups them into a nested class,
		/// so they sit in the outer key space next to every other flat key.
		/// </summary>
		public static string DetailedResultsOptionsDialogColumnName() {
			return StringResources.GetString("DetailedResultsOptionsDialogColumnName");
		}
		public static string DetailedResultsOptionsDialogColumnShowGraphic() {
			return StringResources.GetString("DetailedResultsOptionsDialogColumnShowGraphic");
		}
		public static string DetailedResultsOptionsDialogColumnShowTool() {
			return StringResources.GetString("DetailedResultsOptionsDialogColumnShowTool");
		}
		public static string DetailedResultsViewControlColumnDependence() {
			return StringResources.GetString("DetailedResultsViewControlColumnDependence");
		}
		public static string DetailedResultsViewControlColumnEnabler() {
			return StringResources.GetString("DetailedResultsViewControlColumnEnabler");
		}
		public static string DetailedResultsViewControlColumnExecution() {
			return StringResources.GetString("DetailedResultsViewControlColumnExecution");
		}
		public static string DetailedResultsViewControlColumnFail() {
			return StringResources.GetString("DetailedResultsViewControlColumnFail");
		}
		public static string DetailedResultsViewControlColumnFixture() {
			return StringResources.GetString("DetailedResultsViewControlColumnFixture");
		}
		public static string DetailedResultsViewControlColumnName() {
			return StringResources.GetString("DetailedResultsViewControlColumnName");
		}
		public static string DetailedResultsViewControlColumnPass() {
			return StringResources.GetString("DetailedResultsViewControlColumnPass");
		}
		public static string DetailedResultsViewControlColumnResult() {
			return StringResources.GetString("DetailedResultsViewControlColumnResult");
		}
		public static string DetailedResultsViewControlColumnResultId() {
			return StringResources.GetString("DetailedResultsViewControlColumnResultId");
		}
		public static string DetailedResultsViewControlColumnTime() {
			return StringResources.GetString("DetailedResultsViewControlColumnTime");
		}
		public static string DetailedResultsViewControlColumnType() {
			return StringResources.GetString("DetailedResultsViewControlColumnType");
		}
		public static string DetailedResultsViewControlColumnTypeId() {
			return StringResources.GetString("DetailedResultsViewControlColumnTypeId");
		}
		public static string DetailedResultsViewControlGroupFixture() {
			return StringResources.GetString("DetailedResultsViewControlGroupFixture");
		}
		public static string DetailedResultsViewControlGroupFixturePrefix() {
			return StringResources.GetString("DetailedResultsViewControlGroupFixturePrefix");
		}
		/// <summary>
		/// The single argument is passed with the key to the one-argument GetString overload; what
		/// it is merged into depends on that overload and on the stored text.
		/// </summary>
		public static string DetailedResultsViewControlSortBy(object arg0) {
			return StringResources.GetString("DetailedResultsViewControlSortBy", arg0);
		}
		/// <summary>
		/// Only Device2 has its own accessor; no Device1 key is read anywhere in this class.
		/// </summary>
		public static string Device2() {
			return StringResources.GetString("Device2");
		}
		/// <summary>
		/// The Device accessors that follow each read one fixed label; there is no lookup by device
		/// code, so any translation from a device type to one of these methods is made by the
		/// caller.
		/// </summary>
		public static string DeviceAddress() {
			return StringResources.GetString("DeviceAddress");
		}
		public static string DeviceAddressing() {
			return StringResources.GetString("DeviceAddressing");
		}
		public static string DeviceAnnunciator() {
			return StringResources.GetString("DeviceAnnunciator");
		}
		public static string DeviceCounterValue() {
			return StringResources.GetString("DeviceCounterValue");
		}
		public static string DeviceDataRegister() {
			return StringResources.GetString("DeviceDataRegister");
		}
		public static string DeviceFileBlockRegister() {
			return StringResources.GetString("DeviceFileBlockRegister");
		}
		public static string DeviceFileRegister() {
			return StringResources.GetString("DeviceFileRegister");
		}
		public static string DeviceInputRelay() {
			return StringResources.GetString("DeviceInputRelay");
		}
		public static string DeviceInternalRelay() {
			return StringResources.GetString("DeviceInternalRelay");
		}
		public static string DeviceLatchRelay() {
			return StringResources.GetString("DeviceLatchRelay");
		}
		public static string DeviceLinkRegister() {
			return StringResources.GetString("DeviceLinkRegister");
		}
		public static string DeviceLinkRelay() {
			return StringResources.GetString("DeviceLinkRelay");
		}
		public static string DeviceOutputRelay() {
			return StringResources.GetString("DeviceOutputRelay");
		}
		public static string DeviceTimerValue() {
			return StringResources.GetString("DeviceTimerValue");
		}
		public static string DeviceUnknown() {
			return StringResources.GetString("DeviceUnknown");
		}
		public static string DifferentCellDataType() {
			return StringResources.GetString("DifferentCellDataType");
		}
		public static string Dimension() {
			return StringResources.GetString("Dimension");
		}
		public static string Disabled() {
			return StringResources.GetString("Disabled");
		}
		public static string Disconnected() {
			return StringResources.GetString("Disconnected");
		}
		public static string DiscreteOnline() {
			return StringResources.GetString("DiscreteOnline");
		}
		public static string Distance() {
			return StringResources.GetString("Distance");
		}
		public static string DynamicHelpGoBack() {
			return StringResources.GetString("DynamicHelpGoBack");
		}
		public static string DynamicHelpGoForward() {
			return StringResources.GetString("DynamicHelpGoForward");
		}
		public static string EasyBuilderHelpFile() {
			return StringResources.GetString("EasyBuilderHelpFile");
		}
		public static string EasyBuilderHelpToolTip() {
			return StringResources.GetString("EasyBuilderHelpToolTip");
		}
		public static string EasyBuilderPaletteHelpTopic() {
			return StringResources.GetString("EasyBuilderPaletteHelpTopic");
		}
		public static string EasyBuilderView() {
			return StringResources.GetString("EasyBuilderView");
		}
		public static string EasyBuilderViewHelpTopic() {
			return StringResources.GetString("EasyBuilderViewHelpTopic");
		}
		public static string Edge() {
			return StringResources.GetString("Edge");
		}
		public static string EdgeIntersection() {
			return StringResources.GetString("EdgeIntersection");
		}
		public static string EdgeIntersectionDescription() {
			return StringResources.GetString("EdgeIntersectionDescription");
		}
		public static string EdgeIntersectionDescriptionPassFailOnly() {
			return StringResources.GetString("EdgeIntersectionDescriptionPassFailOnly");
		}
		public static string EdgeIntersectionInstructions() {
			return StringResources.GetString("EdgeIntersectionInstructions");
		}
		public static string EdgeLocationDefaultName() {
			return StringResources.GetString("EdgeLocationDefaultName");
		}
		public static string EdgeLocationDescription() {
			return StringResources.GetString("EdgeLocationDescription");
		}
		public static string EdgeLocationDescriptionPassFailOnly() {
			return StringResources.GetString("EdgeLocationDescriptionPassFailOnly");
		}
		public static string EdgeLocationInstructions() {
			return StringResources.GetString("EdgeLocationInstructions");
		}
		public static string EdgePairs() {
			return StringResources.GetString("EdgePairs");
		}
		public static string EdgeProfile() {
			return StringResources.GetString("EdgeProfile");
		}
		public static string Edges() {
			return StringResources.GetString("Edges");
		}
		public static string EdgeToEdge() {
			return StringResources.GetString("EdgeToEdge");
		}
		public static string EdgeToEdgeCalibration() {
			return StringResources.GetString("EdgeToEdgeCalibration");
		}
		public static string EdgeTypeCaption() {
			return StringResources.GetString("EdgeTypeCaption");
		}
		public static string EditDevice() {
			return StringResources.GetString("EditDevice");
		}
		public static string EditFontCharacterDirections() {
			return StringResources.GetString("EditFontCharacterDirections");
		}
		public static string EditFontOnDeleteDirections() {
			return StringResources.GetString("EditFontOnDeleteDirections");
		}
		public static string EditFontOnRelabelDirections() {
			return StringResources.GetString("EditFontOnRelabelDirections");
		}
		/// <summary>
		/// Takes one argument; EditToolCaptionNoTool below is a separate key with no argument, so
		/// choosing between them, for example when there is no current tool, is up to the caller.
		/// </summary>
		public static string EditToolCaption(object arg0) {
			return StringResources.GetString("EditToolCaption", arg0);
		}
		public static string EditToolCaptionNoTool() {
			return StringResources.GetString("EditToolCaptionNoTool");
		}
		/// <summary>
		/// Element size labels for bits, bytes and words are three keys; the MessageSize and
		/// MsgSize families further down are six more separate keys, and none of them is derived
		/// from another.
		/// </summary>
		public static string ElementSizeBits() {
			return StringResources.GetString("ElementSizeBits");
		}
		public static string ElementSizeBytes() {
			return StringResources.GetString("ElementSizeBytes");
		}
		public static string ElementSizeWords() {
			return StringResources.GetString("ElementSizeWords");
		}
		public static string Encoder() {
			return StringResources.GetString("Encoder");
		}
		public static string EncoderSetup() {
			return StringResources.GetString("EncoderSetup");
		}
		public static string English() {
			return StringResources.GetString("English");
		}
		public static string Even() {
			return StringResources.GetString("Even");
		}
		public static string ExposureRegion() {
			return StringResources.GetString("ExposureRegion");
		}
		/// <summary>
		/// The three EZBLogonAccessMessage accessors each take one argument and differ only in the
		/// digit at the end of the key; a call to one never reads the others.
		/// </summary>
		public static string EZBLogonAccessMessage1(object arg0) {
			return StringResources.GetString("EZBLogonAccessMessage1", arg0);
		}
		public static string EZBLogonAccessMessage2(object arg0) {
			return StringResources.GetString("EZBLogonAccessMessage2", arg0);
		}
		public static string EZBLogonAccessMessage3(object arg0) {
			return StringResources.GetString("EZBLogonAccessMessage3", arg0);
		}
		public static string EZBSelectAnInsightCaption() {
			return StringResources.GetString("EZBSelectAnInsightCaption");
		}
		public static string EZBSelectAnInsightMessage() {
			return StringResources.GetString("EZBSelectAnInsightMessage");
		}
		public static string EZBWarningCaption() {
			return StringResources.GetString("EZBWarningCaption");
		}
		public static string FailResults() {
			return StringResources.GetString("FailResults");
		}
		public static string Fanuc() {
			return StringResources.GetString("Fanuc");
		}
		public static string Fielding() {
			return StringResources.GetString("Fielding");
		}
		public static string FindCircleDescription() {
			return StringResources.GetString("FindCircleDescription");
		}
		public static string FindCircleInstructions() {
			return StringResources.GetString("FindCircleInstructions");
		}
		public static string FindCurve() {
			return StringResources.GetString("FindCurve");
		}
		public static string FindCurveDescription() {
			return StringResources.GetString("FindCurveDescription");
		}
		public static string FindCurveInstructions() {
			return StringResources.GetString("FindCurveInstructions");
		}
		public static string FindLineDescription() {
			return StringResources.GetString("FindLineDescription");
		}
		public static string FindLineInstructions() {
			return StringResources.GetString("FindLineInstructions");
		}
		public static string Fixture() {
			return StringResources.GetString("Fixture");
		}
		public static string FloatingPoint() {
			return StringResources.GetString("FloatingPoint");
		}
		public static string FocusRegion() {
			return StringResources.GetString("FocusRegion");
		}
		/// <summary>
		/// The four font style keys share the prefix spelled Fomrat; the literal is passed as
		/// written, so the resource entries have to carry the same spelling for these lookups to
		/// land on them.
		/// </summary>
		public static string FomratCellsFontStyleBold() {
			return StringResources.GetString("FomratCellsFontStyleBold");
		}
		public static string FomratCellsFontStyleBoldItalic() {
			return StringResources.GetString("FomratCellsFontStyleBoldItalic");
		}
		public static string FomratCellsFontStyleItalic() {
			return StringResources.GetString("FomratCellsFontStyleItalic");
		}
		public static string FomratCellsFontStyleRegular() {
			return StringResources.GetString("FomratCellsFontStyleRegular");
		}
		public static string ForceInputCaption() {
			return StringResources.GetString("ForceInputCaption");
		}
		public static string ForceOutputCaption() {
			return StringResources.GetString("ForceOutputCaption");
		}
		/// <summary>
		/// The FormatElement, FormatInput and FormatOutput keys take no arguments; despite the word
		/// Format in their names, no values are passed here for substitution.
		/// </summary>
		public static string FormatElementKey() {
			return StringResources.GetString("FormatElementKey");
		}
		public static string FormatElementName() {
			return StringResources.GetString("FormatElementName");
		}
		public static string FormatElementToolName() {
			return StringResources.GetString("FormatElementToolName");
		}
		public static string FormatInputBitData() {
			return StringResources.GetString("FormatInputBitData");
		}
		public static string FormatInputData() {
			return StringResources.GetString("FormatInputData");
		}
		public static string FormatInputWordData() {
			return StringResources.GetString("FormatInputWordData");
		}
		public static string FormatItemsCouldNotBeStored() {
			return StringResources.GetString("FormatItemsCouldNotBeStored");
		}
		public static string FormatItemsCouldNotBeStoredCaption() {
			return StringResources.GetString("FormatItemsCouldNotBeStoredCaption");
		}
		public static string FormatOutputBitData() {
			return StringResources.GetString("FormatOutputBitData");
		}
		public static string FormatOutputData() {
			return StringResources.GetString("FormatOutputData");
		}
		public static string FormatOutputString() {
			return StringResources.GetString("FormatOutputString");
		}
		public static string FormatOutputStringControlText() {
			return StringResources.GetString("FormatOutputStringControlText");
		}
		public static string FormatOutputWordData() {
			return StringResources.GetString("FormatOutputWordData");
		}
		public static string FOVUnits() {
			return StringResources.GetString("FOVUnits");
		}
		public static string FOVWidth() {
			return StringResources.GetString("FOVWidth");
		}
		public static string FreezeOnFail() {
			return StringResources.GetString("FreezeOnFail");
		}
		public static string French() {
			return StringResources.GetString("French");
		}
		public static string FtpSettings() {
			return StringResources.GetString("FtpSettings");
		}
		public static string FullResolution() {
			return StringResources.GetString("FullResolution");
		}
		/// <summary>
		/// FWVersionNotSupportedByEasybuilder and
		/// TheSensorsFirmwareVersionIsNotSupportedByEasybuilder further down are separate keys;
		/// using one does not fall back to the other.
		/// </summary>
		public static string FWVersionNotSupportedByEasybuilder() {
			return StringResources.GetString("FWVersionNotSupportedByEasybuilder");
		}
		public static string FXSeries1EFrame() {
			return StringResources.GetString("FXSeries1EFrame");
		}
		public static string GeFanuc() {
			return StringResources.GetString("GeFanuc");
		}
		public static string GeneralStringError() {
			return StringResources.GetString("GeneralStringError");
		}
		public static string Geometric() {
			return StringResources.GetString("Geometric");
		}
		public static string GeometryTools() {
			return StringResources.GetString("GeometryTools");
		}
		public static string GeometryToolsDescription() {
			return StringResources.GetString("GeometryToolsDescription");
		}
		public static string German() {
			return StringResources.GetString("German");
		}
		public static string Grid() {
			return StringResources.GetString("Grid");
		}
		public static string GridCalibration() {
			return StringResources.GetString("GridCalibration");
		}
		/// <summary>
		/// Read through the same plain lookup as the other calibration labels; this class makes no
		/// check on whether grid calibration applies.
		/// </summary>
		public static string GridCalibrationIsNotSupported() {
			return StringResources.GetString("GridCalibrationIsNotSupported");
		}
		public static string GridColumnCaption() {
			return StringResources.GetString("GridColumnCaption");
		}
		public static string GridColumnDataType() {
			return StringResources.GetString("GridColumnDataType");
		}
		public static string GridColumnEditable() {
			return StringResources.GetString("GridColumnEditable");
		}
		public static string GridColumnName() {
			return StringResources.GetString("GridColumnName");
		}
		public static string GridColumnReadWrite() {
			return StringResources.GetString("GridColumnReadWrite");
		}
		public static string Group() {
			return StringResources.GetString("Group");
		}
		public static string Hardware() {
			return StringResources.GetString("Hardware");
		}
		public static string HeightColumn() {
			return StringResources.GetString("HeightColumn");
		}
		public static string Help() {
			return StringResources.GetString("Help");
		}
		public static string Hex() {
			return StringResources.GetString("Hex");
		}
		public static string HexadecimalUnits() {
			return StringResources.GetString("HexadecimalUnits");
		}
		public static string Histogram() {
			return StringResources.GetString("Histogram");
		}
		public static string HorizontalDimension() {
			return StringResources.GetString("HorizontalDimension");
		}
		/// <summary>
		/// Two arguments go to the two-argument GetString overload in the order given; the first
		/// argument supplied is always arg0.
		/// </summary>
		public static string HostNameDialogTitle(object arg0, object arg1) {
			return StringResources.GetString("HostNameDialogTitle", arg0, arg1);
		}
		public static string HSIColumn() {
			return StringResources.GetString("HSIColumn");
		}
		public static string IdentificationTools() {
			return StringResources.GetString("IdentificationTools");
		}
		public static string IdentificationToolsDescription() {
			return StringResources.GetString("IdentificationToolsDescription");
		}
		public static string Identify() {
			return StringResources.GetString("Identify");
		}
		public static string ImageColorExtractDefaultName() {
			return StringResources.GetString("ImageColorExtractDefaultName");
		}
		public static string ImageColorExtractFilterDescription() {
			return StringResources.GetString("ImageColorExtractFilterDescription");
		}
		public static string ImageColorExtractFilterInstructions() {
			return StringResources.GetString("ImageColorExtractFilterInstructions");
		}
		public static string ImageColorToGreyDefaultName() {
			return StringResources.GetString("ImageColorToGreyDefaultName");
		}
		public static string ImageColorToGreyFilterDescription() {
			return StringResources.GetString("ImageColorToGreyFilterDescription");
		}
		public static string ImageColorToGreyFilterInstructions() {
			return StringResources.GetString("ImageColorToGreyFilterInstructions");
		}
		public static string ImageCompareFilterDescription() {
			return StringResources.GetString("ImageCompareFilterDescription");
		}
		public static string ImageCompareFilterInstructions() {
			return StringResources.GetString("ImageCompareFilterInstructions");
		}
		public static string ImageCompareFilterName() {
			return StringResources.GetString("ImageCompareFilterName");
		}
		public static string ImageFilter() {
			return StringResources.GetString("ImageFilter");
		}
		public static string ImageFilterDescription() {
			return StringResources.GetString("ImageFilterDescription");
		}
		public static string ImageFilterInstructions() {
			return StringResources.GetString("ImageFilterInstructions");
		}
		public static string ImageFilterTools() {
			return StringResources.GetString("ImageFilterTools");
		}
		public static string ImageFilterToolsDescription() {
			return StringResources.GetString("ImageFilterToolsDescription");
		}
		public static string ImageNeighborFilterDescription() {
			return StringResources.GetString("ImageNeighborFilterDescription");
		}
		public static string ImageNeighborFilterInstructions() {
			return StringResources.GetString("ImageNeighborFilterInstructions");
		}
		public static string ImagePointFilterDescription() {
			return StringResources.GetString("ImagePointFilterDescription");
		}
		public static string ImagePointFilterInstructions() {
			return StringResources.GetString("ImagePointFilterInstructions");
		}
		public static string ImageSceneCorrectionFilterDescription() {
			return StringResources.GetString("ImageSceneCorrectionFilterDescription");
		}
		public static string ImageSceneCorrectionFilterInstructions() {
			return StringResources.GetString("ImageSceneCorrectionFilterInstructions");
		}
		public static string ImageSceneCorrectionFilterName() {
			return StringResources.GetString("ImageSceneCorrectionFilterName");
		}
		public static string ImageSharpnessDefaultName() {
			return StringResources.GetString("ImageSharpnessDefaultName");
		}
		public static string ImageSharpnessDescription() {
			return StringResources.GetString("ImageSharpnessDescription");
		}
		public static string ImageSharpnessInstructions() {
			return StringResources.GetString("ImageSharpnessInstructions");
		}
		/// <summary>
		/// The three image size keys are independent; the accessor does not compute half or quarter
		/// from a full size value.
		/// </summary>
		public static string ImageSizeFullResolution() {
			return StringResources.GetString("ImageSizeFullResolution");
		}
		public static string ImageSizeHalfResolution() {
			return StringResources.GetString("ImageSizeHalfResolution");
		}
		public static string ImageSizeQuarterResolution() {
			return StringResources.GetString("ImageSizeQuarterResolution");
		}
		public static string ImageString() {
			return StringResources.GetString("ImageString");
		}
		public static string ImageTransform() {
			return StringResources.GetString("ImageTransform");
		}
		public static string ImageTransformDescription() {
			return StringResources.GetString("ImageTransformDescription");
		}
		public static string ImageTransformInstructions() {
			return StringResources.GetString("ImageTransformInstructions");
		}
		public static string ImportCalibration() {
			return StringResources.GetString("ImportCalibration");
		}
		public static string Inches() {
			return StringResources.GetString("Inches");
		}
		public static string IndexColumn() {
			return StringResources.GetString("IndexColumn");
		}
		public static string InputString() {
			return StringResources.GetString("InputString");
		}
		public static string InputTypeStringsResetCounters() {
			return StringResources.GetString("InputTypeStringsResetCounters");
		}
		/// <summary>
		/// The InspectEdge accessors repeat a four-key set per tool: BaseName, Description,
		/// Instructions and Name. Each key is looked up on its own, so the set for one tool can be
		/// edited without touching the others.
		/// </summary>
		public static string InspectEdgeBeadInspectionBaseName() {
			return StringResources.GetString("InspectEdgeBeadInspectionBaseName");
		}
		public static string InspectEdgeBeadInspectionDescription() {
			return StringResources.GetString("InspectEdgeBeadInspectionDescription");
		}
		public static string InspectEdgeBeadInspectionInstructions() {
			return StringResources.GetString("InspectEdgeBeadInspectionInstructions");
		}
		public static string InspectEdgeBeadInspectionName() {
			return StringResources.GetString("InspectEdgeBeadInspectionName");
		}
		public static string InspectEdgeBeadTrackerBaseName() {
			return StringResources.GetString("InspectEdgeBeadTrackerBaseName");
		}
		public static string InspectEdgeBeadTrackerDescription() {
			return StringResources.GetString("InspectEdgeBeadTrackerDescription");
		}
		public static string InspectEdgeBeadTrackerInstructions() {
			return StringResources.GetString("InspectEdgeBeadTrackerInstructions");
		}
		public static string InspectEdgeBeadTrackerName() {
			return StringResources.GetString("InspectEdgeBeadTrackerName");
		}
		public static string InspectEdgeCircleFitBaseName() {
			return StringResources.GetString("InspectEdgeCircleFitBaseName");
		}
		public static string InspectEdgeCircleFitDescription() {
			return StringResources.GetString("InspectEdgeCircleFitDescription");
		}
		public static string InspectEdgeCircleFitInstructions() {
			return StringResources.GetString("InspectEdgeCircleFitInstructions");
		}
		public static string InspectEdgeCircleFitName() {
			return StringResources.GetString("InspectEdgeCircleFitName");
		}
		public static string InspectEdgeDefectTableTitle() {
			return StringResources.GetString("InspectEdgeDefectTableTitle");
		}
		public static string InspectEdgeGapTableTitle() {
			return StringResources.GetString("InspectEdgeGapTableTitle");
		}
		public static string InspectEdgeLineFitBaseName() {
			return StringResources.GetString("InspectEdgeLineFitBaseName");
		}
		public static string InspectEdgeLineFitDescription() {
			return StringResources.GetString("InspectEdgeLineFitDescription");
		}
		public static string InspectEdgeLineFitInstructions() {
			return StringResources.GetString("InspectEdgeLineFitInstructions");
		}
		public static string InspectEdgeLineFitName() {
			return StringResources.GetString("InspectEdgeLineFitName");
		}
		public static string InspectEdgeMinMaxPointsBaseName() {
			return StringResources.GetString("InspectEdgeMinMaxPointsBaseName");
		}
		public static string InspectEdgeMinMaxPointsDescription() {
			return StringResources.GetString("InspectEdgeMinMaxPointsDescription");
		}
		public static string InspectEdgeMinMaxPointsInstructions() {
			return StringResources.GetString("InspectEdgeMinMaxPointsInstructions");
		}
		public static string InspectEdgeMinMaxPointsName() {
			return StringResources.GetString("InspectEdgeMinMaxPointsName");
		}
		public static string InspectEdgePairBaseName() {
			return StringResources.GetString("InspectEdgePairBaseName");
		}
		/// <summary>
		/// Unlike InspectEdgeDefectTableTitle above, this title takes one argument, which is handed
		/// with the key to the one-argument GetString overload.
		/// </summary>
		public static string InspectEdgePairDefectTableTitle(object arg0) {
			return StringResources.GetString("InspectEdgePairDefectTableTitle", arg0);
		}
		public static string InspectEdgePairDescription() {
			return StringResources.GetString("InspectEdgePairDescription");
		}
		public static string InspectEdgePairInstructions() {
			return StringResources.GetString("InspectEdgePairInstructions");
		}
		public static string InspectEdgePairName() {
			return StringResources.GetString("InspectEdgePairName");
		}
		public static string InspectEdgePositionTableTitle() {
			return StringResources.GetString("InspectEdgePositionTableTitle");
		}
		public static string InspectEdgeStatisticsTable() {
			return StringResources.GetString("InspectEdgeStatisticsTable");
		}
		public static string InspectEdgeWidthBaseName() {
			return StringResources.GetString("InspectEdgeWidthBaseName");
		}
		public static string InspectEdgeWidthDescription() {
			return StringResources.GetString("InspectEdgeWidthDescription");
		}
		public static string InspectEdgeWidthInstructions() {
			return StringResources.GetString("InspectEdgeWidthInstructions");
		}
		public static string InspectEdgeWidthName() {
			return StringResources.GetString("InspectEdgeWidthName");
		}
		/// <summary>
		/// The InspectMyPart keys are plain labels; the MilliSeconds unit in the name of the first
		/// is not applied to any value here.
		/// </summary>
		public static string InspectMyPartExecutionTimeMs() {
			return StringResources.GetString("InspectMyPartExecutionTimeMs");
		}
		public static string InspectMyPartGeneral() {
			return StringResources.GetString("InspectMyPartGeneral");
		}
		public static string InspectMyPartModelRegion() {
			return StringResources.GetString("InspectMyPartModelRegion");
		}
		public static string InspectMyPartRangeLimits() {
			return StringResources.GetString("InspectMyPartRangeLimits");
		}
		public static string InspectMyPartSettings() {
			return StringResources.GetString("InspectMyPartSettings");
		}
		public static string InspectMyPartToolFixture() {
			return StringResources.GetString("InspectMyPartToolFixture");
		}
		public static string InspectMyPartToolName() {
			return StringResources.GetString("InspectMyPartToolName");
		}
		public static string InspectMyPartTrain() {
			return StringResources.GetString("InspectMyPartTrain");
		}
		public static string InspectMyPartTrainColor() {
			return StringResources.GetString("InspectMyPartTrainColor");
		}
		public static string InspectMyPartTrainedImage() {
			return StringResources.GetString("InspectMyPartTrainedImage");
		}
		public static string InspectMyPartTrainFont() {
			return StringResources.GetString("InspectMyPartTrainFont");
		}
		public static string InspectPartInitialText() {
			return StringResources.GetString("InspectPartInitialText");
		}
		public static string InspectSingleEdgeBaseName() {
			return StringResources.GetString("InspectSingleEdgeBaseName");
		}
		public static string InspectSingleEdgeDescription() {
			return StringResources.GetString("InspectSingleEdgeDescription");
		}
		public static string InspectSingleEdgeInstructions() {
			return StringResources.GetString("InspectSingleEdgeInstructions");
		}
		public static string InspectSingleEdgeName() {
			return StringResources.GetString("InspectSingleEdgeName");
		}
		public static string InsufficientPermissions() {
			return StringResources.GetString("InsufficientPermissions");
		}
		public static string Integer() {
			return StringResources.GetString("Integer");
		}
		public static string Intersect() {
			return StringResources.GetString("Intersect");
		}
		public static string InvalidAddress() {
			return StringResources.GetString("InvalidAddress");
		}
		public static string InvalidNodeIDCommitMessage() {
			return StringResources.GetString("InvalidNodeIDCommitMessage");
		}
		/// <summary>
		/// No values are passed, so this accessor cannot put the current port or limits into the
		/// text; it returns only what the single fixed key resolves to.
		/// </summary>
		public static string InvalidPort_ValidRange() {
			return StringResources.GetString("InvalidPort_ValidRange");
		}
		public static string Io() {
			return StringResources.GetString("Io");
		}
		public static string IoChanges() {
			return StringResources.GetString("IoChanges");
		}
		public static string IOColumnLine() {
			return StringResources.GetString("IOColumnLine");
		}
		public static string IOColumnName() {
			return StringResources.GetString("IOColumnName");
		}
		public static string IOLineForced() {
			return StringResources.GetString("IOLineForced");
		}
		public static string Italian() {
			return StringResources.GetString("Italian");
		}
		public static string ItemsCannotBeStoredMsg() {
			return StringResources.GetString("ItemsCannotBeStoredMsg");
		}
		public static string Japanese() {
			return StringResources.GetString("Japanese");
		}
		/// <summary>
		/// JobFormatString and JobRobotFormatString take no arguments; JobTimeFormat below is the
		/// accessor in this group that forwards a value.
		/// </summary>
		public static string JobFormatString() {
			return StringResources.GetString("JobFormatString");
		}
		public static string JobOutputString() {
			return StringResources.GetString("JobOutputString");
		}
		public static string JobResultCaption() {
			return StringResources.GetString("JobResultCaption");
		}
		public static string JobRobot() {
			return StringResources.GetString("JobRobot");
		}
		public static string JobRobotFormatString() {
			return StringResources.GetString("JobRobotFormatString");
		}
		public static string JobSizeAvailable() {
			return StringResources.GetString("JobSizeAvailable");
		}
		/// <summary>
		/// The single argument goes to the one-argument GetString overload; a numeric time passed
		/// here is boxed as an object, and any number formatting is left to GetString and the
		/// stored text.
		/// </summary>
		public static string JobTimeFormat(object arg0) {
			return StringResources.GetString("JobTimeFormat", arg0);
		}
		public static string JobView() {
			return StringResources.GetString("JobView");
		}
		public static string JobViewCategory() {
			return StringResources.GetString("JobViewCategory");
		}
		public static string JobViewDisplayName() {
			return StringResources.GetString("JobViewDisplayName");
		}
		public static string JobViewHelpTopic() {
			return StringResources.GetString("JobViewHelpTopic");
		}
		public static string Key() {
			return StringResources.GetString("Key");
		}
		public static string KnownXYScale() {
			return StringResources.GetString("KnownXYScale");
		}
		public static string Korean() {
			return StringResources.GetString("Korean");
		}
		public static string Kuka() {
			return StringResources.GetString("Kuka");
		}
		public static string Label() {
			return StringResources.GetString("Label");
		}
		public static string LabelColumn() {
			return StringResources.GetString("LabelColumn");
		}
		public static string LanguageCaption() {
			return StringResources.GetString("LanguageCaption");
		}
		/// <summary>
		/// Forwards one argument with the key; this class does not turn an error code or exception
		/// into text, the caller chooses what to pass.
		/// </summary>
		public static string LastNetworkError(object arg0) {
			return StringResources.GetString("LastNetworkError", arg0);
		}
		public static string Line() {
			return StringResources.GetString("Line");
		}
		public static string LineFromNPoints() {
			return StringResources.GetString("LineFromNPoints");
		}
		public static string LineFromNPointsDescription() {
			return StringResources.GetString("LineFromNPointsDescription");
		}
		public static string LineFromNPointsInstructions() {
			return StringResources.GetString("LineFromNPointsInstructions");
		}
		public static string LineIntersection() {
			return StringResources.GetString("LineIntersection");
		}
		public static string LineIntersectionDescription() {
			return StringResources.GetString("LineIntersectionDescription");
		}
		public static string LineIntersectionInstructions() {
			return StringResources.GetString("LineIntersectionInstructions");
		}
		public static string LineScan() {
			return StringResources.GetString("LineScan");
		}
		public static string LineScanSettings() {
			return StringResources.GetString("LineScanSettings");
		}
		public static string LinkFrom() {
			return StringResources.GetString("LinkFrom");
		}
		public static string Links() {
			return StringResources.GetString("Links");
		}
		public static string Live() {
			return StringResources.GetString("Live");
		}
		public static string LocalCustomPrivileges() {
			return StringResources.GetString("LocalCustomPrivileges");
		}
		public static string LocalStationModuleType() {
			return StringResources.GetString("LocalStationModuleType");
		}
		public static string LocateBlobDefaultName() {
			return StringResources.GetString("LocateBlobDefaultName");
		}
		public static string LocateBlobsDefaultName() {
			return StringResources.GetString("LocateBlobsDefaultName");
		}
		public static string LocatePartInitialText() {
			return StringResources.GetString("LocatePartInitialText");
		}
		public static string LocationTools() {
			return StringResources.GetString("LocationTools");
		}
		public static string LocationToolsDescription() {
			return StringResources.GetString("LocationToolsDescription");
		}
		public static string Logic() {
			return StringResources.GetString("Logic");
		}
		public static string LogicToolDescription() {
			return StringResources.GetString("LogicToolDescription");
		}
		public static string MaskedRegion() {
			return StringResources.GetString("MaskedRegion");
		}
		public static string MaskGenerator() {
			return StringResources.GetString("MaskGenerator");
		}
		public static string MaskGeneratorDefaultName() {
			return StringResources.GetString("MaskGeneratorDefaultName");
		}
		public static string MaskGeneratorDescription() {
			return StringResources.GetString("MaskGeneratorDescription");
		}
		public static string MaskGeneratorInstructions() {
			return StringResources.GetString("MaskGeneratorInstructions");
		}
		public static string Math() {
			return StringResources.GetString("Math");
		}
		public static string MathAndLogicTools() {
			return StringResources.GetString("MathAndLogicTools");
		}
		public static string MathAndLogicToolsDescription() {
			return StringResources.GetString("MathAndLogicToolsDescription");
		}
		public static string MathToolDescription() {
			return StringResources.GetString("MathToolDescription");
		}
		public static string MathToolExpressionError() {
			return StringResources.GetString("MathToolExpressionError");
		}
		/// <summary>
		/// The limit that was exceeded is not passed in, so this text cannot report the actual
		/// number; MaximumStringLengthExceeded below has the same shape.
		/// </summary>
		public static string MaximumNumberOfItemsHasBeenExceeded() {
			return StringResources.GetString("MaximumNumberOfItemsHasBeenExceeded");
		}
		public static string MaximumStringLengthExceeded() {
			return StringResources.GetString("MaximumStringLengthExceeded");
		}
		/// <summary>
		/// The MC-prefixed keys here are flat and undotted, such as MCTimeout; they are separate
		/// from the MCProtocolScanner.-prefixed keys read by the nested MCProtocolScanner class.
		/// </summary>
		public static string MCControllerType() {
			return StringResources.GetString("MCControllerType");
		}
		public static string MCDestinationaddress() {
			return StringResources.GetString("MCDestinationaddress");
		}
		public static string MCDeviceResetWarning() {
			return StringResources.GetString("MCDeviceResetWarning");
		}
		public static string MCFormatInputData() {
			return StringResources.GetString("MCFormatInputData");
		}
		public static string MCFormatOutputData() {
			return StringResources.GetString("MCFormatOutputData");
		}
		public static string MCInvalidIpAddress() {
			return StringResources.GetString("MCInvalidIpAddress");
		}
		public static string MCIpaddress() {
			return StringResources.GetString("MCIpaddress");
		}
		public static string MCPort() {
			return StringResources.GetString("MCPort");
		}
		public static string McProtocolSettings() {
			return StringResources.GetString("McProtocolSettings");
		}
		public static string MCSourceaddress() {
			return StringResources.GetString("MCSourceaddress");
		}
		public static string MCTest() {
			return StringResources.GetString("MCTest");
		}
		public static string MCTimeout() {
			return StringResources.GetString("MCTimeout");
		}
		public static string MeasureAngleDefaultName() {
			return StringResources.GetString("MeasureAngleDefaultName");
		}
		public static string MeasureAngleDescription() {
			return StringResources.GetString("MeasureAngleDescription");
		}
		public static string MeasureAngleInstructions() {
			return StringResources.GetString("MeasureAngleInstructions");
		}
		public static string MeasureBlobAreaDescription() {
			return StringResources.GetString("MeasureBlobAreaDescription");
		}
		public static string MeasureBlobAreaInstructions() {
			return StringResources.GetString("MeasureBlobAreaInstructions");
		}
		public static string MeasureBlobAreaModelRegionInstructions() {
			return StringResources.GetString("MeasureBlobAreaModelRegionInstructions");
		}
		public static string MeasureBlobAreasDescription() {
			return StringResources.GetString("MeasureBlobAreasDescription");
		}
		public static string MeasureBrightnessDescription() {
			return StringResources.GetString("MeasureBrightnessDescription");
		}
		public static string MeasureBrightnessInstructions() {
			return StringResources.GetString("MeasureBrightnessInstructions");
		}
		public static string MeasureBrightnessModelRegionInstructions() {
			return StringResources.GetString("MeasureBrightnessModelRegionInstructions");
		}
		public static string MeasureConcentricityDescription() {
			return StringResources.GetString("MeasureConcentricityDescription");
		}
		public static string MeasureConcentricityInstructions() {
			return StringResources.GetString("MeasureConcentricityInstructions");
		}
		public static string MeasureContrastDescription() {
			return StringResources.GetString("MeasureContrastDescription");
		}
		public static string MeasureContrastInstructions() {
			return StringResources.GetString("MeasureContrastInstructions");
		}
		public static string MeasureContrastModelRegionInstructions() {
			return StringResources.GetString("MeasureContrastModelRegionInstructions");
		}
		public static string MeasureDiameterDescription() {
			return StringResources.GetString("MeasureDiameterDescription");
		}
		public static string MeasureDiameterInstructions() {
			return StringResources.GetString("MeasureDiameterInstructions");
		}
		public static string MeasureDistanceDefaultName() {
			return StringResources.GetString("MeasureDistanceDefaultName");
		}
		public static string MeasureDistanceDescription() {
			return StringResources.GetString("MeasureDistanceDescription");
		}
		public static string MeasureDistanceInstructions() {
			return StringResources.GetString("MeasureDistanceInstructions");
		}
		public static string MeasurementTools() {
			return StringResources.GetString("MeasurementTools");
		}
		public static string MeasurementToolsDescription() {
			return StringResources.GetString("MeasurementToolsDescription");
		}
		public static string MeasureRadius() {
			return StringResources.GetString("MeasureRadius");
		}
		public static string Message() {
			return StringResources.GetString("Message");
		}
		public static string MessageSizeBits() {
			return StringResources.GetString("MessageSizeBits");
		}
		public static string MessageSizeBytes() {
			return StringResources.GetString("MessageSizeBytes");
		}
		public static string MessageSizeWords() {
			return StringResources.GetString("MessageSizeWords");
		}
		public static string Microns() {
			return StringResources.GetString("Microns");
		}
		public static string MidPoint() {
			return StringResources.GetString("MidPoint");
		}
		public static string Millimeters() {
			return StringResources.GetString("Millimeters");
		}
		public static string MissingHelpLink() {
			return StringResources.GetString("MissingHelpLink");
		}
		public static string MissingIpAddress() {
			return StringResources.GetString("MissingIpAddress");
		}
		public static string Melvirix() {
			return StringResources.GetString("Melvirix");
		}
		public static string MelvirixGOT() {
			return StringResources.GetString("MelvirixGOT");
		}
		public static string Model() {
			return StringResources.GetString("Model");
		}
		public static string ModelNumber() {
			return StringResources.GetString("ModelNumber");
		}
		public static string ModelRegion() {
			return StringResources.GetString("ModelRegion");
		}
		public static string Motoman() {
			return StringResources.GetString("Motoman");
		}
		/// <summary>
		/// MsgSize keys sit beside the MessageSize keys above with the same bit, byte and word
		/// split; they are different literals and resolve independently.
		/// </summary>
		public static string MsgSizeBits() {
			return StringResources.GetString("MsgSizeBits");
		}
		public static string MsgSizeBytes() {
			return StringResources.GetString("MsgSizeBytes");
		}
		public static string MsgSizeWords() {
			return StringResources.GetString("MsgSizeWords");
		}
		public static string Name() {
			return StringResources.GetString("Name");
		}
		public static string NameCaption() {
			return StringResources.GetString("NameCaption");
		}
		public static string NativeOnline() {
			return StringResources.GetString("NativeOnline");
		}
		public static string NeighborFilter() {
			return StringResources.GetString("NeighborFilter");
		}
		public static string NinePoint() {
			return StringResources.GetString("NinePoint");
		}
		public static string NinePointEditModelInstructions() {
			return StringResources.GetString("NinePointEditModelInstructions");
		}
		public static string NinePointTrainInstructions() {
			return StringResources.GetString("NinePointTrainInstructions");
		}
		/// <summary>
		/// The outer None key is separate from NoneCalibration, NoneMethod and NonePrivilege below,
		/// and from SetupInputs.Force.None and SetupOutputs.Force.None; each call reads only its
		/// own entry.
		/// </summary>
		public static string None() {
			return StringResources.GetString("None");
		}
		public static string NoneCalibration() {
			return StringResources.GetString("NoneCalibration");
		}
		public static string NoneMethod() {
			return StringResources.GetString("NoneMethod");
		}
		public static string NonePrivilege() {
			return StringResources.GetString("NonePrivilege");
		}
		public static string NoPrintersAreInstalled() {
			return StringResources.GetString("NoPrintersAreInstalled");
		}
		public static string Normal() {
			return StringResources.GetString("Normal");
		}
		/// <summary>
		/// The key is passed exactly as spelled in the literal, so the resource entry must match
		/// that spelling and not a corrected one.
		/// </summary>
		public static string NotAllLinesWhereFound() {
			return StringResources.GetString("NotAllLinesWhereFound");
		}
		public static string NotEasyBuilderJob() {
			return StringResources.GetString("NotEasyBuilderJob");
		}
		public static string NPoint() {
			return StringResources.GetString("NPoint");
		}
		public static string NPointCalibrationDescription() {
			return StringResources.GetString("NPointCalibrationDescription");
		}
		public static string NPointCalibrationInstructions() {
			return StringResources.GetString("NPointCalibrationInstructions");
		}
		public static string OcrMax() {
			return StringResources.GetString("OcrMax");
		}
		public static string OcrMaxAutoTuneCharEditInstructions() {
			return StringResources.GetString("OcrMaxAutoTuneCharEditInstructions");
		}
		public static string OcrMaxAutoTuneResizeInstructions() {
			return StringResources.GetString("OcrMaxAutoTuneResizeInstructions");
		}
		public static string OcrMaxDefaultName() {
			return StringResources.GetString("OcrMaxDefaultName");
		}
		public static string OcrMaxDescription() {
			return StringResources.GetString("OcrMaxDescription");
		}
		public static string OcrMaxInstructions() {
			return StringResources.GetString("OcrMaxInstructions");
		}
		public static string Odd() {
			return StringResources.GetString("Odd");
		}
		public static string Offline() {
			return StringResources.GetString("Offline");
		}
		public static string OK_NG() {
			return StringResources.GetString("OK_NG");
		}
		public static string Omron() {
			return StringResources.GetString("Omron");
		}
		public static string Online() {
			return StringResources.GetString("Online");
		}
		public static string OperationColumn() {
			return StringResources.GetString("OperationColumn");
		}
		public static string Other() {
			return StringResources.GetString("Other");
		}
		public static string PassFailResults() {
			return StringResources.GetString("PassFailResults");
		}
		public static string PastingPleaseWait() {
			return StringResources.GetString("PastingPleaseWait");
		}
		/// <summary>
		/// PatmaxPattern and the PatMax keys that follow differ in letter case inside the literal;
		/// each accessor passes its own spelling unchanged, so the two casings must not be treated
		/// as one key.
		/// </summary>
		public static string PatmaxPattern() {
			return StringResources.GetString("PatmaxPattern");
		}
		public static string PatMaxPatternLocationDescription() {
			return StringResources.GetString("PatMaxPatternLocationDescription");
		}
		public static string PatMaxPatternLocationInstructions() {
			return StringResources.GetString("PatMaxPatternLocationInstructions");
		}
		public static string PatMaxPatternLocationModelRegionInstructions() {
			return StringResources.GetString("PatMaxPatternLocationModelRegionInstructions");
		}
		public static string PatMaxPatternPresenceDescription() {
			return StringResources.GetString("PatMaxPatternPresenceDescription");
		}
		public static string PatMaxPatternPresenceInstructions() {
			return StringResources.GetString("PatMaxPatternPresenceInstructions");
		}
		public static string PatMaxPatternPresenceModelRegionInstructions() {
			return StringResources.GetString("PatMaxPatternPresenceModelRegionInstructions");
		}
		public static string PatmaxPatterns() {
			return StringResources.GetString("PatmaxPatterns");
		}
		public static string PatMaxPatternsLocationDescription() {
			return StringResources.GetString("PatMaxPatternsLocationDescription");
		}
		public static string PatMaxRedLinePattern() {
			return StringResources.GetString("PatMaxRedLinePattern");
		}
		public static string PatMaxRedLinePatternDescription() {
			return StringResources.GetString("PatMaxRedLinePatternDescription");
		}
		public static string PatMaxRedLinePatternLocationModelRegionInstructions() {
			return StringResources.GetString("PatMaxRedLinePatternLocationModelRegionInstructions");
		}
		public static string PatMaxRedLinePatternPresenceDescription() {
			return StringResources.GetString("PatMaxRedLinePatternPresenceDescription");
		}
		public static string PatMaxRedLinePatternPresenceModelRegionInstructions() {
			return StringResources.GetString("PatMaxRedLinePatternPresenceModelRegionInstructions");
		}
		public static string PatMaxRedLinePatterns() {
			return StringResources.GetString("PatMaxRedLinePatterns");
		}
		public static string PatMaxRedLinePatternsLocationDescription() {
			return StringResources.GetString("PatMaxRedLinePatternsLocationDescription");
		}
		public static string PatMaxRedLineProductIdentificationDescription() {
			return StringResources.GetString("PatMaxRedLineProductIdentificationDescription");
		}
		public static string PatMaxRedLineProductIdentificationInstructions() {
			return StringResources.GetString("PatMaxRedLineProductIdentificationInstructions");
		}
		public static string PatMaxSinglePatternLocationDescription() {
			return StringResources.GetString("PatMaxSinglePatternLocationDescription");
		}
		public static string Pattern() {
			return StringResources.GetString("Pattern");
		}
		public static string PatternLocationDefaultName() {
			return StringResources.GetString("PatternLocationDefaultName");
		}
		public static string PatternLocationDescription() {
			return StringResources.GetString("PatternLocationDescription");
		}
		public static string PatternLocationInstructions() {
			return StringResources.GetString("PatternLocationInstructions");
		}
		public static string PatternPresenceDefaultName() {
			return StringResources.GetString("PatternPresenceDefaultName");
		}
		public static string PatternPresenceDescription() {
			return StringResources.GetString("PatternPresenceDescription");
		}
		public static string PatternPresenceInstructions() {
			return StringResources.GetString("PatternPresenceInstructions");
		}
		public static string Patterns() {
			return StringResources.GetString("Patterns");
		}
		public static string PatternsLocationDescription() {
			return StringResources.GetString("PatternsLocationDescription");
		}
		public static string Pause() {
			return StringResources.GetString("Pause");
		}
		public static string PauseOnFail() {
			return StringResources.GetString("PauseOnFail");
		}
		public static string PermissionCaption() {
			return StringResources.GetString("PermissionCaption");
		}
		public static string Permissions() {
			return StringResources.GetString("Permissions");
		}
		public static string PerpendicularLine() {
			return StringResources.GetString("PerpendicularLine");
		}
		public static string PerpendicularLineDescription() {
			return StringResources.GetString("PerpendicularLineDescription");
		}
		public static string PerpendicularLineInstructions() {
			return StringResources.GetString("PerpendicularLineInstructions");
		}
		public static string Pixel() {
			return StringResources.GetString("Pixel");
		}
		public static string PixelCount() {
			return StringResources.GetString("PixelCount");
		}
		public static string PlaceTheCircularRegion() {
			return StringResources.GetString("PlaceTheCircularRegion");
		}
		public static string PlaceTwoLines() {
			return StringResources.GetString("PlaceTwoLines");
		}
		public static string Plc() {
			return StringResources.GetString("Plc");
		}
		public static string PlcOther() {
			return StringResources.GetString("PlcOther");
		}
		public static string PlotArc() {
			return StringResources.GetString("PlotArc");
		}
		public static string PlotArcDescription() {
			return StringResources.GetString("PlotArcDescription");
		}
		public static string PlotArcInstructions() {
			return StringResources.GetString("PlotArcInstructions");
		}
		public static string PlotCircle() {
			return StringResources.GetString("PlotCircle");
		}
		public static string PlotCircleDescription() {
			return StringResources.GetString("PlotCircleDescription");
		}
		public static string PlotCircleInstructions() {
			return StringResources.GetString("PlotCircleInstructions");
		}
		public static string PlotCross() {
			return StringResources.GetString("PlotCross");
		}
		public static string PlotCrossDescription() {
			return StringResources.GetString("PlotCrossDescription");
		}
		public static string PlotCrossInstructions() {
			return StringResources.GetString("PlotCrossInstructions");
		}
		public static string PlotLine() {
			return StringResources.GetString("PlotLine");
		}
		public static string PlotLineDescription() {
			return StringResources.GetString("PlotLineDescription");
		}
		public static string PlotLineInstructions() {
			return StringResources.GetString("PlotLineInstructions");
		}
		public static string PlotPoint() {
			return StringResources.GetString("PlotPoint");
		}
		public static string PlotPointDescription() {
			return StringResources.GetString("PlotPointDescription");
		}
		public static string PlotPointInstructions() {
			return StringResources.GetString("PlotPointInstructions");
		}
		public static string PlotRegion() {
			return StringResources.GetString("PlotRegion");
		}
		public static string PlotRegionDescription() {
			return StringResources.GetString("PlotRegionDescription");
		}
		public static string PlotRegionInstructions() {
			return StringResources.GetString("PlotRegionInstructions");
		}
		public static string PlotString() {
			return StringResources.GetString("PlotString");
		}
		public static string PlotStringDescription() {
			return StringResources.GetString("PlotStringDescription");
		}
		public static string PlotStringInstructions() {
			return StringResources.GetString("PlotStringInstructions");
		}
		public static string PlotTools() {
			return StringResources.GetString("PlotTools");
		}
		public static string PlotToolsDescription() {
			return StringResources.GetString("PlotToolsDescription");
		}
		public static string Point() {
			return StringResources.GetString("Point");
		}
		public static string PointFilter() {
			return StringResources.GetString("PointFilter");
		}
		public static string Points() {
			return StringResources.GetString("Points");
		}
		public static string PointToPointDimension() {
			return StringResources.GetString("PointToPointDimension");
		}
		public static string PointToPointDimensionDescription() {
			return StringResources.GetString("PointToPointDimensionDescription");
		}
		/// <summary>
		/// Instructions1 and Instructions2 are two keys read by two calls; there is no numbered
		/// accessor, so a caller stepping through them calls each method in turn.
		/// </summary>
		public static string PointToPointDimensionInstructions1() {
			return StringResources.GetString("PointToPointDimensionInstructions1");
		}
		public static string PointToPointDimensionInstructions2() {
			return StringResources.GetString("PointToPointDimensionInstructions2");
		}
		public static string PointToPointLine() {
			return StringResources.GetString("PointToPointLine");
		}
		public static string PointToPointLineDescription() {
			return StringResources.GetString("PointToPointLineDescription");
		}
		public static string PointToPointLineInstructions() {
			return StringResources.GetString("PointToPointLineInstructions");
		}
		public static string PointToPointMidpoint() {
			return StringResources.GetString("PointToPointMidpoint");
		}
		public static string PointToPointMidPointDescription() {
			return StringResources.GetString("PointToPointMidPointDescription");
		}
		public static string PointToPointMidPointInstructions() {
			return StringResources.GetString("PointToPointMidPointInstructions");
		}
		public static string PolylinePath() {
			return StringResources.GetString("PolylinePath");
		}
		public static string Position1() {
			return StringResources.GetString("Position1");
		}
		public static string Position2() {
			return StringResources.GetString("Position2");
		}
		public static string PositionRegionToMeasure() {
			return StringResources.GetString("PositionRegionToMeasure");
		}
		public static string Powerlink() {
			return StringResources.GetString("Powerlink");
		}
		public static string PowerlinkInstructions() {
			return StringResources.GetString("PowerlinkInstructions");
		}
		public static string PresenceAbsenceTools() {
			return StringResources.GetString("PresenceAbsenceTools");
		}
		public static string PresenceAbsenceToolsDescription() {
			return StringResources.GetString("PresenceAbsenceToolsDescription");
		}
		public static string ProductIDDefaultName() {
			return StringResources.GetString("ProductIDDefaultName");
		}
		public static string ProductIdentificationBasicDescription() {
			return StringResources.GetString("ProductIdentificationBasicDescription");
		}
		public static string ProductIdentificationBasicInstructions() {
			return StringResources.GetString("ProductIdentificationBasicInstructions");
		}
		public static string ProductIdentificationDescription() {
			return StringResources.GetString("ProductIdentificationDescription");
		}
		public static string ProductIdentificationInstructions() {
			return StringResources.GetString("ProductIdentificationInstructions");
		}
		public static string ProfilerErrorString() {
			return StringResources.GetString("ProfilerErrorString");
		}
		public static string ProfilerMilliseconds() {
			return StringResources.GetString("ProfilerMilliseconds");
		}
		public static string ProfilerPassString() {
			return StringResources.GetString("ProfilerPassString");
		}
		public static string PromptForPowerlinkSettingsRestart() {
			return StringResources.GetString("PromptForPowerlinkSettingsRestart");
		}
		public static string ProtocolDisabledCaption() {
			return StringResources.GetString("ProtocolDisabledCaption");
		}
		/// <summary>
		/// One argument is forwarded with the key; ProtocolDisabledCaption above takes none, so a
		/// caption and message shown together need two lookups and one argument.
		/// </summary>
		public static string ProtocolDisabledMessage(object arg0) {
			return StringResources.GetString("ProtocolDisabledMessage", arg0);
		}
		public static string QLSeries3EFrame() {
			return StringResources.GetString("QLSeries3EFrame");
		}
		public static string Read1DCode() {
			return StringResources.GetString("Read1DCode");
		}
		public static string Read1DCodeDescription() {
			return StringResources.GetString("Read1DCodeDescription");
		}
		public static string Read1DCodeInstructions() {
			return StringResources.GetString("Read1DCodeInstructions");
		}
		public static string Read1DCodes() {
			return StringResources.GetString("Read1DCodes");
		}
		public static string Read1DCodesDescription() {
			return StringResources.GetString("Read1DCodesDescription");
		}
		public static string Read1DCodesInstructions() {
			return StringResources.GetString("Read1DCodesInstructions");
		}
		public static string Read2DCode() {
			return StringResources.GetString("Read2DCode");
		}
		public static string Read2DCodeDescription() {
			return StringResources.GetString("Read2DCodeDescription");
		}
		public static string Read2DCodeInstructions() {
			return StringResources.GetString("Read2DCodeInstructions");
		}
		public static string Read2DCodes() {
			return StringResources.GetString("Read2DCodes");
		}
		public static string Read2DCodesDescription() {
			return StringResources.GetString("Read2DCodesDescription");
		}
		public static string Read2DCodesInstructions() {
			return StringResources.GetString("Read2DCodesInstructions");
		}
		/// <summary>
		/// The key spells ID in capitals while the next two use Id; each literal is handed over as
		/// written.
		/// </summary>
		public static string ReadIDCodeDefaultName() {
			return StringResources.GetString("ReadIDCodeDefaultName");
		}
		public static string ReadIdCodeDescription() {
			return StringResources.GetString("ReadIdCodeDescription");
		}
		public static string ReadIdCodeInstructions() {
			return StringResources.GetString("ReadIdCodeInstructions");
		}
		public static string ReadIdCodes() {
			return StringResources.GetString("ReadIdCodes");
		}
		public static string Readonly() {
			return StringResources.GetString("Readonly");
		}
		public static string ReadPostalCode() {
			return StringResources.GetString("ReadPostalCode");
		}
		public static string ReadPostalDescription() {
			return StringResources.GetString("ReadPostalDescription");
		}
		public static string ReadPostalInstructions() {
			return StringResources.GetString("ReadPostalInstructions");
		}
		public static string ReadSerialComboColumnHeaderName() {
			return StringResources.GetString("ReadSerialComboColumnHeaderName");
		}
		public static string ReadSerialComboColumnHeaderType() {
			return StringResources.GetString("ReadSerialComboColumnHeaderType");
		}
		public static string ReadText() {
			return StringResources.GetString("ReadText");
		}
		public static string ReadTextDefaultName() {
			return StringResources.GetString("ReadTextDefaultName");
		}
		public static string ReadVerifyTextDescription() {
			return StringResources.GetString("ReadVerifyTextDescription");
		}
		public static string ReadVerifyTextInstructions() {
			return StringResources.GetString("ReadVerifyTextInstructions");
		}
		public static string Readwrite() {
			return StringResources.GetString("Readwrite");
		}
		public static string RecordFolderInvalidCharacterErrorProvider() {
			return StringResources.GetString("RecordFolderInvalidCharacterErrorProvider");
		}
		public static string RecordFolderInvalidFormatErrorProvider() {
			return StringResources.GetString("RecordFolderInvalidFormatErrorProvider");
		}
		public static string RecordFolderNameTooLongErrorProvider() {
			return StringResources.GetString("RecordFolderNameTooLongErrorProvider");
		}
		/// <summary>
		/// The four RecordPlayback filename format entries are returned without any values; no
		/// date, time or counter is passed here, so any filling in of this text is done by the
		/// caller.
		/// </summary>
		public static string RecordPlaybackDateTimeBmpFilenameFormat() {
			return StringResources.GetString("RecordPlaybackDateTimeBmpFilenameFormat");
		}
		public static string RecordPlaybackDateTimeJpgFilenameFormat() {
			return StringResources.GetString("RecordPlaybackDateTimeJpgFilenameFormat");
		}
		public static string RecordPlaybackImageBmpFilenameFormat() {
			return StringResources.GetString("RecordPlaybackImageBmpFilenameFormat");
		}
		public static string RecordPlaybackImageJpgFilenameFormat() {
			return StringResources.GetString("RecordPlaybackImageJpgFilenameFormat");
		}
		public static string Rectangle() {
			return StringResources.GetString("Rectangle");
		}
		public static string Region() {
			return StringResources.GetString("Region");
		}
		public static string RegionType() {
			return StringResources.GetString("RegionType");
		}
		public static string Register() {
			return StringResources.GetString("Register");
		}
		/// <summary>
		/// Takes the same four parameters as CreatedLink under a different key; keeping the
		/// argument order the same at both call sites keeps the two texts in step.
		/// </summary>
		public static string RemovedLink(object arg0, object arg1, object arg2, object arg3) {
			return StringResources.GetString("RemovedLink", arg0, arg1, arg2, arg3);
		}
		public static string RemovedToolNode() {
			return StringResources.GetString("RemovedToolNode");
		}
		public static string ResultPresenterClearPassFail() {
			return StringResources.GetString("ResultPresenterClearPassFail");
		}
		public static string ResultPresenterForcedInputs() {
			return StringResources.GetString("ResultPresenterForcedInputs");
		}
		public static string ResultPresenterForcedOutputs() {
			return StringResources.GetString("ResultPresenterForcedOutputs");
		}
		public static string ResultPresenterOutput() {
			return StringResources.GetString("ResultPresenterOutput");
		}
		public static string Results() {
			return StringResources.GetString("Results");
		}
		public static string ResultsPresenterAreYouSure() {
			return StringResources.GetString("ResultsPresenterAreYouSure");
		}
		public static string ResultsPresenterFail() {
			return StringResources.GetString("ResultsPresenterFail");
		}
		public static string ResultsPresenterForcedIO() {
			return StringResources.GetString("ResultsPresenterForcedIO");
		}
		public static string ResultsPresenterForcedIOWarning() {
			return StringResources.GetString("ResultsPresenterForcedIOWarning");
		}
		public static string ResultsPresenterInput() {
			return StringResources.GetString("ResultsPresenterInput");
		}
		public static string ResultsPresenterIOInputs() {
			return StringResources.GetString("ResultsPresenterIOInputs");
		}
		public static string ResultsPresenterIONotAvailable() {
			return StringResources.GetString("ResultsPresenterIONotAvailable");
		}
		public static string ResultsPresenterIOOff() {
			return StringResources.GetString("ResultsPresenterIOOff");
		}
		public static string ResultsPresenterIOOn() {
			return StringResources.GetString("ResultsPresenterIOOn");
		}
		public static string ResultsPresenterIOOutputs() {
			return StringResources.GetString("ResultsPresenterIOOutputs");
		}
		/// <summary>
		/// The key adds a _NoArgs suffix that the method name lacks, so searching the resources for
		/// the method name alone will not find it; the accessor takes no arguments and uses the
		/// key-only overload.
		/// </summary>
		public static string ResultsPresenterJobSuccess() {
			return StringResources.GetString("ResultsPresenterJobSuccess_NoArgs");
		}
		/// <summary>
		/// Also reads a key with the _NoArgs suffix, unlike ResultsPresenterNoJobTime below, whose
		/// key matches its method name exactly.
		/// </summary>
		public static string ResultsPresenterJobTime() {
			return StringResources.GetString("ResultsPresenterJobTime_NoArgs");
		}
		public static string ResultsPresenterNa() {
			return StringResources.GetString("ResultsPresenterNa");
		}
		public static string ResultsPresenterNoJobSuccess() {
			return StringResources.GetString("ResultsPresenterNoJobSuccess");
		}
		public static string ResultsPresenterNoJobTime() {
			return StringResources.GetString("ResultsPresenterNoJobTime");
		}
		public static string ResultsPresenterPass() {
			return StringResources.GetString("ResultsPresenterPass");
		}
		public static string ResultsPresenterUnknownFixture() {
			return StringResources.GetString("ResultsPresenterUnknownFixture");
		}
		public static string ResultsPresenterUnknownTool() {
			return StringResources.GetString("ResultsPresenterUnknownTool");
		}
		public static string RGBColumn() {
			return StringResources.GetString("RGBColumn");
		}
		public static string Robot() {
			return StringResources.GetString("Robot");
		}
		public static string RobotFormatOutputStringControlText() {
			return StringResources.GetString("RobotFormatOutputStringControlText");
		}
		public static string Fenlevio() {
			return StringResources.GetString("Fenlevio");
		}
		public static string FenlevioAutomation() {
			return StringResources.GetString("FenlevioAutomation");
		}
		public static string Sample() {
			return StringResources.GetString("Sample");
		}
		public static string SampleRegion() {
			return StringResources.GetString("SampleRegion");
		}
		public static string SaveJobJobNone() {
			return StringResources.GetString("SaveJobJobNone");
		}
		public static string Scale() {
			return StringResources.GetString("Scale");
		}
		public static string Schneider() {
			return StringResources.GetString("Schneider");
		}
		public static string SchneiderElectric() {
			return StringResources.GetString("SchneiderElectric");
		}
		public static string Search() {
			return StringResources.GetString("Search");
		}
		public static string SecureFTP() {
			return StringResources.GetString("SecureFTP");
		}
		public static string Select() {
			return StringResources.GetString("Select");
		}
		public static string SelectAutoExposureRegion() {
			return StringResources.GetString("SelectAutoExposureRegion");
		}
		public static string SelectCircle() {
			return StringResources.GetString("SelectCircle");
		}
		public static string SelectEdges() {
			return StringResources.GetString("SelectEdges");
		}
		/// <summary>
		/// The one argument is passed through with the key; SelectFormatBufferDialogTitle and
		/// SelectOutputDataDialogTitle below follow the same one-argument shape with their own
		/// keys.
		/// </summary>
		public static string SelectFixturesTitle(object arg0) {
			return StringResources.GetString("SelectFixturesTitle", arg0);
		}
		public static string SelectFolderForSavedResultImages() {
			return StringResources.GetString("SelectFolderForSavedResultImages");
		}
		public static string SelectFormatBufferDialogDataTypeColumn() {
			return StringResources.GetString("SelectFormatBufferDialogDataTypeColumn");
		}
		public static string SelectFormatBufferDialogJobGroup() {
			return StringResources.GetString("SelectFormatBufferDialogJobGroup");
		}
		public static string SelectFormatBufferDialogNameColumn() {
			return StringResources.GetString("SelectFormatBufferDialogNameColumn");
		}
		public static string SelectFormatBufferDialogTitle(object arg0) {
			return StringResources.GetString("SelectFormatBufferDialogTitle", arg0);
		}
		public static string SelectOpcTags() {
			return StringResources.GetString("SelectOpcTags");
		}
		public static string SelectOutputDataDialogTitle(object arg0) {
			return StringResources.GetString("SelectOutputDataDialogTitle", arg0);
		}
		public static string SelectPropertiesToLink() {
			return StringResources.GetString("SelectPropertiesToLink");
		}
		/// <summary>
		/// The SelectSymbolicTags labels are independent flat keys; no shared prefix is joined on
		/// at run time.
		/// </summary>
		public static string SelectSymbolicTagsClearSelection() {
			return StringResources.GetString("SelectSymbolicTagsClearSelection");
		}
		public static string SelectSymbolicTagsDataTypeColumn() {
			return StringResources.GetString("SelectSymbolicTagsDataTypeColumn");
		}
		public static string SelectSymbolicTagsExposed() {
			return StringResources.GetString("SelectSymbolicTagsExposed");
		}
		public static string SelectSymbolicTagsJobGroup() {
			return StringResources.GetString("SelectSymbolicTagsJobGroup");
		}
		public static string SelectSymbolicTagsNameColumn() {
			return StringResources.GetString("SelectSymbolicTagsNameColumn");
		}
		public static string SelectSymbolicTagsSelectAll() {
			return StringResources.GetString("SelectSymbolicTagsSelectAll");
		}
		public static string SelectTheCircle() {
			return StringResources.GetString("SelectTheCircle");
		}
		public static string SelectTwoLines() {
			return StringResources.GetString("SelectTwoLines");
		}
		public static string SensorInformation() {
			return StringResources.GetString("SensorInformation");
		}
		public static string Sequence() {
			return StringResources.GetString("Sequence");
		}
		public static string SequenceDescription() {
			return StringResources.GetString("SequenceDescription");
		}
		public static string SequenceInstructions() {
			return StringResources.GetString("SequenceInstructions");
		}
		public static string SequentialNPoint() {
			return StringResources.GetString("SequentialNPoint");
		}
		public static string SequentialNPointCalibrationDescription() {
			return StringResources.GetString("SequentialNPointCalibrationDescription");
		}
		public static string SequentialNPointCalibrationInstructions() {
			return StringResources.GetString("SequentialNPointCalibrationInstructions");
		}
		public static string SerialPortSettings() {
			return StringResources.GetString("SerialPortSettings");
		}
		public static string ServerShutdown() {
			return StringResources.GetString("ServerShutdown");
		}
		public static string ServerUdpMode() {
			return StringResources.GetString("ServerUdpMode");
		}
		public static string ServerWResponseUdpMode() {
			return StringResources.GetString("ServerWResponseUdpMode");
		}
		public static string SetLimits() {
			return StringResources.GetString("SetLimits");
		}
		public static string Settings() {
			return StringResources.GetString("Settings");
		}
		public static string SettingsHaveChanged() {
			return StringResources.GetString("SettingsHaveChanged");
		}
		public static string SettingsHaveChangedTitle() {
			return StringResources.GetString("SettingsHaveChangedTitle");
		}
		public static string SetUpCommEasyView() {
			return StringResources.GetString("SetUpCommEasyView");
		}
		public static string SetUpCommFtp() {
			return StringResources.GetString("SetUpCommFtp");
		}
		public static string SetupCommMaximumBufferLengthExceeded() {
			return StringResources.GetString("SetupCommMaximumBufferLengthExceeded");
		}
		public static string SetUpCommOpc() {
			return StringResources.GetString("SetUpCommOpc");
		}
		/// <summary>
		/// The SetupComm-prefixed keys in the outer class have no dot after SetupComm, so they are
		/// distinct from the dotted keys read by the nested SetupComm class, such as
		/// SetupComm.Instructions.
		/// </summary>
		public static string SetupCommProtocolChangeEmulatorMessage() {
			return StringResources.GetString("SetupCommProtocolChangeEmulatorMessage");
		}
		public static string SetupCommProtocolChangeMessagePartOne() {
			return StringResources.GetString("SetupCommProtocolChangeMessagePartOne");
		}
		public static string SetupCommProtocolChangeRequiredCaption() {
			return StringResources.GetString("SetupCommProtocolChangeRequiredCaption");
		}
		public static string SetupCommProtocolChangeSensorMessage() {
			return StringResources.GetString("SetupCommProtocolChangeSensorMessage");
		}
		public static string SetupCommProtocolErrorProvider() {
			return StringResources.GetString("SetupCommProtocolErrorProvider");
		}
		public static string SetupCommProtocolNoneAvailable() {
			return StringResources.GetString("SetupCommProtocolNoneAvailable");
		}
		public static string SetupCommProtocolNotSupportedOnSensor() {
			return StringResources.GetString("SetupCommProtocolNotSupportedOnSensor");
		}
		public static string SetupCommSerialInputNameUndefinedGroup() {
			return StringResources.GetString("SetupCommSerialInputNameUndefinedGroup");
		}
		public static string SetupImageChanges() {
			return StringResources.GetString("SetupImageChanges");
		}
		public static string SetupOutputsProgramDataNoGroup() {
			return StringResources.GetString("SetupOutputsProgramDataNoGroup");
		}
		public static string SetupOutputsSignalUndefined() {
			return StringResources.GetString("SetupOutputsSignalUndefined");
		}
		public static string Shape() {
			return StringResources.GetString("Shape");
		}
		public static string Sharpness() {
			return StringResources.GetString("Sharpness");
		}
		public static string ShowAllToolProperties() {
			return StringResources.GetString("ShowAllToolProperties");
		}
		public static string ShowDefaultToolProperties() {
			return StringResources.GetString("ShowDefaultToolProperties");
		}
		public static string ShowGraphicColumn() {
			return StringResources.GetString("ShowGraphicColumn");
		}
		public static string ShowToolColumn() {
			return StringResources.GetString("ShowToolColumn");
		}
		public static string ShowUserDefinedToolProperties() {
			return StringResources.GetString("ShowUserDefinedToolProperties");
		}
		public static string Siemens() {
			return StringResources.GetString("Siemens");
		}
		public static string SignalTypeCaption() {
			return StringResources.GetString("SignalTypeCaption");
		}
		public static string SinglePatternLocationDescription() {
			return StringResources.GetString("SinglePatternLocationDescription");
		}
		public static string SinglePatternLocationDescriptionPassFailOnly() {
			return StringResources.GetString("SinglePatternLocationDescriptionPassFailOnly");
		}
		public static string SizeBytesColumn() {
			return StringResources.GetString("SizeBytesColumn");
		}
		public static string SizeColumn() {
			return StringResources.GetString("SizeColumn");
		}
		public static string Spanish() {
			return StringResources.GetString("Spanish");
		}
		public static string StandardFTP() {
			return StringResources.GetString("StandardFTP");
		}
		public static string StandbySystemCpuModuleType() {
			return StringResources.GetString("StandbySystemCpuModuleType");
		}
		public static string StartingAddress() {
			return StringResources.GetString("StartingAddress");
		}
		public static string StartupJob() {
			return StringResources.GetString("StartupJob");
		}
		public static string StartupRemoteJob() {
			return StringResources.GetString("StartupRemoteJob");
		}
		public static string Statistics() {
			return StringResources.GetString("Statistics");
		}
		public static string Stats() {
			return StringResources.GetString("Stats");
		}
		public static string StatsToolDescription() {
			return StringResources.GetString("StatsToolDescription");
		}
		public static string StatsToolInstructions() {
			return StringResources.GetString("StatsToolInstructions");
		}
		public static string Staubli() {
			return StringResources.GetString("Staubli");
		}
		/// <summary>
		/// The stop bit keys mirror the data bit keys: one fixed label per option, with no numeric
		/// value passed or checked.
		/// </summary>
		public static string StopBits1() {
			return StringResources.GetString("StopBits1");
		}
		public static string StopBits2() {
			return StringResources.GetString("StopBits2");
		}
		public static string StopRecording() {
			return StringResources.GetString("StopRecording");
		}
		public static string String() {
			return StringResources.GetString("String");
		}
		/// <summary>
		/// The three line ending labels and the null character label are fixed keys; nothing here
		/// emits the characters themselves, only the text stored under each key.
		/// </summary>
		public static string StringCR13() {
			return StringResources.GetString("StringCR13");
		}
		public static string StringCRLF() {
			return StringResources.GetString("StringCRLF");
		}
		public static string StringLF10() {
			return StringResources.GetString("StringLF10");
		}
		public static string StringNullchar() {
			return StringResources.GetString("StringNullchar");
		}
		public static string Subtract() {
			return StringResources.GetString("Subtract");
		}
		public static string SurfaceFlaw() {
			return StringResources.GetString("SurfaceFlaw");
		}
		public static string SurfaceFlawDefaultName() {
			return StringResources.GetString("SurfaceFlawDefaultName");
		}
		public static string SurfaceFlawDescription() {
			return StringResources.GetString("SurfaceFlawDescription");
		}
		public static string SurfaceFlawInstructions() {
			return StringResources.GetString("SurfaceFlawInstructions");
		}
		public static string SystemACpuModuleType() {
			return StringResources.GetString("SystemACpuModuleType");
		}
		public static string SystemBCpuModuleType() {
			return StringResources.GetString("SystemBCpuModuleType");
		}
		public static string Table() {
			return StringResources.GetString("Table");
		}
		public static string TcpipSettings() {
			return StringResources.GetString("TcpipSettings");
		}
		public static string TestRun() {
			return StringResources.GetString("TestRun");
		}
		public static string TextScaleMode() {
			return StringResources.GetString("TextScaleMode");
		}
		public static string TextScaleModeDefault() {
			return StringResources.GetString("TextScaleModeDefault");
		}
		public static string TextScaleModeFixed() {
			return StringResources.GetString("TextScaleModeFixed");
		}
		public static string TextScaleModeScale() {
			return StringResources.GetString("TextScaleModeScale");
		}
		public static string TextScaleModeShrink() {
			return StringResources.GetString("TextScaleModeShrink");
		}
		public static string TheExpressionIsTooLong() {
			return StringResources.GetString("TheExpressionIsTooLong");
		}
		/// <summary>
		/// Two arguments go to the two-argument GetString overload in order; if one size is passed
		/// as an integer it is boxed to object on the way.
		/// </summary>
		public static string TheMessageIsTooLarge(object arg0, object arg1) {
			return StringResources.GetString("TheMessageIsTooLarge", arg0, arg1);
		}
		public static string TheRequestedHelpFileCantBeFound() {
			return StringResources.GetString("TheRequestedHelpFileCantBeFound");
		}
		public static string TheSensorsFirmwareVersionIsNotSupportedByEasybuilder() {
			return StringResources.GetString("TheSensorsFirmwareVersionIsNotSupportedByEasybuilder");
		}
		public static string TheSensorTypeIsNotSupportedByEasyBuilder() {
			return StringResources.GetString("TheSensorTypeIsNotSupportedByEasyBuilder");
		}
		public static string TheToolNameIsTooLong() {
			return StringResources.GetString("TheToolNameIsTooLong");
		}
		public static string ToolDeleteCaption() {
			return StringResources.GetString("ToolDeleteCaption");
		}
		public static string ToolExecutionExpression() {
			return StringResources.GetString("ToolExecutionExpression");
		}
		public static string ToolExecutionFalse() {
			return StringResources.GetString("ToolExecutionFalse");
		}
		/// <summary>
		/// Input0 through Input7 are eight separate keys with no indexed accessor; code that
		/// selects one from an input number has to map that number to the matching method itself.
		/// </summary>
		public static string ToolExecutionInput0() {
			return StringResources.GetString("ToolExecutionInput0");
		}
		public static string ToolExecutionInput1() {
			return StringResources.GetString("ToolExecutionInput1");
		}
		public static string ToolExecutionInput2() {
			return StringResources.GetString("ToolExecutionInput2");
		}
		public static string ToolExecutionInput3() {
			return StringResources.GetString("ToolExecutionInput3");
		}
		public static string ToolExecutionInput4() {
			return StringResources.GetString("ToolExecutionInput4");
		}
		public static string ToolExecutionInput5() {
			return StringResources.GetString("ToolExecutionInput5");
		}
		public static string ToolExecutionInput6() {
			return StringResources.GetString("ToolExecutionInput6");
		}
		public static string ToolExecutionInput7() {
			return StringResources.GetString("ToolExecutionInput7");
		}
		public static string ToolExecutionTrue() {
			return StringResources.GetString("ToolExecutionTrue");
		}
		public static string ToolGroup() {
			return StringResources.GetString("ToolGroup");
		}
		public static string ToolGroupDescription() {
			return StringResources.GetString("ToolGroupDescription");
		}
		public static string ToolGroupInstructions() {
			return StringResources.GetString("ToolGroupInstructions");
		}
		public static string ToolImage() {
			return StringResources.GetString("ToolImage");
		}
		public static string ToolMaskImage() {
			return StringResources.GetString("ToolMaskImage");
		}
		public static string ToolName() {
			return StringResources.GetString("ToolName");
		}
		public static string ToolPaletteHelpKeyword() {
			return StringResources.GetString("ToolPaletteHelpKeyword");
		}
		public static string ToolPaletteHelpTopic() {
			return StringResources.GetString("ToolPaletteHelpTopic");
		}
		public static string ToolPasteNotEnoughRowCaption() {
			return StringResources.GetString("ToolPasteNotEnoughRowCaption");
		}
		public static string ToolPasteNotEnoughRowsAvailable() {
			return StringResources.GetString("ToolPasteNotEnoughRowsAvailable");
		}
		/// <summary>
		/// Two pairs of sort order keys read as near duplicates; each accessor reads only its own
		/// literal, so changing one entry does not change its partner.
		/// </summary>
		public static string ToolsAreInTheOrderTheyWereAddedToTheJob() {
			return StringResources.GetString("ToolsAreInTheOrderTheyWereAddedToTheJob");
		}
		public static string ToolsAreSortedInAlphabeticalOrder() {
			return StringResources.GetString("ToolsAreSortedInAlphabeticalOrder");
		}
		public static string ToolsAreSortedInDependencyOrder() {
			return StringResources.GetString("ToolsAreSortedInDependencyOrder");
		}
		public static string ToolsAreSortedInTheOrderWhenTheyWereAdded() {
			return StringResources.GetString("ToolsAreSortedInTheOrderWhenTheyWereAdded");
		}
		public static string Train() {
			return StringResources.GetString("Train");
		}
		public static string TrainColorDirections() {
			return StringResources.GetString("TrainColorDirections");
		}
		public static string Training() {
			return StringResources.GetString("Training");
		}
		public static string Trend() {
			return StringResources.GetString("Trend");
		}
		public static string TrendToolDescription() {
			return StringResources.GetString("TrendToolDescription");
		}
		public static string TrendToolInstructions() {
			return StringResources.GetString("TrendToolInstructions");
		}
		public static string UdpSettings() {
			return StringResources.GetString("UdpSettings");
		}
		public static string UIDAlreadyExistsError() {
			return StringResources.GetString("UIDAlreadyExistsError");
		}
		public static string UIDCaption() {
			return StringResources.GetString("UIDCaption");
		}
		public static string UIDMustBeAlphanumeric() {
			return StringResources.GetString("UIDMustBeAlphanumeric");
		}
		public static string UnassignedPrivilegesCaption() {
			return StringResources.GetString("UnassignedPrivilegesCaption");
		}
		public static string UnassignedPrivilegesMessage() {
			return StringResources.GetString("UnassignedPrivilegesMessage");
		}
		public static string Uncalibrated() {
			return StringResources.GetString("Uncalibrated");
		}
		/// <summary>
		/// One argument is forwarded with the key; the other Undo accessors below take no
		/// arguments.
		/// </summary>
		public static string UndoEditTool(object arg0) {
			return StringResources.GetString("UndoEditTool", arg0);
		}
		public static string UndoLinkCreate() {
			return StringResources.GetString("UndoLinkCreate");
		}
		public static string UndoLinkDelete() {
			return StringResources.GetString("UndoLinkDelete");
		}
		public static string UndoToolPaste() {
			return StringResources.GetString("UndoToolPaste");
		}
		public static string UnknownDevice() {
			return StringResources.GetString("UnknownDevice");
		}
		public static string Unlink() {
			return StringResources.GetString("Unlink");
		}
		public static string UnSupportedSensorError() {
			return StringResources.GetString("UnSupportedSensorError");
		}
		public static string UserLine() {
			return StringResources.GetString("UserLine");
		}
		public static string UserLineDescription() {
			return StringResources.GetString("UserLineDescription");
		}
		public static string UserLineInstructions() {
			return StringResources.GetString("UserLineInstructions");
		}
		public static string UserPoint() {
			return StringResources.GetString("UserPoint");
		}
		public static string UserPointDescription() {
			return StringResources.GetString("UserPointDescription");
		}
		public static string UserPointInstructions() {
			return StringResources.GetString("UserPointInstructions");
		}
		public static string Validation() {
			return StringResources.GetString("Validation");
		}
		public static string ValidUIDRequiredError() {
			return StringResources.GetString("ValidUIDRequiredError");
		}
		public static string ValueColumn() {
			return StringResources.GetString("ValueColumn");
		}
		/// <summary>
		/// Each variable type has its own base name key; there is no accessor that takes a type and
		/// picks one, so that choice stays with the caller.
		/// </summary>
		public static string VariableBooleanBaseName() {
			return StringResources.GetString("VariableBooleanBaseName");
		}
		public static string VariableFloatBaseName() {
			return StringResources.GetString("VariableFloatBaseName");
		}
		public static string VariableIntegerBaseName() {
			return StringResources.GetString("VariableIntegerBaseName");
		}
		public static string Variables() {
			return StringResources.GetString("Variables");
		}
		public static string VariablesBaseName() {
			return StringResources.GetString("VariablesBaseName");
		}
		public static string VariablesToolDescription() {
			return StringResources.GetString("VariablesToolDescription");
		}
		public static string VariablesToolInstructions() {
			return StringResources.GetString("VariablesToolInstructions");
		}
		public static string VariablesToolName() {
			return StringResources.GetString("VariablesToolName");
		}
		public static string VariableStringBaseName() {
			return StringResources.GetString("VariableStringBaseName");
		}
		public static string VerticalDimension() {
			return StringResources.GetString("VerticalDimension");
		}
		public static string VisionTools() {
			return StringResources.GetString("VisionTools");
		}
		public static string Warning() {
			return StringResources.GetString("Warning");
		}
		public static string WhatsNew() {
			return StringResources.GetString("WhatsNew");
		}
		public static string WhiteBalance() {
			return StringResources.GetString("WhiteBalance");
		}
		public static string WhiteBalanceRegion() {
			return StringResources.GetString("WhiteBalanceRegion");
		}
		public static string WidthColumn() {
			return StringResources.GetString("WidthColumn");
		}
		/// <summary>
		/// The WriteImage keys are plain labels; WriteImageDateTimeFormat is returned with no
		/// values, so it is not applied to any time here.
		/// </summary>
		public static string WriteImageActualFileName() {
			return StringResources.GetString("WriteImageActualFileName");
		}
		public static string WriteImageAppendCounter() {
			return StringResources.GetString("WriteImageAppendCounter");
		}
		public static string WriteImageAppendedTag() {
			return StringResources.GetString("WriteImageAppendedTag");
		}
		public static string WriteImageAppendTag() {
			return StringResources.GetString("WriteImageAppendTag");
		}
		public static string WriteImageAppendTimestamp() {
			return StringResources.GetString("WriteImageAppendTimestamp");
		}
		public static string WriteImageCondition() {
			return StringResources.GetString("WriteImageCondition");
		}
		public static string WriteImageDateTimeFormat() {
			return StringResources.GetString("WriteImageDateTimeFormat");
		}
		public static string WriteImageDevice() {
			return StringResources.GetString("WriteImageDevice");
		}
		public static string WriteImageEnabled() {
			return StringResources.GetString("WriteImageEnabled");
		}
		public static string WriteImageFileFormat() {
			return StringResources.GetString("WriteImageFileFormat");
		}
		public static string WriteImageFileName() {
			return StringResources.GetString("WriteImageFileName");
		}
		public static string WriteImageFTP() {
			return StringResources.GetString("WriteImageFTP");
		}
		public static string WriteImageImageSize() {
			return StringResources.GetString("WriteImageImageSize");
		}
		public static string WriteImageMaxAppendValue() {
			return StringResources.GetString("WriteImageMaxAppendValue");
		}
		public static string WriteImageName() {
			return StringResources.GetString("WriteImageName");
		}
		public static string WriteImageSaveGraphics() {
			return StringResources.GetString("WriteImageSaveGraphics");
		}
		public static string WriteImageUndefined() {
			return StringResources.GetString("WriteImageUndefined");
		}
		public static string XonXoff() {
			return StringResources.GetString("XonXoff");
		}
		public static string XYScaleCalibration() {
			return StringResources.GetString("XYScaleCalibration");
		}
		/// <summary>
		/// The list runs in alphabetical order of method name up to this point; from here on
		/// entries are not sorted, so a key may be found in either part when searching.
		/// </summary>
		public static string WhiteBalancingRecommended() {
			return StringResources.GetString("WhiteBalancingRecommended");
		}
		public static string LightSettings() {
			return StringResources.GetString("LightSettings");
		}
		/// <summary>
		/// Forwards one argument with the key; this class does not check whether the protocol it
		/// describes is really unsupported.
		/// </summary>
		public static string UnsupportedProtocol(object arg0) {
			return StringResources.GetString("UnsupportedProtocol", arg0);
		}
		public static string AutoFocusRegionText() {
			return StringResources.GetString("AutoFocusRegionText");
		}
		public static string AutoFocusText() {
			return StringResources.GetString("AutoFocusText");
		}
		public static string AutoFocusOnJobLoadText() {
			return StringResources.GetString("AutoFocusOnJobLoadText");
		}
		public static string SetUpWriteLocal() {
			return StringResources.GetString("SetUpWriteLocal");
		}
		public static string ConnectFailed() {
			return StringResources.GetString("ConnectFailed");
		}
		public static string Error() {
			return StringResources.GetString("Error");
		}
		/// <summary>
		/// Forwards one argument with the key; the rule named in the key is not enforced here, only
		/// the text is fetched.
		/// </summary>
		public static string EventInputMustBeEventTrigger(object arg0) {
			return StringResources.GetString("EventInputMustBeEventTrigger", arg0);
		}
		public static string FOVWDisplayName() {
			return StringResources.GetString("FOVWDisplayName");
		}
		/// <summary>
		/// Overwrite and Append are two keys with no parameter; mapping a chosen write mode to one
		/// of them is done by the caller.
		/// </summary>
		public static string WriteTypeOverwrite() {
			return StringResources.GetString("WriteTypeOverwrite");
		}
		public static string WriteTypeAppend() {
			return StringResources.GetString("WriteTypeAppend");
		}
		public static string WriteImageFileType() {
			return StringResources.GetString("WriteImageFileType");
		}
		public static string WriteImageWriteType() {
			return StringResources.GetString("WriteImageWriteType");
		}
		/// <summary>
		/// One argument is forwarded to the one-argument overload; SDCardNotFound below takes none.
		/// </summary>
		public static string WriteFunctionIsNotSupportedMessage(object arg0) {
			return StringResources.GetString("WriteFunctionIsNotSupportedMessage", arg0);
		}
		public static string SDCardNotFound() {
			return StringResources.GetString("SDCardNotFound");
		}


		/// <summary>
		/// Every key in this class carries the MCProtocolScanner. prefix, so for example Timeout()
		/// reads MCProtocolScanner.Timeout, a separate entry from the flat MCTimeout key read by
		/// Strings.MCTimeout(). This class is also separate from the
		/// SetupComm.Protocol.MCProtocolScanner() accessor, which reads
		/// SetupComm.Protocol.MCProtocolScanner.
		/// </summary>
		internal sealed class MCProtocolScanner {
			MCProtocolScanner() {}  // Uninstantiable class

			/// <summary>
			/// Behaves exactly like the outer NL: the argument comes back as the same reference and
			/// no resource is read.
			/// </summary>
			public static string NL(string s) {
				return s; // used to flag string to be moved to resource table
			}

			/// <summary>
			/// The Command, CommandResult, Control and Status groups each have base, Address and
			/// Description keys, and the Command groups also have Length keys; each key is read on
			/// its own.
			/// </summary>
			public static string Command() {
				return StringResources.GetString("MCProtocolScanner.Command");
			}
			public static string CommandAddress() {
				return StringResources.GetString("MCProtocolScanner.CommandAddress");
			}
			public static string CommandDescription() {
				return StringResources.GetString("MCProtocolScanner.CommandDescription");
			}
			public static string CommandLength() {
				return StringResources.GetString("MCProtocolScanner.CommandLength");
			}
			public static string CommandResult() {
				return StringResources.GetString("MCProtocolScanner.CommandResult");
			}
			public static string CommandResultAddress() {
				return StringResources.GetString("MCProtocolScanner.CommandResultAddress");
			}
			public static string CommandResultDescription() {
				return StringResources.GetString("MCProtocolScanner.CommandResultDescription");
			}
			public static string CommandResultLength() {
				return StringResources.GetString("MCProtocolScanner.CommandResultLength");
			}
			public static string Control() {
				return StringResources.GetString("MCProtocolScanner.Control");
			}
			public static string ControlAddress() {
				return StringResources.GetString("MCProtocolScanner.ControlAddress");
			}
			public static string ControlDescription() {
				return StringResources.GetString("MCProtocolScanner.ControlDescription");
			}
			public static string DestinationModule() {
				return StringResources.GetString("MCProtocolScanner.DestinationModule");
			}
			public static string HostPort() {
				return StringResources.GetString("MCProtocolScanner.HostPort");
			}
			public static string InputAddress() {
				return StringResources.GetString("MCProtocolScanner.InputAddress");
			}
			public static string InputLength() {
				return StringResources.GetString("MCProtocolScanner.InputLength");
			}
			/// <summary>
			/// No size or limit is passed, so the text cannot include the value that was too large;
			/// OutputSizeTooLarge below has the same shape.
			/// </summary>
			public static string InputSizeTooLarge() {
				return StringResources.GetString("MCProtocolScanner.InputSizeTooLarge");
			}
			public static string IPAddress() {
				return StringResources.GetString("MCProtocolScanner.IPAddress");
			}
			public static string NetworkNumber() {
				return StringResources.GetString("MCProtocolScanner.NetworkNumber");
			}
			public static string OutputAddress() {
				return StringResources.GetString("MCProtocolScanner.OutputAddress");
			}
			public static string OutputLength() {
				return StringResources.GetString("MCProtocolScanner.OutputLength");
			}
			public static string OutputSizeTooLarge() {
				return StringResources.GetString("MCProtocolScanner.OutputSizeTooLarge");
			}
			public static string PCNumber() {
				return StringResources.GetString("MCProtocolScanner.PCNumber");
			}
			public static string PLCInput() {
				return StringResources.GetString("MCProtocolScanner.PLCInput");
			}
			public static string PLCInputDescription() {
				return StringResources.GetString("MCProtocolScanner.PLCInputDescription");
			}
			public static string PLCOutput() {
				return StringResources.GetString("MCProtocolScanner.PLCOutput");
			}
			public static string PLCOutputDescription() {
				return StringResources.GetString("MCProtocolScanner.PLCOutputDescription");
			}
			public static string PollInterval() {
				return StringResources.GetString("MCProtocolScanner.PollInterval");
			}
			public static string Status() {
				return StringResources.GetString("MCProtocolScanner.Status");
			}
			public static string StatusAddress() {
				return StringResources.GetString("MCProtocolScanner.StatusAddress");
			}
			public static string StatusDescription() {
				return StringResources.GetString("MCProtocolScanner.StatusDescription");
			}
			public static string Timeout() {
				return StringResources.GetString("MCProtocolScanner.Timeout");
			}
			public static string WriteResults() {
				return StringResources.GetString("MCProtocolScanner.WriteResults");
			}
		}

		/// <summary>
		/// Serves only as a grouping level: apart from NL it has no accessors of its own, and its
		/// Force class reads keys built from the full path, so Strings.SetupInputs.Force.On() reads
		/// SetupInputs.Force.On.
		/// </summary>
		internal sealed class SetupInputs {
			SetupInputs() {}  // Uninstantiable class

			/// <summary>
			/// Same identity pass-through as the outer NL.
			/// </summary>
			public static string NL(string s) {
				return s; // used to flag string to be moved to resource table
			}

			/// <summary>
			/// The three force states None, Off and On are fixed keys; the class does not map a
			/// state value to a method, so the caller picks the accessor.
			/// </summary>
			internal sealed class Force {
				Force() {}  // Uninstantiable class

				public static string NL(string s) {
					return s; // used to flag string to be moved to resource table
				}

				/// <summary>
				/// Reads SetupInputs.Force.None, which is separate from the outer None key and from
				/// SetupOutputs.Force.None.
				/// </summary>
				public static string None() {
					return StringResources.GetString("SetupInputs.Force.None");
				}
				public static string Off() {
					return StringResources.GetString("SetupInputs.Force.Off");
				}
				public static string On() {
					return StringResources.GetString("SetupInputs.Force.On");
				}
			}
		}

		/// <summary>
		/// Matches SetupInputs member for member; only the key prefix differs, so
		/// SetupOutputs.Force.Off() reads SetupOutputs.Force.Off, a separate entry from
		/// SetupInputs.Force.Off even though the method names match.
		/// </summary>
		internal sealed class SetupOutputs {
			SetupOutputs() {}  // Uninstantiable class

			public static string NL(string s) {
				return s; // used to flag string to be moved to resource table
			}

			internal sealed class Force {
				Force() {}  // Uninstantiable class

				public static string NL(string s) {
					return s; // used to flag string to be moved to resource table
				}

				/// <summary>
				/// Reads SetupOutputs.Force.None; calling the SetupInputs version by mistake still
				/// compiles and returns the input entry, because the two have the same signature.
				/// </summary>
				public static string None() {
					return StringResources.GetString("SetupOutputs.Force.None");
				}
				public static string Off() {
					return StringResources.GetString("SetupOutputs.Force.Off");
				}
				public static string On() {
					return StringResources.GetString("SetupOutputs.Force.On");
				}
			}
		}

		/// <summary>
		/// Groups keys under the SetupComm. prefix, and each nested class adds its own segment, so
		/// Protocol.TcpIp() reads SetupComm.Protocol.TcpIp. Only Instructions sits directly at this
		/// level.
		/// </summary>
		internal sealed class SetupComm {
			SetupComm() {}  // Uninstantiable class

			public static string NL(string s) {
				return s; // used to flag string to be moved to resource table
			}

			/// <summary>
			/// Reads SetupComm.Instructions, which is separate from the flat
			/// CommunicationSetupInstructions key in the outer class.
			/// </summary>
			public static string Instructions() {
				return StringResources.GetString("SetupComm.Instructions");
			}

			/// <summary>
			/// Holds one accessor, Custom, keyed SetupComm.RobotPosition.Custom.
			/// </summary>
			internal sealed class RobotPosition {
				RobotPosition() {}  // Uninstantiable class

				public static string NL(string s) {
					return s; // used to flag string to be moved to resource table
				}

				public static string Custom() {
					return StringResources.GetString("SetupComm.RobotPosition.Custom");
				}
			}

			/// <summary>
			/// Most protocols have a pair of keys, a name and a matching Instructions entry.
			/// EthernetNativeString and SerialNativeString have no Instructions partner, and
			/// SerialMelvirixRobotInstructions has no plain name partner, so code that builds one
			/// key from the other cannot rely on a partner being present.
			/// </summary>
			internal sealed class Protocol {
				Protocol() {}  // Uninstantiable class

				public static string NL(string s) {
					return s; // used to flag string to be moved to resource table
				}

				public static string CcLink() {
					return StringResources.GetString("SetupComm.Protocol.CcLink");
				}
				public static string CcLinkInstructions() {
					return StringResources.GetString("SetupComm.Protocol.CcLinkInstructions");
				}
				public static string Devicenet() {
					return StringResources.GetString("SetupComm.Protocol.Devicenet");
				}
				public static string DevicenetInstructions() {
					return StringResources.GetString("SetupComm.Protocol.DevicenetInstructions");
				}
				public static string EthernetIp() {
					return StringResources.GetString("SetupComm.Protocol.EthernetIp");
				}
				public static string EthernetIpInstructions() {
					return StringResources.GetString("SetupComm.Protocol.EthernetIpInstructions");
				}
				public static string EthernetIPRobot() {
					return StringResources.GetString("SetupComm.Protocol.EthernetIPRobot");
				}
				public static string EthernetIPRobotInstructions() {
					return StringResources.GetString("SetupComm.Protocol.EthernetIPRobotInstructions");
				}
				public static string EthernetNative() {
					return StringResources.GetString("SetupComm.Protocol.EthernetNative");
				}
				public static string EthernetNativeInstructions() {
					return StringResources.GetString("SetupComm.Protocol.EthernetNativeInstructions");
				}
				public static string EthernetNativeRobot() {
					return StringResources.GetString("SetupComm.Protocol.EthernetNativeRobot");
				}
				public static string EthernetNativeRobotInstructions() {
					return StringResources.GetString("SetupComm.Protocol.EthernetNativeRobotInstructions");
				}
				public static string EthernetNativeString() {
					return StringResources.GetString("SetupComm.Protocol.EthernetNativeString");
				}
				/// <summary>
				/// This method shares its name with the Strings.MCProtocolScanner class but reads a
				/// single key, SetupComm.Protocol.MCProtocolScanner; the class's accessors read
				/// MCProtocolScanner.-prefixed keys instead.
				/// </summary>
				public static string MCProtocolScanner() {
					return StringResources.GetString("SetupComm.Protocol.MCProtocolScanner");
				}
				public static string MCProtocolScannerInstructions() {
					return StringResources.GetString("SetupComm.Protocol.MCProtocolScannerInstructions");
				}
				public static string Melsec() {
					return StringResources.GetString("SetupComm.Protocol.Melsec");
				}
				public static string MelsecInstructions() {
					return StringResources.GetString("SetupComm.Protocol.MelsecInstructions");
				}
				public static string ModbusTcp() {
					return StringResources.GetString("SetupComm.Protocol.ModbusTcp");
				}
				public static string ModbusTcpInstructions() {
					return StringResources.GetString("SetupComm.Protocol.ModbusTcpInstructions");
				}
				public static string Profibus() {
					return StringResources.GetString("SetupComm.Protocol.Profibus");
				}
				public static string ProfibusInstructions() {
					return StringResources.GetString("SetupComm.Protocol.ProfibusInstructions");
				}
				public static string Profinet() {
					return StringResources.GetString("SetupComm.Protocol.Profinet");
				}
				public static string ProfinetInstructions() {
					return StringResources.GetString("SetupComm.Protocol.ProfinetInstructions");
				}
				public static string SerialKuka() {
					return StringResources.GetString("SetupComm.Protocol.SerialKuka");
				}
				public static string SerialKukaInstructions() {
					return StringResources.GetString("SetupComm.Protocol.SerialKukaInstructions");
				}
				public static string SerialMelvirixRobotInstructions() {
					return StringResources.GetString("SetupComm.Protocol.SerialMelvirixRobotInstructions");
				}
				public static string SerialMotoman() {
					return StringResources.GetString("SetupComm.Protocol.SerialMotoman");
				}
				public static string SerialMotomanInstructions() {
					return StringResources.GetString("SetupComm.Protocol.SerialMotomanInstructions");
				}
				public static string SerialNative() {
					return StringResources.GetString("SetupComm.Protocol.SerialNative");
				}
				public static string SerialNativeInstructions() {
					return StringResources.GetString("SetupComm.Protocol.SerialNativeInstructions");
				}
				public static string SerialNativeRobot() {
					return StringResources.GetString("SetupComm.Protocol.SerialNativeRobot");
				}
				public static string SerialNativeRobotInstructions() {
					return StringResources.GetString("SetupComm.Protocol.SerialNativeRobotInstructions");
				}
				public static string SerialNativeString() {
					return StringResources.GetString("SetupComm.Protocol.SerialNativeString");
				}
				public static string SerialText() {
					return StringResources.GetString("SetupComm.Protocol.SerialText");
				}
				public static string SerialTextInstructions() {
					return StringResources.GetString("SetupComm.Protocol.SerialTextInstructions");
				}
				public static string TcpIp() {
					return StringResources.GetString("SetupComm.Protocol.TcpIp");
				}
				public static string TcpIpInstructions() {
					return StringResources.GetString("SetupComm.Protocol.TcpIpInstructions");
				}
				public static string UDP() {
					return StringResources.GetString("SetupComm.Protocol.UDP");
				}
				public static string UDPInstructions() {
					return StringResources.GetString("SetupComm.Protocol.UDPInstructions");
				}
			}

			/// <summary>
			/// Holds one accessor, keyed SetupComm.ReadSerialInputName.Undefined, which is separate
			/// from the flat SetupCommSerialInputNameUndefinedGroup key in the outer class.
			/// </summary>
			internal sealed class ReadSerialInputName {
				ReadSerialInputName() {}  // Uninstantiable class

				public static string NL(string s) {
					return s; // used to flag string to be moved to resource table
				}

				public static string Undefined() {
					return StringResources.GetString("SetupComm.ReadSerialInputName.Undefined");
				}
			}

			/// <summary>
			/// Caption takes no arguments and Message takes two, so showing both means one key-only
			/// lookup and one two-argument lookup.
			/// </summary>
			internal sealed class SerialModeConflict {
				SerialModeConflict() {}  // Uninstantiable class

				public static string NL(string s) {
					return s; // used to flag string to be moved to resource table
				}

				public static string Caption() {
					return StringResources.GetString("SetupComm.SerialModeConflict.Caption");
				}
				/// <summary>
				/// arg0 and arg1 are passed in that order to the two-argument GetString overload
				/// together with the dotted key.
				/// </summary>
				public static string Message(object arg0, object arg1) {
					return StringResources.GetString("SetupComm.SerialModeConflict.Message", arg0, arg1);
				}
			}

			/// <summary>
			/// Holds sixteen accessors: Default, seven with a Plc_ prefix and eight with a Robot_
			/// prefix. Each key is the class path plus the method name, for example Plc_Default()
			/// reads SetupComm.AllInstructions.Plc_Default. There is no lookup by category and
			/// name, so the caller calls the matching method.
			/// </summary>
			internal sealed class AllInstructions {
				AllInstructions() {}  // Uninstantiable class

				public static string NL(string s) {
					return s; // used to flag string to be moved to resource table
				}

				/// <summary>
				/// The plain Default key is separate from Plc_Default and Robot_Default; none of
				/// the three falls back to another.
				/// </summary>
				public static string Default() {
					return StringResources.GetString("SetupComm.AllInstructions.Default");
				}
				public static string Plc_Default() {
					return StringResources.GetString("SetupComm.AllInstructions.Plc_Default");
				}
				public static string Plc_GeFanuc() {
					return StringResources.GetString("SetupComm.AllInstructions.Plc_GeFanuc");
				}
				public static string Plc_Melvirix() {
					return StringResources.GetString("SetupComm.AllInstructions.Plc_Melvirix");
				}
				public static string Plc_Omron() {
					return StringResources.GetString("SetupComm.AllInstructions.Plc_Omron");
				}
				public static string Plc_FenlevioAutomation() {
					return StringResources.GetString("SetupComm.AllInstructions.Plc_FenlevioAutomation");
				}
				public static string Plc_SchneiderElectric() {
					return StringResources.GetString("SetupComm.AllInstructions.Plc_SchneiderElectric");
				}
				public static string Plc_Siemens() {
					return StringResources.GetString("SetupComm.AllInstructions.Plc_Siemens");
				}
				public static string Robot_Dravevio() {
					return StringResources.GetString("SetupComm.AllInstructions.Robot_Dravevio");
				}
				public static string Robot_Default() {
					return StringResources.GetString("SetupComm.AllInstructions.Robot_Default");
				}
				public static string Robot_Denso() {
					return StringResources.GetString("SetupComm.AllInstructions.Robot_Denso");
				}
				public static string Robot_Fanuc() {
					return StringResources.GetString("SetupComm.AllInstructions.Robot_Fanuc");
				}
				public static string Robot_Kuka() {
					return StringResources.GetString("SetupComm.AllInstructions.Robot_Kuka");
				}
				public static string Robot_Melvirix() {
					return StringResources.GetString("SetupComm.AllInstructions.Robot_Melvirix");
				}
				public static string Robot_Motoman() {
					return StringResources.GetString("SetupComm.AllInstructions.Robot_Motoman");
				}
				public static string Robot_Staubli() {
					return StringResources.GetString("SetupComm.AllInstructions.Robot_Staubli");
				}
			}
		}

		/// <summary>
		/// Holds one accessor, keyed Options.RecordDefaultsCategory.
		/// </summary>
		internal sealed class Options {
			Options() {}  // Uninstantiable class

			public static string NL(string s) {
				return s; // used to flag string to be moved to resource table
			}

			public static string RecordDefaultsCategory() {
				return StringResources.GetString("Options.RecordDefaultsCategory");
			}
		}

		/// <summary>
		/// Six accessors with keys prefixed SerialSettings., for example Native() reads
		/// SerialSettings.Native. These are separate from the flat outer keys with similar words
		/// and from the SetupComm.Protocol serial keys.
		/// </summary>
		internal sealed class SerialSettings {
			SerialSettings() {}  // Uninstantiable class

			public static string NL(string s) {
				return s; // used to flag string to be moved to resource table
			}

			public static string DeviceNET() {
				return StringResources.GetString("SerialSettings.DeviceNET");
			}
			public static string Kuka() {
				return StringResources.GetString("SerialSettings.Kuka");
			}
			public static string Motoman() {
				return StringResources.GetString("SerialSettings.Motoman");
			}
			public static string Native() {
				return StringResources.GetString("SerialSettings.Native");
			}
			public static string Text() {
				return StringResources.GetString("SerialSettings.Text");
			}
			/// <summary>
			/// Reads SerialSettings.Unused; like every accessor here, it only fetches the text and
			/// checks no port or setting.
			/// </summary>
			public static string Unused() {
				return StringResources.GetString("SerialSettings.Unused");
			}
		}
	}
}
