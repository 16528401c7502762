/*
 * Declares the string constants that the OCRMax controls use as keys, and each constant's value
 * spells its own field name. The class holds no methods and no instance state, so callers read the
 * keys directly as CogResourceKeys members. Because C# compiles const values into every assembly
 * that references them, changing a value only reaches a caller once that caller is rebuilt.
 */
using System.Windows.Forms;

using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro.Display;
using Cognex.VisionPro.OCRMax;
using Cognex.VisionPro.Exceptions;
using Cognex.VisionPro.Controls;

namespace Cognex.VisionPro.OCRMax.Controls.Resources
{
	/// <summary>
	/// Summary description for CogResourceKeys.
	/// </summary>
	public class CogResourceKeys
		{
			/// <summary>
			/// All keys belong to one comma-separated const declaration that closes with the
			/// semicolon after RkTrainedText. A new key must go inside that list, followed by a
			/// comma, or be added as the new last entry before the semicolon. Many controls have a
			/// key with a Text suffix and a matching key with a Tip suffix, so adding a control
			/// usually means adding both.
			/// </summary>
			public const string
				RkHelpFile="RkHelpFile",



				RkBrowsigatorOCRMax = "RkBrowsigatorOCRMax",
				RkPixelAlignedBoundingBox = "RkPixelAlignedBoundingBox",
				RkAffineTransform = "RkAffineTransform",
				RkSettings = "RkSettings",
				RkRegion = "RkRegion",
				RkGraphics = "RkGraphics",
				RkResults = "RkResults",
				RkNumToFind = "RkNumToFind",
				RkDiagnostics = "RkDiagnostics",
				RkShowRegion = "RkShowRegion",
				RkWithCopy = "RkWithCopy",
				RkWithoutCopy = "RkWithoutCopy",
				RkNone = "RkNone",
				RkShowInputImage = "RkShowInputImage",
				RkRegionMode = "RkRegionMode",

				RkTipResults = "RkTipResults",
				RkTipDiagnostics = "RkTipDiagnostics",
				RkTipNumToFind = "RkTipNumToFind",
				RkTipShowRegion = "RkTipShowRegion",
				RkTipShowInputImage = "RkTipShowInputImage",
				RkTipWithCopy = "RkTipWithCopy",
				RkTipWithoutCopy = "RkTipWithoutCopy",
				RkTipNone = "RkTipNone",
				RkTipRegionMode = "RkTipRegionMode",

				RkResultsCount = "RkResultsCount",
				RkResultCount = "RkResultCount",
				RkFieldString = "RkFieldString",
				RkEnabled = "RkEnabled",
				RkAlias = "RkAlias",
				RkAnyCharacter = "RkAnyCharacter",
				RkCharacterSet = "RkCharacterSet",
				RkFieldDefinitions = "RkFieldDefinitions",
				RkVariableLength = "RkVariableLength",
				RkMinLength = "RkMinLength",
				RkMaxLength = "RkMaxLength",
				RkFirstMax = "RkFirstMax",
				RkLastMin = "RkLastMin",
				RkIgnorePrefixSuffix = "RkIgnorePrefixSuffix",
				RkIgnoreSpaces = "RkIgnoreSpaces",
				RkProcessedImage = "RkProcessedImage",
				RkInputString = "RkInputString",
				RkAccepted = "RkAccepted",
				RkResultString = "RkResultString",
				RkCharacters = "RkCharacters",
				RkID = "RkID",
				RkChar = "RkChar",
				RkStatus = "RkStatus",
				RkVerifyStatus = "RkVerifyStatus",
				RkScore = "RkScore",
				RkConfidence = "RkConfidence",
				RkConfusionChar = "RkConfusionChar",
				RkConfusionExplanation = "RkConfusionExplanation",
				
