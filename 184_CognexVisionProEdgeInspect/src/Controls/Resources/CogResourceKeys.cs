/*
 * Holds string constants that name localized text entries for the edge inspection controls. Each
 * constant's value is the same text as its own identifier. The mismatch dialog passes such a key,
 * together with typeof(CogResourceKeys), to CogLocalizer.GetString or CogLocalizer.FormatString to
 * get the display string. Because the members are const, their values are copied into calling code
 * when it compiles, so changing a value means rebuilding every caller. The blocks follow one
 * naming habit: a label or button key, often with a sibling key ending in ToolTip.
 */
namespace Cognex.VisionPro.EdgeInspect.Controls.Resources
{
    /// <summary>
    /// Carries no state; every member is a compile-time constant reached through the type name.
    /// </summary>
    public class CogResourceKeys
    {
        /// <summary>
        /// Does nothing; callers read keys as CogResourceKeys.Name and never need an instance.
        /// </summary>
        public CogResourceKeys()
        {

        }

        /// <summary>
        /// The lookup receives the string, not the identifier. Renaming a constant alone leaves
        /// lookups unchanged, while editing its string changes which entry is requested.
        /// </summary>
        public const string RkHelpFile = "RkHelpFile";

        /// <summary>
        /// Kept exactly as written, including the V2 suffix, since the string itself is the
        /// requested key.
        /// </summary>
        public const string RkBrowsigatorCogBeadInspectEditV2 = "RkBrowsigatorCogBeadInspectEditV2";
        public const string RkToolStateNoPatternAttached = "RkToolStateNoPatternAttached";



        /// <summary>
        /// Found, Trained and Untrained are separate keys, so a new state needs its own constant
        /// and its own text stored under the same string.
        /// </summary>
        public const string RkToolStateFound = "RkToolStateFound";
        public const string RkToolStateTrained = "RkToolStateTrained";
        public const string RkToolStateUntrained = "RkToolStateUntrained";


        /// <summary>
        /// Four tab caption keys, one for each tab name in the identifiers.
        /// </summary>
        public const string RkTrainTab = "RkTrainTab";
        public const string RkGraphicsTab = "RkGraphicsTab";
        public const string RkRunParamsTab = "RkRunParamsTab";
        public const string RkResultsTab = "RkResultsTab";

        /// <summary>
        /// RkFindResultsText and RkFindResultText differ by one letter and request different
        /// entries, so they are easy to swap by mistake.
        /// </summary>
        public const string RkTrainCoarsePathIndexText = "RkTrainCoarsePathIndexText";
        public const string RkFindResultsText = "RkFindResultsText";
        public const string RkFindResultText = "RkFindResultText";
        public const string RkFindResultsGridHeader = "RkFindResultsGridHeader";
        /// <summary>
        /// The body key and its Caption key share a stem but are looked up separately.
        /// </summary>
        public const string RkInvalidTrainImage = "RkInvalidTrainImage";
        public const string RkInvalidTrainImageCaption = "RkInvalidTrainImageCaption";
        /// <summary>
        /// Button keys come in pairs, the label key followed by the same stem with ToolTip
        /// appended.
        /// </summary>
        public const string RkGrabTrainImageButton = "RkGrabTrainImageButton";
        public const string RkGrabTrainImageToolTip = "RkGrabTrainImageToolTip";
        public const string RkFindButton = "RkFindButton";
        public const string RkFindButtonToolTip = "RkFindButtonToolTip";
        public const string RkTrainButton = "RkTrainButton";
        public const string RkTrainButtonToolTip = "RkTrainButtonToolTip";


        /// <summary>
        /// The tooltip key sits above its button key at RkEditPathButton; the order of constants in
        /// the class has no effect.
        /// </summary>
        public const string RkEditPathButtonToolTip = "RkEditPathButtonToolTip";
        public const string RkStartCircleGroupBox = "RkStartCircleGroupBox";
        public const string RkGroupBoxTrainFeatures = "RkGroupBoxTrainFeatures";
        public const string RkEditPathButton = "RkEditPathButton";

        /// <summary>
        /// Three failure message keys, one each for find, edit and train.
        /// </summary>
        public const string RkFindFailed = "RkFindFailed";
        public const string RkEditFailed = "RkEditFailed";
        public const string RkTrainFailed = "RkTrainFailed";



