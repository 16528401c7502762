/*
 * Registers this assembly's card driver and shared settings with the Designer device framework.
 * The real-card association under DEVICE_CATEGORY is added on every call, while the simulator
 * association, the type-provider registrations and the shared size limits are applied only while
 * the static instance field is null. Initialize always returns true, so failures surface only as
 * exceptions from the framework calls.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Devices;
using Cognex.Designer.Devices.DevicesPageDisplayCategories;
using Cognex.Designer.Devices.Globalization;
using Cognex.Designer.Devices.IO;
using Cognex.Designer.Devices.IO.Helpers;
using Cognex.Designer.VisionPro.CommCard.Properties;
using Cognex.VisionPro.Comm;

namespace Cognex.Designer.VisionPro.CommCard
{
    #region Initialization class

    /// <summary>
    /// Initializes the assembly.
    /// </summary>
    public class Initialization : IInitialization
    {
        #region Fields (2)

        /// <summary>
        /// Singleton instance.
        /// </summary>
        private static Initialization instance;
        #endregion

        #region Constructors (1)

        /// <summary>
        /// Creates an instance of the <see cref="Initialization"/> class.
        /// </summary>
        public Initialization()
        {
        }

        #endregion

        #region Methods (1)


        #region Public methods (1)

        /// <summary>
        /// Initializes the assembly.
        /// </summary>
        /// <returns>True when the assembly is initialized.</returns>
        public bool Initialize()
        {
            #region Register driver associations

            // Maps DEFAULT_DRIVER_NAME and DEVICE_CATEGORY to the CC24 type, before and regardless
            // of the instance check.
            DriverAssociations.AddDriverAssociation(Constants.DEFAULT_DRIVER_NAME, Constants.DEVICE_CATEGORY, Constants.DEFAULT_DRIVER_NAME, typeof(CC24), null);

            // Singleton instance has not been set.
            if (instance == null)
            {
                // SIMULATOR_CATEGORY holds the same value as DEVICE_CATEGORY, so the simulator
                // type is registered under the same driver name and category as CC24.
                DriverAssociations.AddDriverAssociation(Constants.DEFAULT_DRIVER_NAME, Constants.SIMULATOR_CATEGORY, Constants.DEFAULT_DRIVER_NAME, typeof(CC24Simulator), null);

                #endregion
                #region Register types into Device Data Model type provider

                // Tells the device data model which VisionPro type stands for scheduled event
                // tokens.
                TypeProvider.EvenTokenType = typeof(CogPrioScheduledEventToken);

                TypeProvider.NdmStoppedConstantsType = typeof(CogNdmStoppedCodeConstants);

                TypeProvider.PrioStateType = typeof(CogPrioState);

                #endregion
                #region Set common maximum sizes of user data and number of camera

                // These limits go into the framework helper Constants class, not this assembly's
                // Constants class, so they apply across the device framework.
                Cognex.Designer.Devices.IO.Helpers.Constants.UserDataMaximumSize = 1440;

                Cognex.Designer.Devices.IO.Helpers.Constants.MaximumNumberOfCameras = 4;

                #endregion
            }
            // Initialize successfully.
            return true;
        }

        #endregion

        #endregion
    }

    #endregion
}