                RkExpectedStringTip = "RkExpectedStringTip",
				RkFieldDefinitionsTip = "RkFieldDefinitionsTip",
				RkIgnoreUnfieldedSpacesTip = "RkIgnoreUnfieldedSpacesTip",
				RkVariableLengthTip = "RkVariableLengthTip",
				RkMinimumLengthTip = "RkMinimumLengthTip",
				RkMaximumLengthTip = "RkMaximumLengthTip",
				RkFirstIndexTip = "RkFirstIndexTip",
				RkLastIndexTip = "RkLastIndexTip",
				RkIgnoreFailingPrefixSuffixTip = "RkIgnoreFailingPrefixSuffixTip",
				RkbtnFieldDefinitionsResetTip = "RkbtnFieldDefinitionsResetTip",
				RktxtFieldStringTip = "RktxtFieldStringTip",
				RkchkFieldString = "RkchkFieldString",
				RklblConfusionMetricTip = "RklblConfusionMetricTip",
				RkDiagTip = "RkDiagTip",
				RkProcessedImageTip = "RkProcessedImageTip",
				RkInputStringTip = "RkInputStringTip",
				RkResultStringTip = "RkResultStringTip",
				RkAcceptedTip = "RkAcceptedTip",

                RklblMinIntercharacterGapText = "RklblMinIntercharacterGapText",
		    	RklblMaxIntracharacterGapText = "RklblMaxIntracharacterGapText",
		    	RklblCharacterMinAspectText = "RklblCharacterMinAspectText",

            	RklblMinPitchText = "RklblMinPitchText",
			    RklblPitchTypeText = "RklblPitchTypeText",
			    RklblPitchMetricText = "RklblPitchMetricText",
			    RklblLineRefinementModeText = "RklblLineRefinementModeText",

                RklblSpaceMaxWidthText = "RklblSpaceMaxWidthText",
			    RklblSpaceMinWidthText = "RklblSpaceMinWidthText",

                RklblSpaceScoreModeText = "RklblSpaceScoreModeText",

                RklblCharacterMaxHeightText = "RklblCharacterMaxHeightText",    
			    RklblCharacterMinHeightText = "RklblCharacterMinHeightText",

                RklblCharacterMaxWidthText = "RklblCharacterMaxWidthText",
                RklblCharacterMinWidthText = "RklblCharacterMinWidthText",

		        RklblCharacterMinNumPelsText = "RklblCharacterMinNumPelsText",

			    RklblCharacterFragmentMinXOverlapText = "RklblCharacterFragmentMinXOverlapText",
                RklblCharacterFragmentContrastThresholdText = "RklblCharacterFragmentContrastThresholdText",
                RklblCharacterFragmentMinNumPelsText = "RklblCharacterFragmentMinNumPelsText",
			    RkchkIgnoreBorderFragmentsText = "RkchkIgnoreBorderFragmentsText",
                RklblForegroundThresholdFracText = "RklblForegroundThresholdFracText",

                RklblNormalizationModeText = "RklblNormalizationModeText",
                RklblSkewHalfRangeText = "RklblSkewHalfRangeText",
                RklblPolarityText = "RklblPolarityText",

                RklblAngleHalfRangeText = "RklblAngleHalfRangeText",
                RkchkUseStrokeWidthFilterText = "RkchkUseStrokeWidthFilterText",
                RklblSpaceInsertModeText = "RklblSpaceInsertModeText",
				RklblWidthTypeText = "RklblWidthTypeText",
                RklblAnalysisModeText = "RklblAnalysisModeText",
                 RklblCharacterFragmentMergeModeText="RklblCharacterFragmentMergeModeText",
                RklblCellRectangleWidthTypeText = "RklblCellRectangleWidthTypeText",


                RkchkImagePreprocessingSubtractMedian = "RkchkImagePreprocessingSubtractMedian",
                RkchkImagePreprocessingNormalizeHistogram = "RkchkImagePreprocessingNormalizeHistogram",






                RklblMinIntercharacterGapTip = "RklblMinIntercharacterGapTip",
                RknudMinIntercharacterGapTip = "RknudMinIntercharacterGapTip",
                RkchkUseMaxIntracharacterGapTip = "RkchkUseMaxIntracharacterGapTip",
                RklblMaxIntracharacterGapTip = "RklblMaxIntracharacterGapTip",
                RknudMaxIntracharacterGapTip = "RknudMaxIntracharacterGapTip",
                RkchkUseCharacterMinAspectTip = "RkchkUseCharacterMinAspectTip",
                RklblCharacterMinAspectTip = "RklblCharacterMinAspectTip",
                RknudCharacterMinAspectTip = "RknudCharacterMinAspectTip",

