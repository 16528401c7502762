/*
 * Holds a width and height for a combo box entry, shows them through a replaceable format string,
 * and treats two items as equal only by Width and Height, ignoring FormatString and Value.
 */
using System;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// Helper class for a combo box with specialized ToString.
    /// </summary>
    public class ResolutionItem : IEquatable<ResolutionItem>
    {
        public ResolutionItem()
            : this(0, 0)
        {
        }

        public string FormatString { get { return mFormatString; } set { mFormatString = value; } }

        private string mFormatString = "{0}x{1}";

        public ResolutionItem(short width, short height)
        {
            Width = width;
            Height = height;
        }

        public short Width { get; set; }
        public short Height { get; set; }
        public string Value { get; set; }

        private bool IsEqual(ResolutionItem item)
        {
            if (item == null)
            {
                return false;
            }

            return Width == item.Width && Height == item.Height;
        }

        public override string ToString()
        {
            // With the default format, a width of 640 and a height of 480 display as 640x480.
            return string.Format(FormatString, Width, Height);
        }

        public override int GetHashCode()
        {
            // The masked Width fills the low 16 bits and the shifted Height fills the upper bits,
            // so 640x480 hashes to 640 + 480 × 65536 = 31457920. A negative Width is masked to its
            // unsigned 16-bit value.
            return (Width & 0xFFFF) + (Height << 16);
        }

        public override bool Equals(object obj)
        {
            return IsEqual(obj as ResolutionItem);
        }

        bool IEquatable<ResolutionItem>.Equals(ResolutionItem other)
        {
            return IsEqual(other);
        }
    }
} // end namespace Cognex.InSight.Controls.Display.Internal
