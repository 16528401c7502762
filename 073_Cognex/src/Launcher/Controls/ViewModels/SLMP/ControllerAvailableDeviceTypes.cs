/*
 * A list of DeviceTypeConfiguration entries that can also be filled from raw values.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Cognex.Launcher.Controls.ViewModels.SLMP
{
    public class ControllerAvailableDeviceTypes : List<DeviceTypeConfiguration>
    {
        /// <summary>
        /// Builds one entry from the four values and appends it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Add(string code, string displayName, DeviceEditFormat editFormat, int radix) 
            => this.Add(new DeviceTypeConfiguration(code, displayName, editFormat, radix));
    }
}