                RklblMinPitchTip = "RklblMinPitchTip",
                RknudMinPitchTip = "RknudMinPitchTip",
                RkcboPitchTypeTip = "RkcboPitchTypeTip",
                RklblPitchTypeTip = "RklblPitchTypeTip",
                RkcboPitchMetricTip = "RkcboPitchMetricTip",
                RklblPitchMetricTip = "RklblPitchMetricTip",
                RklblLineRefinementModeTip = "RklblLineRefinementModeTip",
                RkcboLineRefinementModeTip = "RkcboLineRefinementModeTip",

                RkcboWidthTypeTip = "RkcboWidthTypeTip",

                RkcboSpaceScoreModeTip = "RkcboSpaceScoreModeTip",
                RklblSpaceMaxWidthTip = "RklblSpaceMaxWidthTip",
                RknudSpaceMaxWidthTip = "RknudSpaceMaxWidthTip",

                RklblSpaceMinWidthTip = "RklblSpaceMinWidthTip",
                RknudSpaceMinWidthTip = "RknudSpaceMinWidthTip",
                RklblSpaceScoreModeTip = "RklblSpaceScoreModeTip",
                RkcboSpaceInsertModeTip = "RkcboSpaceInsertModeTip",

                RkchkUseCharacterMaxHeightTip = "RkchkUseCharacterMaxHeightTip",
                RklblCharacterMaxHeightTip = "RklblCharacterMaxHeightTip",
                RknudCharacterMaxHeightTip = "RknudCharacterMaxHeightTip",
                RklblCharacterMinHeightTip = "RklblCharacterMinHeightTip",
                RknudCharacterMinHeightTip = "RknudCharacterMinHeightTip",

                RkchkUseCharacterMaxWidthTip = "RkchkUseCharacterMaxWidthTip",
                RklblCharacterMaxWidthTip = "RklblCharacterMaxWidthTip",
                RknudCharacterMaxWidthTip = "RknudCharacterMaxWidthTip",
                RklblCharacterMinWidthTip = "RklblCharacterMinWidthTip",
                RknudCharacterMinWidthTip = "RknudCharacterMinWidthTip",

                RklblCharacterMinNumPelsTip = "RklblCharacterMinNumPelsTip",
                RknudCharacterMinNumPelsTip = "RknudCharacterMinNumPelsTip",

                RklblCharacterFragmentMinXOverlapTip = "RklblCharacterFragmentMinXOverlapTip",
                RknudCharacterFragmentMinXOverlapTip = "RknudCharacterFragmentMinXOverlapTip",
                RklblCharacterFragmentContrastThresholdTip = "RklblCharacterFragmentContrastThresholdTip",
                RknudCharacterFragmentContrastThresholdTip = "RknudCharacterFragmentContrastThresholdTip",
                RklblCharacterFragmentMinNumPelsTip = "RklblCharacterFragmentMinNumPelsTip",
                RknudCharacterFragmentMinNumPelsTip = "RknudCharacterFragmentMinNumPelsTip",
                RkchkIgnoreBorderFragmentsTip = "RkchkIgnoreBorderFragmentsTip",


                RklblForegroundThresholdFracTip = "RklblForegroundThresholdFracTip",
                RknudForegroundThresholdFracTip = "RknudForegroundThresholdFracTip",

                RklblNormalizationModeTip = "RklblNormalizationModeTip",
                RkcboNormalizationModeTip = "RkcboNormalizationModeTip",
                RkbtnSkewHalfRangeTip = "RkbtnSkewHalfRangeTip",
                RklblSkewHalfRangeTip = "RklblSkewHalfRangeTip",
                RknudSkewHalfRangeTip = "RknudSkewHalfRangeTip",

                RklblPolarityTip = "RklblPolarityTip",
                RkcboPolarityTip = "RkcboPolarityTip",
                RkbtnAngleHalfRangeTip = "RkbtnAngleHalfRangeTip",
                RklblAngleHalfRangeTip = "RklblAngleHalfRangeTip",
                RknudAngleHalfRangeTip = "RknudAngleHalfRangeTip",

