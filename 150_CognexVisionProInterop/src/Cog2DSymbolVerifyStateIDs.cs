/*
 * Numeric IDs for individual state settings. All of them share the high part 0x1046000 and differ
 * only in the low byte.
 */
namespace Cognex.VisionPro.Interop
{
    /// <summary>
    /// Members are ordered by name, not by value. For example, DataMatrixRows (0x104603b) and
    /// DataMatrixColumns (0x104603c) are neighbours, while MetricsIAQGDotIncludeShapeInGrades
    /// (0x1046065) lies well apart.
    /// </summary>
    public enum Cog2DSymbolVerifyStateIDs
    {
        cog2DSymbolVerify_DataMatrixAIMComplianceEnabled = 0x104603e,
        cog2DSymbolVerify_DataMatrixColumns = 0x104603c,
        cog2DSymbolVerify_DataMatrixECCLevel = 0x104603d,
        cog2DSymbolVerify_DataMatrixRows = 0x104603b,
        cog2DSymbolVerify_MetricsAIMEnabled = 0x1046036,
        cog2DSymbolVerify_MetricsIAQGDotEnabled = 0x1046038,
        cog2DSymbolVerify_MetricsIAQGDotIncludeShapeInGrades = 0x1046065,
        cog2DSymbolVerify_MetricsSupplementalEnabled = 0x1046037,
        cog2DSymbolVerify_MirrorImageEnabled = 0x1046042,
        cog2DSymbolVerify_Polarity = 0x1046041,
        cog2DSymbolVerify_QRCodeGridSize = 0x104603f,
        cog2DSymbolVerify_QRCodeModel = 0x1046040,
        cog2DSymbolVerify_Symbology = 0x104603a
    }
}
