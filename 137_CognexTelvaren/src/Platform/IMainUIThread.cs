/*
 * Exposes the main UI thread's name and SynchronizationContext for marshalling work onto it.
 */
using System;
using System.Threading;

namespace Cognex.Telvaren.Platform
{
    public interface IMainUIThread
    {
        String Name { get; }
        SynchronizationContext SyncContext { get;  }        
    }   
}
