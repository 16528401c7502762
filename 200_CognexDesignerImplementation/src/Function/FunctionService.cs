/*
 * Keeps a registry of callable functions and lets callers list, run, proxy, refresh and remove
 * them. On construction it scans the assemblies from the system information for published static
 * methods, wraps each one with the reflection generator, registers it under a path and adds it.
 * Two dictionaries keyed by the handle's Ptr hold the descriptor and the implementation, both
 * guarded by m_SyncRoot. Changes are reported through FunctionsChanged, whose subscriber list is
 * updated without the lock.
 */
namespace Cognex.Designer.Implementation.Function
{
using System;
using System.Collections.Generic;
using System.Composition;
using System.Linq;
using System.Reflection;
using System.Threading;

using Cognex.Designer.Core;
using Cognex.Designer.Core.Functions.Internal;
using Cognex.Designer.Core.Internal;

[Shared]
[Export(typeof(IFunctionManager))]
public class FunctionService: IFunctionManager
  {
    readonly IRegister m_Register;
    
    readonly ISystemInformation m_SystemInfomation;
    
    readonly IReflectionGenerator m_ReflectionGenerator;

    /// <summary>
    /// Descriptors keyed by Handle.Ptr; read and written only under m_SyncRoot.
    /// </summary>
    readonly Dictionary<int, FunctionDescriptor> m_Functions;

    /// <summary>
    /// Implementations under the same keys as m_Functions; lookups for execution, proxies and name
    /// searches go through this map.
    /// </summary>
    readonly Dictionary<int, IFunction> m_Implementore;

    readonly Object m_SyncRoot;

    /// <summary>
    /// Subscriber list for FunctionsChanged, swapped atomically by the accessors rather than under
    /// m_SyncRoot.
    /// </summary>
    EventHandler<FunctionDescriptorChangedEventArgs> m_FunctionsChanged;

    [ImportingConstructor]
    public FunctionService(IRegister register, ISystemInformation sysInfo, IReflectionGenerator reflectionGenerator)
      {
        m_Functions = new Dictionary<int, FunctionDescriptor>();
        m_Implementore = new Dictionary<int, IFunction>();
        m_SyncRoot = new Object();
        m_Register = register;
        m_SystemInfomation = sysInfo;
        m_ReflectionGenerator = reflectionGenerator;
        // Runs last, so the dictionaries and dependencies it uses are already assigned.
        SearchFunction(m_SystemInfomation.Assemblies);
      }

    #region IFunctionManager

    public event EventHandler<FunctionDescriptorChangedEventArgs> FunctionsChanged
      {
        add
          {
            EventHandler<FunctionDescriptorChangedEventArgs> functionsChanged = m_FunctionsChanged;
            EventHandler<FunctionDescriptorChangedEventArgs> previous;

            // Compare-and-swap loop: if another thread changed the list since it was read,
            // CompareExchange returns that newer value and the combine is retried on it, so no
            // concurrent subscription is lost.
            do
              {
                previous = functionsChanged;
                EventHandler<FunctionDescriptorChangedEventArgs> comparand = (EventHandler<FunctionDescriptorChangedEventArgs>)Delegate.Combine(previous, value);
                functionsChanged = Interlocked.CompareExchange(ref m_FunctionsChanged, comparand, previous);
              }
            while (!ReferenceEquals(functionsChanged, previous));
          }
        remove
          {
            EventHandler<FunctionDescriptorChangedEventArgs> functionsChanged = m_FunctionsChanged;
            EventHandler<FunctionDescriptorChangedEventArgs> previous;

            do
              {
                previous = functionsChanged;
                EventHandler<FunctionDescriptorChangedEventArgs> comparand = (EventHandler<FunctionDescriptorChangedEventArgs>)Delegate.Remove(previous, value);
                functionsChanged = Interlocked.CompareExchange(ref m_FunctionsChanged, comparand, previous);
              }
            while (!ReferenceEquals(functionsChanged, previous));
          }
      }