                RkchkUseStrokeWidthFilterTip = "RkchkUseStrokeWidthFilterTip",
                RklblSpaceInsertModeTip = "RklblSpaceInsertModeTip",
                 RklblWidthTypeTip = "RklblWidthTypeTip",
                 RkcboAnalysisModeTip = "RkcboAnalysisModeTip",

                RklblAnalysisModeTip = "RklblAnalysisModeTip",
                RklblCharacterFragmentMergeModeTip = "RklblCharacterFragmentMergeModeTip",
                RkcboCharacterFragmentMergeModeTip = "RkcboCharacterFragmentMergeModeTip",
                RklblCellRectangleWidthTypeTip = "RklblCellRectangleWidthTypeTip",
                RkcboCellRectangleWidthTypeTip = "RkcboCellRectangleWidthTypeTip",

                RklblCharacterFragmentMaxDistanceToMainLineText = "RklblCharacterFragmentMaxDistanceToMainLineText",
                RklblCharacterFragmentMaxDistanceToMainLineTip = "RklblCharacterFragmentMaxDistanceToMainLineTip",
                RknudCharacterFragmentMaxDistanceToMainLineTip = "RknudCharacterFragmentMaxDistanceToMainLineTip",
                RklblCharacterFragmentMainLineMinYOverlapFracText = "RklblCharacterFragmentMainLineMinYOverlapFracText",
                RklblCharacterFragmentMainLineMinYOverlapFracTip = "RklblCharacterFragmentMainLineMinYOverlapFracTip",
                RknudCharacterFragmentMainLineMinYOverlapFracTip = "RknudCharacterFragmentMainLineMinYOverlapFracTip",



                RklblImagePreprocessingText = "RklblImagePreprocessingText",
                RklblAspectModeText = "RklblAspectModeText",
                RklblTemplateHeightText = "RklblTemplateHeightText",
                RklblTemplateWidthText = "RklblTemplateWidthText",
                RkbtnExtractFontCharactersText = "RkbtnExtractFontCharactersText",
                RkgroupBox1Text = "RkgroupBox1Text",
                RklblNumChars = "RklblNumChars",


                RklblImagePreprocessingTip = "RklblImagePreprocessingTip",
                RknudTemplateHeightTip = "RknudTemplateHeightTip",

                RkcboImagePreprocessingTip = "RkcboImagePreprocessingTip",
                RklblAspectModeTip = "RklblAspectModeTip",
                RknudTemplateWidthTip = "RknudTemplateWidthTip",
                RklblTemplateHeightTip = "RklblTemplateHeightTip",
                RklblTemplateWidthTip = "RklblTemplateWidthTip",



				RklblYScaleFilterText = "RklblYScaleFilterText",
			    RklblXScaleFilterText = "RklblXScaleFilterText",
                RklblmsText = "RklblmsText",

                RkchkTimeoutEnabledText = "RkchkTimeoutEnabledText",
                RkchkKeepProcessedImageText="RkchkKeepProcessedImageText",
                RkchkReportSkippedTrainCharacterIndicesText = "RkchkReportSkippedTrainCharacterIndicesText",

			    RklblYScaleFilterHighText = "RklblYScaleFilterHighText",
			    RklblYScaleFilterLowText = "RklblYScaleFilterLowText",
			    RklblXScaleFilterHighText = "RklblXScaleFilterHighText",
				RklblXScaleFilterLowText = "RklblXScaleFilterLowText",
				RklblSwapCharSetDelimeterText = "RklblSwapCharSetDelimeterText",

			    RklblSwapCharSetText = "RklblSwapCharSetText",
				RklblUnknownCharacterMarkerText = "RklblUnknownCharacterMarkerText",
				RktxtUnknownCharacterMarkerText = "RktxtUnknownCharacterMarkerText",

				RklblConfidenceThresholdText = "RklblConfidenceThresholdText",
				RklblAccpetThresholdText = "RklblAccpetThresholdText",


