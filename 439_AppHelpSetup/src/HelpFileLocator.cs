/*
 * Picks the help file base path at construction from the device in the startup arguments: a
 * matching device type or model number gets a suffix added to the shared base path, and any other
 * device gets the base path alone.
 */
using System.Composition;
using Cognex.CogNamer.Client;
using Cognex.CogNamer.Client.Attributes;
using Cognex.Documentation;
using Cognex.InSight.IDE.Common;
using Cognex.ServiceLocator;
namespace App.HelpSetup
{
    /// <summary>
    /// Exported under the help-system contract, so composition supplies this class wherever that
    /// contract is imported.
    /// </summary>
    [Export(typeof(IHelpSystem))]
    internal class HelpFileLocator : HelpSystem
    {
        private const CogNamerNetworkDeviceType AlternateHelpDeviceType = (CogNamerNetworkDeviceType)3588;
        private static readonly string HelpBasePath;

        public HelpFileLocator()
        {
            InSightStartupArgs startupArgs = Locator.Current.GetInstance<InSightStartupArgs>();
            CogNamerDevice device = startupArgs.CogNamerDevice;
            CogNamerNetworkDeviceType type = device.Type;
            string modelNumber = device.ModelNumber;
            // The type check short-circuits, so the model number is only read when the type
            // differs, and a null model number would then throw.
            if (type == AlternateHelpDeviceType ||
                modelNumber.Contains((string)ResourceStrings.AKUVZSv3C(0)))
            {
                SetHelpFileBasePath(HelpBasePath + (string)ResourceStrings.AKUVZSv3C(28));
            }
            else
            {
                SetHelpFileBasePath(HelpBasePath);
            }
        }

        /// <summary>
        /// Runs before the first instance constructor, so HelpBasePath is always set when it is
        /// read.
        /// </summary>
        static HelpFileLocator()
        {
            HelpBasePath =
                (string)ResourceStrings.AKUVZSv3C(36);
        }
    }
}
