using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using Cognex.InSight.EZBuilderView.ContextPane;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.EZBuilderView.Resources;
using Cognex.InSight.Cell;

namespace Cognex.InSight.EZBuilderView.Protocols
{
    using EZBuilderView = global::Cognex.InSight.EZBuilderView.Resources.EZBuilderView;

    /// <summary>
    /// Format a list of positions to the robot protocol
    /// </summary>
    public abstract class RobotStringProtocolBase : RobotProtocolBase, IFormatRobotStringProtocol
    {
        #region members
        /// <summary>
        /// A reference to the format output string.  This is returned to the user.
        /// </summary>
        private SolmetorCellLocation mRobotFormatStringLocation = SolmetorCellLocation.Invalid;

        /// <summary>
        /// A reference to the custom format string.
        /// </summary>
        private SolmetorCellLocation mCustomRobotFormatStringLocation = SolmetorCellLocation.Invalid;

        /// <summary>
        /// A reference to the use custom checkbox.  
        /// </summary>
        private SolmetorCellLocation mUseCustomRobotFormatStringLocation = SolmetorCellLocation.Invalid;
        #endregion

        #region initializing

        /// <summary>
        /// Create the robot xy protocol
        /// </summary>
        /// <param name="easyBuilderSystem">The Easy Builder System that the tools are created in.</param>
        /// <param name="cellRange">the position of the formatter</param>
        /// <param name="guid">the unique identifier</param>
        protected RobotStringProtocolBase(EasyBuilderSystem easyBuilderSystem, SolmetorCellRange cellRange, Guid guid)
            : base(easyBuilderSystem, cellRange, guid)
        {

        }

        /// <summary>
        /// Finds the tagged locations
        /// </summary>
        protected override void FindTaggedLocations()
        {
            // The base lookups must run first, because the base constructor calls this override
            // before this class's own constructor body runs.
            base.FindTaggedLocations();
            mRobotFormatStringLocation = FindTaggedLocation("RobotFormatString");
            mUseCustomRobotFormatStringLocation = FindTaggedLocation("RobotUseCustomFormat");
            mCustomRobotFormatStringLocation = FindTaggedLocation("RobotCustomFormatString");
        }

        /// <summary>
        /// Update the symbolic tags that we find from the expressions
        /// </summary>
        public override void UpdateSymbolicTags(bool forceUpdate)
        {
            base.UpdateSymbolicTags(forceUpdate);
            // Only the output string cell gets a symbolic tag here. The custom format and checkbox
            // cells are left untagged.
            mEasyBuilderSystem.SetSymbolicTag(mRobotFormatStringLocation, "Job.Robot.FormatString", EZBuilderView.JobRobotFormatString, forceUpdate);
        }

        #endregion

        #region Override functions
        /// <summary>
        /// When a tool is deleted, we need to reset the formatter, otherwise we are pointing to the wrong format location.
        /// </summary>
        /// <param name="sender">Sender of the event</param>
        /// <param name="e">The args for the event</param>
        protected override void EasyBuilderSystemPreSnippetDelete(object sender, PreSnippetDeleteEventArgs e)
        {
            // Removes the deleted fixtures from the positions first, then fixes the custom format
            // string's references.
            base.EasyBuilderSystemPreSnippetDelete(sender, e);

            if (mCustomRobotFormatStringLocation.IsValid)
            {
                NativeProtocolBase.HandleFormatStringToolDeletion(mEasyBuilderSystem.InSight, e, mCustomRobotFormatStringLocation);
            }
        }
        #endregion

        #region IFormatRobotProtocol Members

        /// <summary>
        /// The main configuration widgets
        /// </summary>
        /// <returns>The edit controls.</returns>
        public override List<Control> GetEditControls()
        {
            List<Control> list = new List<Control>();
            // A single slot uses the simple editor. Zero or several slots use the multi-position
            // editor.
            if (MaxRobotPositions == 1)
            {
                FormatRobotStringControl frs = new FormatRobotStringControl();
                frs.Protocol = this;
                frs.EZSystem = mEasyBuilderSystem;
                frs.Text = EZBuilderView.RobotFormatOutputStringControlText;
                list.Add(frs);
            }
            else
            {
                FormatRobotStringControl2 frs = new FormatRobotStringControl2();
                frs.Text = EZBuilderView.RobotFormatOutputStringControlText;
                frs.Init(mEasyBuilderSystem, this);
                list.Add(frs);
            }
            return list;
        }

        #endregion

        #region Save and Restore
        /// <summary>
        /// Save a list of the positions.
        /// </summary>
        /// <param name="props">hash table for the save state</param>
        public override void Save(Hashtable props)
        {
            base.Save(props);
            // Saved even when the checkbox cell is missing, in which case the getter gives false.
            props["UseCustomRobotFormat"] = UseCustomFormat;

            if (mCustomRobotFormatStringLocation.IsValid)
            {
                SolmetorCell cell = mEasyBuilderSystem.InSight.Results.Cells[mCustomRobotFormatStringLocation];
                if (cell != null)
                {
                    // The expression is stored using tag names, so Restore can rebind it after
                    // cell locations change.
                    string expression = mEasyBuilderSystem.ConvertExpressionToTags(cell.GetExpression());
                    props["CustomRobotFormatStringExpression"] = expression;
                }
            }
        }

