/*
 * Long-based bit flags for the edits a graphic or handle allows; many names alias the same bit.
 */
using System;

namespace Cognex.Telvaren.Drawing
{
	[Flags]
	public enum TelvarenGraphicChangeMode : long
	{
		/// <summary>
		/// None, MoveNone, Never and ReadOnly are all 0, so test them by comparing the whole value
		/// with zero; masking with them always gives zero.
		/// </summary>
		None = 0,
		Location = 0x0001,
		Size = 0x0002,
		Point0 = 0x0004,
		Point1 = 0x0008,
		Angle = 0x0010,
		Curve = 0x0020,
		EdgeN = 0x0040,
		EdgeE = 0x0080,
		EdgeS = 0x0100,
		EdgeW = 0x0200,
		AddItem = 0x0400,
		DeleteItem = 0x0800,
		EditItem = 0x1000,
		EditCollection = 0x2000,
		FeatureLocation = 0x4000,
		FeatureSize = 0x8000,
		/// <summary>
		/// Resize combines Size, Point0, Point1, the four edges and EditItem: 0x2 + 0xC + 0x3C0 +
		/// 0x1000 = 0x13CE.
		/// </summary>
		Resize = Size | Point0 | Point1 | EdgeN | EdgeE | EdgeS | EdgeW | EditItem,
		/// <summary>
		/// All spans only the low 16 bits, Location to FeatureSize; Bend (0x10000) and every new
		/// bit declared after it fall outside All.
		/// </summary>
		All = (int) 0x0000FFFF,
		AddPoint = AddItem,
		AllChanges = All,
		Bend = 0x10000,
		ChangeCurve = Curve,
		ChangeHandleAngle = 0x20000,
		CollectionModify = 0x40000,
		CurveHandles = 0x80000,
		Dimensions = Size,
		DisplayMove = 0x100000,
		DisplaySelect = 0x200000,
		Drag = 0x400000,
		DurableChange = 0x800000,
		Extend = 0x1000000,
		ExtendHeight = 0x2000000,
		ExtendWidth = 0x4000000,
		Height = 0x8000000,
		Left = 0x10000000,
		LinearExtend = 0x20000000,
		MaskRegionsAdd = 0x40000000,
		MaskRegionsUpdate = 0x80000000,
		Move = Location,
		/// <summary>
		/// MoveHandleLocation and the new bits after it need more than 32 bits and exist only in
		/// the long type; casting to int drops them.
		/// </summary>
		MoveHandleLocation = 0x100000000,
		MoveNone = None,
		MoveShape = Location,
		Never = None,
		PersistXChange = 0x200000000,
		PersistYChange = 0x400000000,
		Position = Location,
		Properties = 0x800000000,
		Radius = 0x1000000000,
		RadiusHeight = 0x2000000000,
		ReadOnly = None,
		Relocate = Location,
		Reshape = 0x4000000000,
		ResizeEast = EdgeE,
		ResizeNorth = EdgeN,
		ResizeSouth = EdgeS,
		ResizeWest = EdgeW,
		Right = 0x8000000000,
		Rotate = Angle,
		RotateShape = Angle,
		Rotation = Angle,
		Scale = 0x10000000000,
		ScaleChange = 0x20000000000,
		ScaleX = 0x40000000000,
		ScaleY = 0x80000000000,
		Select = 0x100000000000,
		SemiPersistYChange = 0x200000000000,
		SizeHandles = 0x400000000000,
		SizeShape = Size,
		SkewLeft = 0x800000000000,
		SkewRight = 0x1000000000000,
		Translation = Location,
		Vertex = 0x2000000000000,
		Width = 0x4000000000000,
		XSize = 0x8000000000000,
		YSize = 0x10000000000000,
		AllowCornerResize = 0x20000000000000,
		AllowScale = 0x40000000000000,
		AllowSideResize = 0x80000000000000,
		RotateCurve = 0x100000000000000, // value not in the sources: the next free one
		PolygonEdit = 0x200000000000000 // value not in the sources: the next free one
	}
}
