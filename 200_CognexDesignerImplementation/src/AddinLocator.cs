using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Internal.Extensions;
using Cognex.Designer.Core.Internal.Process;
using Cognex.Designer.Core.ObjectModel.Internal;
using NLog;

namespace Cognex.Designer.Implementation
{
    using Profiler = Cognex.Designer.Core.Internal.Process.Profiler; // the namespace Cognex.Designer.Profiler would hide it
    public class AddinLocator : IAddinLocator
    {
        private static readonly Logger Log = SystemLog.GetLogger("Cognex.Designer.Implementation.AddinLocator");

        private readonly List<AddinModule> _developmentModules;
        private readonly List<AddinModule> _runtimeModules;
        private readonly List<Tuple<string, IApplicationService>> _currentServices;
        private readonly Dictionary<string, Action> _waitingForStartCallbacks;

        public AddinLocator()
        {
            _developmentModules = new List<AddinModule>();
            _runtimeModules = new List<AddinModule>();
            _currentServices = new List<Tuple<string, IApplicationService>>();
            _waitingForStartCallbacks = new Dictionary<string, Action>();

            foreach (var module in Host.Modules.ActivatedModules)
            {
                // A module goes to the development set if it is flagged development-only or its
                // name ends with the development commands assembly; every other activated module
                // is runtime. Each module lands in exactly one set.
                if (module.DevelopmentModeOnly || module.Name.EndsWith("Cognex.Designer.Commands.DevelopmentCommands.dll"))
                {
                    _developmentModules.Add(module);
                    continue;
                }

                _runtimeModules.Add(module);
            }
        }



        /// <summary>
        /// Services executed and active at the top-level shell (CD/DD).
        /// </summary>
        public IApplicationService[] CurrentServices => _currentServices.Select(e => e.Item2).ToArray();

        IApplicationService[] IAddinLocator.Services => CurrentServices;

        /// <summary>
        /// All of the modules that are dev-time only (DevelopmentModules property of the Module manager).
        /// </summary>
        public ReadOnlyCollection<AddinModule> DevelopmentModules => new ReadOnlyCollection<AddinModule>(_developmentModules);

        /// <summary>
        /// All of the modules that are loaded (Modules property of the Module manager). There are quite a lot of these.
        /// </summary>
        public ReadOnlyCollection<AddinModule> RuntimeModules => new ReadOnlyCollection<AddinModule>(_runtimeModules);

        /// <summary>
        /// Adds a special service that will run on every application.
        /// </summary>
        /// <param name="service"></param>
        public void AddService(IApplicationService service)
        {
            // ServiceName is read when the service is added, and that stored copy is what
            // StopServices logs, even if the name changes later. A null service throws here.
            _currentServices.Add(new Tuple<string, IApplicationService>(service.ServiceName, service));
        }

        /// <summary>
        /// Creates an add-in and parents it within the in-environment hierarchy.
        /// </summary>
        /// <param name="addin">The add-in to be created</param>
        /// <param name="name">The name of the component</param>
        /// <param name="parent">The parent item.  Null item is acceptable, and will parent the instance as a root item in the environment.</param>
        /// <returns>The created and registered instance</returns>
        public IApplicationComponent CreateComponent(Type addin, string name = "", IApplicationComponent parent = null)
        {
            return CreateComponent<IApplicationComponent>(addin, name, parent);
        }

        /// <summary>
        /// Creates an add-in service and parents it within the in-environment hierarchy.
        /// </summary>
        /// <param name="addin">The add-in to be created</param>
        /// <param name="name">The name of the service</param>
        /// <param name="parent">The parent item.  Null item is acceptable, and will parent the instance as a root item in the environment.</param>
        /// <returns>The created and registered instance</returns>
        public T CreateComponent<T>(string name = "", IApplicationComponent parent = null) where T : IApplicationComponent
        {
            return CreateComponent<T>(typeof(T), name, parent);
        }

