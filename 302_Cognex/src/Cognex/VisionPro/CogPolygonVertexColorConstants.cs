using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro
{
    /// <include file='CognexCore.merged.xml' path='//enum[@name="CogPolygonVertexColorConstants"]/CONTENT' />
    [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogPolygonVertexColorConstants\"]/CONTENT' />")]
    [CogDocSummary("Enumeration of selections for VertexAdornmentColor property.")]
    public enum CogPolygonVertexColorConstants
    {
		/// <include file='CognexCore.merged.xml' path='//enum[@name="CogPolygonVertexColorConstants"]/constant[@name="cogPolygonVertexColorAuto"]/CONTENT' />
		[CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogPolygonVertexColorConstants\"]/constant[@name=\"cogPolygonVertexColorAuto\"]/CONTENT' />")]
		[CogDocSummary("Draw this vertex adornment in the same color as the shape itself.")]
        Auto = -2,

		/// <include file='CognexCore.merged.xml' path='//enum[@name="CogPolygonVertexColorConstants"]/constant[@name="cogPolygonVertexColorNone"]/CONTENT' />
		[CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogPolygonVertexColorConstants\"]/constant[@name=\"cogPolygonVertexColorNone\"]/CONTENT' />")]
		[CogDocSummary("Do not draw this vertex adornment.")]
        None = -1,

		/// <include file='CognexCore.merged.xml' path='//enum[@name="CogPolygonVertexColorConstants"]/constant[@name="cogPolygonVertexColorBlack"]/CONTENT' />
		[CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogPolygonVertexColorConstants\"]/constant[@name=\"cogPolygonVertexColorBlack\"]/CONTENT' />")]
		[CogDocSummary("Draw this vertex adornment in black.")]
        Black = 0,

		/// <include file='CognexCore.merged.xml' path='//enum[@name="CogPolygonVertexColorConstants"]/constant[@name="cogPolygonVertexColorDarkGrey"]/CONTENT' />
		[CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogPolygonVertexColorConstants\"]/constant[@name=\"cogPolygonVertexColorDarkGrey\"]/CONTENT' />")]
		[CogDocSummary("Draw this vertex adornment in dark grey.")]
        DarkGrey = 0x404040,

		/// <include file='CognexCore.merged.xml' path='//enum[@name="CogPolygonVertexColorConstants"]/constant[@name="cogPolygonVertexColorGrey"]/CONTENT' />
		[CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogPolygonVertexColorConstants\"]/constant[@name=\"cogPolygonVertexColorGrey\"]/CONTENT' />")]
		[CogDocSummary("Draw this vertex adornment in grey.")]
        Grey = 0x808080,

		/// <include file='CognexCore.merged.xml' path='//enum[@name="CogPolygonVertexColorConstants"]/constant[@name="cogPolygonVertexColorLightGrey"]/CONTENT' />
		[CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogPolygonVertexColorConstants\"]/constant[@name=\"cogPolygonVertexColorLightGrey\"]/CONTENT' />")]
		[CogDocSummary("Draw this vertex adornment in light grey.")]
        LightGrey = 0xC0C0C0,

		/// <include file='CognexCore.merged.xml' path='//enum[@name="CogPolygonVertexColorConstants"]/constant[@name="cogPolygonVertexColorWhite"]/CONTENT' />
		[CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogPolygonVertexColorConstants\"]/constant[@name=\"cogPolygonVertexColorWhite\"]/CONTENT' />")]
		[CogDocSummary("Draw this vertex adornment in white.")]
        White = 0xFFFFFF,

        /// <include file='CognexCore.merged.xml' path='//enum[@name="CogPolygonVertexColorConstants"]/constant[@name="cogPolygonVertexColorRed"]/CONTENT' />
        [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogPolygonVertexColorConstants\"]/constant[@name=\"cogPolygonVertexColorRed\"]/CONTENT' />")]
        [CogDocSummary("Draw this vertex adornment in red.")]
        Red = 0x0000FF,

        /// <include file='CognexCore.merged.xml' path='//enum[@name="CogPolygonVertexColorConstants"]/constant[@name="cogPolygonVertexColorDarkRed"]/CONTENT' />
        [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogPolygonVertexColorConstants\"]/constant[@name=\"cogPolygonVertexColorDarkRed\"]/CONTENT' />")]
        [CogDocSummary("Draw this vertex adornment in dark red.")]
        DarkRed = 0x000080,

        /// <include file='CognexCore.merged.xml' path='//enum[@name="CogPolygonVertexColorConstants"]/constant[@name="cogPolygonVertexColorOrange"]/CONTENT' />
        [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogPolygonVertexColorConstants\"]/constant[@name=\"cogPolygonVertexColorOrange\"]/CONTENT' />")]
        [CogDocSummary("Draw this vertex adornment in orange.")]
        Orange = 0x0080ff,

        /// <include file='CognexCore.merged.xml' path='//enum[@name="CogPolygonVertexColorConstants"]/constant[@name="cogPolygonVertexColorYellow"]/CONTENT' />
        [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogPolygonVertexColorConstants\"]/constant[@name=\"cogPolygonVertexColorYellow\"]/CONTENT' />")]
        [CogDocSummary("Draw this vertex adornment in yellow.")]
        Yellow = 0x00ffff,

        /// <include file='CognexCore.merged.xml' path='//enum[@name="CogPolygonVertexColorConstants"]/constant[@name="cogPolygonVertexColorGreen"]/CONTENT' />
        [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogPolygonVertexColorConstants\"]/constant[@name=\"cogPolygonVertexColorGreen\"]/CONTENT' />")]
        [CogDocSummary("Draw this vertex adornment in green.")]
        Green = 0x00ff00,

        /// <include file='CognexCore.merged.xml' path='//enum[@name="CogPolygonVertexColorConstants"]/constant[@name="cogPolygonVertexColorDarkGreen"]/CONTENT' />
        [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogPolygonVertexColorConstants\"]/constant[@name=\"cogPolygonVertexColorDarkGreen\"]/CONTENT' />")]
        [CogDocSummary("Draw this vertex adornment in dark green.")]
        DarkGreen = 0x008000,

        /// <include file='CognexCore.merged.xml' path='//enum[@name="CogPolygonVertexColorConstants"]/constant[@name="cogPolygonVertexColorCyan"]/CONTENT' />
        [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogPolygonVertexColorConstants\"]/constant[@name=\"cogPolygonVertexColorCyan\"]/CONTENT' />")]
        [CogDocSummary("Draw this vertex adornment in cyan.")]
        Cyan = 0xffff00,

        /// <include file='CognexCore.merged.xml' path='//enum[@name="CogPolygonVertexColorConstants"]/constant[@name="cogPolygonVertexColorBlue"]/CONTENT' />
        [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogPolygonVertexColorConstants\"]/constant[@name=\"cogPolygonVertexColorBlue\"]/CONTENT' />")]
        [CogDocSummary("Draw this vertex adornment in blue.")]
        Blue = 0xff0000,

        /// <include file='CognexCore.merged.xml' path='//enum[@name="CogPolygonVertexColorConstants"]/constant[@name="cogPolygonVertexColorPurple"]/CONTENT' />
        [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogPolygonVertexColorConstants\"]/constant[@name=\"cogPolygonVertexColorPurple\"]/CONTENT' />")]
        [CogDocSummary("Draw this vertex adornment in purple.")]
        Purple = 0xff0080,

        /// <include file='CognexCore.merged.xml' path='//enum[@name="CogPolygonVertexColorConstants"]/constant[@name="cogPolygonVertexColorMagenta"]/CONTENT' />
        [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogPolygonVertexColorConstants\"]/constant[@name=\"cogPolygonVertexColorMagenta\"]/CONTENT' />")]
        [CogDocSummary("Draw this vertex adornment in magenta.")]
        Magenta = 0xff00ff,
    }
}
