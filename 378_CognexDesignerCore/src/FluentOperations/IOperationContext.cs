using System;

namespace Cognex.Designer.Core.FluentOperations
{
    /// <summary>
    /// The context an operation runs in; whoever creates it disposes it when the operation is done.
    /// </summary>
    public interface IOperationContext : IDisposable
    {
    }
}
