/*
 * Byte orders a user can pick; Default, value 0, is the one an unset field holds.
 */
using Cognex.Designer.Core;

namespace Cognex.Designer.Modbus.Internal.Helpers
{
    public enum Endianness
    {
        [DisplayName("System Default")]
        Default,

        [DisplayName("Little Endian")]
        Little,

        [DisplayName("Big Endian")]
        Big,
	}
}
