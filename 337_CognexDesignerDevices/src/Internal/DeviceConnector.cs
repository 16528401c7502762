/*
 * Keeps the device table given to its constructor in a readonly field, next to one logger shared
 * by the class.
 */
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core;
using Cognex.Designer.Devices.Internal.Control;

using Cognex.Designer.Core.Tags.Internal;
using NLog;
using System.ComponentModel;

namespace Cognex.Designer.Devices.Internal
{
    public class DeviceConnector
    {
        static readonly NLog.Logger logger = SystemLog.GetCurrentClassLogger();
        public DeviceConnector(DeviceTable deviceTable)
        {
            // The reference is stored as passed, without a null check, so it can't be replaced
            // after construction.
            this.deviceTable = deviceTable;
        }

        readonly DeviceTable deviceTable;
    }
}
