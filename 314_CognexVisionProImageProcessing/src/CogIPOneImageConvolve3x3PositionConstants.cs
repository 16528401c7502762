/*
 * Names the nine cells of a 3x3 convolution kernel by compass direction, with north as the top row
 * and west as the left column. The values follow row-major order, so a cell's value equals row * 3
 * + column, counting rows and columns from 0. A value can therefore index a nine-element
 * coefficient array laid out row by row. The members carry only remarks attributes and no summary.
 */
namespace Cognex.VisionPro.ImageProcessing {
    using Cognex.VisionPro.Implementation.Internal;

    [CogDocSummaryAttribute(@"Enumeration of kernel positions.")]
    [CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogIPOneImageConvolve3x3PositionConstants\"]/CONTENT' />")]
    public enum CogIPOneImageConvolve3x3PositionConstants {

        /// <summary>
        /// Top-left cell, row 0 and column 0, which is the first coefficient.
        /// </summary>
        [CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogIPOneImageConvolve3x3PositionConstants\"]/constant[@name=\"cogIPOneImageConvolve3x3PositionNorthWest\"]/CONTENT' />")]
        NorthWest = 0,

        [CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogIPOneImageConvolve3x3PositionConstants\"]/constant[@name=\"cogIPOneImageConvolve3x3PositionNorth\"]/CONTENT' />")]
        North = 1,

        /// <summary>
        /// Row 0, column 2: 0 * 3 + 2 = 2, the last cell of the top row.
        /// </summary>
        [CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogIPOneImageConvolve3x3PositionConstants\"]/constant[@name=\"cogIPOneImageConvolve3x3PositionNorthEast\"]/CONTENT' />")]
        NorthEast = 2,

        [CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogIPOneImageConvolve3x3PositionConstants\"]/constant[@name=\"cogIPOneImageConvolve3x3PositionWest\"]/CONTENT' />")]
        West = 3,

        /// <summary>
        /// Row 1, column 1: 1 * 3 + 1 = 4, the middle of the nine indices and the cell over the
        /// pixel being computed.
        /// </summary>
        [CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogIPOneImageConvolve3x3PositionConstants\"]/constant[@name=\"cogIPOneImageConvolve3x3PositionCenter\"]/CONTENT' />")]
        Center = 4,

        [CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogIPOneImageConvolve3x3PositionConstants\"]/constant[@name=\"cogIPOneImageConvolve3x3PositionEast\"]/CONTENT' />")]
        East = 5,

        /// <summary>
        /// Row 2, column 0: 2 * 3 + 0 = 6.
        /// </summary>
        [CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogIPOneImageConvolve3x3PositionConstants\"]/constant[@name=\"cogIPOneImageConvolve3x3PositionSouthWest\"]/CONTENT' />")]
        SouthWest = 6,

        [CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogIPOneImageConvolve3x3PositionConstants\"]/constant[@name=\"cogIPOneImageConvolve3x3PositionSouth\"]/CONTENT' />")]
        South = 7,

        /// <summary>
        /// Bottom-right cell: 2 * 3 + 2 = 8, the last index.
        /// </summary>
        [CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogIPOneImageConvolve3x3PositionConstants\"]/constant[@name=\"cogIPOneImageConvolve3x3PositionSouthEast\"]/CONTENT' />")]
        SouthEast = 8
    }
}
