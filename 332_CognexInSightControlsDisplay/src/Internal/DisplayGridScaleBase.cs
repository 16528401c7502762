/*
 * Base for a stored grid scale that starts at 1.0 and clamps every assigned value into the range
 * 0.1 to 4.0. For example, 5.0 is stored as 4.0 and 0.05 as 0.1.
 */
using System;

namespace Cognex.InSight.Controls.Display.Internal
{
    internal abstract class DisplayGridScaleBase : DynamicValueDouble
    {
        internal const double MinimumGridScaleValue = 0.1;
        internal const double MaximumGridScaleValue = 4.0;

        public DisplayGridScaleBase()
            : base(1.0)
        {
        }

        public override double Value
        {
            get
            {
                return base.Value;
            }
            set
            {
                double v = Math.Min(MaximumGridScaleValue, Math.Max(MinimumGridScaleValue, value));
                base.Value = v;
            }
        }
    }
}
