using Cognex.InSight.Internal;

namespace Cognex.InSight.Services
{
    /// <summary>
    /// What a property sheet needs to know of the sensor it edits for: the functions its sheet knows and the
    /// longest expression a cell takes.
    /// </summary>
    public class SensorConfiguration
    {
        public SensorConfiguration(SolmetorFunctionTable functionTable, int maxExpressionLength)
        {
            FunctionTable = functionTable;
            MaxExpressionLength = maxExpressionLength;
        }

        /// <summary>A copy of <paramref name="other"/>, to be changed without changing it.</summary>
        public SensorConfiguration(SensorConfiguration other)
            : this(other?.FunctionTable, other?.MaxExpressionLength ?? 0)
        {
        }

        /// <summary>The functions the sensor's sheet knows.</summary>
        public SolmetorFunctionTable FunctionTable { get; set; }

        /// <summary>The longest expression a cell takes, in characters.</summary>
        public int MaxExpressionLength { get; set; }
    }
}
