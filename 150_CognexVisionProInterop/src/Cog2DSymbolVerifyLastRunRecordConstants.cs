/*
 * Bitmask bounds: 0 has no bits set, and -1 has all bits set.
 */
namespace Cognex.VisionPro.Interop
{
    public enum Cog2DSymbolVerifyLastRunRecordConstants
    {
        cog2DSymbolVerifyLastRunRecordNone = 0,
        cog2DSymbolVerifyLastRunRecordAll = -1
    }
}
