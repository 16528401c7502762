using System;

namespace Cognex.Designer.Core.Expressions.Internal.Nodes
{
    public interface IFunctionInfo
    {
        string Name { get; }

        bool CanEvaluate(params Type[] argumentTypes);

        void Validate(params Type[] argumentTypes);

        Type GetReturnType(params Type[] argumentTypes);

        object Evaluate(params ExpressionNode[] argumentNodes);
    }
}
