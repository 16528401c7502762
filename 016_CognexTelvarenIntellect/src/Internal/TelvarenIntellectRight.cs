/*
 * Access rights as single-bit uint values: each of the sixteen members uses its own bit from 0x1
 * to 0x8000, so rights combine with bitwise OR.
 */
namespace Cognex.Telvaren.Intellect.Internal
{
    using System;

    [CLSCompliant(false), Serializable]
    internal enum TelvarenIntellectRight : uint
    {
        Administration = 1,
        BackgroundScript = 0x400,
        CommunicationsChanges = 0x200,
        DigitalIODataLink = 0x100,
        HTTPAccess = 0x8000,
        ImageParameters = 0x10,
        IPConfiguration = 0x800,
        ProductChangeOver = 0x40,
        ProductLoad = 0x2000,
        ProductParameters = 8,
        RegisterAccess = 0x1000,
        RunningState = 0x20,
        SaveToFlash = 0x80,
        SystemLoad = 0x4000,
        ToolShape = 4,
        ToolsParameters = 2
    }

}