        /// <summary>
        /// Label keys for the find parameters; the tooltip keys below repeat each stem with ToolTip
        /// appended.
        /// </summary>
        public const string RkAutoCompute = "RkAutoCompute";
        public const string RkBeadWidth = "RkBeadWidth";
        public const string RkDarkBead = "RkDarkBead";
        public const string RkMaxResults = "RkMaxResults";
        public const string RkMaxWidthDeviation = "RkMaxWidthDeviation";
        public const string RkMaxSkipCount = "RkMaxSkipCount";
        public const string RkFindParamsGroup = "RkFindParamsGroup";
        public const string RkAutoComputeToolTip = "RkAutoComputeToolTip";
        public const string RkBeadWidthToolTip = "RkBeadWidthToolTip";
        /// <summary>
        /// Distinct from RkContrastThresholdToolTip further down; the two contrast threshold
        /// tooltips request different entries.
        /// </summary>
        public const string RkContrastThresholdFindParamToolTip = "RkContrastThresholdFindParamToolTip";
        public const string RkDarkBeadToolTip = "RkDarkBeadToolTip";
        public const string RkMaxResultsToolTip = "RkMaxResultsToolTip";
        public const string RkMaxWidthDeviationToolTip = "RkMaxWidthDeviationToolTip";
        public const string RkMaxSkipCountToolTip = "RkMaxSkipCountToolTip";


        public const string RkTrainParamsGroup = "RkTrainParamsGroup";
        /// <summary>
        /// Label keys for the train parameters, followed by their tooltip keys.
        /// </summary>
        public const string RkCaliperSpacing = "RkCaliperSpacing";
        public const string RkSmoothingFactor = "RkSmoothingFactor";
        public const string RkFixedWidth = "RkFixedWidth";
        public const string RkResultUsedForTrain = "RkResultUsedForTrain";
        public const string RkCaliperSpacingToolTip = "RkCaliperSpacingToolTip";
        public const string RkSmoothingFactorToolTip = "RkSmoothingFactorToolTip";
        /// <summary>
        /// RkFixedWidth has two tooltip keys, this Enabled one and the plain one on the next line.
        /// </summary>
        public const string RkFixedWidthEnabledToolTip = "RkFixedWidthEnabledToolTip";
        public const string RkFixedWidthToolTip = "RkFixedWidthToolTip";


        /// <summary>
        /// Train information keys: a caption, its tooltip and the status messages.
        /// </summary>
        public const string RkTrainInfo = "RkTrainInfo";
        public const string RkTrainInfoToolTip = "RkTrainInfoToolTip";
        public const string RkTrainInfoMsgTrained = "RkTrainInfoMsgTrained";
        public const string RkTrainInfoMsgUntrained = "RkTrainInfoMsgUntrained";
        /// <summary>
        /// The numeric suffix is part of the key string. Here _2 is declared before _1, which does
        /// not matter to lookup.
        /// </summary>
        public const string RkTrainInfoMsgMismatch_2 = "RkTrainInfoMsgMismatch_2";
        public const string RkTrainInfoMsgMismatch_1 = "RkTrainInfoMsgMismatch_1";

        public const string RkFindFeatures = "RkFindFeatures";

        /// <summary>
        /// Each show option is followed directly by its own tooltip key.
        /// </summary>
        public const string RkShowStartingCircle = "RkShowStartingCircle";
        public const string RkShowStartingCircleToolTip = "RkShowStartingCircleToolTip";
        public const string RkShowCoarsePathUsedInTrain = "RkShowCoarsePathUsedInTrain";
        public const string RkShowCoarsePathUsedInTrainToolTip = "RkShowCoarsePathUsedInTrainToolTip";
        public const string RkShowCurrentCoarsePath = "RkShowCurrentCoarsePath";
        public const string RkShowCurrentCoarsePathToolTip = "RkShowCurrentCoarsePathToolTip";
        public const string RkShowTrainPath = "RkShowTrainPath";
        public const string RkShowTrainPathToolTip = "RkShowTrainPathToolTip";
        public const string RkShowTrainCalipers = "RkShowTrainCalipers";
        public const string RkShowTrainCalipersToolTip = "RkShowTrainCalipersToolTip";
        public const string RkShowMaskAndFill = "RkShowMaskAndFill";
        public const string RkShowMaskAndFillToolTip = "RkShowMaskAndFillToolTip";
        /// <summary>
        /// A heading key and two source option keys, each option with a tooltip key.
        /// </summary>
        public const string RkMaskAndFillFrom = "RkMaskAndFillFrom";
        public const string RkFromRunParams = "RkFromRunParams";
        public const string RkFromRunParamsToolTip = "RkFromRunParamsToolTip";
        public const string RkFromSuggestedRunParams = "RkFromSuggestedRunParams";
        public const string RkFromSuggestedRunParamsToolTip = "RkFromSuggestedRunParamsToolTip";

