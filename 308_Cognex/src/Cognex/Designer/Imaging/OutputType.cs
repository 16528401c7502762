using System;

namespace Cognex.Designer.Imaging;

[Flags]
public enum OutputType
{
    None = 0,
    Tag = 1,
    Pin = 2,
    /// <summary>
    /// Sets all 16 low bits, so it includes Tag and Pin.
    /// </summary>
    All = 0xFFFF
}
