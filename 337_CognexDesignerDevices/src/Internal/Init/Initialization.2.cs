/*
 * Registers the polling and subscription tag extensions and the device content factory when the
 * host calls Initialize through the interface; RunPrequisites does the work and always reports
 * success.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Core.Tags.Internal.Extensions;
using Cognex.Designer.Devices.Internal.Control;
using Cognex.Designer.Devices.Internal.Control.Polling;


namespace Cognex.Designer.Devices.Internal.Init
{
    public class Initialization : IInitialization
    {
        #region Public Methods

        public bool RunPrequisites()
        {
            TagExtender.RegisterExtensionProperty(new Devices.Internal.Control.Polling.PollExtension());
            TagExtender.RegisterExtensionProperty(new SubscribeExtension());
            ProjectContentFactories.RegisterFactory(new DeviceContentFactory());
            return true;
        }
        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Explicit interface implementation, so Initialize can be called only through an
        /// IInitialization reference; it forwards to RunPrequisites.
        /// </summary>
        bool IInitialization.Initialize()
        {
            return RunPrequisites();
        }

        #endregion Private Methods
    }
}
