/*
 * Keeps the set of callable functions, keyed by the integer Ptr of each function's handle, and
 * notifies listeners through FunctionsChanged when entries are added, replaced or removed. At
 * construction it scans the assemblies reported by the system information service for published
 * static methods. It turns each one into a function through the reflection generator, registers it
 * under a path and adds it. Name lookups scan the stored functions by handle name, while execution
 * and proxy creation first resolve a handle through Host.Register. Events are raised on the
 * calling thread while the shared lock is held.
 */
namespace Cognex.Designer.Implementation.Functions
{
    using Cognex.Designer.Core;
    using Cognex.Designer.Core.Functions.Internal;
    using Cognex.Designer.Core.Internal;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;

    /// <summary>
    /// Marked Shared, so importers of IFunctionManager in the same container receive one instance.
    /// </summary>
    [System.Composition.Shared]
    [System.Composition.Export(typeof(IFunctionManager))]
    public class FunctionService : IFunctionManager
    {
        public event EventHandler<FunctionDescriptorChangedEventArgs> FunctionsChanged;

        [System.Composition.ImportingConstructor]
        public FunctionService(IRegister register, ISystemInformation sysInfo, IReflectionGenerator reflectionGenerator)
        {
            // The dictionaries and the lock must exist before AddPublishedFunctions runs, because
            // it calls AddNewFunction, which uses all three. No handler can be subscribed yet, so
            // this load raises no events.
            functionDescriptors = new Dictionary<int, FunctionDescriptor>();
            functions = new Dictionary<int, IFunction>();
            _funcMutex = new object();
            register1 = register;
            systemInformation = sysInfo;
            reflectionGroupGenerator = reflectionGenerator;
            AddPublishedFunctions(systemInformation.Assemblies);
        }

        /// <summary>
        /// This returns a copy of the descriptors; it is read under the lock.
        /// </summary>
        public FunctionDescriptor[] Functions
        {
            get
            {
                lock (_funcMutex)
                {
                    return functionDescriptors.Values.ToArray<FunctionDescriptor>();
                }
            }
        }

        /// <summary>
        /// A null function or a null handle throws ArgumentException. Dictionary.Add also throws
        /// ArgumentException when the Ptr is already present, so a handle is added only once, and
        /// RefreshFunction is the way to replace an entry.
        /// </summary>
        public void AddNewFunction(IFunction func)
        {
            if (func == null)
            {
                throw new ArgumentException(Resources.MISSING_FUNCTION);
            }
            if (func.Handle == null)
            {
                throw new ArgumentException(Resources.FUNCTION_HANDLE);
            }
            lock (_funcMutex)
            {
                FunctionDescriptor funcDes = new FunctionDescriptor(func);
                functionDescriptors.Add(func.Handle.Ptr, funcDes);
                functions.Add(func.Handle.Ptr, func);

                // Raises the event directly rather than through OnFunctionsChanged, so an override
                // of that method is not called for additions made here.
                if (FunctionsChanged != null)
                {
                    FunctionsChanged(this, new FunctionDescriptorChangedEventArgs(funcDes, ItemChangedMode.Added));
                }
            }
        }

        /// <summary>
        /// Replaces the descriptor and function stored under the function's Ptr. For a Ptr with no
        /// descriptor, no descriptor is stored and no event fires, so this never adds a new entry.
        /// </summary>
        public void RefreshFunction(IFunction func)
        {
            if (func == null)
                throw new ArgumentException(Resources.MISSING_FUNCTION);
            if (func.Handle == null)
                throw new ArgumentException(Resources.FUNCTION_HANDLE);

            lock (_funcMutex)
            {
                FunctionDescriptor funcDes = new FunctionDescriptor(func);

                if (functionDescriptors.ContainsKey(func.Handle.Ptr))
                {
                    FunctionDescriptor oldDes = this.functionDescriptors[func.Handle.Ptr];
                    this.functionDescriptors[func.Handle.Ptr] = funcDes;
                    // The Removed notification carries the old descriptor. An Added notification
                    // follows only if the function was registered before.
                    this.OnFunctionsChanged(oldDes, ItemChangedMode.Removed);
                }

                if (functions.ContainsKey(func.Handle.Ptr))
                    functions[func.Handle.Ptr] = func;

                // This fires only when the handle is known, so listeners and Functions agree.
                if (functionDescriptors.ContainsKey(func.Handle.Ptr))
                    this.OnFunctionsChanged(funcDes, ItemChangedMode.Added);
            }
        }

        /// <summary>
        /// A linear scan that returns the first function whose handle name matches exactly, or
        /// null. With duplicate names, the pick depends on dictionary order.
        /// </summary>
        private IFunction GetIFuncByName(string functionName)
        {
            lock (_funcMutex)
            {
                return functions.Values.FirstOrDefault(f => f.Handle != null && f.Handle.Name == functionName);
            }
        }

