using System.Collections.Generic;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Remoting.Serialization
{
    /// <summary>
    /// Describes one argument of a sheet function: its type, its index in the argument list and, for an
    /// enumerated argument, the names and codes it may take (null when any value goes), and the range of
    /// its values (unbounded unless given).
    /// </summary>
    public class FunctionArgumentDescriptor
    {
        public FunctionArgumentDescriptor(SolmetorFunctionArgTypes argType)
        {
            ArgType = argType;
        }

        public SolmetorFunctionArgTypes ArgType { get; }

        public int Index { get; set; }

        public IDictionary<string, int> Enums { get; set; }

        /// <summary>The least value the argument takes.</summary>
        public double Min { get; set; } = double.MinValue;

        /// <summary>The greatest value the argument takes.</summary>
        public double Max { get; set; } = double.MaxValue;
    }
}
