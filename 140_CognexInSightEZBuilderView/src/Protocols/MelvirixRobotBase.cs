using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing.Design;

namespace Cognex.InSight.EZBuilderView.Protocols
{
    using Cognex.InSight.Controls.Display;
    using Cognex.InSight.Cell;
    using Cognex.InSight.Controls.Display.EZBuilder;
    using Cognex.InSight.Controls.Display.Internal;
    using Cognex.InSight.EZBuilderView.Resources;

    /// <summary>
    /// This provides the common functionality for both TwoWire and Ethernet Melvirix interfaces
    /// </summary>
    public abstract class MelvirixRobotBase : EasyBuilderProtocol, IFormatOutputStringProtocol3
    {
        #region Non-Persistant Members

        private SolmetorCellRange mOutputRange = SolmetorCellRange.Empty;
        private readonly SolmetorCellLocation mOutputStringLengthLocation = SolmetorCellLocation.Invalid;
        private readonly SolmetorCellLocation mOutputStringLocation = SolmetorCellLocation.Invalid;
        
        #endregion

        #region Constructors

        /// <summary>
        /// Public constructor used by V3 and beyond.
        /// </summary>
        public MelvirixRobotBase(EasyBuilderSystem easyBuilderSystem, SolmetorCellRange cellRange, Guid guid)
            : base(easyBuilderSystem, cellRange, guid)
        {
            mOutputStringLocation = FindTaggedLocation("OutputString");
            mOutputStringLengthLocation = FindTaggedLocation("Length");
            // The output range exists only when both Start and End tags are found; otherwise it
            // stays empty and the DataValues setter does nothing.
            SolmetorCellLocation start = FindTaggedLocation("Start");
            SolmetorCellLocation end = FindTaggedLocation("End");
            if (start.IsValid && end.IsValid)
                mOutputRange = new SolmetorCellRange(start, end); 

            UpdateSymbolicTags(false);

            // Both handlers are removed in DisposeInternal; the two lists must stay in step or the
            // system keeps this protocol alive.
            mEasyBuilderSystem.PreSnippetDelete +=
                new PreToolDeleteEventHandler(mEasyBuilderSystem_PreToolDelete);

            mEasyBuilderSystem.PreToolPropertyDelete +=
                new PreToolPropertyDeleteEventHandler(mEasyBuilderSystem_PreToolPropertyDelete);
        }

        public override void UpdateSymbolicTags(bool forceUpdate)
        {
            base.UpdateSymbolicTags(forceUpdate);

            // Report the output string as "Job.Robot.FormatString".
            mEasyBuilderSystem.SetSymbolicTag(mOutputStringLocation, "Job.Robot.FormatString", Resources.EZBuilderView.JobRobotFormatString, forceUpdate);
        }

        protected override void DisposeInternal()
        {
            mEasyBuilderSystem.PreSnippetDelete -=
                new PreToolDeleteEventHandler(mEasyBuilderSystem_PreToolDelete);

            mEasyBuilderSystem.PreToolPropertyDelete -=
                new PreToolPropertyDeleteEventHandler(mEasyBuilderSystem_PreToolPropertyDelete);

            base.DisposeInternal();
        }

        /// <summary>
        /// Update the output buffer data values when a tool is deleted in EasyBuilder
        /// </summary>
        void mEasyBuilderSystem_PreToolDelete(object sender, PreSnippetDeleteEventArgs e)
        {
            HandleDelete(e);
        }

        /// <summary>
        /// Update the output buffer data values when a tool's properties are deleted in EasyBuilder
        /// </summary>
        void mEasyBuilderSystem_PreToolPropertyDelete(object sender, PreToolPropertyDeleteEventArgs e)
        {
            HandleDelete(e);
        }

        /// <summary>
        /// Update the output buffer data values.
        /// </summary>
        private void HandleDelete(IEasyBuilderDeleteArgs iDeleteArgs)
        {
            // The buffer is rewritten only when something was actually dropped, to avoid rewriting
            // cells on every delete.
            bool deleted = false;
            List<MelvirixDataValue> dataValues = new List<MelvirixDataValue>();

            // Drop every data value whose location is contained in the
            //  tools being deleted and rewrite the buffer if any was dropped.
            foreach (MelvirixDataValue dataValue in DataValues)
            {
                // Entries with an invalid location are dropped here as well, but on their own they
                // do not cause a rewrite.
                if (dataValue.Location.IsValid)
                {
                    if (iDeleteArgs.Contains(dataValue.Location))
                    {
                        deleted = true;
                        continue;
                    }
                    dataValues.Add(dataValue);
                }
            }

            if (deleted)
            {
                // Writing the shorter list shifts the remaining values up and clears the trailing
                // slots.
                DataValues = dataValues;
            }
        }
        #endregion

