using System;
using System.Runtime.InteropServices;
#pragma warning disable 1591

namespace Cognex.InSight.Graphic
{
	/// <summary>
	/// Flags that specify whether or how each graphic shape can be modified.
	/// </summary>
	[Serializable, Flags, Guid("BD46A1E4-9897-4415-BF5D-493DD9C8214C")]
	public enum SolmetorEditFlags
	{
		/// <summary>
		/// The graphic cannot be edited.
		/// </summary>
		None			= 0x0000,

		/// <summary>
		/// The graphic's center point (location) can be edited by the end user.
		/// </summary>
		Location		= 0x0001,

		/// <summary>
		/// The graphic's size can be edited by the end user.
		/// </summary>
		Size			= 0x0002,

		/// <summary>
		/// The graphic's first control point can be edited.
		/// </summary>
		Point0			= 0x0001,

		/// <summary>
		/// The graphic's second control point can be edited.
		/// </summary>
		Point1			= 0x0002,

		/// <summary>
		/// The graphic can be rotated by dragging a rotation handle.
		/// </summary>
		Rotation		= 0x0004,

		/// <summary>
		/// Can use the knuckle (X) handle to bend the line segment.
		/// </summary>
		Bend            = 0x0008,

		/// <summary>
		/// Can use the plus-cross item to add additional item to line object.
		/// </summary>
		AddItem			= 0x0040,

		/// <summary>
		/// Can use the knuckle (X) handle to delete the item from line object.
		/// </summary>
		DeleteItem		= 0x0020,

		/// <summary>
		/// Can use the rectangular handles to edit the item of line object.
		/// </summary>
		EditItem		= 0x0100,

		/// <summary>
		/// The graphic's first corner can be edited.
		/// </summary>
		Corner0			= 0x0008,
		
		/// <summary>
		/// The graphic's second corner can be edited.
		/// </summary>
		Corner1			= 0x0010,

		/// <summary>
		/// The graphic's third corner can be edited.
		/// </summary>
		Corner2			= 0x0020,

		/// <summary>
		/// The graphic's fourth corner can be edited.
		/// </summary>
		Corner3			= 0x0040,

		/// <summary>
		/// Several names share bits. Location and Point0 are both 1, Size and Point1 are both 2,
		/// Bend, Corner0 and Skew are all 8, DeleteItem and Corner2 are both 0x20, and AddItem and
		/// Corner3 are both 0x40. What a bit means depends on the shape. All (0x7FF) covers bits 0
		/// to 10, which includes 0x80 even though no name uses it.
		/// </summary>
		Skew			= 0x0008,

		/// <summary>
		/// can use the mask handles to mask off area that will not be fill automatically
		/// </summary>
		MaskArea = 0x0200,

		/// <summary>
		/// can use the mask handles to fill in area that should have been filled in automatically
		/// </summary>
		FillEdgeArea = 0x0400,

		/// <summary>
		/// Shorthand that represents all editable attributes.
		/// </summary>
		All				= 0x07FF,

		// Names of the display edit modes (011 displayable graphics, 332 display): the same bits.
		Move = Location, Position = Location, Origin = Location, Start = Point0, End = Point1, Resize = Size,
		Rotate = Rotation, Curve = Bend, AddPoint = AddItem, MoveNone = None,
		Select = 0x0800, Scale = 0x1000, Stretch = 0x2000,
		// Names of the 332 graphics' edit modes: the same bits (points and masks are the items).
		Translate = Location, Adjustment = Location, AdjustableLocation = Location, Rescale = Size, Dimension = Size, Point = Point0, Pattern = Point1, EditMask = MaskArea, AddMask = AddItem, RemoveMask = DeleteItem, InsertPoint = AddItem, DeletePoint = DeleteItem, MovePoint = EditItem, AddPoints = AddItem, DeletePoints = DeleteItem, EditPoints = EditItem, EdgeFilters = FillEdgeArea, AdjustmentX = Location, AdjustmentY = Scale, AdjustmentAngle = Rotation, MoveHandle = EditItem, ValidArrowKeys = EditItem,
		MaskAreaEdit = MaskArea, FillEdgeAreaEdit = FillEdgeArea, DeleteVertex = DeleteItem, InsertVertex = AddItem, Adjust = Location, DrawShape = EditItem,
		// Names of the 332 context menus' edit modes (composite parts, masks, path segments are the items): the same bits.
		EditChild = AddItem, EditInforesult = DeleteItem, EditResultType = EditItem, CreateGraphic = AddItem, DeleteGraphic = DeleteItem, EditLocation = Location,
		VertexSplit = AddItem, MergeAdjacentVertices = DeleteItem, MoveResize = Location | Size,
		// EditRegion..EditLabel (332 OCR auto-tune segment graphics): values not in the sources: the next free bits
		EditRegion = 0x4000, SignedRegion = 0x8000, OutOfBoundsEdit = 0x10000, OutOfBoundsEditFix = 0x20000, EditLabel = 0x40000,
		// Names of the EZ-Builder view's regions and calibrations (140): the same bits.
		Loc = Location, Draggable = Location, CanDrag = Location, CanPan = Location, Translatable = Location, AllowTranslate = Location, MoveSingle = Location, Center = Location,
		Resizable = Size, Scalable = Size, AllowScale = Size, ChangeSize = Size, CanZoom = Size, Width = Size, Height = Size, Extent = Size, PerpendicularScaling = Size, AllowEdgeMove = Size,
		Rotatable = Rotation, Angle = Rotation, Arc = Bend, EditHandles = EditItem, Selectable = Select, SelectMovement = Select | Location,
		Transform = Location | Size | Rotation, AllowTransform = Transform, Enabled = Location | Size, Default = All,
		// Standalone, ClickAroundCenter (140): values not in the sources: the next free bits
		Standalone = 0x80000, ClickAroundCenter = 0x100000
	}
}
