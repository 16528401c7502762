/*
 * Exposes DeviceAddressResolver as a single shared export for both tag source resolution and tag
 * path validation. Resolve hands the path straight to the static parser. Validate parses the same
 * bracketed syntax and then uses the injected register to check that the named component exists
 * and is an IDevice.
 */
using System;
using System.Composition;
using Cognex.Designer.Devices.Internal;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Core.Tags.Internal;
using Cognex.Designer.Implementation.Tags;
using Cognex.Designer.Devices.Properties;

namespace Cognex.Designer.Devices.Internal
{
    using Resources = Cognex.Designer.Devices.Properties.Resources;
    [Export(typeof(ITagSourceResolver))]
    [Export(typeof(ITagPathValidator))]
    [Shared]
    class DeviceAddressResolverWrapper : ITagSourceResolver, ITagPathValidator
    {
        private readonly IRegister _register;

        [ImportingConstructor]
        public DeviceAddressResolverWrapper(IRegister register)
        {
            _register = register;
        }

        public int Priority { get { return 1; } }

        public IMemoryTagSource Resolve(string path)
        {
            // Yields null for a malformed path, because DeviceAddressResolver.Resolve returns null
            // when ParsePath fails.
            return DeviceAddressResolver.Resolve(path);
        }

        public bool Validate(string path, out string errorMessage)
        {
            // For the validation, use Device specific logic like check if the device exist
            string device = string.Empty;
            string subPath = string.Empty;
            // Syntax errors, such as a missing '[' or ']', return here with errorMessage already
            // set by ParsePath.
            if (!DeviceAddressResolver.ParsePath(path, ref device, ref subPath, out errorMessage))
            {
                return false;
            }
            if (!_register.Exists(device))
            {
                errorMessage = string.Format(Resources.DeviceCalled0DoesNotExist, device);
                // A hint is appended only when the name lacks the Node.SettingsNodePath prefix and
                // the prefixed name does exist. For example, with device "Cam1" the register is
                // also checked for SettingsNodePath + "Cam1".
                if (!device.StartsWith(Node.SettingsNodePath) && _register.Exists(Node.SettingsNodePath + device))
                {
                    errorMessage = errorMessage + string.Format(Resources.DidYouMeanDevices0, device);
                }
                return false;
            }
            // A component that exists but is not an IDevice gets its own message instead of the
            // not-found one.
            if (!(_register.GetComponent(device) is IDevice))
            {
                errorMessage = string.Format(Resources._0IsNotADevice, device);
                return false;
            }
            return true;
        }
    }
}
