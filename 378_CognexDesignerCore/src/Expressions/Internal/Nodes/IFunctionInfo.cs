using System;

namespace Cognex.Designer.Core.Expressions.Internal.Nodes
{
    public interface IFunctionInfo
    {
    }
}
