/*
 * Looks up services by type and signals when the available services change.
 */
using System;
using Cognex.Telvaren.Threading;

namespace Cognex.Telvaren.ComponentModel
{
    public interface ITelvarenServiceProvider
    {
        object GetService(Type serviceType);

        event EventHandler ServicesChanged;
    }
}
