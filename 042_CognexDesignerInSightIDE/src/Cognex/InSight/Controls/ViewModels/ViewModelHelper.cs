using System;

namespace Cognex.InSight.Controls.ViewModels
{
    /// <summary>Helpers the property sheet's view models share.</summary>
    public static class ViewModelHelper
    {
        /// <summary>The value rounded to the given number of decimals (halves away from zero, as a sheet shows them).</summary>
        public static double RoundValue(double value, int decimals)
        {
            return Math.Round(value, decimals, MidpointRounding.AwayFromZero);
        }
    }
}