        /// <summary>
        /// Creates an add-in service and parents it within the in-environment hierarchy.
        /// </summary>
        /// <param name="addin">The add-in to be created</param>
        /// <param name="name">The name of the service</param>
        /// <param name="parent">The parent item.  Null item is acceptable, and will parent the instance as a root item in the environment.</param>
        /// <returns>The created and registered instance</returns>
        public T CreateComponent<T>(Type addinType, string name = "", IApplicationComponent parent = null) where T : IApplicationComponent
        {
            #region Argument Checking

            if (addinType == null)
                throw new ArgumentNullException(nameof(addinType));

            #endregion

            if (Log.IsDebugEnabled) Log.Debug("Creating instance of {0}...", addinType.Name);
            try
            {
                Profiler.Start("CreateComponent");

                // The cast throws InvalidCastException if addinType does not implement T; no
                // service is tracked or registered in that case.
                T value = (T)Activator.CreateInstance(addinType);
                string alias = name;

                // A service is also tracked in _currentServices, and its ServiceName replaces the
                // caller's name as the registration alias, so the name argument is ignored for
                // services.
                if (value is IApplicationService service)
                {
                    _currentServices.Add(new Tuple<string, IApplicationService>(service.ServiceName, service));
                    alias = service.ServiceName;
                }

                if (parent == null)
                    Host.Register.RegisterComponent(value, alias);
                else
                    Host.Register.RegisterComponent(value, alias, parent);

                // Publishing happens only after registration, so published objects belong to a
                // registered component.
                ObjectPublisher.PublishAll(value);

                return value;
            }
            finally
            {
                // Stop runs even when creation or registration throws, so the profiler section is
                // always closed.
                Profiler.Stop("CreateComponent");
            }
        }

        /// <summary>
        /// Deletes the object from the runtime environment.  This object must be the DeclaringType for this add-in not the add-in itself.
        /// </summary>
        /// <param name="component"></param>
        public void DeleteComponent(IApplicationComponent component)
        {
            // In order to delete stuff from the system, weneed to unpublish all objects
            ObjectPublisher.UnPublishAll(component);

            // The component is unpublished before it is removed, the reverse of the order used in
            // CreateComponent. It is not removed from _currentServices.
            Host.Register.RemoveComponent(component);

            if (component is IDisposable disposable)
                disposable.Dispose();
        }

        /// <summary>
        /// Finds all add-ins that are compatible with the requested base type.  For example,
        /// being asked for ICommand would return all commands which are ICommands.
        /// </summary>
        /// <param name="baseType">Base type.  This may be a type or it can be base class.</param>
        /// <returns>Set of add-ins that match the base type</returns>
        public Addin[] FindCompatibleAddins(Type baseType)
        {
            var returnValue = new List<Addin>();

            foreach (var module in Host.Modules.ActivatedModules)
            {
                foreach (var addin in module.Components)
                {
                    // This matches only the exact type, its direct base class, or an interface it
                    // implements. A class two or more levels below baseType is not found, and
                    // neither are generic or assignable matches.
                    if (addin.Type == baseType)
                    {
                        returnValue.Add(addin);
                        continue;
                    }

                    if (addin.Type.BaseType == baseType)
                    {
                        returnValue.Add(addin);
                        continue;
                    }

                    // GetInterfaces includes interfaces inherited from base classes, so interface
                    // matches reach further than base-class matches do.
                    if (addin.Type.GetInterfaces().Contains(baseType))
                    {
                        returnValue.Add(addin);
                        continue;
                    }
                }
            }

            return returnValue.ToArray();
        }

        /// <summary>
        /// Finds all add-ins that are compatible with the requested base type and have
        /// the specified attribute defined.
        /// 
        /// Provided because FindCompatibleAddins alone may not be as fast as you 
        /// need at runtime.  We're talking 1-2 seconds which matters more at tool
        /// load time rather than create part time.
        /// </summary>
        /// <param name="baseType">Base type.  This may be a type or it can be base class.</param>
        /// <returns>Set of add-ins that match the base type</returns>
        public Addin[] FindCompatibleAddins(Type baseType, Type attributeType)
        {
            Addin[] allAddins = FindCompatibleAddins(baseType);

            var returnValue = new List<Addin>();
            foreach (var a in allAddins)
            {
                // Passing true makes attributes inherited from base classes count too. An empty
                // match list gives an empty array.
                object[] attr = a.Type.GetCustomAttributes(attributeType, true);
                if (attr.Length > 0)
                    returnValue.Add(a);
            }
            
            return returnValue.ToArray();
        }

        /// <summary>
        /// Initializes services that should be instantiated at startup.
        /// </summary>
        public void StartServices()
        {
            var servicesToStart = new List<Addin>();

            foreach (var module in Host.Modules.ActivatedModules)
            {
                foreach (Addin addin in module.Services)
                {
                    // Services at the top of the pyramid don't create here
                    if (addin.ApplicationLayer != ApplicationLayer.Level10)
                    {
                        // Level-10 services are left out of the start list and only logged as a
                        // warning.
                        servicesToStart.Add(addin);
                    }
                    else
                    {
                        Log.Warn("Found level-10 service {0}", addin.FullName);
                    }
                }
            }

            // Sort by layer first, then by LoadOrder within a layer, so lower layers start before
            // the services that sit above them. For example, layers 2, 1, 1 with orders 5, 9, 3
            // start as (1,3), (1,9), (2,5). List.Sort is not stable, so ties on both keys have no
            // fixed order.
            servicesToStart.Sort(delegate (Addin x, Addin y)
            {
                var result = x.ApplicationLayer.CompareTo(y.ApplicationLayer);

                if (result == 0)
                    return x.LoadOrder.CompareTo(y.LoadOrder);

                return result;
            });

            Log.Info("Starting services...");

            StartServices(servicesToStart);
        }