        /// <summary>
        /// Result graphics keys: a group heading, then two option and tooltip pairs.
        /// </summary>
        public const string RkResultsGraphics = "RkResultsGraphics";
        public const string RkShowDefects = "RkShowDefects";
        public const string RkShowDefectsToolTip = "RkShowDefectsToolTip";
        public const string RkShowBeadPath = "RkShowBeadPath";
        public const string RkShowBeadPathToolTip = "RkShowBeadPathToolTip";

        public const string RkDiagnostics = "RkDiagnostics";

        /// <summary>
        /// These tooltip keys end in Tip rather than ToolTip, so a search for ToolTip will not find
        /// them.
        /// </summary>
        public const string RkShowInputImageWithoutCopy = "RkShowInputImageWithoutCopy";
        public const string RkShowInputImageWithCopy = "RkShowInputImageWithCopy";
        public const string RkShowInputImageNone = "RkShowInputImageNone";
        public const string RkShowInputImageWithoutCopyTip = "RkShowInputImageWithoutCopyTip";
        public const string RkShowInputImageWithCopyTip = "RkShowInputImageWithCopyTip";
        public const string RkShowInputImageNoneTip = "RkShowInputImageNoneTip";

        /// <summary>
        /// Separate keys for a count of defects, a single defect and the defect column headers.
        /// </summary>
        public const string RkDefectsCount = "RkDefectsCount";
        public const string RkOneDefect = "RkOneDefect";
        public const string RkDefectColumnHeaders = "RkDefectColumnHeaders";
        



        /// <summary>
        /// RkMin and RkMax are generic keys, shared by any control that needs those words rather
        /// than tied to one parameter.
        /// </summary>
        public const string RkStepThreshold = "RkStepThreshold";
        public const string RkWidth = "RkWidth";
        public const string RkMin = "RkMin";
        public const string RkMax = "RkMax";
        public const string RkCoverage = "RkCoverage";
        public const string RkConsecutiveFailCalipersMin = "RkConsecutiveFailCalipersMin";
        public const string RkAbsoluteDistanceThreshold = "RkAbsoluteDistanceThreshold";
        public const string RkContrastThreshold = "RkContrastThreshold";
        /// <summary>
        /// Two button keys placed among the parameter labels, each with a tooltip key in the next
        /// block.
        /// </summary>
        public const string RkEditMaskOrFillButton = "RkEditMaskOrFillButton";
        public const string RkCopySuggestedButton = "RkCopySuggestedButton";
        public const string RkMaskEditFailedSubjectInUse = "RkMaskEditFailedSubjectInUse";

        /// <summary>
        /// Width and Coverage have separate Min and Max tooltip keys, although their labels reuse
        /// the shared RkMin and RkMax.
        /// </summary>
        public const string RkStepThresholdToolTip = "RkStepThresholdToolTip";
        public const string RkWidthToolTip = "RkWidthToolTip";
        public const string RkWidthMinToolTip = "RkWidthMinToolTip";
        public const string RkWidthMaxToolTip = "RkWidthMaxToolTip";
        public const string RkCoverageToolTip = "RkCoverageToolTip";
        public const string RkCoverageMinToolTip = "RkCoverageMinToolTip";
        public const string RkCoverageMaxToolTip = "RkCoverageMaxToolTip";
        public const string RkConsecutiveFailCalipersMinToolTip = "RkConsecutiveFailCalipersMinToolTip";
        public const string RkAbsoluteDistanceThresholdToolTip = "RkAbsoluteDistanceThresholdToolTip";
        public const string RkContrastThresholdToolTip = "RkContrastThresholdToolTip";
        /// <summary>
        /// A second set of tooltip keys with a Num infix gives each parameter both a plain and a
        /// Num tooltip.
        /// </summary>
        public const string RkStepThresholdNumToolTip = "RkStepThresholdNumToolTip";
        public const string RkWidthMinNumToolTip = "RkWidthMinNumToolTip";
        public const string RkWidthMaxNumToolTip = "RkWidthMaxNumToolTip";
        public const string RkCoverageMinNumToolTip = "RkCoverageMinNumToolTip";
        public const string RkCoverageMaxNumToolTip = "RkCoverageMaxNumToolTip";
        public const string RkConsecutiveFailCalipersMinNumToolTip = "RkConsecutiveFailCalipersMinNumToolTip";
        public const string RkAbsoluteDistanceThresholdNumToolTip = "RkAbsoluteDistanceThresholdNumToolTip";
        public const string RkContrastThresholdNumToolTip = "RkContrastThresholdNumToolTip";
        public const string RkEditMaskOrFillButtonToolTip = "RkEditMaskOrFillButtonToolTip";
        public const string RkCopySuggestedButtonToolTip = "RkCopySuggestedButtonToolTip";

