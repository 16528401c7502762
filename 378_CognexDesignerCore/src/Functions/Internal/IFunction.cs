using System;
using Cognex.Designer.Core.Functions;

namespace Cognex.Designer.Core.Functions.Internal
{
    /// <summary>
    /// A function that expressions and scripts can call by name.
    /// </summary>
    public interface IFunction : IApplicationComponent
    {
        ArgumentDescriptor[] Arguments { get; }

        bool CanExecute { get; }

        string Information { get; }

        bool IsObsolete { get; }

        IApplicationComponent Owner { get; }

        string[] References { get; }

        Type ReturnType { get; }

        object Execute(object[] @params);
    }
}
