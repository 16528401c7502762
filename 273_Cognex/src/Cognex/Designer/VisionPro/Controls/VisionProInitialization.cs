using System;

namespace Cognex.Designer.VisionPro.Controls
{
    internal partial class VisionProInitialization : Cognex.Designer.Core.IInitialization
    {
        public VisionProInitialization()
        {
            FhjRoVx9jJr38onOyk.uT3m5E5QDkRCdANTvo.YdnXn1PzLKAn1();
            zMC8quqcNqhbhuP9FHc(this);
            // Registration runs in the constructor, so dependencies are in place before the host
            // calls Initialize.
            RegisterDependency();
        }

        // The obfuscator's call at the start of the constructor; its body is not in the sources, and the base
        // constructor has already run, so there is nothing for it to do.
        private static void zMC8quqcNqhbhuP9FHc(object instance)
        {
        }

        bool Cognex.Designer.Core.IInitialization.Initialize()
        {
            // The handler is static, so this subscription keeps no reference to this instance
            // alive.
            SubscribeShutdown(new EventHandler(OnApplicationShuttingDown));
            return true;
        }

        /// <summary>
        /// Closes any camera setup wizards so none stay open once the host exits.
        /// </summary>
        private static void OnApplicationShuttingDown(object o, EventArgs s)
        {
            ShutdownWizards();
        }

        internal static void RegisterDependency()
        {
            Cognex.Designer.VisionPro.Internal.VisionProDependency.Register();
        }

        internal static void SubscribeShutdown(object o)
        {
            Cognex.Designer.Core.Internal.Host.ApplicationShuttingDown += (EventHandler)o;
        }

        internal static void ShutdownWizards()
        {
            Cognex.VisionPro.DSCameraSetup.Implementation.Internal.CogDSCameraSetupForm.ShutdownWizards();
        }
    }
}
