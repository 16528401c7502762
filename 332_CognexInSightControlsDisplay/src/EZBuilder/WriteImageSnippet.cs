namespace Cognex.InSight.Controls.Display.EZBuilder
{
    /// <summary>
    /// Base class for write image snippets.
    /// </summary>
    public abstract class WriteImageSnippet : WriteFunctionSnippet
    {
        #region Constructors

        /// <summary>
        /// Constructor: create an instance and wrap a snippet in the spreadsheet.
        /// </summary>
        /// <param name="ezSystem">the EasyBuilderSystem object containing the spreadsheet</param>
        /// <param name="cellRange">the range of spreadsheet cells that should be wrapped as a snippet</param>
        public WriteImageSnippet
            (EasyBuilderSystem ezSystem, Cognex.InSight.SolmetorCellRange cellRange)
            : base("WriteImage", ezSystem, cellRange)
        {

        }

        #endregion
    }
}
