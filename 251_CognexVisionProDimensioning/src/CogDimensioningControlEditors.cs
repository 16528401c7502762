/*
 * Declares the toolbox-visible editor controls for the dimensioning tools, one public class per
 * tool type, each with an empty body. All behaviour comes from one of two generic bases, chosen by
 * the tool the class closes over: the eight create tools derive from
 * CogDimensioningCreationEditV2<T>, and the twenty-two intersect, angle and distance tools derive
 * from CogDimensioningEditV2<T>. Each class exists only to give the designer a concrete,
 * non-generic type with its own icon.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro.Dimensioning
{
	/// <summary>
	/// ToolboxItem(true) lists the class in the designer toolbox. ToolboxBitmap looks up the named
	/// resource in the assembly of the given type and prefixes it with that type's namespace, so
	/// here it resolves to Cognex.VisionPro.Dimensioning.Bitmaps.CogCreateCircleEditV2.bmp. If the
	/// namespace changes or the embedded bitmap is renamed, the custom icon is not found.
	/// </summary>
	[ToolboxItem(true), ToolboxBitmap(typeof(CogCreateCircleEditV2), "Bitmaps.CogCreateCircleEditV2.bmp")]
	public class CogCreateCircleEditV2 : CogDimensioningCreationEditV2<CogCreateCircleTool> {}

	[ToolboxItem(true), ToolboxBitmap(typeof(CogCreateEllipseEditV2), "Bitmaps.CogCreateEllipseEditV2.bmp")]
	public class CogCreateEllipseEditV2 : CogDimensioningCreationEditV2<CogCreateEllipseTool> {}

	[ToolboxItem(true), ToolboxBitmap(typeof(CogCreateLineBisectPointsEditV2), "Bitmaps.CogCreateLineBisectPointsEditV2.bmp")]
	public class CogCreateLineBisectPointsEditV2 : CogDimensioningCreationEditV2<CogCreateLineBisectPointsTool> {}

	[ToolboxItem(true), ToolboxBitmap(typeof(CogCreateLineParallelEditV2), "Bitmaps.CogCreateLineParallelEditV2.bmp")]
	public class CogCreateLineParallelEditV2 : CogDimensioningCreationEditV2<CogCreateLineParallelTool> {}

	[ToolboxItem(true), ToolboxBitmap(typeof(CogCreateLinePerpendicularEditV2), "Bitmaps.CogCreateLinePerpendicularEditV2.bmp")]
	public class CogCreateLinePerpendicularEditV2 : CogDimensioningCreationEditV2<CogCreateLinePerpendicularTool> {}

	[ToolboxItem(true), ToolboxBitmap(typeof(CogCreateLineEditV2), "Bitmaps.CogCreateLineEditV2.bmp")]
	public class CogCreateLineEditV2 : CogDimensioningCreationEditV2<CogCreateLineTool> {}

	/// <summary>
	/// Creation editors close the creation base over a create tool. To support another create tool,
	/// add one attribute-and-class pair that follows this pattern, with a matching embedded bitmap.
	/// </summary>
	[ToolboxItem(true), ToolboxBitmap(typeof(CogCreateSegmentAvgSegsEditV2), "Bitmaps.CogCreateSegmentAvgSegsEditV2.bmp")]
	public class CogCreateSegmentAvgSegsEditV2 : CogDimensioningCreationEditV2<CogCreateSegmentAvgSegsTool> {}

	[ToolboxItem(true), ToolboxBitmap(typeof(CogCreateSegmentEditV2), "Bitmaps.CogCreateSegmentEditV2.bmp")]
	public class CogCreateSegmentEditV2 : CogDimensioningCreationEditV2<CogCreateSegmentTool> {}

	/// <summary>
	/// From here on the non-creation base is used. The intersect, angle and distance tools all
	/// share the same editor base, unlike the create tools above.
	/// </summary>
	[ToolboxItem(true), ToolboxBitmap(typeof(CogIntersectCircleCircleEditV2), "Bitmaps.CogIntersectCircleCircleEditV2.bmp")]
	public class CogIntersectCircleCircleEditV2 : CogDimensioningEditV2<CogIntersectCircleCircleTool> {}

	[ToolboxItem(true), ToolboxBitmap(typeof(CogIntersectLineCircleEditV2), "Bitmaps.CogIntersectLineCircleEditV2.bmp")]
	public class CogIntersectLineCircleEditV2 : CogDimensioningEditV2<CogIntersectLineCircleTool> {}

	[ToolboxItem(true), ToolboxBitmap(typeof(CogIntersectLineEllipseEditV2), "Bitmaps.CogIntersectLineEllipseEditV2.bmp")]
	public class CogIntersectLineEllipseEditV2 : CogDimensioningEditV2<CogIntersectLineEllipseTool> {}

	[ToolboxItem(true), ToolboxBitmap(typeof(CogIntersectLineLineEditV2), "Bitmaps.CogIntersectLineLineEditV2.bmp")]
	public class CogIntersectLineLineEditV2 : CogDimensioningEditV2<CogIntersectLineLineTool> {}

	[ToolboxItem(true), ToolboxBitmap(typeof(CogIntersectSegmentCircleEditV2), "Bitmaps.CogIntersectSegmentCircleEditV2.bmp")]
	public class CogIntersectSegmentCircleEditV2 : CogDimensioningEditV2<CogIntersectSegmentCircleTool> {}

	[ToolboxItem(true), ToolboxBitmap(typeof(CogIntersectSegmentEllipseEditV2), "Bitmaps.CogIntersectSegmentEllipseEditV2.bmp")]
	public class CogIntersectSegmentEllipseEditV2 : CogDimensioningEditV2<CogIntersectSegmentEllipseTool> {}

	[ToolboxItem(true), ToolboxBitmap(typeof(CogIntersectSegmentLineEditV2), "Bitmaps.CogIntersectSegmentLineEditV2.bmp")]
	public class CogIntersectSegmentLineEditV2 : CogDimensioningEditV2<CogIntersectSegmentLineTool> {}

	[ToolboxItem(true), ToolboxBitmap(typeof(CogIntersectSegmentSegmentEditV2), "Bitmaps.CogIntersectSegmentSegmentEditV2.bmp")]
	public class CogIntersectSegmentSegmentEditV2 : CogDimensioningEditV2<CogIntersectSegmentSegmentTool> {}

	/// <summary>
	/// The angle editors follow the same pattern. Only the generic argument and the bitmap name
	/// differ between entries.
	/// </summary>
	[ToolboxItem(true), ToolboxBitmap(typeof(CogAngleLineLineEditV2), "Bitmaps.CogAngleLineLineEditV2.bmp")]
	public class CogAngleLineLineEditV2 : CogDimensioningEditV2<CogAngleLineLineTool> {}

	[ToolboxItem(true), ToolboxBitmap(typeof(CogAnglePointPointEditV2), "Bitmaps.CogAnglePointPointEditV2.bmp")]
	public class CogAnglePointPointEditV2 : CogDimensioningEditV2<CogAnglePointPointTool> {}

	/// <summary>
	/// The distance editors pair each geometric primitive with another in the same way. The bitmap
	/// string must match the class name exactly, because every entry repeats that name by hand.
	/// </summary>
	[ToolboxItem(true), ToolboxBitmap(typeof(CogDistanceCircleCircleEditV2), "Bitmaps.CogDistanceCircleCircleEditV2.bmp")]
	public class CogDistanceCircleCircleEditV2 : CogDimensioningEditV2<CogDistanceCircleCircleTool> {}
	
	[ToolboxItem(true), ToolboxBitmap(typeof(CogDistanceLineCircleEditV2), "Bitmaps.CogDistanceLineCircleEditV2.bmp")]
	public class CogDistanceLineCircleEditV2 : CogDimensioningEditV2<CogDistanceLineCircleTool> {}

	[ToolboxItem(true), ToolboxBitmap(typeof(CogDistanceLineEllipseEditV2), "Bitmaps.CogDistanceLineEllipseEditV2.bmp")]
	public class CogDistanceLineEllipseEditV2 : CogDimensioningEditV2<CogDistanceLineEllipseTool> {}

	[ToolboxItem(true), ToolboxBitmap(typeof(CogDistancePointCircleEditV2), "Bitmaps.CogDistancePointCircleEditV2.bmp")]
	public class CogDistancePointCircleEditV2 : CogDimensioningEditV2<CogDistancePointCircleTool> {}

	[ToolboxItem(true), ToolboxBitmap(typeof(CogDistancePointEllipseEditV2), "Bitmaps.CogDistancePointEllipseEditV2.bmp")]
	public class CogDistancePointEllipseEditV2 : CogDimensioningEditV2<CogDistancePointEllipseTool> {}

	[ToolboxItem(true), ToolboxBitmap(typeof(CogDistancePointLineEditV2), "Bitmaps.CogDistancePointLineEditV2.bmp")]
	public class CogDistancePointLineEditV2 : CogDimensioningEditV2<CogDistancePointLineTool> {}

	[ToolboxItem(true), ToolboxBitmap(typeof(CogDistancePointPointEditV2), "Bitmaps.CogDistancePointPointEditV2.bmp")]
	public class CogDistancePointPointEditV2 : CogDimensioningEditV2<CogDistancePointPointTool> {}

	[ToolboxItem(true), ToolboxBitmap(typeof(CogDistancePointSegmentEditV2), "Bitmaps.CogDistancePointSegmentEditV2.bmp")]
	public class CogDistancePointSegmentEditV2 : CogDimensioningEditV2<CogDistancePointSegmentTool> {}

	[ToolboxItem(true), ToolboxBitmap(typeof(CogDistanceSegmentCircleEditV2), "Bitmaps.CogDistanceSegmentCircleEditV2.bmp")]
	public class CogDistanceSegmentCircleEditV2 : CogDimensioningEditV2<CogDistanceSegmentCircleTool> {}

	[ToolboxItem(true), ToolboxBitmap(typeof(CogDistanceSegmentEllipseEditV2), "Bitmaps.CogDistanceSegmentEllipseEditV2.bmp")]
	public class CogDistanceSegmentEllipseEditV2 : CogDimensioningEditV2<CogDistanceSegmentEllipseTool> {}
	
	[ToolboxItem(true), ToolboxBitmap(typeof(CogDistanceSegmentLineEditV2), "Bitmaps.CogDistanceSegmentLineEditV2.bmp")]
	public class CogDistanceSegmentLineEditV2 : CogDimensioningEditV2<CogDistanceSegmentLineTool> {}

	/// <summary>
	/// Last entry. Each class body stays empty, so any shared change belongs in the generic base
	/// rather than here.
	/// </summary>
	[ToolboxItem(true), ToolboxBitmap(typeof(CogDistanceSegmentSegmentEditV2), "Bitmaps.CogDistanceSegmentSegmentEditV2.bmp")]
	public class CogDistanceSegmentSegmentEditV2 : CogDimensioningEditV2<CogDistanceSegmentSegmentTool> {}
}
