using System;

using Cognex.Rbbt.Interop;

namespace MivaNix
{
    /// <summary>
    /// Base class for the graphic shapes that support interaction.
    /// </summary>
    public abstract class GraphicInteractiveBase : ChangedEventShareableBase, IGraphicInteractive
    {
        /// <summary>
        /// See <see cref="SelectedSpaceName"/>.
        /// </summary>
        public const long SfSelectedSpaceName = 1L;

        /// <summary>
        /// See <see cref="Visible"/>.
        /// </summary>
        public const long SfVisible = 2L;

        /// <summary>
        /// See <see cref="Color"/>.
        /// </summary>
        public const long SfColor = 4L;

        /// <summary>
        /// See <see cref="LineStyle"/>.
        /// </summary>
        public const long SfLineStyle = 8L;

        /// <summary>
        /// See <see cref="LineWidthInScreenPixels"/>.
        /// </summary>
        public const long SfLineWidthInScreenPixels = 16L;

        /// <summary>
        /// See <see cref="Interactive"/>.
        /// </summary>
        public const long SfInteractive = 32L;

        /// <summary>
        /// See <see cref="TipText"/>.
        /// </summary>
        public new const long SfTipText = 64L;

        /// <summary>
        /// See <see cref="Selected"/>.
        /// </summary>
        public const long SfSelected = 128L;

        /// <summary>
        /// See <see cref="SelectedColor"/>.
        /// </summary>
        public const long SfSelectedColor = 256L;

        /// <summary>
        /// See <see cref="SelectedLineStyle"/>.
        /// </summary>
        public const long SfSelectedLineStyle = 512L;

        /// <summary>
        /// See <see cref="SelectedLineWidthInScreenPixels"/>.
        /// </summary>
        public const long SfSelectedLineWidthInScreenPixels = 1024L;

        /// <summary>
        /// See <see cref="DragColor"/>.
        /// </summary>
        public const long SfDragColor = 2048L;

        /// <summary>
        /// See <see cref="DragLineStyle"/>.
        /// </summary>
        public const long SfDragLineStyle = 4096L;

        /// <summary>
        /// See <see cref="DragLineWidthInScreenPixels"/>.
        /// </summary>
        public const long SfDragLineWidthInScreenPixels = 8192L;

        /// <summary>
        /// See <see cref="MouseCursor"/>.
        /// </summary>
        public const long SfMouseCursor = 16384L;

        /// <summary>
        /// See <see cref="GraphicDOFEnableBase"/>.
        /// </summary>
        public const long SfGraphicDOFEnableBase = 32768L;

        /// <summary>
        /// See <see cref="Parent"/>.
        /// </summary>
        public const long SfParent = 65536L;

        /// <summary>
        /// See <see cref="Children"/>.
        /// </summary>
        public const long SfChildren = 131072L;

        /// <summary>
        /// See <see cref="EnclosingRectangle"/>.
        /// </summary>
        public const long SfEnclosingRectangle = 0x40000L;

        /// <summary>
        /// See <see cref="GraphicDOFEnable"/>.
        /// </summary>
        public const long SfGraphicDOFEnable = 0x80000L;

        /// <summary>
        /// See <see cref="FillColor"/>.
        /// </summary>
        public const long SfFillColor = 0x100000L;

        /// <summary>
        /// See <see cref="Shape.Next"/>.
        /// </summary>
        public const long SfNext = 0x200000L;

        /// <summary>
        /// Used to indicate <see cref="IObject.Handle"/> is a <see
        /// cref="GraphicInteractiveBase"/> type.
        /// </summary>
        public abstract override IInteropHandle Handle { get; }

        /// <summary>
        /// Occurs when dragging occurs in this graphic shape.
        /// </summary>
        public abstract event EventHandler<DraggingEventArgs> Dragging;

        /// <summary>
        /// Occurs when dragging stops in this graphic shape.
        /// </summary>
        public abstract event EventHandler<DraggingEventArgs> DraggingStopped;

        /// <summary>
        /// Gets a collection of graphic shapes with this shape as their parent.
        /// </summary>
        public abstract GraphicChildren Children { get; }

