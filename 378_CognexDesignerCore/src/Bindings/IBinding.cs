using System;

namespace Cognex.Designer.Core.Bindings
{
    /// <summary>
    /// A binding of a destination property to an expression (its source).
    /// </summary>
    public interface IBinding
    {
        bool Connected { get; }

        bool Enabled { get; set; }

        object Destination { get; }

        string DestinationPath { get; }

        Cognex.Designer.Core.Expressions.ExpressionData Source { get; }
    }
}