        /// <summary>
        /// Restore the protocol from a previous save stat.
        /// </summary>
        /// <param name="props">hash table for the save state</param>
        public override void Restore(Hashtable props)
        {
            base.Restore(props);

            // Missing or non-bool values leave the checkbox as it is.
            if (props["UseCustomRobotFormat"] is bool)
            {
                bool useCustom = (bool)props["UseCustomRobotFormat"];
                UseCustomFormat = useCustom;
            }

            if (mCustomRobotFormatStringLocation.IsValid)
            {
                string expression = props["CustomRobotFormatStringExpression"] as string;
                // A null or empty saved expression leaves the current custom format untouched.
                if (!string.IsNullOrEmpty(expression))
                {
                    string convertedExpression = mEasyBuilderSystem.ConvertExpressionToCells(expression);
                    WriteExpression(mCustomRobotFormatStringLocation, convertedExpression);
                }
            }
        }
        #endregion

        #region Configuration functions
        /// <summary>
        /// Open the custom dialog
        /// </summary>
        public void EditCustomFormat()
        {
            if (mEasyBuilderSystem != null && mCustomRobotFormatStringLocation.IsValid)
            {
                Hashtable h = new Hashtable();
                h.Add("EasyBuilderSystem", mEasyBuilderSystem);
                // Passes the dialog type that the property sheet uses for picking the format
                // buffer.
                h.Add("SelectFormatBufferDialogType", typeof(SelectFormatBufferDialog));
                mEasyBuilderSystem.OpenPropertySheet(mCustomRobotFormatStringLocation, h);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to send a custom format.
        /// </summary>
        /// <value>
        ///   <c>true</c> if send custom format; otherwise, <c>false</c>.
        /// </value>
        public bool UseCustomFormat
        {
            get
            {
                bool bVal = false;
                // Reads as false when the cell is missing, is not a checkbox, or there are no
                // results.
                if (mUseCustomRobotFormatStringLocation.IsValid && mEasyBuilderSystem.InSight.Results != null)
                {
                    SolmetorCellCheckBox cb = mEasyBuilderSystem.InSight.Results.Cells[mUseCustomRobotFormatStringLocation] as SolmetorCellCheckBox;
                    if (cb != null)
                    {
                        bVal = cb.Checked;
                    }
                }
                return bVal;
            }
            set
            {
                try
                {
                    if (mUseCustomRobotFormatStringLocation.IsValid && mEasyBuilderSystem.InSight.Results != null)
                    {
                        SolmetorCellCheckBox cb = mEasyBuilderSystem.InSight.Results.Cells[mUseCustomRobotFormatStringLocation] as SolmetorCellCheckBox;
                        if (cb != null)
                        {
                            mEasyBuilderSystem.InSight.SetCheckBox(cb.Location, value);
                            // Results are refreshed right away so readers such as
                            // RobotFormattedString see the new mode.
                            mEasyBuilderSystem.UpdateResults();
                        }
                    }
                }
                catch (SolmetorNetworkException)
                {
                }
                catch (SolmetorNotConnectedException)
                {
                }
                catch (ArgumentException)
                {
                }
                catch (SolmetorExpressionException)
                {
                }
                catch (SolmetorInSightLockedException)
                {
                }
            }
        }

        /// <summary>
        /// Gets the output string sent to the robot.  This is a calculated value based accumulated internally in the system.
        /// </summary>
        /// <value>
        /// The string.
        /// </value>
        public string RobotFormattedString
        {
            get
            {
                // Returned as-is when the output cell location or the cell itself is missing.
                string str = "#ERR";
                if (mRobotFormatStringLocation.IsValid)
                {
                    SolmetorCell cell = mEasyBuilderSystem.InSight.Results.Cells[mRobotFormatStringLocation];
                    if (cell != null)
                    {
                        str = cell.Text;
                    }
                }
                return str;
            }
        }

        #endregion

        /// <summary>
        /// If we have already formatted it, but not updated the results, the button can get out of control, so here is a way to checked before external updates
        /// </summary>
        public void UpdateUseCustomFormat()
        {
            if (mEasyBuilderSystem.InSight.Results != null)
            {
                // Refreshes results first so the comparison below uses current cells.
                mEasyBuilderSystem.UpdateResults();

                // use the text cell + 1 row to get the formatted instead of running it twice
                string resultString = String.Empty;


                if (mRobotFormatStringLocation.IsValid)
                {
                    SolmetorCellLocation robotFormatStringLocation = mRobotFormatStringLocation;
                    // The default formatted expression is taken from the cell one row below the
                    // output cell, which is read instead of being computed again.
                    ++robotFormatStringLocation.Row;
                    SolmetorCell cell = mEasyBuilderSystem.InSight.Results.Cells[robotFormatStringLocation];
                    if (cell != null)
                    {
                        resultString = cell.GetExpression();
                    }
                }

                string customString = String.Empty;
                if (mCustomRobotFormatStringLocation.IsValid)
                {
                    SolmetorCell cell = mEasyBuilderSystem.InSight.Results.Cells[mCustomRobotFormatStringLocation];
                    if (cell != null)
                    {
                        customString = cell.GetExpression();
                    }
                }

                // Custom mode turns on only when the custom expression differs from the default
                // one. The match is case-sensitive, unlike WriteExpression.
                UseCustomFormat = !resultString.Equals(customString);
            }
        }

        /// <summary>
        /// Gets the encoded location.
        /// </summary>
        /// <value>
        /// The encoded location.
        /// </value>
        public string EncodedLocation
        {
            get
            {
                return GetEncodedLocation(mRobotFormatStringLocation);
            }
        }

        /// <summary>
        /// Gets the encoded location.
        /// </summary>
        /// <param name="cellLocation">The cell location.</param>
        /// <returns>The encoded location, or an empty string if the location is invalid.</returns>
        protected virtual string GetEncodedLocation(SolmetorCellLocation cellLocation)
        {
            if (!cellLocation.IsValid)
            {
                return string.Empty;
            }

            // A relative reference with no absolute markers.
            return cellLocation.ToString(false, false);
        }
    }
}
