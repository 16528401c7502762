using System;

namespace Cognex.Designer.Imaging;

[Flags]
public enum OutputType
{
    None = 0,
    Tag = 1,
    Pin = 2,
    // The flags below are what 214's camera definition asks of its outputs; no file gives their
    // values, so they take the next free bits (within All).
    OnDemand = 4,
    PooledOnDemand = 8,
    Reusable = 16,
    LatestDataExpected = 32,
    SupportsSink = 64,
    // What 278's example camera asks of its timestamp output; no file gives its value.
    Available = 128,
    // What 214's 3D camera asks of its timestamp and ticket outputs; no file gives its value.
    ReadOnly = 256,
    /// <summary>
    /// Sets all 16 low bits, so it includes Tag and Pin.
    /// </summary>
    All = 0xFFFF
}
