/*
 * Abstract layer over GeometryToolBase adding an output color, a line width in screen pixels and a
 * line style, all left abstract for subclasses. Its Sf masks take bits 8, 9 and 10, directly after
 * the base class's SfInputImage at bit 7, so every mask in the pair of classes is a distinct bit.
 * Hashing and equality again rest on the handle address.
 */
using System;
using MivaNix.Implementation;
using MivaNix.Meta;
using Record = MivaNix.Record;
using Cognex.Rbbt;
using Cognex.Rbbt.Interop;


namespace MivaNix.Geometry.Implementation
{
    /// <summary>
    /// The GeometryToolBaseOutputStyle class is the common base class for
    /// geometry tools that draw their output with a configurable style.
    /// </summary>
    public abstract class GeometryToolBaseOutputStyle : GeometryToolBase
    {
        /// <summary>
        /// A further mask added here would need bit 11 or above to stay clear of these three and of
        /// bit 7.
        /// </summary>
        public const long SfOutputColor = (1 << 8);
        public const long SfOutputLineWidthInScreenPixels = (1 << 9);
        public const long SfOutputLineStyle = (1 << 10);

        public abstract override IInteropHandle Handle { get; }
        public abstract Color32 OutputColor { get; set; }
        public abstract int OutputLineWidthInScreenPixels { get; set; }
        public abstract GraphicLineStyleConstants OutputLineStyle { get; set; }
        public override int GetHashCode()
        {
            if (null == Handle) throw new ObjectDisposedException("Handle");
            return Handle.Address.GetHashCode();
        }

        /// <summary>
        /// Equality is decided by handle addresses. Null is never equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            var other = obj as GeometryToolBaseOutputStyle;
            if (null == (object)other) return false;
            // The hash comparison calls GetHashCode on both sides, so a null handle on either
            // throws ObjectDisposedException before the addresses are compared.
            return (other.GetHashCode() == this.GetHashCode()) && Handle.Address.Equals(other.Handle.Address);
        }
        

        public static bool operator ==(GeometryToolBaseOutputStyle a, GeometryToolBaseOutputStyle b)
        {
            if (null == (object)a)
                return (null == (object)b);
            return a.Equals(b);
        }

        public static bool operator !=(GeometryToolBaseOutputStyle a, GeometryToolBaseOutputStyle b)
        {
            return !(a == b);
        }

    }
}
