using System;


namespace Cognex.InSight.Controls.Display.EZBuilder
{
    #region WriteImageLocalSnippet class

    /// <summary>
    /// Represents an instance of a WriteImageLocal snippet in the spreadsheet.
    /// A write image local snippet wraps a write image local function, writes an image to the sensor camera,
    /// with a name provided, or default name.
    /// </summary>
    /// <summary>
    /// The <see cref="Cognex.InSight.Controls.Display.EZBuilder.WriteImageLocalSnippet"/> class is an
    /// <see cref="Cognex.InSight.Controls.Display.EZBuilder.EasyBuilderNamedSnippet"/> subclass for
    /// the WriteImage snippet.
    /// </summary>
    public class WriteImageLocalSnippet : WriteImageSnippet
    {
        #region Constructors

        /// <summary>
        /// Constructor: create an instance and wrap a WriteImageLocal snippet in the spreadsheet.
        /// </summary>
        /// <param name="ezSystem">the EasyBuilderSystem object containing the spreadsheet</param>
        /// <param name="cellRange">the range of spreadsheet cells that should be wrapped as a snippet</param>
        public WriteImageLocalSnippet
            (EasyBuilderSystem ezSystem, Cognex.InSight.SolmetorCellRange cellRange)
            : base(ezSystem, cellRange) { }

        #endregion

        #region Static Methods

        /// <summary>
        /// Inserts the WriteImageLocal template under the given name. Throws NotSupportedException
        /// when the sensor has no WriteImageLocal function, before any cell is changed.
        /// </summary>
        public static WriteImageLocalSnippet InsertSnippet(EasyBuilderSystem system, string name)
        {
            if (!system.FunctionExists("WriteImageLocal"))
            {
                throw new NotSupportedException(String.Format("{0} is not supported on this sensor.", "WriteImageLocalSnippet"));
            }

            // The cast holds only if the snippet manager maps this template to
            // WriteImageLocalSnippet.
            return (WriteImageLocalSnippet)system.InsertNamedSnippet("EasyBuilder\\WriteImageLocal.cxd", name);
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
                // Without the function cell or loaded results there is nothing to compare against,
                // so the rebuild is skipped silently.
                if (mWriteFunctionLocation.IsValid && (mEasyBuilderSystem.InSight.Results != null))
                {
                    // cell references must be resolved (absolute row and col) to ensure they
                    // do not move when new functions are inserted.
                    string fileName = (mActualFileNameLocation.IsValid ? mActualFileNameLocation : mFileNameLocation).ToString(true, true);
                    // The resolved file name cell is preferred so counter and timestamp apply; the
                    // raw file name cell is used only when the template lacks it.
                    string maxAppendValue = mMaxAppendValueLocation.ToString(true, true);
                    // The combined reset cell, when present, merges manual and external reset so
                    // either one resets the counter.
                    string resetAppendValue = (mCombinedResetAppendValueLocation.IsValid ? mCombinedResetAppendValueLocation : mResetAppendValueLocation).ToString(true, true);
                    string fileFormat = mFileFormatLocation.ToString(true, true);
                    // Templates without an overlays cell pass the constant 0, so overlays are
                    // never saved for them.
                    string saveGraphicOverlays = mSaveGraphicOverlaysValueLocation.IsValid ? mSaveGraphicOverlaysValueLocation.ToString(true, true) : "0";
                    string imageSize = mImageSizeLocation.ToString(true, true);

                    // Image size is a zero-based list index and the function takes a one-based
                    // value, hence the +1; index 0 is passed as 1.
                    string writeFunction = string.Format("WriteImageLocal($A$0,$A$0,{0},{1},{2},{3},{4},{5}+1)", fileName, maxAppendValue, resetAppendValue, fileFormat, saveGraphicOverlays, imageSize);

                    // Only a changed expression is written, so repeated calls do not re-trigger
                    // evaluation.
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

        /// <summary>
        /// Signals are registered only for SignalOptions.All; other options return the collection
        /// unchanged.
        /// </summary>
        internal override EasyBuilderSignals  GetSignals(EasyBuilderSignals signals, SignalOptions options)
        {
            if (options == SignalOptions.All)
            {
                // Register read cell addresses
                var cellLocations = new EditCellLocation[]
                {
                    new EditCellLocation(mEnabledLocation, true, false),
                    new EditCellLocation(mFileNameLocation, true, true),         // Filename is a literal
                    new EditCellLocation(mResetAppendValueLocation, true, false),
                    new EditCellLocation(mExternalResetAppendValueLocation, true, false),
                    new EditCellLocation(mSaveGraphicOverlaysValueLocation, true, false),
                };

                foreach (var cellLocation in cellLocations)
                {
                    // Cells absent from the template are skipped rather than registered.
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

    #endregion
}
