using System;

namespace Cognex.Designer.Core.Functions.Internal
{
    /// <summary>
    /// Keeps the published functions and makes proxies that call them by name or handle.
    /// </summary>
    public interface IFunctionManager
    {
        FunctionDescriptor[] Functions { get; }

        event EventHandler<FunctionDescriptorChangedEventArgs> FunctionsChanged;

        void AddNewFunction(IFunction func);

        void RefreshFunction(IFunction func);

        bool RemoveFunction(Handle handle);

        object ExecuteFunction(string functionName, object[] arguments);

        IFunctionProxy CreateFunctionProxy(string functionName);

        IFunctionProxy CreateFunctionProxy(Handle handle);

        bool IsAccessible(string functionName, string zone);

        void RemoveFunctions(IApplicationComponent owner);
    }
}
