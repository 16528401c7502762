namespace Cognex.VisionPro.Interop
{
    // Generated C# enum type definition for Cog2DSymbolVerifyCurrentRecordConstants
    public enum Cog2DSymbolVerifyCurrentRecordConstants
    {
    	/// <summary>
    	/// These are bit values, so they can be ORed together to select several record parts.
    	/// </summary>
    	cog2DSymbolVerifyCurrentRecordNone = 0,
    	cog2DSymbolVerifyCurrentRecordInputImage = 2,
    	cog2DSymbolVerifyCurrentRecordRegion = 4,
    	/// <summary>
    	/// -1 has every bit set, which makes All include any flag, present or later.
    	/// </summary>
    	cog2DSymbolVerifyCurrentRecordAll = -1,
    }
    
    // Generated C# enum type definition for Cog2DSymbolVerifyGradeConstants
    public enum Cog2DSymbolVerifyGradeConstants
    {
    	/// <summary>
    	/// Grades rise numerically from F=0 to A=4, so a higher value means a better grade and
    	/// grades can be compared with &lt; and &gt;.
    	/// </summary>
    	cog2DSymbolVerifyGradeF = 0,
    	cog2DSymbolVerifyGradeD = 1,
    	cog2DSymbolVerifyGradeC = 2,
    	cog2DSymbolVerifyGradeB = 3,
    	cog2DSymbolVerifyGradeA = 4,
    }
    
    // Generated C# enum type definition for Cog2DSymbolVerifyIAQGDotContourGraphicConstants
    public enum Cog2DSymbolVerifyIAQGDotContourGraphicConstants
    {
    	/// <summary>
    	/// Each option is a separate power of two, giving one distinct bit per graphic kind.
    	/// </summary>
    	cog2DSymbolVerifyIAQGDotContourGraphicLocation = 1,
    	cog2DSymbolVerifyIAQGDotContourGraphicSize = 2,
    	cog2DSymbolVerifyIAQGDotContourGraphicShape = 4,
    	cog2DSymbolVerifyIAQGDotContourGraphicCombined = 8,
    }
    
    // Generated C# enum type definition for Cog2DSymbolVerifyIAQGDotGraphicConstants
    public enum Cog2DSymbolVerifyIAQGDotGraphicConstants
    {
    	/// <summary>
    	/// These are power-of-two values, one per map kind, matching the contour graphic options
    	/// above.
    	/// </summary>
    	cog2DSymbolVerifyIAQGDotGraphicLocationMap = 1,
    	cog2DSymbolVerifyIAQGDotGraphicSizeMap = 2,
    	cog2DSymbolVerifyIAQGDotGraphicShapeMap = 4,
    	cog2DSymbolVerifyIAQGDotGraphicCombinedMap = 8,
    }
}
