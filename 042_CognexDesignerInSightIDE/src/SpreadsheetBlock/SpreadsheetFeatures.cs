/*
 * Holds the feature names that the properties view checks against the current view. Each
 * constant's value is its own identifier, taken through nameof.
 */
namespace Cognex.Designer.InSight.IDE.SpreadsheetBlock
{
    public class SpreadsheetFeatures
    {
        #region Block properties view

        public const string SpreadsheetBlockPropertiesView_InputPins = nameof(SpreadsheetBlockPropertiesView_InputPins);
        public const string SpreadsheetBlockPropertiesView_OutputPins = nameof(SpreadsheetBlockPropertiesView_OutputPins);

        #endregion

        public SpreadsheetFeatures()
        {
        }
    }
}
