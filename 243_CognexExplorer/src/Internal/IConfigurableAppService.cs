/*
 * App service contract that also lets services be registered under a type key.
 */
using Cognex.Explorer.Common.AppServices;
using System;

namespace Cognex.Explorer.Internal
{
    interface IConfigurableAppService : IAppService
    {
        void AddService(Type serviceType, IHostService service);
    }
}
