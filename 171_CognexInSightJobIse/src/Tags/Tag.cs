/*
 * Types for decoded tag data: each subclass of the abstract Tag wraps one value. Most expose it
 * through get-only properties, but PointTag and RectangleTag use public fields. TagGroup holds a
 * whole TagSet, so tags can nest into a tree. IseJobReader looks tags up by name and type, for
 * example the StringArrayTag that holds the EasyView Views.
 */
using System.Collections.Generic;
using System.Drawing;
using Cognex.InSight.Job.Common;

namespace Cognex.InSight.Job.Ise.Tags
{
    /// <summary>
    /// The protected constructor allows only subclasses to create instances.
    /// </summary>
    public abstract class Tag
    {
        protected Tag()
        {
        }
    }

    /// <summary>
    /// Marks a tag that carries no value at all.
    /// </summary>
    public class NullTag : Tag
    {
        public NullTag() 
        {
            
        }
    }

    public class StringTag : Tag
    {
        public string Value { get; }

        public StringTag(string value) 
        {
            Value = value;
        }
    }

    /// <summary>
    /// Value is held as a long for any width, and NumBytes records the byte count separately.
    /// </summary>
    public class IntTag : Tag
    {
        public long Value { get; }
        public int NumBytes { get; }

        public IntTag(long value, int numBytes) 
        {
            Value = value;
            NumBytes = numBytes;
        }
    }

    public class TagGroup : Tag
    {
        public TagSet SubTags { get; }

        public TagGroup(TagSet subtags) 
        {
            SubTags = subtags;
        }
    }

    /// <summary>
    /// Value is held as a double either way; IsSinglePrecision is a separate flag stored next to
    /// it.
    /// </summary>
    public class FloatTag : Tag
    {
        public double Value { get; }
        public bool IsSinglePrecision { get; }

        public FloatTag(double value, bool isSinglePrecision) 
        {
            Value = value;
            IsSinglePrecision = isSinglePrecision;
        }
    }

    public class BoolTag : Tag
    {
        public bool Value { get; }

        public BoolTag(bool value) 
        {
            Value = value;
        }
    }

    /// <summary>
    /// Elements are stored as ints whatever NumBytesPerElement says; that width is stored alongside
    /// them.
    /// </summary>
    public class IntArrayTag : Tag
    {
        public int[] Array { get; }
        public int NumBytesPerElement { get; }

        public IntArrayTag(int[] array, int numBytesPerElement) 
        {
            Array = array;
            NumBytesPerElement = numBytesPerElement;
        }
    }

    public class FloatArrayTag : Tag
    {
        public double[] Array { get; }
        public bool IsSinglePrecision { get; }

        public FloatArrayTag(double[] array, bool isSinglePrecision) 
        {
            Array = array;
            IsSinglePrecision = isSinglePrecision;
        }
    }

    public class ByteArrayTag : Tag
    {
        public byte[] Array { get; }

        public ByteArrayTag(byte[] array) 
        {
            Array = array;
        }
    }

    public class StringArrayTag : Tag
    {
        public string[] Array { get; }

        public StringArrayTag(string[] array) 
        {
            Array = array;
        }
    }

    public class CellLocationTag : Tag
    {
        public CellLocation Location { get; }

        public CellLocationTag(CellLocation location) 
        {
            Location = location;
        }
    }

    public class CellRangeTag : Tag
    {
        public CellRange Range { get; }

        public CellRangeTag(CellRange range) 
        {
            Range = range;
        }
    }

    public class CellLocationOffsetTag : Tag
    {
        public CellLocationOffset Offset { get; }

        public CellLocationOffsetTag(CellLocationOffset offset) 
        {
            Offset = offset;
        }
    }

    /// <summary>
    /// Maps one colour to another. The constructor keeps the dictionary it is given rather than a
    /// copy of it.
    /// </summary>
    public class ColorMapTag : Tag
    {
        public Dictionary<Color, Color> Mapping { get; }

        public ColorMapTag(Dictionary<Color, Color> mapping) 
        {
            Mapping = mapping;
        }
    }

    /// <summary>
    /// An array of colour-to-colour maps, each shaped like the mapping in ColorMapTag.
    /// </summary>
    public class ColorMapArrayTag : Tag
    {
        // This was the weirdest tag data type I've come across yet...
        public Dictionary<Color, Color>[] MappingArray { get; }

        public ColorMapArrayTag(Dictionary<Color, Color>[] mappingArray) 
        {
            MappingArray = mappingArray;
        }
    }

    public class DateTimeTag : Tag
    {
        public System.DateTime DateTime { get; }

        public DateTimeTag(System.DateTime dateTime) 
        {
            DateTime = dateTime;
        }
    }

    public class ColorTag : Tag
    {
        public Color Color { get; }

        public ColorTag(Color color) 
        {
            Color = color;
        }
    }

    /// <summary>
    /// Point is a public field of a value type, so it can be changed in place through the tag,
    /// unlike the get-only properties of the other tags.
    /// </summary>
    public class PointTag : Tag
    {
        public Point Point;

        public PointTag(Point point) 
        {
            Point = point;
        }
    }

    public class RectangleTag : Tag
    {
        public Rectangle Rectangle;

        public RectangleTag(Rectangle rectangle) 
        {
            Rectangle = rectangle;
        }
    }
}