        #region Rendering

        public override List<Control> GetEditControls()
        {
            List<Control> result = new List<Control>();

            FormatRobotStringControl3 robotFormatStringControl = new FormatRobotStringControl3();
            robotFormatStringControl.Text = Resources.EZBuilderView.RobotFormatOutputStringControlText;
            robotFormatStringControl.EZSystem = this.mEasyBuilderSystem;
            robotFormatStringControl.Protocol = this;
            result.Add(robotFormatStringControl);
            
            return result;
        }
        #endregion

        #region Saving and Restoring

        public override void Save(Hashtable props)
        {
            List<MelvirixDataSymbol> dataValues = new List<MelvirixDataSymbol>();
            // The getter rebuilds the list from the cells on each call, so it is read once here.
            List<MelvirixDataValue> dataValues2 = DataValues;

            foreach (MelvirixDataValue dataValue in dataValues2)
            {
                // Check for the foreign tag map override
                SolmetorSymbolicTag symbolicTag = mEasyBuilderSystem.InSight.GetInternalIsp().EvMessageHandler.TagMapCollection[dataValue.Location];
                // Values without a tag are not saved and are lost on restore.
                if (null != symbolicTag)
                    dataValues.Add(new MelvirixDataSymbol(symbolicTag.Name, dataValue.DecimalPlaces));
            }

            props["MelvirixSymbols"] = dataValues;

            // cannot save the outputRange because its the range of the control we are editing
        }

        public override void Restore(Hashtable props)
        {
            List<MelvirixDataSymbol> dataValues = props["MelvirixSymbols"] as List<MelvirixDataSymbol>;
            if (null != dataValues)
            {
                List<MelvirixDataValue> dataValues2 = new List<MelvirixDataValue>();
                foreach (MelvirixDataSymbol dataValue in dataValues)
                {
                    // Check for the foreign tag map override
                    SolmetorSymbolicTag symbolicTag = mEasyBuilderSystem.InSight.GetInternalIsp().EvMessageHandler.TagMapCollection[dataValue.Symbol];
                    if (null != symbolicTag)
                        dataValues2.Add(new MelvirixDataValue(symbolicTag.Location, dataValue.DecimalPlaces));
                }
                DataValues = dataValues2; 
                
                // cannot restore the outputRange because its the range of the control we are editing
            }
        }

        #endregion