			    RknudTimeoutTip = "RknudTimeoutTip",
			    RkchkTimeoutEnabledTip = "RkchkTimeoutEnabledTip",
			RkchkKeepProcessedImageTip="RkchkKeepProcessedImageTip",
				RkchkReportSkippedTrainCharacterIndicesTip = "RkchkReportSkippedTrainCharacterIndicesTip",

				RklblYScaleFilterHighTip = "RklblYScaleFilterHighTip",
			    RklblYScaleFilterLowTip = "RklblYScaleFilterLowTip",
			    RkchkUseYScaleFilterTip = "RkchkUseYScaleFilterTip",
			    RknudYScaleFilterHighTip = "RknudYScaleFilterHighTip",
			    RknudYScaleFilterLowTip = "RknudYScaleFilterLowTip",

			    RklblXScaleFilterHighTip = "RklblXScaleFilterHighTip",
			    RklblXScaleFilterLowTip = "RklblXScaleFilterLowTip",
			    RkchkUseXScaleFilterTip = "RkchkUseXScaleFilterTip",
			    RknudXScaleFilterHighTip = "RknudXScaleFilterHighTip",
				RknudXScaleFilterLowTip = "RknudXScaleFilterLowTip",
				RktxtSwapCharSetTip = "RktxtSwapCharSetTip",

			    RklblSwapCharSetTip = "RklblSwapCharSetTip",
			    RklblUnknownCharacterMarkerTip = "RklblUnknownCharacterMarkerTip",
			    RktxtUnknownCharacterMarkerTip = "RktxtUnknownCharacterMarkerTip",

				RklblConfidenceThresholdTip = "RklblConfidenceThresholdTip",
				RknudAcceptThresholdTip = "RknudAcceptThresholdTip",

			RkbtnExtractCharacters = "RkbtnExtractCharacters",
			RkbtnExtractCharactersTip = "RkbtnExtractCharactersTip",
			RkbtnAddSelected = "RkbtnAddSelected",
			RkbtnAddSelectedTip = "RkbtnAddSelectedTip",
			RkbtnAddAll = "RkbtnAddAll",
			RkbtnAddAllTip = "RkbtnAddAllTip",
            RkbtnRemoveSelected = "RkbtnRemoveSelected",
            RkbtnRemoveSelectedTip = "RkbtnRemoveSelectedTip",

            RkbtnRemoveAll = "RkbtnRemoveAll",
            RkbtnRemoveAllTip = "RkbtnRemoveAllTip",
            RkbtnLoadFont = "RkbtnLoadFont",
            RkbtnLoadFontTip = "RkbtnLoadFontTip",
            RkbtnSaveFont = "RkbtnSaveFont",


            RkbtnSaveFontTip = "RkbtnSaveFontTip",
            RkbtnTrain = "RkbtnTrain",
            RkbtnTrainTip = "RkbtnTrainTip",
            RkchkTrainOnRun = "RkchkTrainOnRun",
            RkchkTrainOnRunTip = "RkchkTrainOnRunTip",

			RkbtnFontTabAdvancedTip = "RkbtnFontTabAdvancedTip",
			RkbtnSegmenterTabAdvancedTip = "RkbtnSegmenterTabAdvancedTip",
			RkbtnRunParamsTabAdvancedTip  = "RkbtnRunParamsTabAdvancedTip",


			RkgrpChar = "RkgrpChar",
			RkchkResults = "RkchkResults",
			RkchkRectifiedLineImage = "RkchkRectifiedLineImage",
			RkchkNormalizedRectifiedBinarizedLineImage = "RkchkNormalizedRectifiedBinarizedLineImage",
			RkchkNormalizedRectifiedLineImage = "RkchkNormalizedRectifiedLineImage",
			RkNotTrained = "RkNotTrained",
			RkTrained = "RkTrained",