        /// <summary>
        /// Keys for the mask and fill edge group: three radio choices and an index range editor
        /// with first, last and value fields plus a set button.
        /// </summary>
        public const string RkMaskAndFillEdgeGroup = "RkMaskAndFillEdgeGroup";
        public const string RkMaskRadioButton = "RkMaskRadioButton";
        public const string RkLeftFillRadioButton = "RkLeftFillRadioButton";
        public const string RkRightFillRadioButton = "RkRightFillRadioButton";
        public const string RkSetIndexRangeGroup = "RkSetIndexRangeGroup";
        public const string RkIndexRangeFirst = "RkIndexRangeFirst";
        public const string RkIndexRangeLast = "RkIndexRangeLast";
        public const string RkIndexRangeValue = "RkIndexRangeValue";
        public const string RkSetIndexRangeButton = "RkSetIndexRangeButton";

        /// <summary>
        /// Tooltip keys for the group above, in the same order as their label keys.
        /// </summary>
        public const string RkMaskAndFillEdgeGroupToolTip = "RkMaskAndFillEdgeGroupToolTip";
        public const string RkMaskRadioButtonToolTip = "RkMaskRadioButtonToolTip";
        public const string RkLeftFillRadioButtonToolTip = "RkLeftFillRadioButtonToolTip";
        public const string RkRightFillRadioButtonToolTip = "RkRightFillRadioButtonToolTip";
        public const string RkSetIndexRangeGroupToolTip = "RkSetIndexRangeGroupToolTip";
        public const string RkIndexRangeFirstToolTip = "RkIndexRangeFirstToolTip";
        public const string RkIndexRangeLastToolTip = "RkIndexRangeLastToolTip";
        public const string RkIndexRangeValueToolTip = "RkIndexRangeValueToolTip";
        public const string RkSetIndexRangeButtonToolTip = "RkSetIndexRangeButtonToolTip";

        /// <summary>
        /// Grid keys: one for the column headers and one for the grid tooltip.
        /// </summary>
        public const string RkMaskAndFillEdgeColumnHeaders = "RkMaskAndFillEdgeColumnHeaders";
        public const string RkMaskAndFillGridToolTip = "RkMaskAndFillGridToolTip";


        /// <summary>
        /// RkCopySRPTitle is used as it stands; the block below holds its buttons and a set of
        /// labels.
        /// </summary>
        public const string RkCopySRPTitle = "RkCopySRPTitle";
        public const string RkCopyButton = "RkCopyButton";
        public const string RkCopyButtonToolTip = "RkCopyButtonToolTip";
        public const string RkCloseButton = "RkCloseButton";
        public const string RkCloseButtonToolTip = "RkCloseButtonToolTip";
        public const string RkItemsGroupBox = "RkItemsGroupBox";
        public const string RkItemsGroupBoxToolTip = "RkItemsGroupBoxToolTip";
        public const string RkContrastLabel = "RkContrastLabel";
        public const string RkDistanceLabel = "RkDistanceLabel";
        public const string RkCalipersLabel = "RkCalipersLabel";
        public const string RkCoverageLabel = "RkCoverageLabel";
        public const string RkWidthLabel = "RkWidthLabel";
        public const string RkStepLabel = "RkStepLabel";
        public const string RkMaskLabel = "RkMaskLabel";
        /// <summary>
        /// Of the labels in this block, only this one has no ToolTip sibling.
        /// </summary>
        public const string RkNoSuggestedParamsLabel = "RkNoSuggestedParamsLabel";
        /// <summary>
        /// Tooltip keys for the labels above, in matching order.
        /// </summary>
        public const string RkContrastLabelToolTip = "RkContrastLabelToolTip";
        public const string RkDistanceLabelToolTip = "RkDistanceLabelToolTip";
        public const string RkCalipersLabelToolTip = "RkCalipersLabelToolTip";
        public const string RkCoverageLabelToolTip = "RkCoverageLabelToolTip";
        public const string RkWidthLabelToolTip = "RkWidthLabelToolTip";
        public const string RkStepLabelToolTip = "RkStepLabelToolTip";
        public const string RkMaskLabelToolTip = "RkMaskLabelToolTip";





