using System;
using System.Globalization;

namespace Cognex.InSight.Controls.ViewModels
{
    /// <summary>
    /// An integer argument: its value is kept within the argument's limits when it is written into the sheet.
    /// </summary>
    public class PropertySheetIntArgViewModel : PropertySheetArgViewModel
    {
        public PropertySheetIntArgViewModel(PropertySheetArgConfig configuration) : base(configuration)
        {
            // Without the function's argument the value is bounded by the integer range only.
            SetMinMax(FunctionArg?.MinVal ?? int.MinValue, FunctionArg?.MaxVal ?? int.MaxValue);
        }

        /// <summary>The value as the sheet takes it: a whole number within the argument's limits.</summary>
        public int ValueForSheet
        {
            get
            {
                double value = Convert.ToDouble(Value ?? 0, CultureInfo.InvariantCulture);
                return (int)Math.Round(Math.Max(Math.Ceiling(MinValue), Math.Min(Math.Floor(MaxValue), value)));
            }
        }

        /// <summary>The edit control expression that holds the argument's value in a cell.</summary>
        public string BuildEditInt()
        {
            return string.Format(CultureInfo.InvariantCulture, "EditInt({0},{1},{2})", ValueForSheet, (int)Math.Ceiling(MinValue), (int)Math.Floor(MaxValue));
        }
    }
}