    public Core.Functions.Internal.FunctionDescriptor[] Functions
      {
        get
          {
            lock (m_SyncRoot)
              {
                // Returns a snapshot array, so callers can enumerate it while other threads add or
                // remove functions.
                return m_Functions.Values.ToArray();
              }
          }
      }

    public void AddNewFunction(IFunction func)
      {
        if (func == null)
          {
            throw new ArgumentException("func");
          }
        if (func.Handle == null)
          {
            throw new ArgumentException("func.Handle");
          }

        lock (m_SyncRoot)
          {
            FunctionDescriptor descriptor = new FunctionDescriptor(func);
            // Dictionary.Add throws ArgumentException when the Ptr is already present, so a handle
            // can be added only once.
            m_Functions.Add(func.Handle.Ptr, descriptor);
            m_Implementore.Add(func.Handle.Ptr, func);

            if (m_FunctionsChanged != null)
              {
                // Handlers run inside the lock, so they see the new entry already stored.
                m_FunctionsChanged(this, new FunctionDescriptorChangedEventArgs(descriptor, ItemChangedMode.Added));
              }
          }
      }

      public void RefreshFunction(IFunction func)
        {
          if (func == null)
            {
              throw new ArgumentException("func");
            }
          if (func.Handle == null)
            {
              throw new ArgumentException("func.Handle");
            }

          // Built outside the lock to keep the locked section short.
          FunctionDescriptor descriptor = new FunctionDescriptor(func);

            lock (m_SyncRoot)
              {
                if (m_Functions.ContainsKey(func.Handle.Ptr))
                  {
                    // Listeners first get Removed for the old descriptor, then Added for the new
                    // one; a Ptr that was never added produces neither event and nothing is
                    // stored.
                    OnFunctionsChanged(m_Functions[func.Handle.Ptr], ItemChangedMode.Removed);
                    m_Functions[func.Handle.Ptr] = descriptor;
                  }

                if (m_Implementore.ContainsKey(func.Handle.Ptr))
                  {
                    m_Implementore[func.Handle.Ptr] = func;
                  }

                // Added is raised only when the Ptr is known, so listeners and Functions agree.
                if (m_Functions.ContainsKey(func.Handle.Ptr))
                  {
                    OnFunctionsChanged(descriptor, ItemChangedMode.Added);
                  }
            }
      }
    
    public IFunctionProxy CreateFunctionProxy(string functionName)
      {
        if ((functionName != null) && (functionName.Length != 0))
          {
            // A null or empty name returns null without touching the register.
            Handle handle = Host.Register.GetHandleProxy(functionName);

            lock (m_SyncRoot)
              {
                // Unlike the Handle overload, this returns null unless the handle is connected and
                // has a known implementation.
                if (handle.IsConnected && m_Implementore.ContainsKey(handle.Ptr))
                  {
                    return CreateFunctionProxy(handle);
                  }
              }

            return null;
          }
        return null;
      }
    
    public IFunctionProxy CreateFunctionProxy(Handle handle)
      {
        IFunctionProxy result;
        lock (m_SyncRoot)
          {
            // A proxy is always returned; Source is only set when the handle is connected and its
            // Ptr has an implementation.
            FunctionProxy proxy = new FunctionProxy();
            proxy.SourceHandle = handle;

            if (handle.IsConnected && m_Implementore.ContainsKey(handle.Ptr))
              {
                proxy.Source = m_Implementore[handle.Ptr];
              }

            result = proxy;
          }

        return result;
      }

    public bool IsAccessible(string functionName, string zone)
      {
        IFunction iFunction = GetFunctionByName(functionName);
        // A missing name yields false instead of an exception.
        return (iFunction != null) && iFunction.IsAccessible(zone);
      }
    
    public string GetZone(string functionName)
      {
        IFunction iFunction = GetFunctionByName(functionName);   
        if (iFunction == null)
          {
            // A missing name throws here, unlike IsAccessible.
            throw new KeyNotFoundException();
          }
        return iFunction.Handle.Zone;
      }
    
