using System.Drawing;
using Cognex.InSight.Cell;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Controls.Display.EZBuilder
{
    /// <summary>
    /// The base of the EasyBuilder edit shapes (point, line, circle, cross, region, ...): a shape kind and
    /// the range of spreadsheet cells that hold its values. A shape builds its display graphic from the
    /// cells, updates it when they change and names its signals; used as a tool's input, its cells
    /// reference the range of another tool's output.
    /// </summary>
    public abstract class EasyEditRange
    {
        private readonly EasyEditShapes mShape;
        private SolmetorCellRange mCellRange;

        protected EasyEditRange(EasyEditShapes shape, SolmetorCellRange cellRange)
        {
            mShape = shape;
            mCellRange = cellRange;
            ColorIndexLocation = SolmetorCellLocation.Invalid;
        }

        /// <summary>The kind of shape.</summary>
        public EasyEditShapes Shape
        {
            get { return mShape; }
        }

        /// <summary>The cells that hold the shape's values.</summary>
        public SolmetorCellRange CellRange
        {
            get { return mCellRange; }
        }

        /// <summary>
        /// A cell that holds the graphic's colour (an In-Sight colour number); where it is set and holds
        /// a number, it gives the colour in place of the pass/fail status.
        /// </summary>
        public SolmetorCellLocation ColorIndexLocation { get; set; }

        /// <summary>The shape's name as the user sees it.</summary>
        public abstract string DisplayName { get; }

        /// <summary>The shape's name for internal naming.</summary>
        public abstract string BrowseName { get; }

        /// <summary>Builds the shape's display graphic from the cells.</summary>
        public abstract SolmetorEditableDisplayGraphic GetGraphic(SolmetorCellCollection cells, string label, EasyEditStatus status, string labelOverride);

        public SolmetorEditableDisplayGraphic GetGraphic(SolmetorCellCollection cells, string label, EasyEditStatus status)
        {
            return GetGraphic(cells, label, status, null);
        }

        public SolmetorEditableDisplayGraphic GetGraphic(SolmetorCellCollection cells)
        {
            return GetGraphic(cells, string.Empty, EasyEditStatus.Pass, null);
        }

        /// <summary>Moves the graphic to the cells' current values.</summary>
        public abstract void Update(SolmetorCellCollection cells, EasyEditStatus status, bool isEnabled, SolmetorEditableDisplayGraphic editableGraphic, string labelOverride);

        public void Update(SolmetorCellCollection cells, EasyEditStatus status, SolmetorEditableDisplayGraphic editableGraphic, string labelOverride)
        {
            Update(cells, status, true, editableGraphic, labelOverride);
        }

        /// <summary>Adds the shape's value cells to the signals under the base name.</summary>
        public abstract EasyBuilderSignals GetSignals(EasyBuilderSignals signals, string baseName, bool useXY, bool englishOnly);

        /// <summary>
        /// The range that this input references: its first cell's expression names the first cell of
        /// the range; Empty where it names none.
        /// </summary>
        public SolmetorCellRange GetInput(SolmetorInSight inSight)
        {
            SolmetorCell cell = inSight.Results.Cells[mCellRange.Location];
            string expression = cell == null ? null : cell.GetExpression();
            if (string.IsNullOrEmpty(expression))
            {
                return SolmetorCellRange.Empty;
            }
            SolmetorCellLocation location = SolmetorCellLocation.TryParse(expression.Replace("$", ""));
            return location.IsValid ? new SolmetorCellRange(location, mCellRange.Size) : SolmetorCellRange.Empty;
        }

        /// <summary>
        /// Points this input at a range: each of its cells gets a reference to the cell of the range in
        /// the same column.
        /// </summary>
        public void SetInput(SolmetorInSight inSight, SolmetorCellRange range)
        {
            SolmetorCellLocation target = mCellRange.Location;
            SolmetorCellLocation source = range.Location;
            for (int i = 0; i < mCellRange.Columns; i++)
            {
                inSight.SetExpression(target, source.ToString(), true);
                target.Column++;
                source.Column++;
            }
        }

        /// <summary>
        /// Colours the graphic by the status (pass green, warn yellow, fail red), or by the colour number
        /// in <see cref="ColorIndexLocation"/> where that cell holds one.
        /// </summary>
        protected void UpdateGraphicColor(SolmetorEditableDisplayGraphic graphic, EasyEditStatus status, SolmetorCellCollection cells, SolmetorCellLocation location)
        {
            InSightColors color = status == EasyEditStatus.Pass ? InSightColors.GREEN
                : status == EasyEditStatus.Warn ? InSightColors.YELLOW : InSightColors.RED;
            Color argb = SolmetorColorHelper.InSightToARGB(color);
            if (ColorIndexLocation.IsValid)
            {
                SolmetorCell cell = cells[ColorIndexLocation];
                if (cell is SolmetorCellInt && !cell.Error)
                {
                    argb = SolmetorColorHelper.InSightToARGB(((SolmetorCellInt)cell).Value);
                }
                else if (cell is SolmetorCellFloat && !cell.Error)
                {
                    argb = SolmetorColorHelper.InSightToARGB((int)((SolmetorCellFloat)cell).Value);
                }
            }
            graphic.Color = argb;
        }
    }
}
