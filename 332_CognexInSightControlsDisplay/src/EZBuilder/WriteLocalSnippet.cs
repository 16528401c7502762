using System;
using System.Text;

namespace Cognex.InSight.Controls.Display.EZBuilder
{
    /// <summary>
    /// The <see cref="Cognex.InSight.Controls.Display.EZBuilder.WriteLocalSnippet"/> class is an
    /// <see cref="Cognex.InSight.Controls.Display.EZBuilder.EasyBuilderNamedSnippet"/> subclass for
    /// the WriteLocal snippet.
    /// </summary>
    public class WriteLocalSnippet : WriteFileSnippet
    {
        #region Constructors

        /// <summary>
        /// Constructor: create an instance and wrap an WriteLocal snippet in the spreadsheet.
        /// </summary>
        /// <param name="ezSystem">the EasyBuilderSystem object containing the spreadsheet</param>
        /// <param name="cellRange">the range of spreadsheet cells that should be wrapped as a snippet</param>
        public WriteLocalSnippet(EasyBuilderSystem ezSystem, Cognex.InSight.SolmetorCellRange cellRange) :
            base(ezSystem, cellRange)
        {
             
        }

        #endregion

        #region Static Methods

        /// <summary>
        /// Inserts the WriteLocal template under the given name; throws NotSupportedException
        /// without changing cells when the sensor lacks WriteLocal.
        /// </summary>
        public static WriteLocalSnippet InsertSnippet(EasyBuilderSystem system, string name)
        {
            if (!system.FunctionExists("WriteLocal"))
            {
                throw new NotSupportedException(String.Format("{0} is not supported on this sensor.", "WriteLocalSnippet"));
            }

            return (WriteLocalSnippet)system.InsertNamedSnippet("EasyBuilder\\WriteLocal.cxd", name);
        }

        #endregion


        #region Base Class Overrides

        /// <summary>
        /// Updates the expression in the spreadsheet for the snippet.
        /// Called when the snippet is created, and when any of the key input parameters changes.
        /// </summary>
        public override void UpdateExpression()
        {
            try
            {
                // Skipped silently when the function cell or results are unavailable.
                if (mWriteFunctionLocation.IsValid && (mEasyBuilderSystem.InSight.Results != null))
                {
                    // cell references must be resolved (absolute row and col) to ensure they
                    // do not move when new functions are inserted.
                    string fileName = (mActualFileNameLocation.IsValid ? mActualFileNameLocation : mFileNameLocation).ToString(true, true);
                    // The value cells are passed rather than the list cells, so the function gets
                    // the values derived from the selections.
                    string fileType = mFileTypeValueLocation.ToString(true, true);
                    string fileContents = mFileContentsLocation.ToString(true, true);
                    string writeType = mWriteTypeValueLocation.ToString(true, true);

                    StringBuilder sb = new StringBuilder("WriteLocal($A$0,");
                    sb.Append(fileName);
                    sb.Append(",");
                    sb.Append(fileType);
                    sb.Append(",");
                    sb.Append(fileContents);
                    sb.Append(",");
                    sb.Append(writeType);
                    sb.Append(")");

                    string writeFunction = sb.ToString();

                    // Only written when different, to avoid needless re-evaluation.
                    if (writeFunction != mEasyBuilderSystem.InSight.Results.Cells[mWriteFunctionLocation].Expression)
                    {
                        mEasyBuilderSystem.InSight.SetExpression(mWriteFunctionLocation, writeFunction, false);
                    }
                }
            }
            catch (Exception ex)
            {
                Cognex.Explorer.Diagnostics.SolmetorTrace.LogCritical(ex, "UpdateExpression");
            }
        }

        internal override EasyBuilderSignals GetSignals(EasyBuilderSignals signals, SignalOptions options)
        {
            // Registers the enable and file name cells only for SignalOptions.All; otherwise the
            // collection comes back unchanged.
            if (options == SignalOptions.All)
            {
                // Register read cell addresses
                var cellLocations = new EditCellLocation[]
                {
                    new EditCellLocation(mEnabledLocation, true, false),
                    new EditCellLocation(mFileNameLocation, true, true),         // Filename is a literal
                };

                foreach (var cellLocation in cellLocations)
                {
                    var cell = mEasyBuilderSystem.InSight.Results.Cells[cellLocation.CellLocation];
                    if (cell != null)
                    {
                        signals.Add(this.Name, mEasyBuilderSystem.GetEditCellLabel(cell.Location, true), cell.Location);
                    }
                }
            }

            return signals;
        }

        #endregion
    }
}
