/*
 * Declares the state of a designer-visible Windows Forms edit control, derived from
 * CogToolEditControlBase, for an OCVMax tool. It keeps references to the current pattern,
 * font-render parameters, run parameters and three separate search-parameter objects, plus a
 * composite text graphic, a pose helper and mBrowsigator. The remaining fields hold the controls
 * for the text, character, image, advanced, wildcards and results tabs. Each control field carries
 * AccessedThroughProperty, which names the property that wraps it. Every field starts at its
 * default value (zero or null) until something assigns it, so readers of these fields must allow
 * for the unassigned state.
 */
#region Imports

using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Text;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Cognex.VisionPro;
using Cognex.VisionPro.Display;
using Cognex.VisionPro.OCVMax;
using Cognex.VisionPro.Implementation.Internal;

#endregion

namespace Cognex.VisionPro.OCVMax
{
    [System.ComponentModel.DesignTimeVisible(true),
    System.ComponentModel.ToolboxItem(true),
        ToolboxBitmap(typeof(CogOCVMaxEdit), "CogOCVMaxEdit.bmp")]
	public partial class CogOCVMaxEdit : CogToolEditControlBase
	{
        /// <summary>
        /// Holds an int position and starts at zero until it is set; nothing here bounds it against
        /// the wildcard or character lists, so any code that indexes with it must check the range
        /// first.
        /// </summary>
        private int mWildcardsCharacterIndex;
        /// <summary>
        /// This and the parameter fields that follow are reference fields that stay null until
        /// assigned, so code that reads them before a tool or pattern is attached must test for
        /// null.
        /// </summary>
        private CogOCVMaxPattern mCurrentPattern;
        private CogOCVMaxFontRenderParams mCurrentFontRenderParams;
        private CogOCVMaxRunParams mCurrentRunParams;
        /// <summary>
        /// The image, start-pose and key searches each get their own CogOCVMaxSearchParams field,
        /// so the three can refer to different objects and be read or replaced one at a time;
        /// changing one field does not touch the other two.
        /// </summary>
        private CogOCVMaxSearchParams mCurrentImageSearchParams;
        private CogOCVMaxSearchParams mCurrentStartPoseSearchParams;
        private CogOCVMaxSearchParams mCurrentKeySearchParams;
        /// <summary>
        /// A composite shape, so several graphics can be held and handed to a display as one
        /// object; it is null until built.
        /// </summary>
        private CogCompositeShape mTextGraphic;

