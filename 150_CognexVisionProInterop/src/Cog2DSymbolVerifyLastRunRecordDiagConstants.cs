/*
 * Bit values that combine with bitwise OR into one diagnostic selection, with None (0) as the
 * empty set and All (-1) covering every bit.
 */
namespace Cognex.VisionPro.Interop
{
    public enum Cog2DSymbolVerifyLastRunRecordDiagConstants
    {
        cog2DSymbolVerifyLastRunRecordDiagAll = -1,
        cog2DSymbolVerifyLastRunRecordDiagIAQGDotCombinedContour = 0x1000,
        cog2DSymbolVerifyLastRunRecordDiagIAQGDotCombinedMap = 0x100,
        cog2DSymbolVerifyLastRunRecordDiagIAQGDotLocationContour = 0x200,
        cog2DSymbolVerifyLastRunRecordDiagIAQGDotLocationMap = 0x20,
        cog2DSymbolVerifyLastRunRecordDiagIAQGDotShapeContour = 0x800,
        cog2DSymbolVerifyLastRunRecordDiagIAQGDotShapeMap = 0x80,
        cog2DSymbolVerifyLastRunRecordDiagIAQGDotSizeContour = 0x400,
        cog2DSymbolVerifyLastRunRecordDiagIAQGDotSizeMap = 0x40,
        /// <summary>
        /// The two input-image options use separate bits (1 and 4), so nothing in the values stops
        /// both from being set together.
        /// </summary>
        cog2DSymbolVerifyLastRunRecordDiagInputImageByReference = 1,
        cog2DSymbolVerifyLastRunRecordDiagInputImageDeepCopy = 4,
        cog2DSymbolVerifyLastRunRecordDiagNone = 0,
        /// <summary>
        /// For example, Region (0x10) OR IAQGDotSizeMap (0x40) gives 0x50.
        /// </summary>
        cog2DSymbolVerifyLastRunRecordDiagRegion = 0x10
    }
}