        /// <summary>
        /// Gets or sets the color for this entire shape.
        /// If one of the colors is not set,
        /// it will inherit from its parent (see the <see cref="Parent"/> property.
        /// </summary>
        public abstract Color32 Color { get; set; }

        /// <summary>
        /// Gets or sets a graphic's local fill color, the color hat should be
        /// drawn into the solid shape.
        /// </summary>
        public abstract Color32 FillColor { get; set; }

        /// <summary>
        /// Gets or sets the color for drag geometry.
        /// </summary>
        public abstract Color32 DragColor { get; set; }

        /// <summary>
        /// Gets or sets the line style to use during graphic shape dragging.
        /// </summary>
        public abstract GraphicLineStyleConstants DragLineStyle { get; set; }

        /// <summary>
        /// Gets or sets the line width to use during graphic shape dragging.
        /// </summary>
        public abstract int DragLineWidthInScreenPixels { get; set; }

        /// <summary>
        /// Gets or sets the degree of freedom dimensionalities which are allowed to
        /// be modified through user interaction.
        /// </summary>
        public abstract GraphicDOFConstants GraphicDOFEnableBase { get; set; }

        /// <summary>
        /// Gets or sets whether or not this shape is interactive - that is, if it
        /// can be manipulated with the pointer.
        /// </summary>
        public abstract bool Interactive { get; set; }

        /// <summary>
        /// Gets or sets the graphic shape line style.
        /// </summary>
        public abstract GraphicLineStyleConstants LineStyle { get; set; }

        /// <summary>
        /// Gets or sets the graphic shape line width.
        /// </summary>
        public abstract int LineWidthInScreenPixels { get; set; }

        /// <summary>
        /// Gets or sets the standard cursor to use when mousing over this shape's interactive areas.
        /// </summary>
        public abstract StandardCursorConstants MouseCursor { get; set; }

        /// <summary>
        /// Gets or sets the parent graphic (if one exists) and the transformation
        /// accepted by the parent.
        /// </summary>
        public abstract IGraphicParentChild Parent { get; set; }

        /// <summary>
        /// Gets or sets whether this shape is selected.
        /// </summary>
        public abstract bool Selected { get; set; }

        /// <summary>
        /// Gets or sets the color for this shape when it is selected.
        /// </summary>
        /// <remarks>
        /// If one of the colors is not set,
        /// it inherits from its parents (see the <see cref="Color"/> property).
        /// </remarks>
        public abstract Color32 SelectedColor { get; set; }

        /// <summary>
        /// Gets or sets the line style for this shape when it is selected.
        /// </summary>
        public abstract GraphicLineStyleConstants SelectedLineStyle { get; set; }

        /// <summary>
        /// Gets or sets the line width for this shape when it is selected.
        /// </summary>
        public abstract int SelectedLineWidthInScreenPixels { get; set; }

        /// <summary>
        /// Gets or sets the tip text for this shape.
        /// </summary>
        public new abstract string TipText { get; set; }

        /// <summary>
        /// Gets or sets whether this shape is visible.
        /// </summary>
        public abstract bool Visible { get; set; }

        /// <summary>
        /// Gets or sets the space in which <i>SelectedColor</i>,
        /// <i>SelectedLineStyle</i>,<i>SelectedLineWidthInScreenPixels</i>
        /// are measured.
        /// </summary>
        /// <remarks>
        /// If "SelctedSpace" is equal to "Screen", "SelectedSpaceName"
        /// is uused.
        /// </remarks>
        public abstract String SelectedSpaceName { get; set; }

        /// <summary>
        /// Makes a copy of this graphic.
        /// </summary>
        /// <remarks>
        /// The copy has the same type and relevant properties
        /// as this graphic. Depends on <i>CopyShapeConstants</i> to decide
        /// which properties need to be copied. The transformation matrix
        /// stays in the parent's coordinate space.
        /// </remarks>
        /// <param name="copyFlags">Specifies the copy option
        /// used when copying a graphic.</param>
        /// <returns>A copy of this graphic.</returns>
        public abstract IGraphic CopyBase(CopyShapeConstants copyFlags);

