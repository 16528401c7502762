/*
 * Exposes published system functions that run a registered function by name, either synchronously
 * or on a background task, and return a registered component's internal object by path; it also
 * plugs a short-name type resolver into the type resolution list. For both invokers a proxy is
 * created from the function manager, rejected if missing or not connected, executed, and then
 * disconnected.
 */
namespace Cognex.Designer.Windows.Internal.Functions {
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using Cognex.Designer.Core;
    using Cognex.Designer.Core.Functions.Internal;
    using Cognex.Designer.Core.Internal;
    using Cognex.Designer.Core.Internal.Process;

    public static class Invokers {
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Published]
        [Category("System")]
        public static object Invoke(string functionName, object[] args) {
            // A fresh proxy is created on every call; a null result means no function is
            // registered under this name.
            IFunctionProxy functionProxy = ((IFunctionManager) Host.Functions).CreateFunctionProxy(functionName);
            if (functionProxy == null) {
                throw new KeyNotFoundException("Function " + functionName + " not registered");
            }
            // An unconnected proxy is refused before running, and the exception message carries
            // only the parameter name.
            if (!functionProxy.IsConnected) {
                throw new ArgumentException("functionName");
            }
            // Disconnect sits in finally so the proxy is released even when ExecuteAlt throws.
            try {
                return functionProxy.ExecuteAlt(args);
            } finally {
                functionProxy.Disconnect();
            }
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Category("System")]
        [Published]
        public static void InvokeAsync(string actionName, object[] args) {
            // The lambda captures this local, which is the same array as the caller's, so changes
            // the caller makes before the task runs are seen by the execution.
            object[] arguments = args;
            IFunctionProxy functionProxy = ((IFunctionManager) Host.Functions).CreateFunctionProxy(actionName);
            if (functionProxy == null) {
                throw new KeyNotFoundException("Function " + actionName + " not registered");
            }
            if (!functionProxy.IsConnected) {
                throw new ArgumentException("actionName");
            }
            // Lookup and connection errors are thrown synchronously to the caller, while errors
            // from the execution itself occur inside the started task, not in this method.
            TaskManager.StartNew(() => {
                try {
                    functionProxy.ExecuteAlt(arguments);
                } finally {
                    functionProxy.Disconnect();
                }
            }, "async invoke " + actionName);
        }
    }
}
namespace Cognex.Designer.Windows.Internal.Init {
	using System.Collections.Generic;
	using System.Runtime.CompilerServices;
	using Cognex.Designer.Core.ObjectModel.Internal;
	using Cognex.Designer.Windows;

	/// <summary>
	/// Maps the short names Clock, Timer and UITimer to the assembly-qualified names of the
	/// matching component types.
	/// </summary>
	public class Initialization : Cognex.Designer.Core.IInitialization {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool RunPrequisites() {
            SystemTypeResolver.TypeResolvers.Add(new SystemTypeResolver.ResolveType(ResolveType));
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        bool Cognex.Designer.Core.IInitialization.Initialize() {
            return RunPrequisites();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Initialization() {
            TypeNames = new Dictionary<string, string> {
                { "Clock", typeof(ClockComponent).AssemblyQualifiedName },
                { "Timer", typeof(TimerComponent).AssemblyQualifiedName }, 
                { "UITimer", typeof(UITimerComponent).AssemblyQualifiedName }
            };
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool ResolveType(string typeName, ref string realTypeName) {
            // The lookup uses the default case-sensitive comparer, so "Timer" resolves but "timer"
            // returns false and sets realTypeName to null.
            return TypeNames.TryGetValue(typeName, out realTypeName);
        }

        private Dictionary<string, string> TypeNames;
    }
}
namespace Cognex.Designer.Windows.Internal.Functions {
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using Cognex.Designer.Core;
    using Cognex.Designer.Core.Internal;

    public sealed class InternalObjectAccessor {
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Published]
        [Category("System")]
        public static object GetInternalObject(string path) {
            // Existence is checked first so a missing path throws, while a null return means the
            // component exists but does not implement IInternalObjectAccess.
            if (!Host.Register.Exists(path)) {
                throw new KeyNotFoundException("Objekt " + path + " not found");
            }
            IInternalObjectAccess internalObjectAccess = Host.Register.GetComponent(path) as IInternalObjectAccess;
            if (internalObjectAccess == null) {
                return null;
            }
            return internalObjectAccess.GetInternalObject();
        }
    }
}
