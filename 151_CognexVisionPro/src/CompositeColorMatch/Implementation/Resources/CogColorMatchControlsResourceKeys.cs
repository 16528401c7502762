/*
 * Holds the string keys used to look up localized texts through CogLocalizer.GetString with this
 * class as the resource type. Each constant's value is the same text as its identifier, so the
 * string itself, not the field name, is what must match a resource entry.
 */
namespace Cognex.VisionPro.CompositeColorMatch.Implementation.Resources
{
  /// <summary>
  /// Contains only public constant strings and has no behavior; the list control passes its members
  /// to GetLocalText for column headers, column tooltips and button labels.
  /// </summary>
  public class CogColorMatchControlsResourceKeys
  {

    // Used to store the name of the help file to use.
    public const string RkHelpFile = "RkHelpFile";

    /// <summary>
    /// Key for a browser entry text; only the value string is looked up, so renaming the field
    /// alone does not change which resource is read.
    /// </summary>
    public const string RkBrowsigatorCogCompositeColorMatchEditV2 = "RkBrowsigatorCogCompositeColorMatchEditV2";

    /// <summary>
    /// Keys in this group cover train status, train and untrain labels, region text and failure
    /// messages.
    /// </summary>
    public const string RkTrainStatusTrained = "RkTrainStatusTrained";
    public const string RkTrainStatusNotTrained = "RkTrainStatusNotTrained";
    public const string RkTrainUntrain = "RkTrainUntrain";
    public const string RkTrainTrain = "RkTrainTrain";
    public const string RkRegion = "RkRegion";
    public const string RkNewColCreateFail = "RkNewColCreateFail";
    public const string RkTrainFail = "RkTrainFail";
    public const string RkUntrainFail = "RkUntrainFail";

    /// <summary>
    /// Keys from here on name settings pages, region modes, run parameters, sort options, graphics
    /// options and their tooltips.
    /// </summary>
    public const string RkPageSettings = "RkPageSettings";
    public const string RkTabRegion = "RkTabRegion";
    public const string RkRegionMode = "RkRegionMode";
    public const string RkBoundingBox = "RkBoundingBox";
    public const string RkBoundingBoxToolTip = "RkBoundingBoxToolTip";
    public const string RkMasked = "RkMasked";
    public const string RkMaskedToolTip = "RkMaskedToolTip";
    public const string RkResult = "RkResult";
    public const string RkRunParams = "RkRunParams";
    public const string RkNormalizeIntensity = "RkNormalizeIntensity";
    public const string RkNormalizeIntensityToolTip = "RkNormalizeIntensityToolTip";
    public const string RkSort = "RkSort";
    public const string RkSortIndex = "RkSortIndex";
    public const string RkSortIndexToolTip = "RkSortIndexToolTip";
    public const string RkSortScore = "RkSortScore";
    public const string RkSortScoreToolTip = "RkSortScoreToolTip";
    public const string RkShowRegion = "RkShowRegion";
    public const string RkRegionToolTip = "RkRegionToolTip";
    public const string RkTabGaussianSmoothingToolTip = "RkTabGaussianSmoothingToolTip";
    public const string RkTabSamplingPercentageToolTip = "RkTabSamplingPercentageToolTip";
    public const string RkGraphics = "RkGraphics";
    public const string RkDiag = "RkDiag";
    public const string RkDiagToolTip = "RkDiagToolTip";
    public const string RkNoImg = "RkNoImg";
    public const string RkNoImgToolTip = "RkNoImgToolTip";
    public const string RkCopyImg = "RkCopyImg";
    public const string RkCopyImgToolTip = "RkCopyImgToolTip";
    public const string RkNoCopy = "RkNoCopy";
    public const string RkNoCopyToolTip = "RkNoCopyToolTip";
    public const string RkShowInputImage = "RkShowInputImage";
    public const string RkColorFromRegion = "RkColorFromRegion";
    public const string RkName = "RkName";
    public const string RkCancelNewColor = "RkCancelNewColor";
    public const string RkCancelNewColorToolTip = "RkCancelNewColorToolTip";
    public const string RkAcceptNewColor = "RkAcceptNewColor";
    public const string RkAcceptNewColorToolTip = "RkAcceptNewColorToolTip";
    public const string RkTrainStatus = "RkTrainStatus";
    public const string RkTrainStatusToolTip = "RkTrainStatusToolTip";
    public const string RkSelectedColor = "RkSelectedColor";
    public const string RkSelectedColorToolTip = "RkSelectedColorToolTip";
    public const string RkSelectedColorDisplayToolTip = "RkSelectedColorDisplayToolTip";
    public const string RkTrain = "RkTrain";
    public const string RkTrainToolTip = "RkTrainToolTip";
    public const string RkGaussianSmoothing = "RkGaussianSmoothing";
    public const string RkGaussianSmoothingToolTip = "RkGaussianSmoothingToolTip";
    public const string RkSamplingPercentage = "RkSamplingPercentage";
    public const string RkSamplingPercentageToolTip = "RkSamplingPercentageToolTip";
    public const string RkAddToolTip = "RkAddToolTip";
    public const string RkRemoveToolTip = "RkRemoveToolTip";
    public const string RkUpToolTip = "RkUpToolTip";
    public const string RkDownToolTip = "RkDownToolTip";
    /// <summary>
    /// These four keys supply the Enable All and Disable All button texts and tooltips, which
    /// replace the fixed designer texts at construction.
    /// </summary>
    public const string RkEnableAll = "RkEnableAll";
    public const string RkEnableAllToolTip = "RkEnableAllToolTip";
    public const string RkDisableAll = "RkDisableAll";
    public const string RkDisableAllToolTip = "RkDisableAllToolTip";
    
