/*
 * Holds host services keyed by Type: AddService stores one service per key and replaces any
 * earlier one, and GetService<T> looks up typeof(T), casts the result, and returns null when no
 * service is registered.
 */
using Cognex.Explorer.Common.AppServices;
using Cognex.Explorer.Internal;
using NLog;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Cognex.Explorer.XProcess.HostServices
{
    internal class XProcGlobalAppService : HostServiceBase, IConfigurableAppService
    {
        private readonly Dictionary<Type, IHostService> _services;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public T GetService<T>() where T : class, IHostService
        {
            if (_services.TryGetValue(typeof(T), out var hostService))
            {
                // The cast throws if the service stored under typeof(T) does not implement T.
                return (T)hostService;
            }
            return null;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddService(Type type, IHostService service)
        {
            _services[type] = service;
        }

        private static readonly NLog.Logger _logger = NLog.LogManager.GetCurrentClassLogger();

    }
}
