/*
 * Registers the In-Sight IO driver with shared static registries when the module starts:
 * Initialize calls one static helper that adds type-name aliases, a driver association for the
 * communication device, the types the type provider hands out, device limits and supported modes
 * on Constants, and JSON converters for the three line-collection interfaces. Every step writes
 * static members, so the values outlive this object and apply to any later code that reads those
 * registries.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Devices;
using Cognex.Designer.Devices.IO;
using Cognex.Designer.Devices.IO.Helpers;
using Cognex.Designer.InSight.IO.Deserialization;
using Cognex.Designer.InSight.IO.Enumerations;
using Newtonsoft.Json;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Serialization.Json;
using Cognex.Designer.InSight.IO.Properties;

namespace Cognex.Designer.InSight.IO
{
    using Resources = Cognex.Designer.InSight.IO.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it

    /// <summary>
    ///     InitializationModule. Initialization task for InSight.IO driver.
    /// </summary>
    public class Initialization : IInitialization
    {
        /// <summary>
        ///     Initializes the module.
        /// </summary>
        /// <returns>True if module was initialized successfully; false otherwise.</returns>
        public bool Initialize()
        {
            InitializeInsightDevice();

            // Success is reported unconditionally; a failure inside the helper can only surface as
            // an exception, never as a false return.
            return true;
        }

        /// <summary>
        ///     Initializes the In-Sight Explorer/EP/FFP device.
        /// </summary>
        private static void InitializeInsightDevice()
        {
            // Lets the type resolver map this type-name string to FfpProtocolStatus, so a stored
            // reference by that name resolves to a type in this assembly.
            SystemTypeResolver.AddTypeAlias("InSight.Interfaces.Enumerations.ConnectionMode", typeof(FfpProtocolStatus));

            SystemTypeResolver.AddTypeAlias("Orientation", typeof(FfpError));

            {
                // The association offers Select and Connect for connecting, combined as bit flags,
                // but only Disconnect for disconnecting.
                DriverAssociations.AddDriverAssociation(
                    Resources.Communications,
                    "1.0.0.0",
                    "CommunicationDevice_4E672184-F97E-41f3-BD51-B10AAEE054FF",
                    typeof(CommunicationDevice),
                    new DriverConnectionOptions
                    {
                        SupportedConnectionOptions = DriverConnectionOptions.ConnectOptions.Select | DriverConnectionOptions.ConnectOptions.Connect,
                        SupportedDisconnectionOptions = DriverConnectionOptions.DisconnectOptions.Disconnect
                    }
                    );
            }
            {
                // The state type is set to object, so no narrower type is given for it, while the
                // token and constants types point to concrete types of this driver.
                TypeProvider.PrioStateType = typeof(object);
                TypeProvider.EvenTokenType = typeof(PrioScheduledEventToken);
                TypeProvider.NdmStoppedConstantsType = typeof(NdmStoppedConstants);
            }

            Constants.MaximumNumberOfCameras = 4;
            {
                Constants.UserDataMaximumSize = 1440;
            }
            {
                // Each assignment replaces the whole array: only the two single-run-complete
                // notification modes and only subscription scheduling are listed.
                Constants.SupportedNotificationModes = new NotificationMethodTypeConstants[] { NotificationMethodTypeConstants.SingleRunComplete, NotificationMethodTypeConstants.SingleRunCompleteWithGraphics };
                Constants.SupportedEventScheduleTypes = new PrioEventScheduleType[] { PrioEventScheduleType.Subscription };
            }

            // Converters are keyed by interface type, the same interfaces PrioEvent stores its
            // line collections as, so values declared with these abstract types can be
            // deserialized through the matching serializer.
            JsonConverters.RegisterJsonConverter(typeof(ICauseNdmCollection), new CauseNdmCollectionSerializer());
            JsonConverters.RegisterJsonConverter(typeof(ICauseLineCollection), new CauseLineCollectionSerializer());
            JsonConverters.RegisterJsonConverter(typeof(IResponseLineCollection), new ResponseLineCollectionSerializer());
        }
    }
}