			RkSegment = "RkSegment",
			RkTune = "RkTune",
            RkFontTraining = "RkFontTraining",
            RkRunParams = "RkRunParams",
            RkFielding = "RkFielding",
            RkErrorTrainingClassifier = "RkErrorTrainingClassifier",
			RkErrorExportingFont = "RkErrorExportingFont",
			RkErrorImportingFont = "RkErrorImportingFont",
			RkErrorExtractingCharacters = "RkErrorExtractingCharacters",
			RkRemoveAllCharactersFromFont = "RkRemoveAllCharactersFromFont",
			RkRemvoeSelectedCharactersFromFont = "RkRemvoeSelectedCharactersFromFont",
			RkRemoveSelectedCharacters = "RkRemoveSelectedCharacters",
			RkNoSubject  = "RkNoSubject",
			RkNoCharsInFont = "RkNoCharsInFont",


			//OCR Tuning
			RkbtnExtractLine = "RkbtnExtractLine",
			RkbtnExtractLineTip = "RkbtnExtractLineTip",
			RkbtnAutoCorrect = "RkbtnAutoCorrect",
			RkbtnAutoCorrectTip = "RkbtnAutoCorrectTip",
			RkbtnAdd = "RkbtnAdd",
			RkbtnAddTip = "RkbtnAddTip",
			RklblEnterExpectedText = "RklblEnterExpectedText",
			RklblEnterExpectedTextTip = "RklblEnterExpectedTextTip",
			RktxtEnterExpectedTextTip = "RktxtEnterExpectedTextTip",
			RklblBrowseCorrectedLineCandidatesTip = "RklblBrowseCorrectedLineCandidatesTip",
			RkgrpUserCorrectedLines = "RkgrpUserCorrectedLines",
			RkgrpUserCorrectedLinesTip = "RkgrpUserCorrectedLinesTip",
			
			RkbtnLoadCorrectedLines = "RkbtnLoadCorrectedLines",
			RkbtnLoadCorrectedLinesTip = "RkbtnLoadCorrectedLinesTip",
			RkbtnSaveCorrectedLines = "RkbtnSaveCorrectedLines",
			RkbtnSaveCorrectedLinesTip = "RkbtnSaveCorrectedLinesTip",
			RkbtnReTune = "RkbtnReTune",
			RkbtnReTuneTip = "RkbtnReTuneTip",
			RkbtnRemoveSelectedTuneRecord = "RkbtnRemoveSelectedTuneRecord",
			RkbtnRemoveSelectedTuneRecordTip = "RkbtnRemoveSelectedTuneRecordTip",
			RkbtnRemoveAllTuneRecord = "RkbtnRemoveAllTuneRecord",
			RkbtnRemoveAllTuneRecordTip = "RkbtnRemoveAllTuneRecordTip",
			RkbtnReplaceSelected = "RkbtnReplaceSelected",
			RkbtnReplaceSelectedTip = "RkbtnReplaceSelectedTip",
			RkRemoveSelectedRecordsFromTuneData = "RkRemoveSelectedRecordsFromTuneData",
			RkRemoveSelectedRecords = "RkRemoveSelectedRecords",
			RkbtnRunSelected = "RkbtnRunSelected",
			RkbtnRunSelectedTip = "RkbtnRunSelectedTip",

			//Classifier Tab
			RklblClassifierAlgorithmText ="RklblClassifierAlgorithmText",
			RkcmbClassifierAlgorithmTip = "RkcmbClassifierAlgorithmTip",

			//Segmenter Tab
			RkchkInitialFragments = "RkchkInitialFragments",
			RkchkRejectedFragments = "RkchkRejectedFragments",
			RkchkFinalFragments = "RkchkFinalFragments",

			RkchkInitialCharacters = "RkchkInitialCharacters",
			RkchkRejectedCharacters = "RkchkRejectedCharacters",
			RkchkFinalCharacters = "RkchkFinalCharacters",

			RkchkMainLine = "RkchkMainLine",
			RkchkMainLineExpanded = "RkchkMainLineExpanded",

			//RunParams Tab
			RkchkExtractOnRun = "RkchkExtractOnRun",
			RkchkExtractOnRunTip = "RkchkExtractOnRunTip",
			RkErrorExtractingLine = "RkErrorExtractingLine",

			RkUntunedText = "RkUntunedText",
			RkTunedText = "RkTunedText",
			RkUntrainedText = "RkUntrainedText",
			RkTrainedText = "RkTrainedText";
		}
}
