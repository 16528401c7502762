/*
 * Holds one process-wide map from service type to service object, created once in the static
 * constructor and reached through GetPlatform or the generic GetService. RegisterService adds,
 * replaces or, given null, removes an entry and then raises ServicesChanged, while both GetService
 * interface methods read the same map through GetServiceInner. Map access locks the dictionary,
 * but the change event is raised after that lock is released.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Cognex.Telvaren.ComponentModel
{

    [EditorBrowsable(EditorBrowsableState.Never)]
    public sealed class TelvarenPlatformServices : ITelvarenServiceProvider, IServiceProvider
    {
        private readonly Dictionary<Type, object> _serviceMap = new Dictionary<Type, object>();
        private EventHandler _serviceChanged;

        private TelvarenPlatformServices()
        {
            // Starting with an empty handler keeps _serviceChanged non-null, so RegisterService
            // can invoke it without a null check even after every subscriber has removed itself.
            this._serviceChanged += new EventHandler((s, e) => { });
        }

        private static readonly TelvarenPlatformServices _instance;
        static TelvarenPlatformServices()
        {
            _instance = new TelvarenPlatformServices();
        }

        public static TelvarenPlatformServices GetPlatform()
        {
            return _instance;
        }

        public static string PlatformName { get; set; }

        public void RegisterService(Type serviceType, object service)
        {
            lock (_serviceMap)
            {
                if (service == null)
                    _serviceMap.Remove(serviceType);
                else
                    _serviceMap[serviceType] = service;
            }
            this._serviceChanged(this, EventArgs.Empty);
        }

        #region Implementation of ITelvarenServiceProvider

        object ITelvarenServiceProvider.GetService(Type serviceType)
        {
            return this.GetServiceInner(serviceType);
        }

        event EventHandler ITelvarenServiceProvider.ServicesChanged
        {
            add { this._serviceChanged += value; }
            remove { this._serviceChanged -= value; }
        }

        #endregion

        #region Implementation of IServiceProvider

        object IServiceProvider.GetService(Type serviceType)
        {
            return this.GetServiceInner(serviceType);
        }

        private object GetServiceInner(Type serviceType)
        {
            lock (this._serviceMap)
            {
                object service;
                // An unregistered type leaves service at null, so a lookup returns null instead of
                // throwing.
                this._serviceMap.TryGetValue(serviceType, out service);
                return service;
            }
        }
        #endregion

        public static T GetService<T>()
        {
            // For an unregistered T the null result casts to null when T is a reference type, but
            // unboxing it to a value type T throws.
            return (T)((IServiceProvider)GetPlatform()).GetService(typeof(T));
        }
    }
}