        /// <summary>
        /// Switch to Host.NotifyRuntimeStopping
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes", Justification = "Not sure why this error code is applied to an implementation that is public.")]
        public void Disable()
        {
            Host.NotifyRuntimeStopping();

            // Disabling happens between the stopping and stopped notifications, so listeners see
            // the whole switch as one bracketed step.
            IEnumerator<IApplicationService> serviceEnumerator =
                _currentServices.Select(e => e.Item2).GetEnumerator();

            while (serviceEnumerator.MoveNext())
            {
                IApplicationService service = serviceEnumerator.Current;
                service.Enabled = false;
            }

            Host.NotifyRuntimeStopped();
        }

        /// <summary>
        /// Switch to Host.NotifyRuntimeStarting
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes", Justification = "Not sure why this error code is applied to an implementation that is public.")]
        public void Enable()
        {
            Host.NotifyRuntimeStarting();

            // Services are enabled in the order they were added, after the starting notification
            // and before the started notification.
            IEnumerator<IApplicationService> serviceEnumerator =
                _currentServices.Select(e => e.Item2).GetEnumerator();

            while (serviceEnumerator.MoveNext())
            {
                IApplicationService service = serviceEnumerator.Current;
                Log.Info("Enabling service {0}", service.ServiceName);
                service.Enabled = true;
            }

            Host.NotifyRuntimeStarted();
        }

        /// <summary>
        /// Switch to Host.NotifyRuntimeStopped
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes", Justification = "Not sure why this error code is applied to an implementation that is public.")]
        public void StopServices()
        {
            var timer = System.Diagnostics.Stopwatch.StartNew();

            // Reverse mutates the list in place, so services stop in the opposite order they were
            // added; since the list is cleared afterwards, the reversed order is never seen by a
            // later call. An exception from StopService leaves the list reversed and uncleared.
            _currentServices.Reverse();
            foreach (var e in _currentServices)
            {
                e.Item2.StopService();

                Log.Info("  ... Stopped {0} in {1}ms", e.Item1, timer.ElapsedMilliseconds);

                // Restart after each stop makes each logged figure the time for that one service,
                // not a running total since the loop began.
                timer.Restart();
            }

            timer.Stop();

            // Refresh the service list.
            _currentServices.Clear();
        }

        /// <summary>
        /// Caller may wait for a service to start before continuing with callback
        /// </summary>
        /// <param name="serviceName"></param>
        /// <param name="callback"></param>
        public void WaitForServiceStart(string serviceName, Action callback)
        {
            // Dictionary.Add throws on a duplicate service name, so only one callback can wait per
            // service.
            _waitingForStartCallbacks.Add(serviceName, callback);
        }

        void StartServices(IEnumerable<Addin> services)
        {
            foreach (var service in services)
            {
                string serviceName = null;

                double startMs = SystemClock.GetSystemMilliseconds();
                try
                {
                    // CreateInstance is inside the try, so a failing constructor is logged as a
                    // startup error with a null service name and the loop moves on to the next
                    // service.
                    var instance = (IApplicationService)service.CreateInstance();
                    serviceName = instance.ServiceName;
                    Log.Info("Starting service {0} (layer={1})", instance.ServiceName, service.ApplicationLayer);
                    // The instance is started here but never added to _currentServices in this
                    // method, so Enable, Disable and StopServices only reach it if CreateInstance
                    // or StartService adds it.
                    instance.StartService();

                    // A callback runs only if it was registered before this service starts; one
                    // registered later for an already started service never fires. The entry is
                    // not removed after it runs.
                    if (_waitingForStartCallbacks.ContainsKey(instance.ServiceName))
                        _waitingForStartCallbacks[instance.ServiceName]();

                    Log.Debug("{0} in {1}ms", instance.ServiceName, SystemClock.GetSystemMilliseconds() - startMs);
                }
                catch (AbortStartupException ex)
                {
                    // AbortStartupException ends the whole start loop, so services later in layer
                    // and load order are never started.
                    Log.FatalException(ex.Message, ex);

                    // Never handle this, rethrow
                    throw;
                }
                catch (Exception ex)
                {
                    string msg = string.Format("Error while starting service {0} - {1}ms", service.FullName, SystemClock.GetSystemMilliseconds() - startMs);
                    
                    // Any other failure is logged and swallowed so one broken service does not
                    // stop the rest from starting.
                    SystemLog.LogStartupError(msg, ex, serviceName);
                }
            }
        }
    }
}
