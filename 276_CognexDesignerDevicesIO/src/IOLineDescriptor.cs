/*
 * Describes one IO line by name and value type, with the Read characteristic unless set otherwise.
 */
using System;
using Cognex.Designer.Devices.IO.Helpers;

namespace Cognex.Designer.Devices.IO
{
    public class IOLineDescriptor
    {
        public string Name { get; set; }
        public Type Type { get; set; }
        public LineCharacteristicType Characteristic { get; set; } = LineCharacteristicType.Read;
    }
}
