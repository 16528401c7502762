/*
 * Reads the common graphic fields from an IspReader and, in a subclass, the bead-path fields that
 * follow them, and exposes both as immutable values with value equality. The base reads Flags, Id
 * and Color as 16-bit values and then a packed cell location; the subclass goes on with a flag
 * word, scan width, total point count and point size. Equality demands the same runtime type, so a
 * plain header never equals a bead-path header.
 */
using System;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Graphic.Internal
{
    /// A collection of graphic properties that are commonly read together from the IspReader.
    class SolmetorGraphicHeader
    {
        public SolmetorGraphicHeader(IspReader reader, IspMsgType msgType)
        {
            MsgType = msgType;
            // Wire order is Flags, Id, Color, which differs from the order the properties are
            // declared in below.
            Flags = reader.ReadInt16();
            Id = reader.ReadInt16();
            Color = reader.ReadInt16();
            CellLocation = SolmetorCellLocation.FromPackedInt32(reader);
        }

        public IspMsgType MsgType { get; private set; }
        public short Id { get; private set; }
        public short Flags { get; private set; }
        public short Color { get; private set; }
        public SolmetorCellLocation CellLocation { get; private set; }

        /// <summary>
        /// Compares the message type along with every field read from the stream; a null argument
        /// gives false.
        /// </summary>
        protected bool Equals(SolmetorGraphicHeader other)
        {
            if (other == null)
            {
                return false;
            }
            return other.MsgType == MsgType &&
                other.Id == Id &&
                other.Flags == Flags &&
                other.Color == Color &&
                other.CellLocation == CellLocation;
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            if (ReferenceEquals(this, obj))
            {
                return true;
            }
            // The exact type match keeps a base header from equaling a derived one even when their
            // shared fields agree.
            if (obj.GetType() != this.GetType())
            {
                return false;
            }
            return Equals((SolmetorGraphicHeader)obj);
        }

        public override int GetHashCode()
        {
            // Unchecked lets the multiply-by-397 chain wrap on overflow instead of throwing, even
            // in a checked build.
            unchecked
            {
                int hashCode = Id.GetHashCode();
                hashCode = (hashCode * 397) ^ MsgType.GetHashCode();
                hashCode = (hashCode * 397) ^ Flags.GetHashCode();
                hashCode = (hashCode * 397) ^ Color.GetHashCode();
                hashCode = (hashCode * 397) ^ CellLocation.GetHashCode();
                return hashCode;
            }
        }


    }

    /// An extension of SolmetorGraphicHeader to include data read by the caliper bead graphic.
    /// The caliper bead path's PointSize refers to the number of bytes per individual path and editable point.
    class SolmetorGraphicBeadPathHeader : SolmetorGraphicHeader
    {
        [Flags]
        enum BeadPathFlags
        {
            None = 0,
            Closed = 0x0001,
            ShowFillEdgeAreas = 0x0002,
            ShowIgnoreAreas = 0x0004,
            ShowSearchBoundary = 0x0008
        };

        private readonly BeadPathFlags mFlags;
        private readonly float mScanWidth;
        private readonly int mTotalPointCount;
        private readonly int mPointSize;

        public SolmetorGraphicBeadPathHeader(IspReader reader, IspMsgType msgType)
            : base(reader, msgType)
        {
            // The 32-bit flag word is kept whole and the properties below each test a single bit,
            // so 0x0005 reads as Closed and ShowIgnoreAreas; unknown bits still take part in
            // Equals.
            mFlags = (BeadPathFlags)reader.ReadUInt32();
            mScanWidth = reader.ReadSingle();
            mTotalPointCount = reader.ReadInt32();
            // PointSize is in bytes per point; the transfer reader needs at least 8.
            mPointSize = reader.ReadInt32();
        }

        public float ScanWidth { get { return mScanWidth; } }
        public bool Closed { get { return (mFlags & BeadPathFlags.Closed) == BeadPathFlags.Closed; } }
        public bool ShowFillEdgeAreas { get { return (mFlags & BeadPathFlags.ShowFillEdgeAreas) == BeadPathFlags.ShowFillEdgeAreas; } }
        public bool ShowIgnoreAreas { get { return (mFlags & BeadPathFlags.ShowIgnoreAreas) == BeadPathFlags.ShowIgnoreAreas; } }
        public bool ShowSearchBoundary { get { return (mFlags & BeadPathFlags.ShowSearchBoundary) == BeadPathFlags.ShowSearchBoundary; } }
        public int TotalPointCount { get { return mTotalPointCount; } }
        public int PointSize { get { return mPointSize; } }

        protected bool Equals(SolmetorGraphicBeadPathHeader other)
        {
            // base.Equals here resolves to the protected overload, which returns false for null
            // before other is dereferenced; scan width matches within 0.001, while the other
            // fields must be exact.
            return base.Equals(other) && 
                SolmetorMath.AreEpsilonEqual(ScanWidth, other.ScanWidth, 0.001f) &&
                mFlags == other.mFlags &&
                TotalPointCount == other.TotalPointCount &&
                PointSize == other.PointSize;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
            {
                return false;   
            }
            if (ReferenceEquals(this, obj))
            {
                return true;
            }
            if (obj.GetType() != this.GetType())
            {
                return false;
            }
            return Equals((SolmetorGraphicBeadPathHeader)obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Starts from the base hash and mixes in the bead-path fields the same way.
                int hashCode = base.GetHashCode();
                hashCode = (hashCode * 397) ^ ScanWidth.GetHashCode();
                hashCode = (hashCode * 397) ^ mFlags.GetHashCode();
                hashCode = (hashCode * 397) ^ TotalPointCount;
                hashCode = (hashCode * 397) ^ PointSize;
                return hashCode;
            }
        }
    }
}
