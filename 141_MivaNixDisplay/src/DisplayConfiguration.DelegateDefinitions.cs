/*
 * Declares the signature native code uses to report a configuration change, passing sender and
 * event argument as InstanceData values.
 */
using System.Runtime.InteropServices;
using Cognex.Rbbt.Interop;

namespace MivaNix.Display
{
    public sealed partial class DisplayConfiguration
    {
        private partial class InteropSupport
        {
            public delegate void DisplayConfigurationChangedEventCallback
            (
                InstanceData sender,
                [Out] InstanceData arg0
            );
        }
    }
}
