using System;

namespace Cognex.Designer.Core.Expressions.Internal.Nodes
{
    public interface IConstInfo
    {
        string Name { get; }

        object Value { get; }
    }
}
