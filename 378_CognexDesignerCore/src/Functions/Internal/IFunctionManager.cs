using System;

namespace Cognex.Designer.Core.Functions.Internal
{
    /// <summary>
    /// Keeps the published functions and makes proxies that call them by name or handle.
    /// </summary>
    public interface IFunctionManager
    {
        void AddNewFunction(IFunction func);

        IFunctionProxy CreateFunctionProxy(string functionName);

        IFunctionProxy CreateFunctionProxy(Handle handle);

        bool IsAccessible(string functionName, string zone);

        void RemoveFunctions(IApplicationComponent owner);
    }
}