        /// <summary>
        /// Parses the snippets in the output buffer area and returns them
        /// as a list of MelvirixDataValues
        /// </summary>
        public List<MelvirixDataValue> DataValues
        {
            get
            {
                List<MelvirixDataValue> dataValues = new List<MelvirixDataValue>();

                SolmetorCellLocation cell = mOutputRange.Location;

                // move through all the cells in the output buffer area
                // Step by 2 columns so as to skip the 
                // Stringf expressions in the buffer.
                for (int column = mOutputRange.Column; column <= mOutputRange.LastColumn; column += 2)
                {
                    cell.Column = column;
                    // Cells are read column by column, top to bottom, so list order follows that
                    // walk and must match the order the setter writes.
                    for (int row = mOutputRange.Row; row <= mOutputRange.LastRow; ++row)
                    {
                        cell.Row = row;
                        SolmetorCell outputExpression = mEasyBuilderSystem.InSight.Results.Cells[cell];
                        if (null != outputExpression)
                        {
                            // check the cell's expression
                            string expression = outputExpression.GetExpression();
                            // Only cells whose expression parses as a bare cell reference count as
                            // data values; empty or formula cells are skipped without affecting
                            // the decimal places of others.
                            SolmetorCellLocation optLoc = SolmetorCellLocation.TryParse(expression);
                            if (optLoc.IsValid)
                            {
                                // parse the current location for the "DecimalPlaces"
                                // check the next cell's (with the Stringf/fmt_args) expression
                                // for the Decimal Places
                                int decimalPlaces = 3;
                                // The pair cell sits one column to the right of the value cell, so
                                // the buffer is laid out as value/Stringf column pairs.
                                SolmetorCellLocation stringFloatCell = cell;
                                stringFloatCell.Column += (1);
                                SolmetorCell stringFloatCombo = mEasyBuilderSystem.InSight.Results.Cells[stringFloatCell];
                                if (null != stringFloatCombo)
                                {
                                    string exp = stringFloatCombo.GetExpression();
                                    if (null != exp)
                                    {
                                        // The search starts at index 8 to skip the leading
                                        // Stringf(" text; the digit just before the first later
                                        // "f" is taken as the precision, e.g. Stringf(",%.2f",B5)
                                        // gives 2 decimal places.
                                        int floatIdx = exp.IndexOf("f", 8);
                                        if (-1 != floatIdx)
                                        {
                                            char dc = exp[floatIdx - 1];
                                            // Only a single digit from 0 to 6 is accepted;
                                            // anything else keeps the default of 3.
                                            if (dc >= '0' && dc <= '6')
                                                decimalPlaces = dc - '0';
                                        }
                                    }
                                }//if (null != stringFloatCombo)...

                                dataValues.Add(new MelvirixDataValue(optLoc, decimalPlaces));
                            }//if (optLoc.IsValid)...
                        }//if (null != outputExpression)...
                    }//for row...
                }//for column...

                return dataValues;
            }
            set
            {
                List<MelvirixDataValue> dataValues = value;
                // An empty output range means the tagged Start or End cells were missing, so
                // nothing can be written.
                if (null != dataValues && !mOutputRange.IsEmpty)
                {
                    int dataValueIndex = 0;

                    SolmetorCellLocation cell = mOutputRange.Location;

                    // move through all the cells in the output buffer area
                    // Step by 2 columns so as to skip the 
                    // Stringf expressions in the buffer.
                    for (int column = mOutputRange.Column; column <= mOutputRange.LastColumn; column += 2)
                    {
                        cell.Column = column;
                        for (int row = mOutputRange.Row; row <= mOutputRange.LastRow; ++row)
                        {
                            cell.Row = row;
                            SolmetorCellLocation nextCell = cell;
                            nextCell.Column += (1);

                            // In case we have a bad number of results for the output
                            // vector make sure there is a valid expression before
                            // generating a string expression for the pair.
                            string expressionString = string.Empty;
                            string formattedString = "Stringf(\"\")";
                            // Slots past the end of the list are written as an empty value and an
                            // empty Stringf, which clears values left over from a longer earlier
                            // list.
                            if (dataValueIndex < dataValues.Count)
                            {
                                string expression = string.Empty;
                                // Does the result exist for this location, if it does then
                                // we can generate a meaningful format string.
                                // The cell will only be valid if the result exists
                                SolmetorCell curCell = mEasyBuilderSystem.InSight.Results.Cells[dataValues[dataValueIndex].Location];
                                if (null != curCell)
                                {
                                    // Data types other than Int32, Float and String leave the
                                    // specifier empty, so the Stringf still refers to the cell but
                                    // prints no value.
                                    switch (curCell.DataType)
                                    {
                                        case SolmetorCellDataType.Integer:
                                            expression = "%d";
                                            break;
                                        case SolmetorCellDataType.Float:
                                            expression = string.Format("%.{0}f", dataValues[dataValueIndex].DecimalPlaces);
                                            break;
                                        case SolmetorCellDataType.String:
                                            expression = "%s";
                                            break;
                                        default:
                                            break;

                                    }//switch (curCell.Datatype)
                                }//if (null != curCell)
                                // The location is written with absolute row and column so the
                                // reference is not shifted when cells move.
                                expressionString = dataValues[dataValueIndex].Location.ToString(true, true);
                                // Every entry but the first is prefixed with a comma, so the
                                // concatenated output reads like "12,3.500,abc".
                                formattedString = string.Format("Stringf(\"{0}{1}\",{2})", dataValueIndex == 0 ? string.Empty : ",", expression, cell.ToString(true, true));
                            }

                            // Write the actual value expression
                            WriteExpression(cell, expressionString);

                            // Write the supporting Stringf cell
                            WriteExpression(nextCell, formattedString);

                            // The index advances once per slot, so slot n always holds list entry
                            // n or an empty pair.
                            dataValueIndex++;
                        }
                    }
                    // Update results (in case we changed anything)
                    mEasyBuilderSystem.UpdateResults();
                }//if...
            }
        }

