using System;

namespace Cognex.Telvaren.InSight
{
    /// <summary>
    /// Values are single bits and may be combined, e.g. Image | CellValue = 17. New members need an
    /// unused power of two.
    /// </summary>
    [Flags]
    public enum TelvarenIspResultItem
    {
        /// <summary>
        /// Specifies that the image should be included in returned ISP results.
        /// </summary>
        Image = 1,
        /// <summary>
        /// Specifies that the raw graphics (line features) should be included in returned ISP results.
        /// </summary>
        Graphics = 2,
        /// <summary>
        /// Specifies that the cell text (before the processed image) should be included in returned ISP results.
        /// </summary>
        CellText = 4,
        /// <summary>
        /// Specifies that the processed image should be included in returned ISP results.
        /// </summary>
        ProcessedImage = 8,
        /// <summary>
        /// Specifies that the cell value (after the processed image) should be included in returned ISP results.
        /// </summary>
        CellValue = 16,
        /// <summary>
        /// Specifies that the expression value should be included in the returned ISP results.
        /// </summary>
        CellExpression = 32,
        /// <summary>
        /// Specifies that cell transformed graphics should be included in returned ISP results.
        /// </summary>
        CellGraphics = 64,
        /// <summary>
        /// Specifies that the short status code should be included in returned rq:click results.
        /// </summary>
        RqShortStatus = 128,
        None = 0,
        JobInfoOnly = 256, // value not in the sources: the next free one
        MachineIPAddress = 512 // value not in the sources: the next free one
    }

}