        /// <summary>
        /// Keys for the mask editing form.
        /// </summary>
        public const string RkMaskEditFormTitle = "RkMaskEditFormTitle";
        public const string RkDeleteAllButton = "RkDeleteAllButton";
        /// <summary>
        /// Confirmation title and text are separate keys and are fetched one by one.
        /// </summary>
        public const string RkDeleteAllConfirmationTitle = "RkDeleteAllConfirmationTitle";
        public const string RkDeleteAllConfirmationText = "RkDeleteAllConfirmationText";
        public const string RkConfirmSelectionButton = "RkConfirmSelectionButton";
        public const string RkEraseRadioButton = "RkEraseRadioButton";
        public const string RkCreateRadioButton = "RkCreateRadioButton";
        public const string RkGraphicOptions = "RkGraphicOptions";
        public const string RkCaliperCenters = "RkCaliperCenters";
        public const string RkCaliperRects = "RkCaliperRects";
        /// <summary>
        /// The close prompt also uses a separate title key and text key.
        /// </summary>
        public const string RkMaskEditCloseTitle = "RkMaskEditCloseTitle";
        public const string RkMaskEditCloseText = "RkMaskEditCloseText";


        public const string RkDeleteAllButtonToolTip = "RkDeleteAllButtonToolTip";
        /// <summary>
        /// The mask cancel button has its own tooltip key, while the generic RkCancelButton at the
        /// end serves as a label key.
        /// </summary>
        public const string RkMaskCancelButtonToolTip = "RkMaskCancelButtonToolTip";
        public const string RkConfirmSelectionButtonToolTip = "RkConfirmSelectionButtonToolTip";
        /// <summary>
        /// Six tooltip keys, one for each pairing of create or erase with mask, left fill or right
        /// fill.
        /// </summary>
        public const string RkCreateMaskToolTip = "RkCreateMaskToolTip";
        public const string RkEraseMaskToolTip = "RkEraseMaskToolTip";
        public const string RkCreateLeftToolTip = "RkCreateLeftToolTip";
        public const string RkEraseLeftToolTip = "RkEraseLeftToolTip";
        public const string RkCreateRightToolTip = "RkCreateRightToolTip";
        public const string RkEraseRightToolTip = "RkEraseRightToolTip";
        /// <summary>
        /// Tooltip keys for the radio button labels, one per create, erase, mask, left fill and
        /// right fill label.
        /// </summary>
        public const string RkCreateRBLabelToolTip = "RkCreateRBLabelToolTip";
        public const string RkEraseRBLabelToolTip = "RkEraseRBLabelToolTip";
        public const string RkMaskRBLabelToolTip = "RkMaskRBLabelToolTip";
        public const string RkLeftFillRBLabelToolTip = "RkLeftFillRBLabelToolTip";
        public const string RkRightFillRBLabelToolTip = "RkRightFillRBLabelToolTip";
        public const string RkGraphicOptionsGroupBoxToolTip = "RkGraphicOptionsGroupBoxToolTip";
        public const string RkCaliperCentersCheckBoxToolTip = "RkCaliperCentersCheckBoxToolTip";
        public const string RkCaliperRectsCheckBoxToolTip = "RkCaliperRectsCheckBoxToolTip";

        /// <summary>
        /// Generic OK and Cancel label keys.
        /// </summary>
        public const string RkOkButton = "RkOkButton";
        public const string RkCancelButton = "RkCancelButton";
        /// <summary>
        /// The nine keys from here down are the ones
        /// CogLengthMismatchMessageBoxForm.LocalizeStrings reads: the title, intro, three choices,
        /// outro and three buttons.
        /// </summary>
        public const string RkMaskLengthDialogTitle = "RkMaskLengthDialogTitle";
        /// <summary>
        /// The only key here passed to FormatString, which fills it with caliperCount and
        /// listLength. The other eight go through GetString.
        /// </summary>
        public const string RkMaskLengthDialogIntro_2 = "RkMaskLengthDialogIntro_2";
        public const string RkMaskLengthDialogChoiceOne = "RkMaskLengthDialogChoiceOne";
        public const string RkMaskLengthDialogChoiceTwo = "RkMaskLengthDialogChoiceTwo";
        public const string RkMaskLengthDialogChoiceThree = "RkMaskLengthDialogChoiceThree";
        public const string RkMaskLengthDialogOutro = "RkMaskLengthDialogOutro";
        /// <summary>
        /// The three button keys line up with the dialog's SuggestedParams, RecreateDiscard and
        /// RecreateCopy results.
        /// </summary>
        public const string RkUseSuggestedButton = "RkUseSuggestedButton";
        public const string RkRecreateDiscardButton = "RkRecreateDiscardButton";
        public const string RkRecreateCopyButton = "RkRecreateCopyButton";
    }
}
