using System;
using System.Runtime.InteropServices;
using System.Drawing;

namespace Cognex.InSight.Graphic
{
    /// <summary>
    /// Specifies the set operation type of the <see cref="SolmetorCompositeShape"/>. (See Member Descriptions)
    /// </summary>
    [Guid("22076CFA-C974-4179-B4A7-B1A700EADEEB")]
    public enum SolmetorCompositeOperation
    {
        /// <summary>
        /// Invalid set operator.
        /// </summary>
        Invalid = -1,
        /// <summary>
        /// Region 2 is subtracted from Region 1.
        /// </summary>
        Subtract,    // region1 - region2
        /// <summary>
        /// Region 2 is added to Region 1.
        /// </summary>
        Add          // region1 + region2
    }

    /// <summary>
    /// Specifies the geometric shape type that makes up the first region of a <see cref="SolmetorCompositeShape"/>.
    /// </summary>
    [Guid("DC24FF26-B274-4560-912D-9D668311F8C8")]
    public enum SolmetorCompositeShapeType
    {
        /// <summary>
        /// No shape type.
        /// </summary>
        None,
        /// <summary>
        /// The first shape will be a rectangle.
        /// </summary>
        RegionType,
        /// <summary>
        /// The first shape will be a polygon.
        /// </summary>
        PolygonType,
        /// <summary>
        /// The first shape will be a circle.
        /// </summary>
        CircleType,
        /// <summary>
        /// The first shape will be an annulus.
        /// </summary>
        AnnulusType
    }

    /// <summary>
    /// Specifies the drawing style of the edges of a graphic when the fill style is negative.
    /// </summary>
    [Guid("2FEB6378-5821-4363-9456-C3624A385074")]
    public enum SolmetorDisplayable4SideStyle
    {
        /// <summary>
        /// With DataMatrix style the image would look like a bull's eye, with inside and outside corners colored with the background color, and the four sides oddly lit with a short solid line in the range of 1/2 the side length, while the middle half of the side to that has open space between it.
        /// </summary>
        DataMatrix,
        /// <summary>
        /// Solid line style would look like a filled rectangle with two solid edges and two open edges.
        /// </summary>
        SolidLines,
    }

    /// <summary>
    ///  Specifies the edit look and feel of shapes that are part of composite shapes.
    /// </summary>
    [Serializable]
    [Guid("BD46A1E4-9897-4415-BF5D-493DD9C8214C")]
    [Flags]
    public enum SolmetorEditFlags
    {
          /// <summary>
          /// No access.
          /// </summary>
          None      = 0,
        /// <summary>
        /// Move the location of the shape.
        /// </summary>
          Location    = 0x0001,
        /// <summary>
        /// Specifies editable center.
        /// </summary>
          Point0      = Location,
        /// <summary>
        /// Specifies editable center point.
        /// </summary>
          Point1      = 0x0002,
        /// <summary>
        /// Specifies editable width or height.
        /// </summary>
          Size        = 0x0002,
          /// <summary>
          /// Bit 2, which no other member of this enum reuses.
          /// </summary>
          Rotation    = 0x0004,
          /// <summary>
          /// Bit 3. Skew and Corner0 alias this same bit, so testing for any one of them also
          /// matches the other two.
          /// </summary>
          Bend        = 0x0008,
          /// <summary>
          /// Equal to Bend, so a flags value holding Skew formats as whichever alias name ToString
          /// picks first.
          /// </summary>
          Skew        = Bend,
        /// <summary>
        /// Specifies editable corner0.
        /// </summary>
          Corner0     = Bend,
        /// <summary>
        /// Specifies editable corner 1.
        /// </summary>
          Corner1     = 0x0010,
        /// <summary>
        /// Specifies editable corner 2.
        /// </summary>
          Corner2     = 0x0020,
        /// <summary>
        /// Specifies editable corner 3.
        /// </summary>
          Corner3     = 0x0040,
          /// <summary>
          /// Shares bit 0x20 with Corner2, so granting DeleteItem also makes corner 2 editable, and
          /// the reverse holds too.
          /// </summary>
          DeleteItem  = 0x0020,
          /// <summary>
          /// Shares bit 0x40 with Corner3, so AddItem and Corner3 cannot be told apart in a flags
          /// value.
          /// </summary>
          AddItem     = 0x0040,

          /// <summary>
          /// Lies above the low byte, which is why All ORs it in explicitly: 0xFF | 0x100 = 0x1FF.
          /// </summary>
          EditItem = 0x100,
          /// <summary>
          /// Specifies global access to all available editing accesses.
          /// </summary>
          All      = 0xFF | EditItem
    }

    /// <summary>
    /// Specifies directions used by shape chaining in a blob.
    /// </summary>
    [Serializable]
    [Guid("66AEB2A5-863B-4DD6-A0AE-E3778834AED8")]
    public enum SolmetorGraphicBlobDirection
    {
        /// <summary>
        /// Northwest chain direction.
        /// </summary>
        ChainNW,
        /// <summary>
        /// The chain directions run clockwise from ChainNW = 0, so ChainN = 1 through ChainW = 7.
        /// Code that computes a direction arithmetically relies on this order.
        /// </summary>
        ChainN,
        /// <summary>
        /// Value 2.
        /// </summary>
        ChainNE,
        /// <summary>
        /// Value 3.
        /// </summary>
        ChainE,
        /// <summary>
        /// Value 4, the opposite of ChainNW (0 + 4).
        /// </summary>
        ChainSE,
        /// <summary>
        /// Value 5.
        /// </summary>
        ChainS,
        /// <summary>
        /// Value 6.
        /// </summary>
        ChainSW,
        /// <summary>
        /// Value 7; moving on from here wraps back to ChainNW, that is (7 + 1) % 8 = 0.
        /// </summary>
        ChainW
    }

    /// <summary>
    /// Specifies the arrow head pointers on a line.
    /// </summary>
    [Guid("F08658B7-3DB9-4BB0-A059-DC04BB826A1A")]
    public enum SolmetorGraphicLineAdornment
    {
        /// <summary>
        /// Specifies no arrow pointer adornment.
        /// </summary>
        None = 0,
        /// <summary>
        /// Specifies an arrow pointer adornment.
        /// </summary>
        Arrowhead = 1,
    }

    /// <summary>
    /// Describes a graphic that can be edited.
    /// </summary>
    [Guid("300FD59B-6D5B-4DF0-ACFA-148DFE4BDCA8")]
    public interface ISolmetorEditableGraphic
    {
        /// <summary>
        /// Gets the editing accesses of the graphic.
        /// </summary>
        SolmetorEditFlags EditFlags
        {
            // Read-only; the graphic itself decides which edits are allowed.
            get;
        }
        /// <summary>
        /// Gets the bounds used while editing the graphic.
        /// </summary>
        Rectangle EditBounds
        {
            // Read-only; used as a System.Drawing.Rectangle.
            get;
        }
    }
}
