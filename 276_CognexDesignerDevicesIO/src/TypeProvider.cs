/*
 * Holds runtime Type objects assigned by other code; each stays null until set.
 */
using System;

namespace Cognex.Designer.Devices.IO
{
    public static class TypeProvider
    {
        public static Type NdmStoppedConstantsType { get; set; }
        public static Type PrioStateType { get; set; }
        public static Type EvenTokenType { get; set; }
    }
}