    public object ExecuteFunction(string functionName, object[] arguments)
      {
        int ptr = Host.Register.GetHandle(functionName).Ptr;
        IFunction function;
        lock (m_SyncRoot)
          {
            // The indexer throws KeyNotFoundException when the Ptr has no implementation.
            function = m_Implementore[ptr];
          }
        // Executed outside the lock so a long-running function does not block other registry
        // calls.
        return function.Execute(arguments);
      }

    public bool RemoveFunction(Handle handle)
      {
        if (handle == null)
          {
            return false;
          }

        bool result;
        lock (m_SyncRoot)
          {
            if (m_Functions.ContainsKey(handle.Ptr))
              {
                FunctionDescriptor descriptor = m_Functions[handle.Ptr];
                // Removed is raised before the entries are deleted, so handlers still find the
                // descriptor in Functions.
                OnFunctionsChanged(descriptor, ItemChangedMode.Removed);
                m_Implementore.Remove(handle.Ptr);
                m_Functions.Remove(handle.Ptr);
                result = true;
              }
            else
              {
                result = false;
              }
          }

        return result;
      }

    public void RemoveFunctionsByOwner(IApplicationComponent owner)
      {
        KeyValuePair<int, IFunction>[] array;
        lock (m_SyncRoot)
          {
            // Matches by reference equality on the owner; the snapshot is taken under the lock and
            // removal happens afterwards.
            array = m_Implementore.Where(delegate(KeyValuePair<int, IFunction> funcEntry)
              {
                return funcEntry.Value.Owner == owner;
              }).ToArray();
          }

        for (int i = 0; i < array.Length; i++)
          {
            KeyValuePair<int, IFunction> keyValuePair = array[i];
            // Each removal takes the lock again; an entry already removed by another thread makes
            // RemoveFunction return false, which is ignored.
            RemoveFunction(keyValuePair.Value.Handle);
          }
      }

    #endregion
    
    protected virtual void OnFunctionsChanged(FunctionDescriptor functionDescriptor, ItemChangedMode mode)
      {
        // Copying to a local keeps an unsubscribe between the null check and the call from
        // invoking a null delegate.
        EventHandler<FunctionDescriptorChangedEventArgs> functionsChanged = m_FunctionsChanged;
        if (functionsChanged != null)
          {
            functionsChanged(this, new FunctionDescriptorChangedEventArgs(functionDescriptor, mode));
          }
      }
    
    void IFunctionManager.RemoveFunctions(IApplicationComponent owner)
      {
        RemoveFunctionsByOwner(owner);
      }
    
    IFunction GetFunctionByName(string name)
      {
        IFunction result;
        lock (m_SyncRoot)
          {
            // Linear scan that skips functions without a handle and returns whichever match it
            // meets first, or null when none match.
            result = m_Implementore.Values.FirstOrDefault(f => f.Handle != null && f.Handle.Name == name);
          }
        return result;
      }
    
    private void SearchFunction(IEnumerable<Assembly> assemblies)
      {
        foreach (Assembly assembly in assemblies)
          {
            foreach (TypeInfo typeInfo in assembly.DefinedTypes)
              {
                foreach (MethodInfo methodInfo in typeInfo.GetRuntimeMethods())
                  {
                    if (methodInfo.IsStatic && PublishedAttribute.IsPublished(methodInfo))
                      {
                        String path;
                        // No target instance is passed, matching the IsStatic filter above.
                        IFunction function = m_ReflectionGenerator.CreateFunction(null, methodInfo);
                        
                        CategoryAttribute categoryAttribute = methodInfo.GetCustomAttribute<CategoryAttribute>();
                        String category = categoryAttribute?.Category;
                        if (category != null)
                          {
                            // A method Add with category Math is registered as "Math\Add"; without
                            // a category the bare method name is used.
                            path = category + "\\" + methodInfo.Name;
                          }
                        else
                          {
                            path = methodInfo.Name;
                          }
                        // Registered before adding, since AddNewFunction needs the function's
                        // handle to be set.
                        m_Register.RegisterComponent(function, path);
                        AddNewFunction(function);
                      }
                  }
              }
          }
      }
  }
}
