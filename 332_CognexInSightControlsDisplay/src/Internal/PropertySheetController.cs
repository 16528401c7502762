/*
 * Lays out property-sheet arguments as blocks of sensor cells and writes them through the
 * controller's InSight object. Each argument fixes its block Size when it is constructed; CanDrop
 * then uses that Size to test whether the block fits at a location. Write fills the block and
 * reports the resulting range, together with the argument's Row, to the controller's
 * OnSheetReferenceCompleted. Edit arguments stack a label, a control, an optional value cell and
 * optional list-entry cells vertically, then copy the UI control's current value into the new
 * control cell. Graphic arguments put an edit-graphic cell followed by getter cells in one row,
 * and external region arguments use a single cell.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;
using Cognex.InSight.Internal;
using Cognex.InSight.Cell;
using Cognex.InSight.Graphic;
using Cognex.InSight.Controls.Display.Resources ;
using System.Drawing ;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// Shared base for the argument kinds; the stored Row is not used here but is passed back to
    /// the controller by every subclass Write when it reports the written range.
    /// </summary>
    public abstract class PropertySheetArgument : IPropertySheetArgument
    {
        private readonly PropertySheetController mController = null;
        private readonly int mRow = 0;

        internal PropertySheetArgument(PropertySheetController controller, int row)
        {
            mController = controller;
            mRow = row;
        }

        internal PropertySheetController Controller
        {
            get { return mController; }
        }

        internal int Row
        {
            get { return mRow; }
        }

        #region IPropertySheetArgument Members

        /// <summary>
        /// Builds a range of Size cells anchored at location, for example width 1 and height 3 at
        /// row 5 covering rows 5 to 7 of that column, and accepts the drop only if every cell in it
        /// is on the sheet and currently empty.
        /// </summary>
        public bool CanDrop(SolmetorCellLocation location)
        {
            SolmetorCellRange range = new SolmetorCellRange (location, this.Size);
            bool result = true;
            if (range.Contains(mController.CurrentCell))
            {
                // can't drop your own argument onto the property sheet expression...
                result = false;
            }
            else
            {
                // Target starts at the range origin; its column and row are overwritten on each
                // pass, so only the starting value comes from the range.
                SolmetorCellLocation target = range.Location ;
                // The rows of every column of the range are checked.
                for (int column = 0; result && (column < this.Size.Width); column++)
                {
                    target.Column = location.Column + column ;
                    // The inner break only leaves this row loop; the result test in the outer loop
                    // condition is what stops the remaining columns from being checked.
                    for (int row = range.Row; row <= range.LastRow; row++)
                    {
                        target.Row = row ;
                        // Location checks come before the Results lookup so an off-sheet cell is
                        // rejected without indexing Cells with it.
                        if ((target.Row < 0) || (target.Column < 0) || !target.IsValid)
                        {
                            result = false;
                            break;
                        }
                        // Any existing cell at the target counts as occupied, whatever its
                        // content.
                        SolmetorCell uiCell = this.mController.InSight.Results.Cells[target];
                        if (uiCell != null)
                        {
                            result = false;
                            break;
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Width is the number of columns and Height the number of rows the argument occupies;
        /// CanDrop and the subclass Write methods rely on it matching what Write actually fills.
        /// </summary>
        abstract internal Size Size
        {
            get;

        }
        public abstract void Write(SolmetorCellLocation loc);

        #endregion
    }

    /// <summary>
    /// Argument for a plain function parameter, written as a vertical stack whose contents depend
    /// on the parameter type.
    /// </summary>
    internal class PropertySheetEditArgument : PropertySheetArgument
    {
        private readonly SolmetorFunctionArg mArg = null;
        /// <summary>
        /// UI control whose current value is copied into the new sensor control cell at the end of
        /// Write.
        /// </summary>
        private readonly Control mControl = null;
        private readonly bool mRightButton = false;

        private string mLabelExpression = null;
        private string mControlExpression = string.Empty;
        private string mValueExpression = string.Empty;
        /// <summary>
        /// Quoted enum names that get cells of their own; it stays empty unless the ListBox
        /// expression is too long to fit in one cell.
        /// </summary>
        private readonly List<string> mListEntries = new List<string>();
        private Size mSize = System.Drawing.Size.Empty;

        internal PropertySheetEditArgument(
            PropertySheetController controller, int row, SolmetorFunctionArg arg, Control ctl, bool rightButton)
            : base(controller, row)
        {
            mArg = arg;
            mControl = ctl;
            mRightButton = rightButton;
            
            // Must run in the constructor, because Size is computed here and CanDrop may be called
            // before Write.
            CreateExpressions();
        }

        private void CreateExpressions()
        {
            // The label is the argument name prefixed by an apostrophe, the same form used for the
            // list-entry strings below.
            mLabelExpression = string.Format("'{0}", mArg.Name);

            switch (mArg.Type)
            {
                case SolmetorFunctionArgTypes.Bool:
                    // A Bool becomes a Button named after the argument when a right button is
                    // requested or the argument asks for one, and otherwise an uncaptioned
                    // Checkbox.
                    if (mRightButton || mArg.UseButton)
                    {
                        mControlExpression = string.Format("Button(\"{0}\",0)", mArg.Name);
                    }
                    else
                    {
                        mControlExpression = "Checkbox(\"\")";
                    }
                    break;

                // For a button argument with UseButton false, the control expression stays empty.
                case SolmetorFunctionArgTypes.SolmetorFunctionArgButton:
                    if (mArg.UseButton)
                    {
                        mControlExpression = string.Format("Button(\"{0}\",0)", mArg.Name);
                    }
                    break;

                // Builds the ListBox of quoted names and a Switch expression in the same pass. For
                // codes 1 and 2 named A and B this gives ListBox("A","B") and
                // Switch({0},1,0,1,1,2), where the first code is also emitted once right after the
                // placeholder.
                case SolmetorFunctionArgTypes.Enum:
                    StringBuilder buttons = new StringBuilder("ListBox(");
                    StringBuilder switchExpression = new StringBuilder("Switch(");
                    // The {0} is left as a format placeholder; Write fills it with the control
                    // cell's reference.
                    switchExpression.Append("{0}");
                    bool useSwitch = false;
                    for (int i = 0; i < mArg.Enums.Length; i++)
                    {
                        SolmetorFunctionArgEnum item = mArg.Enums[i];
                        mListEntries.Add(string.Format("'{0}", item.Name));

                        // create our switch and build our button map at the same time.
                        // we also look to see if this list starts with 0 as it standard and build our switch correctly below
                        // based upon that bit of information
                        if (i == 0)
                        {
                            switchExpression.Append(",");
                            switchExpression.Append(item.Code.ToString());
                        }
                        else
                        {
                            buttons.Append(",");
                        }
                        buttons.Append(string.Format("\"{0}\"", item.Name));
                        switchExpression.Append(",");
                        switchExpression.Append(i.ToString());
                        switchExpression.Append(",");
                        switchExpression.Append(item.Code.ToString());

                        // figure out if the events start at 0
                        if (i != item.Code)
                        {
                            // Any entry whose code differs from its index means the ListBox index
                            // cannot be used directly as the value, so a value cell with the
                            // Switch is required; codes 0, 1, 2 in order leave useSwitch false.
                            useSwitch = true;
                        }
                    }
                    // complete our list box expression
                    buttons.Append(")");
                    switchExpression.Append(")");
                    mControlExpression = buttons.ToString();
                    // the list box expression is short enough, so no list entry cells are needed
                    if (mControlExpression.Length < Controller.InSight.Sensor.ProcessorConstants.MaxExpressionLength)
                    {
                        mListEntries.Clear() ;
                    }
                    // cool, there is an enum that needs to be fixed
                    if (useSwitch)
                    {
                        mValueExpression = switchExpression.ToString();
                    }
                    break;

                case SolmetorFunctionArgTypes.Int:
                    mControlExpression = mArg.ToEditInt();
                    break;

                case SolmetorFunctionArgTypes.Float:
                    mControlExpression = mArg.ToEditFloat();
                    break;

                case SolmetorFunctionArgTypes.String:
                    mControlExpression = "EditString(32)";
                    break;
            }

            // now build the expression for the io stuff
            mSize = new System.Drawing.Size(1, 2);
            // Height starts at 2 for the label and control rows, adds one for a value cell, and
            // adds one per list entry. For example, a long enum needing a Switch with 3 entries
            // gives a height of 2 + 1 + 3 = 6.
            if (!string.IsNullOrEmpty(mValueExpression))
            {
                mSize.Height += 1;
            }
            mSize.Height += mListEntries.Count;
        }

        internal override System.Drawing.Size Size
        {
            get { return mSize ;}
        }
        /// <summary>
        /// Writes from loc downward: label at row r and control at r+1, then the value cell at r+2
        /// if there is one, and list entries after that. Only after all cells exist does it copy
        /// the UI value in and report the reference.
        /// </summary>
        public override void Write (SolmetorCellLocation loc)
        {
            //
            // there are a lot of hoops to jump through here. The only way to preserver the result cells is to get them
            // and rewrite them with the old value instead of the initial
            //

            SolmetorCellLocation labelLocation = loc;

            // controls
            loc.Row += 1;
            SolmetorCellLocation controlLocation = loc;
            
            // valueLocation
            SolmetorCellLocation valueLocation = loc;
            // List-entry cells begin here, directly below the control, unless a value cell takes
            // this row first.
            loc.Row += 1;
            SolmetorCellLocation ioLocation = loc;

            // proceed
            Controller.InSight.SetExpression(labelLocation, mLabelExpression, false);
            // With a value cell the value and list-entry positions move down one row. Without one,
            // valueLocation stays on the control row, so the control cell itself becomes the
            // reported reference.
            if (!string.IsNullOrEmpty(mValueExpression))
            {
                valueLocation.Row += 1;
                ioLocation.Row += 1;
                // Substitutes the control cell's reference for the placeholder, so the Switch maps
                // the ListBox index read from that cell to the enum code.
                string value = string.Format(mValueExpression, controlLocation.ToString(true, true)) ;
                Controller.InSight.SetExpression(valueLocation, value, false);
            }

            // build the ioRange one cell at time
            SolmetorCellRange ioRange = new SolmetorCellRange(ioLocation);
            // Each name goes into consecutive rows, and the range is then sized to cover exactly
            // those cells so the ListBox can take its items from them.
            foreach (string listEntry in mListEntries)
            {
                Controller.InSight.SetExpression(ioLocation , listEntry, false);
                ioLocation.Row += 1;
            }
            if (mListEntries.Count >  0)
            {
                ioRange.Rows = mListEntries.Count;
                string listEditExpression = string.Format("ListBox({0})", ioRange.ToString(true, true, true, true));
                Controller.InSight.SetExpression(controlLocation, listEditExpression, true);
            }
            else
            {
                Controller.InSight.SetExpression(controlLocation, mControlExpression, true);
            }

            // now puline the original value back into the new control
            SolmetorCell oldCell = Controller.InSight.Results.Cells[controlLocation];
            // now push oldCell's value into uiCell (no reget or things will fail, like make exception...)

            switch (mArg.Type)
            {
                case SolmetorFunctionArgTypes.Bool:
                    // When a button was written there is no checked state to carry over; the copy
                    // also happens only if both the UI control and the sensor cell are the
                    // expected check box types.
                    if (!(oldCell is Cell.SolmetorCellButton))
                    {
                        var newCheckBox = mControl as Cognex.InSight.Controls.UI.CheckBox;
                        var oldCheckBox = oldCell as Cell.SolmetorCellCheckBox;
                        if ((newCheckBox != null) && (oldCheckBox != null))
                        {
                            Controller.InSight.SetCheckBox(oldCheckBox.Location, newCheckBox.Checked);
                        }
                    }
                    break;

                // The UI drop-down's SelectedIndex is applied as the ListBox index, which the
                // Switch cell, when present, turns into the enum code.
                case SolmetorFunctionArgTypes.Enum:
                    var newDropDownList = mControl as Cognex.InSight.Controls.UI.DropDownList;
                    var oldDropDownList = oldCell as Cell.SolmetorCellListBox;
                    if ((newDropDownList != null) && (oldDropDownList != null))
                    {
                        Controller.InSight.SetListBoxIndex(oldDropDownList.Location, newDropDownList.SelectedIndex);
                    }
                    break;

                // Each remaining case silently skips the copy when either the UI control or the
                // sensor cell is not of the type matching the argument.
                case SolmetorFunctionArgTypes.Int:
                    var newEditInt = mControl as PropertySheetNumericEdit;
                    var oldEditInt = oldCell as Cell.SolmetorCellEditInt;
                    if ((newEditInt != null) && (oldEditInt != null))
                    {
                        Controller.InSight.SetInteger (oldEditInt.Location, (Int32) newEditInt.Value);
                    }
                    break;

                case SolmetorFunctionArgTypes.Float:
                    var newEditFloat = mControl as PropertySheetNumericEdit ;
                    var oldEditFloat = oldCell as Cell.SolmetorCellEditFloat ;
                    if ((newEditFloat != null) && (oldEditFloat != null))
                    {
                        Controller.InSight.SetFloat(oldEditFloat.Location, (float)newEditFloat.Value);
                    }
                    break;

                case SolmetorFunctionArgTypes.String:
                    var newEditString = mControl as TextBox;
                    var oldEditString = oldCell as Cell.SolmetorCellEditString;
                    if ((newEditString != null) && (oldEditString != null))
                    {
                        Controller.InSight.SetString(oldEditString.Location, newEditString.Text);
                    }
                    break;
            }

            // we are now done, we can finally transmit the argument (sending it before this would have attempted to 
            // set a edit field with a stale expression
            this.Controller.OnSheetReferenceCompleted(this.Row, new SolmetorCellRange(valueLocation), true, true);
        }
    }

    /// <summary>
    /// Argument for a graphic parameter, written as one row: an edit-graphic cell followed by one
    /// getter cell per coordinate.
    /// </summary>
    internal class PropertySheetGraphicArgument : PropertySheetArgument
    {
        private readonly SolmetorGraphic mGraphic = null;
        private readonly string mEditExpression = string.Empty;
        /// <summary>
        /// Getter templates in which {0} is replaced by the edit cell's reference; their count
        /// fixes the block width.
        /// </summary>
        private readonly List<string> mGetters = new List<string>();
        private readonly Size mSize = Size.Empty;

        internal PropertySheetGraphicArgument(
            PropertySheetController controller, int row, string name, string arg0, SolmetorGraphic graphic)
            : base(controller, row)
        {
            mGraphic = graphic;
            SolmetorFunctionTable ft = this.Controller.InSight.GetInternalIsp().FunctionTable;

            // When the function's first argument is not an image, the image reference passed to
            // the edit function is replaced by the fixed absolute reference $A$0.
            if (controller.Function.GetArg(0).Type != SolmetorFunctionArgTypes.Image )
            {
                arg0 ="$A$0";
            }

            if (graphic is SolmetorGraphicRegion)
            {
                SolmetorFunction editRegionFunction = ft.FindFunction("EditRegion");
                // A version of the edit function with the expected argument count takes the image
                // reference first. Otherwise the shorter form without it is used; for a region
                // named R1 the long form is EditRegion($A$0,0,0,0,1,1,1,1,"R1",0).
                if ((null != editRegionFunction) && (editRegionFunction.NumberOfArgs == 10))
                {
                    mEditExpression = string.Format("EditRegion({0},0,0,0,1,1,1,1,\"{1}\",0)", arg0, name);
                }
                else
                {
                    mEditExpression = string.Format("EditRegion(0,0,0,1,1,1,1,\"{0}\",0)", name);
                }
                mGetters.Add("GetRow({0})");
                mGetters.Add("GetCol({0})");
                mGetters.Add("GetHigh({0})");
                mGetters.Add("GetWide({0})");
                mGetters.Add("GetAngle({0})");
                mGetters.Add("GetCurve({0})");
                // Width is one edit cell plus the getters, so 1 + 6 = 7 for a region. Annulus and
                // line give 5, circle 4 and point 3. Any other graphic type leaves an empty Size,
                // an empty expression and no getters.
                mSize = new Size(7, 1);
            }
            else if (graphic is SolmetorGraphicAnnulus)
            {
                SolmetorFunction editAnnulusFunction = ft.FindFunction("EditAnnulus");
                if ((null != editAnnulusFunction) && (editAnnulusFunction.NumberOfArgs == 8))
                {
                    mEditExpression = string.Format("EditAnnulus({0},0,0,0,1,1,\"{1}\",0)", arg0, name);
                }
                else
                {
                    mEditExpression = string.Format("EditAnnulus(0,0,0,1,1,\"{0}\",0)", name);
                }
                mGetters.Add("GetRow({0})");
                mGetters.Add("GetCol({0})");
                mGetters.Add("GetRadius({0},0)");
                mGetters.Add("GetRadius({0},1)");
                mSize = new Size(5, 1);
            }
            else if (graphic is SolmetorGraphicLine)
            {
                SolmetorFunction editLineFunction = ft.FindFunction("EditLine");
                if ((null != editLineFunction) && (editLineFunction.NumberOfArgs == 8))
                {
                    mEditExpression = string.Format("EditLine({0},0,0,0,1,1,\"{1}\",0)", arg0, name);
                }
                else
                {
                    mEditExpression = string.Format("EditLine(0,0,0,1,1,\"{0}\",0)", name);
                }
                mGetters.Add("GetRow({0},0)");
                mGetters.Add("GetCol({0},0)");
                mGetters.Add("GetRow({0},1)");
                mGetters.Add("GetCol({0},1)");
                mSize = new Size(5, 1);
            }
            else if (graphic is SolmetorGraphicCircle)
            {
                SolmetorFunction editCircleFunction = ft.FindFunction("EditCircle");
                if ((null != editCircleFunction) && (editCircleFunction.NumberOfArgs == 8))
                {
                    mEditExpression = string.Format("EditCircle({0},0,0,0,1,1,\"{1}\",0)", arg0, name);
                }
                else
                {
                    mEditExpression = string.Format("EditCircle(0,0,0,1,1,\"{0}\",0)", name);
                }
                mGetters.Add("GetRow({0})");
                mGetters.Add("GetCol({0})");
                mGetters.Add("GetRadius({0})");
                mSize = new Size(4, 1);
            }
            else if (graphic is SolmetorGraphicPoint)
            {
                SolmetorFunction editPointFunction = ft.FindFunction("EditPoint");
                if ((null != editPointFunction) && (editPointFunction.NumberOfArgs == 7))
                {
                    mEditExpression = string.Format("EditPoint({0},0,0,0,1,\"{1}\",0)", arg0, name);
                }
                else
                {
                    mEditExpression = string.Format("EditPoint(0,0,0,1,\"{0}\",0)", name);
                }
                mGetters.Add("GetRow({0})");
                mGetters.Add("GetCol({0})");
                mSize = new Size(3, 1);
            }
        }

        internal override System.Drawing.Size Size
        {
            get { return mSize; }
        }

        /// <summary>
        /// Writes nothing and reports nothing when the graphic is not one of the five handled
        /// types. It also skips the report when the getter range is empty.
        /// </summary>
        public override void Write(SolmetorCellLocation loc)
        {
            SolmetorGraphic copiedGraphic = CopyGraphic(loc);
            if (null != copiedGraphic)
            {   
                SolmetorCellRange graphicRange = Write(loc, copiedGraphic);
                if (!graphicRange.IsEmpty)
                {
                    this.Controller.OnSheetReferenceCompleted(this.Row, graphicRange, true, true);
                }
            }
        }

        /// <summary>
        /// Builds a new graphic with the same geometry and label as the stored one, placed at loc;
        /// it returns null for unhandled graphic types.
        /// </summary>
        private SolmetorGraphic CopyGraphic(SolmetorCellLocation loc)
        {
            SolmetorGraphic graphicCopy = null;
            if (mGraphic is SolmetorGraphicRegion)
            {
                SolmetorGraphicRegion region = mGraphic as SolmetorGraphicRegion;
                graphicCopy = new SolmetorGraphicRegion(
                    loc, region.Location, region.Height, region.Width, region.Angle, region.Curve, region.Label);
            }
            else if (mGraphic is SolmetorGraphicAnnulus)
            {
                SolmetorGraphicAnnulus annulus = mGraphic as SolmetorGraphicAnnulus;
                graphicCopy = new SolmetorGraphicAnnulus(
                    loc, annulus.Center, annulus.InnerRadius, annulus.OuterRadius, annulus.Label);
            }
            else if (mGraphic is SolmetorGraphicLine)
            {
                SolmetorGraphicLine line = mGraphic as SolmetorGraphicLine;
                graphicCopy = new SolmetorGraphicLine(loc, line.StartPoint, line.EndPoint, line.Label);
            }
            else if (mGraphic is SolmetorGraphicCircle)
            {
                SolmetorGraphicCircle circle = mGraphic as SolmetorGraphicCircle;
                graphicCopy = new SolmetorGraphicCircle(loc, circle.Center, circle.Radius, circle.Label);
            }
            else if (mGraphic is SolmetorGraphicPoint)
            {
                SolmetorGraphicPoint point = mGraphic as SolmetorGraphicPoint;
                graphicCopy = new SolmetorGraphicPoint(loc, point.Location, point.Label);
            }
            return graphicCopy;
        }

        /// <summary>
        /// Writes the edit cell at the origin, applies the copied graphic's geometry with
        /// SetEditGraphic, then fills one getter cell per column to the right. The returned range
        /// covers only the getter cells, so a region at column 2 reports columns 3 through 8.
        /// </summary>
        private SolmetorCellRange Write(SolmetorCellLocation origin, SolmetorGraphic newGraphic)
        {
            SolmetorCellLocation editLoc = origin;
            Controller.InSight.SetExpression(editLoc, mEditExpression, true);

            Controller.InSight.SetEditGraphic(newGraphic);

            // The reference is taken before editLoc starts moving, so every getter points back to
            // the edit cell at the origin.
            string locationExpression = editLoc.ToString(true, true);
            foreach (string getter in mGetters)
            {
                editLoc.Column += 1;
                Controller.InSight.SetExpression(editLoc, string.Format(getter, locationExpression), false);
            }

            SolmetorCellLocation getterLoc = origin;
            getterLoc.Column += 1;
            SolmetorCellRange cellRange = new SolmetorCellRange(getterLoc, new System.Drawing.Size(mGetters.Count, 1));

            return cellRange;
        }
    }

    /// <summary>
    /// Argument for an external region, written as a single EditCompositeRegion cell labeled with
    /// the given name; that same one-cell range is reported back.
    /// </summary>
    internal class PropertySheetExternalRegionArgument  : PropertySheetArgument
    {
        private readonly string mName = string.Empty;

        internal PropertySheetExternalRegionArgument(
            PropertySheetController controller, int row, string name)
            : base(controller, row)
        {
            mName = name;
        }

        internal override System.Drawing.Size Size
        {
            get { return new System.Drawing.Size(1, 1); }
        }

        public override void Write(SolmetorCellLocation loc)
        {
            Controller.InSight.SetExpression(
                loc, string.Format("EditCompositeRegion(0,0,0,1,1,1,1,1,\"{0}\",0)", mName), true);
            Controller.OnSheetReferenceCompleted(this.Row, new SolmetorCellRange(loc, this.Size), true, true);
        }
    }
}