        /// <summary>
        /// AccessedThroughProperty tells reflection-based tools such as designers and serializers
        /// that this field is reached through the property whose name is given in the string. That
        /// string must match the property name exactly, so renaming one without the other breaks
        /// the link. The same convention applies to every control field below.
        /// </summary>
        [AccessedThroughProperty("timeoutUnitsLabel")]
		private System.Windows.Forms.Label _timeoutUnitsLabel;
        /// <summary>
        /// The wildcards tab page; the fields from here through the key and verification controls
        /// make up its controls.
        /// </summary>
        [AccessedThroughProperty("wildcardsTabPage")]
		private TabPage _wildcardsTabPage;
        [AccessedThroughProperty("positionSelectionGroupBox")]
		private System.Windows.Forms.GroupBox _positionSelectionGroupBox;
        /// <summary>
        /// Three text boxes, for the right, left and centre entries of the position-selection
        /// group.
        /// </summary>
        [AccessedThroughProperty("positionRightTextBox")]
		private System.Windows.Forms.TextBox _positionRightTextBox;
        [AccessedThroughProperty("positionLeftTextBox")]
		private System.Windows.Forms.TextBox _positionLeftTextBox;
        [AccessedThroughProperty("positionCenterTextBox")]
		private System.Windows.Forms.TextBox _positionCenterTextBox;
        /// <summary>
        /// Four navigation buttons (start, previous, end, next) that belong to the
        /// position-selection controls.
        /// </summary>
        [AccessedThroughProperty("positionStartButton")]
		private System.Windows.Forms.Button _positionStartButton;
        [AccessedThroughProperty("positionPreviousButton")]
		private System.Windows.Forms.Button _positionPreviousButton;
        [AccessedThroughProperty("positionEndButton")]
		private System.Windows.Forms.Button _positionEndButton;
        [AccessedThroughProperty("positionNextButton")]
		private System.Windows.Forms.Button _positionNextButton;
        /// <summary>
        /// The wildcards tab has its own train button and, further down, its own tune-after-train
        /// check box. The text and font paths each have a matching pair as well, so there are three
        /// separate train and tune control pairs.
        /// </summary>
        [AccessedThroughProperty("wildcardsTrainButton")]
		private System.Windows.Forms.Button _wildcardsTrainButton;
        [AccessedThroughProperty("availableCharactersGroupBox")]
		private System.Windows.Forms.GroupBox _availableCharactersGroupBox;
        [AccessedThroughProperty("selectedPositionGroupBox")]
		private System.Windows.Forms.GroupBox _selectedPositionGroupBox;
        [AccessedThroughProperty("wildcardsActionGroupBox")]
		private System.Windows.Forms.GroupBox _wildcardsActionGroupBox;
        /// <summary>
        /// Windows Forms makes radio buttons that share one parent container mutually exclusive.
        /// Whether the all-positions and selected-position buttons exclude each other therefore
        /// depends on the container that holds both.
        /// </summary>
        [AccessedThroughProperty("wildcardsAllPositionsRadioButton")]
		private System.Windows.Forms.RadioButton _wildcardsAllPositionsRadioButton;
        [AccessedThroughProperty("wildcardsSelectedPositionRadioButton")]
		private System.Windows.Forms.RadioButton _wildcardsSelectedPositionRadioButton;
        [AccessedThroughProperty("wildcardsTuneAfterTrainCheckBox")]
		private System.Windows.Forms.CheckBox _wildcardsTuneAfterTrainCheckBox;
        /// <summary>
        /// A plain list box for key sets, unlike the checked list boxes used for character
        /// selection.
        /// </summary>
        [AccessedThroughProperty("keysetListBox")]
		private System.Windows.Forms.ListBox _keysetListBox;
        [AccessedThroughProperty("verifyLabel")]
		private System.Windows.Forms.Label _verifyLabel;
        /// <summary>
        /// A single text box for the verify value of the selected position, paired with the label
        /// declared just above it.
        /// </summary>
        [AccessedThroughProperty("wildcardsPositionVerifyTextBox")]
		private System.Windows.Forms.TextBox _wildcardsPositionVerifyTextBox;
        /// <summary>
        /// A CheckedListBox, so each item has its own checked state apart from selection. The five
        /// buttons that follow (all, numbers, lower, upper, clear) mirror the character-list
        /// buttons on the character tab.
        /// </summary>
        [AccessedThroughProperty("wildcardsCheckedListBox")]
		private System.Windows.Forms.CheckedListBox _wildcardsCheckedListBox;
        [AccessedThroughProperty("wildcardsAllButton")]
		private System.Windows.Forms.Button _wildcardsAllButton;
        [AccessedThroughProperty("wildcardsNumbersButton")]
		private System.Windows.Forms.Button _wildcardsNumbersButton;
        [AccessedThroughProperty("wildcardsLowerButton")]
		private System.Windows.Forms.Button _wildcardsLowerButton;
        [AccessedThroughProperty("wildcardsUpperButton")]
		private System.Windows.Forms.Button _wildcardsUpperButton;
        [AccessedThroughProperty("wildcardsClearButton")]
		private System.Windows.Forms.Button _wildcardsClearButton;
        [AccessedThroughProperty("selectedKeysGroupBox")]
		private System.Windows.Forms.GroupBox _selectedKeysGroupBox;
        [AccessedThroughProperty("verificationTypeGroupBox")]
		private System.Windows.Forms.GroupBox _verificationTypeGroupBox;
        /// <summary>
        /// Add and delete buttons for the selected-keys group, with the always and normal buttons
        /// of the verification-type group declared alongside them.
        /// </summary>
        [AccessedThroughProperty("selectedKeysAddButton")]
		private System.Windows.Forms.Button _selectedKeysAddButton;
        [AccessedThroughProperty("verificationTypeAlwaysButton")]
		private System.Windows.Forms.Button _verificationTypeAlwaysButton;
        [AccessedThroughProperty("verificationTypeNormalButton")]
		private System.Windows.Forms.Button _verificationTypeNormalButton;
        [AccessedThroughProperty("selectedKeysDeleteButton")]
		private System.Windows.Forms.Button _selectedKeysDeleteButton;
        /// <summary>
        /// The start-pose, key and image searches each get a contrast-threshold radio button and
        /// numeric up-down, and an XY-overlap radio button and numeric up-down. Together with the
        /// two set-individually radio buttons, this gives six numeric inputs that can be shown per
        /// search.
        /// </summary>
        [AccessedThroughProperty("startPoseSearchLabel")]
		private System.Windows.Forms.Label _startPoseSearchLabel;
        [AccessedThroughProperty("startPoseSearchContrastThresholdRadioButton")]
		private System.Windows.Forms.RadioButton _startPoseSearchContrastThresholdRadioButton;
        [AccessedThroughProperty("keySearchXYOverlapNumericUpDown")]
		private System.Windows.Forms.NumericUpDown _keySearchXYOverlapNumericUpDown;
        [AccessedThroughProperty("keySearchContrastThresholdNumericUpDown")]
		private System.Windows.Forms.NumericUpDown _keySearchContrastThresholdNumericUpDown;
        [AccessedThroughProperty("keySearchLabel")]
		private System.Windows.Forms.Label _keySearchLabel;
        [AccessedThroughProperty("imageSearchXYOverlapNumericUpDown")]
		private System.Windows.Forms.NumericUpDown _imageSearchXYOverlapNumericUpDown;
        [AccessedThroughProperty("imageSearchLabel")]
		private System.Windows.Forms.Label _imageSearchLabel;
        [AccessedThroughProperty("imageSearchContrastThresholdNumericUpDown")]
		private System.Windows.Forms.NumericUpDown _imageSearchContrastThresholdNumericUpDown;
        [AccessedThroughProperty("imageSearchContrastThresholdRadioButton")]
		private System.Windows.Forms.RadioButton _imageSearchContrastThresholdRadioButton;
        [AccessedThroughProperty("keySearchXYOverlapRadioButton")]
		private System.Windows.Forms.RadioButton _keySearchXYOverlapRadioButton;
        [AccessedThroughProperty("imageSearchXYOverlapRadioButton")]
		private System.Windows.Forms.RadioButton _imageSearchXYOverlapRadioButton;
        [AccessedThroughProperty("startPoseSearchXYOverlapRadioButton")]
		private System.Windows.Forms.RadioButton _startPoseSearchXYOverlapRadioButton;
        [AccessedThroughProperty("keySearchContrastThresholdRadioButton")]
		private System.Windows.Forms.RadioButton _keySearchContrastThresholdRadioButton;
        /// <summary>
        /// The set-individually choice for contrast threshold and for XY overlap are separate radio
        /// buttons, so each setting has its own per-search option. Whether the two exclude each
        /// other again depends on their parent container.
        /// </summary>
        [AccessedThroughProperty("contrastThresholdSetIndividuallyRadioButton")]
		private System.Windows.Forms.RadioButton _contrastThresholdSetIndividuallyRadioButton;
        [AccessedThroughProperty("xyOverlapSetIndividuallyRadioButton")]
		private System.Windows.Forms.RadioButton _xyOverlapSetIndividuallyRadioButton;
        /// <summary>
        /// A panel, a container that can group the contrast-threshold controls so they can be
        /// shown, hidden or enabled as one unit.
        /// </summary>
        [AccessedThroughProperty("contrastThresholdPanel")]
		private System.Windows.Forms.Panel _contrastThresholdPanel;


