/*
 * Closes open camera setup wizards when the host application shuts down. Initialize takes the host
 * application from the current service locator and subscribes a handler to its shutdown event.
 * That handler forwards to the camera setup form's static wizard shutdown, so the hook only works
 * once Initialize has run.
 */
namespace CameraSetupHooks
{
    using Cognex.Designer.Core;
    using Cognex.ServiceLocator;
    using Cognex.VisionPro.DSCameraSetup.Implementation.Internal;
    using System;
    using System.Runtime.CompilerServices;

    internal class ShutdownHandler : IInitialization
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void OnApplicationShuttingDown(object o, EventArgs s)
        {
            ShutdownCameraWizards();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        bool IInitialization.Initialize()
        {
            SubscribeShutdown(((IServiceLocator) GetServiceLocator()).GetInstance<IHostApplication>(null), new EventHandler(OnApplicationShuttingDown));
            // Reports success as soon as the handler has been subscribed.
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ShutdownCameraWizards()
        {
            CogDSCameraSetupForm.ShutdownWizards();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetServiceLocator() => 
            Locator.Current;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SubscribeShutdown(object o, object s)
        {
            ((IHostApplication) o).ApplicationShuttingDown += ((EventHandler) s);
        }
    }
}
