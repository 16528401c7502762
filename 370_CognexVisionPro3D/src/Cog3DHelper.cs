using System.Globalization;

namespace Cognex.VisionPro3D
{
    /// <summary>
    /// How the 3D types write their numbers in ToString: culture-invariant, so the text reads the
    /// same on every machine.
    /// </summary>
    internal static class Cog3DHelper
    {
        /// <summary>A coordinate, in the shortest form that reads back to the same value.</summary>
        internal static string CreateString(double value)
        {
            return value.ToString("R", CultureInfo.InvariantCulture);
        }

        /// <summary>A value of any magnitude, in scientific notation.</summary>
        internal static string CreateStringE(double value)
        {
            return value.ToString("E6", CultureInfo.InvariantCulture);
        }

        /// <summary>A matrix element, with six decimals so the columns line up.</summary>
        internal static string CreateStringMatrixElement(double value)
        {
            return value.ToString("F6", CultureInfo.InvariantCulture);
        }
    }
}
