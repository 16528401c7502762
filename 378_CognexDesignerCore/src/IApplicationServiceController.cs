using System;

namespace Cognex.Designer.Core
{
    public interface IApplicationServiceController
    {
        /// <summary>
        /// Turns the application services off (they stop taking part in the runtime).
        /// </summary>
        void Disable();

        /// <summary>
        /// Turns the application services on again.
        /// </summary>
        void Enable();

        /// <summary>
        /// Stops every running application service.
        /// </summary>
        void StopServices();

        /// <summary>
        /// Starts the application services.
        /// </summary>
        void StartServices();

        /// <summary>
        /// Loads the project components of the started services (the project roots), as after a project is opened.
        /// </summary>
        void Load();

        /// <summary>
        /// Unloads the project components of the started services, in the reverse order.
        /// </summary>
        void Unload();
    }
}
