/*
 * COM event identifiers with fixed values: MouseMove through KeyDown run from 0x1456 to 0x145d,
 * 0x145e is skipped before DraggingStopped, and Change sits far apart at 0x1d20.
 */
namespace Cognex.VisionPro.Interop
{
    using System.Runtime.InteropServices;

    [TypeLibType(0x10)]
    public enum CogDisplayEventIDs
    {
        cogDisplayEvents_MouseMove = 0x1456,
        cogDisplayEvents_Click = 0x1457,
        cogDisplayEvents_DblClick = 0x1458,
        cogDisplayEvents_MouseDown = 0x1459,
        cogDisplayEvents_MouseUp = 0x145a,
        cogDisplayEvents_KeyPress = 0x145b,
        cogDisplayEvents_KeyUp = 0x145c,
        cogDisplayEvents_KeyDown = 0x145d,
        cogDisplayEvents_DraggingStopped = 0x145f,
        cogDisplayEvents_Change = 0x1d20
    }
}