        /// <summary>
        /// Gets the transform used to map parent space to child space.
        /// </summary>
        /// <returns>The transform used to map parent space to child space.</returns>
        public abstract ITransform2D GetParentFromChildTransform();

        /// <summary>
        /// Computes a hash code for this object.
        /// </summary>
        /// <returns>An integer hash code.</returns>
        public override int GetHashCode()
        {
            // A null handle is treated as a disposed shape. Throwing here, rather than returning a
            // fixed value, keeps disposed shapes from all hashing alike and therefore comparing
            // equal to one another through Equals.
            if (Handle == null)
            {
                // The exception message names the Handle property rather than this type.
                throw new ObjectDisposedException("Handle");
            }

            // The hash comes only from the native handle address, not from colours, styles or
            // other properties. Two managed wrappers around the same native shape hash alike, and
            // changing a property never changes the hash, so a shape stays findable in a
            // dictionary or set after being restyled.
            return Handle.Address.GetHashCode();
        }

        /// <summary>
        /// Tests whether the object specified is equal to this object.
        /// </summary>
        /// <param name="obj">Any object.</param>
        /// <returns>Returns <c>true</c> if the object specified is a
        /// <see cref="GraphicInteractiveBase"/> object of the same type as this object
        /// and is equivalent by value, and <c>false</c> otherwise.
        /// </returns>
        public override bool Equals(object obj)
        {
            // The null check comes first because calling GetHashCode on a null argument would
            // throw NullReferenceException; null is simply unequal to any live shape.
            if (obj == null)
            {
                return false;
            }
            // Two objects count as equal when they are of the same type and share the same
            // native handle address. If either shape has no handle, GetHashCode throws
            // ObjectDisposedException, which propagates out of Equals and out of the == and !=
            // operators.
            if (obj.GetType() != this.GetType())
            {
                return false;
            }
            GraphicInteractiveBase other = (GraphicInteractiveBase)obj;
            return other.GetHashCode() == this.GetHashCode() && Handle.Address.Equals(other.Handle.Address);
        }

        /// <summary>
        /// Gets whether two <see cref="GraphicInteractiveBase"/> objects have the same value.
        /// </summary>
        /// <param name="a">The first <see cref="GraphicInteractiveBase"/> object to compare.</param>
        /// <param name="b">The second <see cref="GraphicInteractiveBase"/> object to compare.</param>
        /// <returns>Returns <c>true</c> if they are values for both <see cref="GraphicInteractiveBase"/>
        /// operands are <c>null</c>, or if two <see cref="GraphicInteractiveBase"/> operands
        /// are equivalent by value, and <c>false</c> otherwise.
        /// </returns>
        public static bool operator ==(GraphicInteractiveBase a, GraphicInteractiveBase b)
        {
            // The casts to object force reference comparison with null. Using == on the typed
            // operands here would call this operator again and recurse without end. When both
            // operands are null the result is true; when only the left is null it is false,
            // without touching any handle.
            if ((object)a == null)
                return (object)b == null;

            // A null right operand reaches Equals and returns false there. Otherwise both shapes
            // must still have handles, or the hash lookup throws.
            return a.Equals(b);
        }

        /// <summary>
        /// Gets whether two <see cref="GraphicInteractiveBase"/> objects do not have the same value.
        /// </summary>
        /// <param name="a">The first <see cref="GraphicInteractiveBase"/> object to compare.</param>
        /// <param name="b">The second <see cref="GraphicInteractiveBase"/> object to compare.</param>
        /// <returns>Returns <c>true</c> if two <see cref="GraphicInteractiveBase"/>
        /// operands are not equivalent by value, and <c>false</c> otherwise.
        /// </returns>
        public static bool operator !=(GraphicInteractiveBase a, GraphicInteractiveBase b)
        {
            // Defined as the exact negation of ==, so the two operators never disagree and share
            // the same null and disposed-handle behaviour.
            return !(a == b);
        }
    } // GraphicInteractiveBase
} // MivaNix
