/*
 * Resolves host services by type, looking first in its own map of registered services and then
 * falling back to an older app service.
 */
using System;
using System.Collections.Generic;
using Cognex.Explorer.Common.AppServices;
using Cognex.Explorer.Internal;

namespace Cognex.Explorer.XProcess.HostServices
{
    internal class XProcLocalAppService : HostServiceBase, IConfigurableAppService
    {
        private readonly Dictionary<Type, IHostService> servicesMap;
        private readonly IAppService oldAppContextService;

        public T GetService<T>() where T : class, IHostService
        {
            // The lookup key is exactly typeof(T), so a service registered under a different type,
            // such as a base interface, is not found here and goes to the fallback.
            if(servicesMap.TryGetValue(typeof(T), out var service))
            {
                return (T)service;
            }

            return oldAppContextService.GetService<T>();
        }

        public void AddService(Type serviceType, IHostService service)
        {
            // Assigning through the indexer replaces any service already registered for the type
            // instead of throwing.
            servicesMap[serviceType] = service;
        }
    }
}