        /// <summary>
        /// Left null until assigned; any call through it must follow that assignment.
        /// </summary>
        private CogOCVMaxPoseHelper mPoseHelper;
        private CogBrowsigator mBrowsigator;
		/// <summary>
		/// The standard designer container for components that are not child controls, such as the
		/// ToolTip declared below. Components added to it are disposed along with it. It stays null
		/// until designer code creates it.
		/// </summary>
		private IContainer components;

	
        /// <summary>
        /// Tab pages for the text, character, advanced and results views; the image-parameters page
        /// is declared separately further down.
        /// </summary>
        [AccessedThroughProperty("textTabPage")]
		private TabPage _textTabPage;
        [AccessedThroughProperty("characterParamsTabPage")]
		private TabPage _characterParamsTabPage;
        [AccessedThroughProperty("advancedParamsTabPage")]
		private TabPage _advancedParamsTabPage;
        [AccessedThroughProperty("resultsTabPage")]
		private TabPage _resultsTabPage;
        /// <summary>
        /// The character tab's checked list, driven by the clear, upper, lower, numbers and all
        /// buttons that follow.
        /// </summary>
        [AccessedThroughProperty("characterCheckedListBox")]
		private CheckedListBox _characterCheckedListBox;
        /// <summary>
        /// A CogDisplay, the VisionPro image display control, which can show the character images
        /// and graphics.
        /// </summary>
        [AccessedThroughProperty("characterDisplay")]
		private CogDisplay _characterDisplay;
        [AccessedThroughProperty("clearButton")]
		private System.Windows.Forms.Button _clearButton;
        [AccessedThroughProperty("upperButton")]
		private System.Windows.Forms.Button _upperButton;
        [AccessedThroughProperty("lowerButton")]
		private System.Windows.Forms.Button _lowerButton;
        [AccessedThroughProperty("numbersButton")]
		private System.Windows.Forms.Button _numbersButton;
        [AccessedThroughProperty("allButton")]
		private System.Windows.Forms.Button _allButton;
        /// <summary>
        /// Dark-on-light and light-on-dark are a pair of radio buttons for polarity. They exclude
        /// each other only if they share the polarity group box as their parent.
        /// </summary>
        [AccessedThroughProperty("polarityGroupBox")]
		private System.Windows.Forms.GroupBox _polarityGroupBox;
        [AccessedThroughProperty("darkOnLightRadioButton")]
		private System.Windows.Forms.RadioButton _darkOnLightRadioButton;
        [AccessedThroughProperty("lightOnDarkRadioButton")]
		private System.Windows.Forms.RadioButton _lightOnDarkRadioButton;
        [AccessedThroughProperty("selectedFontGroupBox")]
		private System.Windows.Forms.GroupBox _selectedFontGroupBox;
        [AccessedThroughProperty("selectedAlphabetGroupBox")]
		private System.Windows.Forms.GroupBox _selectedAlphabetGroupBox;
        /// <summary>
        /// The browse button and the read-only-looking text box below it let the user pick a font
        /// file and show its path in the selected-font-file group.
        /// </summary>
        [AccessedThroughProperty("browseButton")]
		private System.Windows.Forms.Button _browseButton;
        [AccessedThroughProperty("selectedFontFileGroupBox")]
		private System.Windows.Forms.GroupBox _selectedFontFileGroupBox;
        [AccessedThroughProperty("selectedFontFileTextBox")]
		private System.Windows.Forms.TextBox _selectedFontFileTextBox;
        [AccessedThroughProperty("adjustPositionButton")]
		private System.Windows.Forms.Button _adjustPositionButton;
        [AccessedThroughProperty("noiseLevelGroupBox")]
		private System.Windows.Forms.GroupBox _noiseLevelGroupBox;
        /// <summary>
        /// A combo box for the noise level, so the value is picked from a list rather than typed as
        /// a number.
        /// </summary>
        [AccessedThroughProperty("noiseLevelComboBox")]
		private System.Windows.Forms.ComboBox _noiseLevelComboBox;
        [AccessedThroughProperty("registrationModeGroupBox")]
		private System.Windows.Forms.GroupBox _registrationModeGroupBox;
        /// <summary>
        /// A check box inside its own group, so the registration mode is an on/off choice.
        /// </summary>
        [AccessedThroughProperty("registrationModeCheckBox")]
		private System.Windows.Forms.CheckBox _registrationModeCheckBox;
        /// <summary>
        /// Six numeric up-downs for the rendering settings (added character spacing X and Y, spot
        /// size scale, added stroke width, spot spacing scale X and Y), each with a matching label
        /// declared after them.
        /// </summary>
        [AccessedThroughProperty("addedCharacterSpacingXNumericUpDown")]
		private System.Windows.Forms.NumericUpDown _addedCharacterSpacingXNumericUpDown;
        [AccessedThroughProperty("addedCharacterSpacingYNumericUpDown")]
		private System.Windows.Forms.NumericUpDown _addedCharacterSpacingYNumericUpDown;
        [AccessedThroughProperty("spotSizeScaleNumericUpDown")]
		private System.Windows.Forms.NumericUpDown _spotSizeScaleNumericUpDown;
        [AccessedThroughProperty("addedStrokeWidthNumericUpDown")]
		private System.Windows.Forms.NumericUpDown _addedStrokeWidthNumericUpDown;
        [AccessedThroughProperty("spotSpacingScaleXNumericUpDown")]
		private System.Windows.Forms.NumericUpDown _spotSpacingScaleXNumericUpDown;
        [AccessedThroughProperty("spotSpacingScaleYNumericUpDown")]
		private System.Windows.Forms.NumericUpDown _spotSpacingScaleYNumericUpDown;
        [AccessedThroughProperty("addedCharacterSpacingXLabel")]
		private System.Windows.Forms.Label _addedCharacterSpacingXLabel;
        [AccessedThroughProperty("addedCharacterSpacingYLabel")]
		private System.Windows.Forms.Label _addedCharacterSpacingYLabel;
        [AccessedThroughProperty("spotSizeScaleLabel")]
		private System.Windows.Forms.Label _spotSizeScaleLabel;
        [AccessedThroughProperty("addedStrokeWidthLabel")]
		private System.Windows.Forms.Label _addedStrokeWidthLabel;
        [AccessedThroughProperty("spotSpacingScaleXLabel")]
		private System.Windows.Forms.Label _spotSpacingScaleXLabel;
        [AccessedThroughProperty("spotSpacingScaleYLabel")]
		private System.Windows.Forms.Label _spotSpacingScaleYLabel;
        /// <summary>
        /// The train button on the text tab; the font tab has its own train button, declared two
        /// fields further down.
        /// </summary>
        [AccessedThroughProperty("textTrainButton")]
		private System.Windows.Forms.Button _textTrainButton;
        [AccessedThroughProperty("imageParamsTabPage")]
		private TabPage _imageParamsTabPage;
        [AccessedThroughProperty("fontTrainButton")]
		private System.Windows.Forms.Button _fontTrainButton;
        /// <summary>
        /// Position shift, region and whole image form a set of three radio buttons for the search
        /// mode, so only one mode is selected at a time when they share the group box.
        /// </summary>
        [AccessedThroughProperty("searchModeGroupBox")]
		private System.Windows.Forms.GroupBox _searchModeGroupBox;
        [AccessedThroughProperty("positionShiftRadioButton")]
		private System.Windows.Forms.RadioButton _positionShiftRadioButton;
        [AccessedThroughProperty("regionRadioButton")]
		private System.Windows.Forms.RadioButton _regionRadioButton;
        [AccessedThroughProperty("wholeImageRadioButton")]
		private System.Windows.Forms.RadioButton _wholeImageRadioButton;
        [AccessedThroughProperty("additionSearchParamsGroupBox")]
		private System.Windows.Forms.GroupBox _additionSearchParamsGroupBox;
        /// <summary>
        /// Min and max numeric up-downs for five degrees of freedom (angle, uniform scale, scale X,
        /// scale Y and shear), with the max fields declared in reverse order.
        /// </summary>
        [AccessedThroughProperty("angleMinNumericUpDown")]
		private System.Windows.Forms.NumericUpDown _angleMinNumericUpDown;
        [AccessedThroughProperty("uniformScaleMinNumericUpDown")]
		private System.Windows.Forms.NumericUpDown _uniformScaleMinNumericUpDown;
        [AccessedThroughProperty("scaleXMinNumericUpDown")]
		private System.Windows.Forms.NumericUpDown _scaleXMinNumericUpDown;
        [AccessedThroughProperty("scaleYMinNumericUpDown")]
		private System.Windows.Forms.NumericUpDown _scaleYMinNumericUpDown;
        [AccessedThroughProperty("shearMinNumericUpDown")]
		private System.Windows.Forms.NumericUpDown _shearMinNumericUpDown;
        [AccessedThroughProperty("shearMaxNumericUpDown")]
		private System.Windows.Forms.NumericUpDown _shearMaxNumericUpDown;
        [AccessedThroughProperty("scaleYMaxNumericUpDown")]
		private System.Windows.Forms.NumericUpDown _scaleYMaxNumericUpDown;
        [AccessedThroughProperty("scaleXMaxNumericUpDown")]
		private System.Windows.Forms.NumericUpDown _scaleXMaxNumericUpDown;
        [AccessedThroughProperty("uniformScaleMaxNumericUpDown")]
		private System.Windows.Forms.NumericUpDown _uniformScaleMaxNumericUpDown;
        [AccessedThroughProperty("angleMaxNumericUpDown")]
		private System.Windows.Forms.NumericUpDown _angleMaxNumericUpDown;
        /// <summary>
        /// One nominal-range button for each of the same five degrees of freedom, so a range can be
        /// reset per axis without changing the others.
        /// </summary>
        [AccessedThroughProperty("angleNominalRangeButton")]
		private System.Windows.Forms.Button _angleNominalRangeButton;
        [AccessedThroughProperty("uniformScaleNominalRangeButton")]
		private System.Windows.Forms.Button _uniformScaleNominalRangeButton;
        [AccessedThroughProperty("scaleXNominalRangeButton")]
		private System.Windows.Forms.Button _scaleXNominalRangeButton;
        [AccessedThroughProperty("scaleYNominalRangeButton")]
		private System.Windows.Forms.Button _scaleYNominalRangeButton;
        [AccessedThroughProperty("shearNominalRangeButton")]
		private System.Windows.Forms.Button _shearNominalRangeButton;
        /// <summary>
        /// The "to" labels placed between each min and max pair, followed by the nominal and range
        /// column headings.
        /// </summary>
        [AccessedThroughProperty("angleRangeToLabel")]
		private System.Windows.Forms.Label _angleRangeToLabel;
        [AccessedThroughProperty("uniformScaleRangeToLabel")]
		private System.Windows.Forms.Label _uniformScaleRangeToLabel;
        [AccessedThroughProperty("scaleXRangeToLabel")]
		private System.Windows.Forms.Label _scaleXRangeToLabel;
        [AccessedThroughProperty("scaleYRangeToLabel")]
		private System.Windows.Forms.Label _scaleYRangeToLabel;
        [AccessedThroughProperty("shearRangeToLabel")]
		private System.Windows.Forms.Label _shearRangeToLabel;
        [AccessedThroughProperty("nominalLabel")]
		private System.Windows.Forms.Label _nominalLabel;
        [AccessedThroughProperty("rangeLabel")]
		private System.Windows.Forms.Label _rangeLabel;
        [AccessedThroughProperty("characterSearchParamsGroupBox")]
		private System.Windows.Forms.GroupBox _characterSearchParamsGroupBox;
        /// <summary>
        /// Per-character numeric up-downs for angle, uniform scale, scale X, scale Y and shear,
        /// each paired with a check box further down. Shift X and shift Y have numeric inputs but
        /// no matching check box.
        /// </summary>
        [AccessedThroughProperty("characterAngleNumericUpDown")]
		private System.Windows.Forms.NumericUpDown _characterAngleNumericUpDown;
        [AccessedThroughProperty("characterScaleUniformNumericUpDown")]
		private System.Windows.Forms.NumericUpDown _characterScaleUniformNumericUpDown;
        [AccessedThroughProperty("characterScaleXNumericUpDown")]
		private System.Windows.Forms.NumericUpDown _characterScaleXNumericUpDown;
        [AccessedThroughProperty("characterScaleYNumericUpDown")]
		private System.Windows.Forms.NumericUpDown _characterScaleYNumericUpDown;
        [AccessedThroughProperty("characterShearNumericUpDown")]
		private System.Windows.Forms.NumericUpDown _characterShearNumericUpDown;
        [AccessedThroughProperty("characterShiftXNumericUpDown")]
		private System.Windows.Forms.NumericUpDown _characterShiftXNumericUpDown;
        [AccessedThroughProperty("characterShiftYNumericUpDown")]
		private System.Windows.Forms.NumericUpDown _characterShiftYNumericUpDown;
        [AccessedThroughProperty("characterShiftXLabel")]
		private System.Windows.Forms.Label _characterShiftXLabel;
        [AccessedThroughProperty("characterShiftYLabel")]
		private System.Windows.Forms.Label _characterShiftYLabel;
        [AccessedThroughProperty("characterAcceptThresholdLabel")]
		private System.Windows.Forms.Label _characterAcceptThresholdLabel;
        /// <summary>
        /// One check box for each of the five character degrees of freedom above, so each axis can
        /// be switched on or off separately from its numeric value.
        /// </summary>
        [AccessedThroughProperty("characterAngleCheckBox")]
		private System.Windows.Forms.CheckBox _characterAngleCheckBox;
        [AccessedThroughProperty("characterScaleUniformCheckBox")]
		private System.Windows.Forms.CheckBox _characterScaleUniformCheckBox;
        [AccessedThroughProperty("characterScaleXCheckBox")]
		private System.Windows.Forms.CheckBox _characterScaleXCheckBox;
        [AccessedThroughProperty("characterScaleYCheckBox")]
		private System.Windows.Forms.CheckBox _characterScaleYCheckBox;
        [AccessedThroughProperty("characterShearCheckBox")]
		private System.Windows.Forms.CheckBox _characterShearCheckBox;
        /// <summary>
        /// The confusion group holds a confusion threshold, a confidence threshold and a grid.
        /// </summary>
        [AccessedThroughProperty("confusionGroupBox")]
		private System.Windows.Forms.GroupBox _confusionGroupBox;
        [AccessedThroughProperty("confusionThresholdLabel")]
		private System.Windows.Forms.Label _confusionThresholdLabel;
        [AccessedThroughProperty("confusionThresholdNumericUpDown")]
		private System.Windows.Forms.NumericUpDown _confusionThresholdNumericUpDown;
        [AccessedThroughProperty("confidenceThresholdNumericUpDown")]
		private System.Windows.Forms.NumericUpDown _confidenceThresholdNumericUpDown;
        [AccessedThroughProperty("confidenceThresholdLabel")]
		private System.Windows.Forms.Label _confidenceThresholdLabel;
        /// <summary>
        /// Uses the older System.Windows.Forms.DataGrid class, not DataGridView. Its binding and
        /// styling follow the DataGrid API, and the character-results grid below uses the same
        /// class.
        /// </summary>
        [AccessedThroughProperty("confusionDataGrid")]
		private System.Windows.Forms.DataGrid _confusionDataGrid;
        /// <summary>
        /// Labels and nominal numeric up-downs for the image-level angle, uniform scale, scale X,
        /// scale Y and shear. These are single nominal values, unlike the min and max pairs above.
        /// </summary>
        [AccessedThroughProperty("imageScaleXLabel")]
		private System.Windows.Forms.Label _imageScaleXLabel;
        [AccessedThroughProperty("imageScaleUniformLabel")]
		private System.Windows.Forms.Label _imageScaleUniformLabel;
        [AccessedThroughProperty("imageAngleLabel")]
		private System.Windows.Forms.Label _imageAngleLabel;
        [AccessedThroughProperty("imageShearLabel")]
		private System.Windows.Forms.Label _imageShearLabel;
        [AccessedThroughProperty("imageScaleYLabel")]
		private System.Windows.Forms.Label _imageScaleYLabel;
        [AccessedThroughProperty("imageShearNominalNumericUpDown")]
		private System.Windows.Forms.NumericUpDown _imageShearNominalNumericUpDown;
        [AccessedThroughProperty("imageScaleYNominalNumericUpDown")]
		private System.Windows.Forms.NumericUpDown _imageScaleYNominalNumericUpDown;
        [AccessedThroughProperty("imageScaleXNominalNumericUpDown")]
		private System.Windows.Forms.NumericUpDown _imageScaleXNominalNumericUpDown;
        [AccessedThroughProperty("imageScaleUniformNominalNumericUpDown")]
		private System.Windows.Forms.NumericUpDown _imageScaleUniformNominalNumericUpDown;
        [AccessedThroughProperty("imageAngleNominalNumericUpDown")]
		private System.Windows.Forms.NumericUpDown _imageAngleNominalNumericUpDown;
        /// <summary>
        /// Image shift Y and shift X inputs, each with its label, followed by the image accept
        /// threshold.
        /// </summary>
        [AccessedThroughProperty("imageShiftYLabel")]
		private System.Windows.Forms.Label _imageShiftYLabel;
        [AccessedThroughProperty("imageShiftYNumericUpDown")]
		private System.Windows.Forms.NumericUpDown _imageShiftYNumericUpDown;
        [AccessedThroughProperty("imageShiftXLabel")]
		private System.Windows.Forms.Label _imageShiftXLabel;
        [AccessedThroughProperty("imageShiftXNumericUpDown")]
		private System.Windows.Forms.NumericUpDown _imageShiftXNumericUpDown;
        [AccessedThroughProperty("imageAcceptThresholdNumericUpDown")]
		private System.Windows.Forms.NumericUpDown _imageAcceptThresholdNumericUpDown;
        [AccessedThroughProperty("imageAcceptThresholdLabel")]
		private System.Windows.Forms.Label _imageAcceptThresholdLabel;
        /// <summary>
        /// A single text box inside the string-and-position group holds the string being entered.
        /// </summary>
        [AccessedThroughProperty("stringAndPositionGroupBox")]
		private System.Windows.Forms.GroupBox _stringAndPositionGroupBox;
        [AccessedThroughProperty("stringTextBox")]
		private System.Windows.Forms.TextBox _stringTextBox;
        /// <summary>
        /// A numeric timeout input. It pairs with the timeout-units label at the top of the class
        /// and the timeout-enabled check box at the end, so the value and whether it is on are kept
        /// in separate controls.
        /// </summary>
        [AccessedThroughProperty("timeoutNumericUpDown")]
		private System.Windows.Forms.NumericUpDown _timeoutNumericUpDown;
        [AccessedThroughProperty("contrastThresholdLabel")]
		private System.Windows.Forms.Label _contrastThresholdLabel;
        /// <summary>
        /// The start-pose contrast threshold input, declared apart from the key and image contrast
        /// inputs near the top of the class.
        /// </summary>
        [AccessedThroughProperty("startPoseSearchContrastThresholdNumericUpDown")]
		private System.Windows.Forms.NumericUpDown _startPoseSearchContrastThresholdNumericUpDown;
        /// <summary>
        /// Labels for the early accept and early fail thresholds. Their numeric inputs are declared
        /// near the end of the class.
        /// </summary>
        [AccessedThroughProperty("earlyAcceptThresholdLabel")]
		private System.Windows.Forms.Label _earlyAcceptThresholdLabel;
        [AccessedThroughProperty("earlyFailThresholdLabel")]
		private System.Windows.Forms.Label _earlyFailThresholdLabel;
        /// <summary>
        /// Left and right group boxes that split the advanced tab into two columns of controls.
        /// </summary>
        [AccessedThroughProperty("advancedLeftGroupBox")]
		private System.Windows.Forms.GroupBox _advancedLeftGroupBox;
        [AccessedThroughProperty("advancedRightGroupBox")]
		private System.Windows.Forms.GroupBox _advancedRightGroupBox;
        /// <summary>
        /// Results-tab controls: an overall group with status, score and diagnostics text boxes and
        /// their labels, and a character group with its own grid.
        /// </summary>
        [AccessedThroughProperty("overallResultsGroupBox")]
		private System.Windows.Forms.GroupBox _overallResultsGroupBox;
        [AccessedThroughProperty("characterResultsGroupBox")]
		private System.Windows.Forms.GroupBox _characterResultsGroupBox;
        [AccessedThroughProperty("characterResultsDataGrid")]
		private System.Windows.Forms.DataGrid _characterResultsDataGrid;
        [AccessedThroughProperty("resultsStatusLabel")]
		private System.Windows.Forms.Label _resultsStatusLabel;
        [AccessedThroughProperty("resultsStatusTextBox")]
		private System.Windows.Forms.TextBox _resultsStatusTextBox;
        [AccessedThroughProperty("resultsScoreTextBox")]
		private System.Windows.Forms.TextBox _resultsScoreTextBox;
        [AccessedThroughProperty("resultsScoreLabel")]
		private System.Windows.Forms.Label _resultsScoreLabel;
        [AccessedThroughProperty("resultsDiagnosticsTextBox")]
		private System.Windows.Forms.TextBox _resultsDiagnosticsTextBox;
        [AccessedThroughProperty("resultsDiagnosticsLabel")]
		private System.Windows.Forms.Label _resultsDiagnosticsLabel;
        /// <summary>
        /// A ToolTip, a component rather than a control, so it goes in the components container to
        /// be disposed with the control.
        /// </summary>
        [AccessedThroughProperty("overallDiagnosticsToolTip")]
		private ToolTip _overallDiagnosticsToolTip;
        /// <summary>
        /// A combo box for choosing the font in the selected-font group.
        /// </summary>
        [AccessedThroughProperty("selectedFontComboBox")]
		private System.Windows.Forms.ComboBox _selectedFontComboBox;
        [AccessedThroughProperty("fontTuneAfterTrainCheckbox")]
		private System.Windows.Forms.CheckBox _fontTuneAfterTrainCheckbox;
        [AccessedThroughProperty("textTuneAfterTrainCheckbox")]
		private System.Windows.Forms.CheckBox _textTuneAfterTrainCheckbox;
        /// <summary>
        /// The character accept threshold input, paired with its label declared earlier among the
        /// character shift labels.
        /// </summary>
        [AccessedThroughProperty("characterAcceptThresholdNumericUpDown")]
		private System.Windows.Forms.NumericUpDown _characterAcceptThresholdNumericUpDown;
        [AccessedThroughProperty("renderingParametersGroupBox")]
		private System.Windows.Forms.GroupBox _renderingParametersGroupBox;
        /// <summary>
        /// Numeric inputs for the early accept and early fail thresholds, matching the two labels
        /// declared above.
        /// </summary>
        [AccessedThroughProperty("earlyAcceptThresholdNumericUpDown")]
		private System.Windows.Forms.NumericUpDown _earlyAcceptThresholdNumericUpDown;
        [AccessedThroughProperty("earlyFailThresholdNumericUpDown")]
		private System.Windows.Forms.NumericUpDown _earlyFailThresholdNumericUpDown;
        /// <summary>
        /// The start-pose XY-overlap input, completing the overlap inputs for the key and image
        /// searches declared near the top, with a shared column label after it.
        /// </summary>
        [AccessedThroughProperty("startPoseSearchXYOverlapNumericUpDown")]
		private System.Windows.Forms.NumericUpDown _startPoseSearchXYOverlapNumericUpDown;
        [AccessedThroughProperty("xyOverlapLabel")]
		private System.Windows.Forms.Label _xyOverlapLabel;
        /// <summary>
        /// Enables or disables the timeout, apart from the timeout value itself.
        /// </summary>
        [AccessedThroughProperty("timeoutEnabledCheckBox")]
		private System.Windows.Forms.CheckBox _timeoutEnabledCheckBox;
	}
}
