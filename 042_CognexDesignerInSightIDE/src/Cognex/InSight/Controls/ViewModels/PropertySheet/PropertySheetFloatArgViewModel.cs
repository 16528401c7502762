using System;
using System.Globalization;

namespace Cognex.InSight.Controls.ViewModels
{
    /// <summary>
    /// A floating-point argument: its value is kept within the argument's limits when it is written into the sheet.
    /// </summary>
    public class PropertySheetFloatArgViewModel : PropertySheetArgViewModel
    {
        public PropertySheetFloatArgViewModel(PropertySheetArgConfig configuration) : base(configuration)
        {
            // Without the function's argument the value is bounded by the float range only.
            SetMinMax(FunctionArg?.MinVal ?? float.MinValue, FunctionArg?.MaxVal ?? float.MaxValue);
        }

        /// <summary>The value as the sheet takes it: within the argument's limits.</summary>
        public double ValueForSheet
        {
            get
            {
                double value = Convert.ToDouble(Value ?? 0.0, CultureInfo.InvariantCulture);
                return Math.Max(MinValue, Math.Min(MaxValue, value));
            }
        }

        /// <summary>The edit control expression that holds the argument's value in a cell.</summary>
        public string BuildEditFloat()
        {
            return string.Format(CultureInfo.InvariantCulture, "EditFloat({0:R},{1:R},{2:R})", ValueForSheet, MinValue, MaxValue);
        }
    }
}
