namespace Cognex.Telvaren.InSight.CellContent
{
    using Cognex.Telvaren.ComponentModel;
    using Cognex.Telvaren.Drawing;
    using Cognex.InSight.Cell;
    using System;

    // Simple implementation of a few TelvarenCellContent methods
    class TelvarenInSightCheckBoxContent : TelvarenInSightCellContent
    {
        internal TelvarenInSightCheckBoxContent(TelvarenInSightCell cell) : base(cell) { }

        // Override that computes the result value
        protected override object ComputeValue()
        {
            // The value is the check state, so a toggle fires the changed event even when the text
            // stays the same.
            return Result.Checked;
        }

        // Allow editing
        protected override void InternalSetValue(object value)
        {
            // Accepts either an TelvarenCondition, where only True checks the box, or a plain bool;
            // any other type fails the cast.
            var set = value is TelvarenCondition ? ((TelvarenCondition)value) == TelvarenCondition.True : (bool)value;
            // The edit goes to the device; the cached value changes only when the cell later
            // reports back through InputChanged.
            InSight.SetCheckBox(Result.Location, set);
        }

        protected override bool CellTypeIsReadOnly { get { return false; } }

        public override System.Type PropertyType { get { return typeof(bool); } }


        internal SolmetorCellCheckBox Result { get { return (SolmetorCellCheckBox)SolmetorCellProperty.Value; } }


        // Text should be left/middle
        private static readonly TelvarenStringFormat __defaultStringFormat = new TelvarenStringFormat(TelvarenHorizontalAlignment.Left, TelvarenVerticalAlignment.Middle, 0);
        protected override TelvarenStringFormat DefaultStringFormat { get { return __defaultStringFormat; } }
    }
}