        /// <summary>
        /// Returns null for a null or empty name, for a handle that is not connected, or for a Ptr
        /// with no function. Otherwise it delegates to the Handle overload, which locks the same
        /// object again; Monitor allows this on the owning thread.
        /// </summary>
        public IFunctionProxy CreateFunctionProxy(string functionName)
        {
            if (functionName != null && functionName.Length > 0)
            {
                Handle functionHandle = (Handle)Host.Register.GetHandleProxy(functionName);
                lock (_funcMutex)
                {
                    if (functionHandle.IsConnected && functions.ContainsKey(functionHandle.Ptr))
                    {
                        return this.CreateFunctionProxy(functionHandle);
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Always returns a proxy carrying the handle, but Source is set only when the handle is
        /// connected and its Ptr is registered, so callers cannot assume Source is non-null.
        /// </summary>
        public IFunctionProxy CreateFunctionProxy(Handle handle)
        {
            lock (_funcMutex)
            {
                FunctionProxy proxy = new FunctionProxy();
                proxy.SourceHandle = handle;
                if (handle.IsConnected && functions.ContainsKey(handle.Ptr))
                {
                    IFunction source = functions[handle.Ptr];
                    proxy.Source = source;
                }
                return proxy;
            }
        }

        public bool IsAccessible(string functionName, string zone)
        {
            IFunction function = this.GetIFuncByName(functionName);
            // An unknown name yields false, where GetZone throws instead.
            return function != null && function.IsAccessible(zone);
        }

        public string GetZone(string functionName)
        {
            IFunction function = this.GetIFuncByName(functionName);
            if (function != null)
            {
                return function.Handle.Zone;
            }
            throw new KeyNotFoundException();
        }

        public object ExecuteFunction(string functionName, object[] arguments)
        {
            // The dictionary indexer throws KeyNotFoundException if the resolved Ptr was never
            // added here.
            int ptr = Host.Register.GetHandle(functionName).Ptr;
            IFunction function;
            lock (_funcMutex)
            {
                function = functions[ptr];
            }
            // Execute runs after the lock is released, so a long-running function does not block
            // other callers of this service.
            return function.Execute(arguments);
        }

        /// <summary>
        /// Returns false for a null handle or an unknown Ptr. The Removed event is raised before
        /// both entries are deleted, so handlers that read Functions still see the item.
        /// </summary>
        public bool RemoveFunction(Handle handle)
        {
            if (handle != null)
            {
                lock (_funcMutex)
                {

                    if (functionDescriptors.ContainsKey(handle.Ptr))
                    {
                        FunctionDescriptor item = this.functionDescriptors[handle.Ptr];
                        this.OnFunctionsChanged(item, ItemChangedMode.Removed);
                        functions.Remove(handle.Ptr);
                        this.functionDescriptors.Remove(handle.Ptr);
                        return true;
                    }
                    return false;
                }
            }
            return false;
        }

        public void RemoveFunctionsByOwner(IApplicationComponent owner)
        {
            // ToArray takes a snapshot because RemoveFunction mutates the dictionary; removing
            // while enumerating it directly would throw. This read is taken under the lock.
            KeyValuePair<int, IFunction>[] funcsToRemove;
            lock (_funcMutex)
            {
                // Owner is compared with the interface == operator, which is reference equality,
                // so only functions holding this exact owner instance match.
                funcsToRemove = this.functions.Where(funcEntry => funcEntry.Value.Owner == owner).ToArray();
            }
            for (int i = 0; i < funcsToRemove.Length; i++)
            {
                var f = funcsToRemove[i].Value;
                // Each removal takes the lock separately and raises its own Removed event. A
                // function removed elsewhere after the snapshot makes RemoveFunction return false.
                this.RemoveFunction(f.Handle);
            }
        }

        protected virtual void OnFunctionsChanged(FunctionDescriptor functionDescriptor, ItemChangedMode mode)
        {
            // Copying the delegate to a local means a handler that unsubscribes on another thread
            // after the null check cannot leave a null delegate to invoke.
            EventHandler<FunctionDescriptorChangedEventArgs> functionsChanged = this.FunctionsChanged;
            if (functionsChanged != null)
            {
                functionsChanged(this, new FunctionDescriptorChangedEventArgs(functionDescriptor, mode));
            }
        }

        /// <summary>
        /// Explicit interface member, reachable only through an IFunctionManager reference.
        /// </summary>
        void IFunctionManager.RemoveFunctions(IApplicationComponent owner)
        {
            this.RemoveFunctionsByOwner(owner);
        }

        /// <summary>
        /// GetRuntimeMethods includes non-public methods, so a private static method that is marked
        /// published is picked up too. The generator receives null as its first argument.
        /// </summary>
        private void AddPublishedFunctions(IEnumerable<Assembly> assemblies)
        {
            // Iterate all assemblies
            foreach (var assembly in assemblies)
            {
                // Iterate all types
                foreach (TypeInfo type in assembly.DefinedTypes)
                {
                    // Iterate all methods
                    foreach (var method in type.GetRuntimeMethods())
                    {
                        // Check, if method is published
                        if (method.IsStatic && PublishedAttribute.IsPublished(method))
                        {
                            // Create function
                            IFunction newFunction = this.reflectionGroupGenerator.CreateFunction(null, method);
                            var publishedAttr = method.GetCustomAttribute<CategoryAttribute>()?.Category;
                            // The category and method name are joined by a slash, so category
                            // "Math" and method "Add" give "Math/Add". Without a
                            // CategoryAttribute, the path is just "Add".
                            string path = publishedAttr != null ? publishedAttr + "/" + method.Name : method.Name;

                            // Registration comes before AddNewFunction, which throws when the
                            // function's Handle is null.
                            register1.RegisterComponent(newFunction, path);

                            AddNewFunction(newFunction);
                        }
                    }
                }

            }
        }


        private readonly IRegister register1;
        private readonly ISystemInformation systemInformation;
        private readonly IReflectionGenerator reflectionGroupGenerator;
        /// <summary>
        /// Both dictionaries use the handle's Ptr as key and are kept with the same keys. Every
        /// access to them after construction goes through _funcMutex.
        /// </summary>
        private readonly Dictionary<int, FunctionDescriptor> functionDescriptors;
        private readonly Dictionary<int, IFunction> functions;
        private readonly object _funcMutex;

    }
}