    /// <summary>
    /// Header text for the name column in the color list; its tooltip uses RkNameToolTip.
    /// </summary>
    public const string RkcolNameHeaderText = "RkcolNameHeaderText";
    public const string RkNameToolTip = "RkNameToolTip";

    /// <summary>
    /// Header text for the swatch column. That column's tooltip is read from RkColColorToolTip
    /// rather than from the RkColorToolTip key next to it.
    /// </summary>
    public const string RkcolColorHeaderText = "RkcolColorHeaderText";
    public const string RkColorToolTip = "RkColorToolTip";

    /// <summary>
    /// Header text and tooltip for the check box column bound to each item's Selected property.
    /// </summary>
    public const string RkcolSelectedHeaderText = "RkcolSelectedHeaderText";
    public const string RkSelectedToolTip = "RkSelectedToolTip";

    public const string RkBestRegion = "RkBestRegion";

    /// <summary>
    /// Keys from here on are for result display columns and labels: name, color, score, best match
    /// and confidence.
    /// </summary>
    public const string RkColName = "RkColName";
    public const string RkColNameToolTip = "RkColNameToolTip";

    public const string RkColColor = "RkColColor";
    public const string RkColColorToolTip = "RkColColorToolTip";
    public const string RkColScore = "RkColScore";
    public const string RkColScoreToolTip = "RkColScoreToolTip";

    public const string RkBestMatch = "RkBestMatch";
    public const string RkBestMatchDisplay = "RkBestMatchDisplay";
    public const string RkBestMatchDisplayToolTip = "RkBestMatchDisplayToolTip";
    public const string RkScoreToolTip = "RkScoreToolTip";
    public const string RkNameScoreToolTip = "RkNameScoreToolTip";


    public const string RkScore = "RkScore";
    public const string RkLblScoreToolTip = "RkLblScoreToolTip";
    public const string RkScoreName = "RkScoreName";
    public const string RkScoreNameToolTip = "RkScoreNameToolTip";

    public const string RkTxtConfidenceToolTip = "RkTxtConfidenceToolTip";
    public const string RkConfidence = "RkConfidence";
    public const string RkConfidenceToolTip = "RkConfidenceToolTip";

    /// <summary>
    /// Like every key here, its value equals its name, so a missing resource entry is found by
    /// searching for this exact text.
    /// </summary>
    public const string RkShowInputImageToolTip = "RkShowInputImageToolTip";
  }
}