        public int MaxDataValues
        {
            get
            {
                int dataValueCount = 0;
                if (!mOutputRange.IsEmpty)
                    dataValueCount = (((mOutputRange.Rows * mOutputRange.Columns) / 2));

                return dataValueCount;
            }
        }


        /// <summary>
        /// Returns the format string found in the Melvirix output buffer.
        /// </summary>
        public string OutputString
        {
            get
            {
                return mEasyBuilderSystem.GetCellString(mOutputStringLocation);
            }
        }

        /// <summary>
        /// Returns the length of the Melvirix output format string (read from a Cognex cell).
        /// </summary>
        public int OutputStringLength
        {
            get
            {
                // The length cell holds a float, which is truncated toward zero when cast to int.
                return (int)mEasyBuilderSystem.GetCellFloat(mOutputStringLengthLocation);
            }
        }

        /// <summary>
        /// Helper method to write an expression to a cell. This code allows the cell to exist in a protected state.
        /// </summary>
        /// <param name="loc">The cell location to write to.</param>
        /// <param name="expr">The expression to write to the cell.</param>
        private void WriteExpression(SolmetorCellLocation loc, string expr)
        {
            if (loc.IsValid)
            {
                // check the cell's (with the value expression) expression
                bool writeCell = true;
                SolmetorCell cell = mEasyBuilderSystem.InSight.Results.Cells[loc];
                if (null != cell)
                {
                    // The comparison ignores case, so a cell is not rewritten when only the letter
                    // case differs, which avoids needless job changes.
                    writeCell = (!cell.GetExpression().ToLower().Equals(expr.ToLower()));
                }
                if (writeCell)
                {
                    try
                    {
                        mEasyBuilderSystem.InSight.SetExpression(loc, expr, false);
                    }
                    catch (SolmetorCellProtectionException)
                    {
                    }
                }
            }
        }

        #region IFormatOutputStringProtocol3 Members

        SolmetorCellRange IFormatOutputStringProtocol3.CellRange
        {
            get
            {
                return base.CellRange;
            }
        }

        #endregion
    }

    /// <summary>
    /// This class will store the data location and the decimal places to display
    /// for formated data values.
    /// </summary>
    public class MelvirixDataValue
    {
        private readonly SolmetorCellLocation mLocation;
        private int mDecimalPlaces;

        public MelvirixDataValue(SolmetorCellLocation location, int decimalPlaces)
        {
            mLocation = location;
            mDecimalPlaces = decimalPlaces;
        }
        public MelvirixDataValue(SolmetorCellLocation location) : this(location, 3) { }

        public SolmetorCellLocation Location
        {
            get { return mLocation; }
        }

        /// <summary>
        /// Gets / Sets the total decimal width allowed for the floating
        /// point number generated by this format data.  Only applies
        /// if the data location is a floating point.
        /// </summary>
        public int DecimalPlaces
        {
            get
            {
                return mDecimalPlaces;
            }
            set
            {
                mDecimalPlaces = value;
            }
        }
    }

    /// <summary>
    /// This class will store the data symbol and the decimal places to display
    /// for formated data values.
    /// </summary>
    public class MelvirixDataSymbol
    {
        private readonly string mSymbol;
        private int mDecimalPlaces;

        public MelvirixDataSymbol(string symbol, int decimalPlaces)
        {
            mSymbol = symbol;
            mDecimalPlaces = decimalPlaces;
        }
        public MelvirixDataSymbol(string symbol) : this(symbol, 3) { }

        public string Symbol
        {
            get { return mSymbol; }
        }

        /// <summary>
        /// Gets / Sets the total decimal width allowed for the floating
        /// point number generated by this format data.  Only applies
        /// if the data location is a floating point.
        /// </summary>
        public int DecimalPlaces
        {
            get
            {
                return mDecimalPlaces;
            }
            set
            {
                mDecimalPlaces = value;
            }
        }
    }
}
