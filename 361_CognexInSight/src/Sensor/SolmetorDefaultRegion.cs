/*
 * Holds the camera's default region as four integers that are read once from an IspReader and
 * exposed read-only; it can only be created from a stream.
 */
using System.Diagnostics.CodeAnalysis;
using System;
using System.Runtime.InteropServices;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Sensor
{
    /// <summary>
    /// Contains information about the camera's default region of interest (ROI).
    /// </summary>
    [Serializable]
    [Guid("19A60BB3-6032-4905-8795-03CD492991DC")]
    public sealed class SolmetorDefaultRegion
    {
        #region Fields
        
        /// <summary>
        /// Each field is set only by ReadBinary.
        /// </summary>
        int x;
        int y;
        int width;
        int height;

        #endregion Fields

        #region Constructors

        #region For transmission unmarshalling

        internal SolmetorDefaultRegion(IspReader in_stream)
        {
            ReadBinary(in_stream);
        }

        #endregion For transmission unmarshalling

        #endregion Constructors

        #region OM

        #region Methods

        #region For transmission unmarshalling

        internal void ReadBinary(IspReader in_stream)
        {
            // Y is read before X, so the wire order is y, x, width, height. Each is an unsigned
            // 16-bit value, giving a range of 0 to 65535.
            this.y = in_stream.ReadUInt16();
            this.x = in_stream.ReadUInt16();
            this.width = in_stream.ReadUInt16();
            this.height = in_stream.ReadUInt16();
        }

        #endregion For transmission unmarshalling

        #endregion Methods

        #region Properties

        /// <exclude />
        public int X
        {
            get { return x; }
        }

        /// <exclude />
        public int Y
        {
            get { return y; }
        }

        /// <exclude />
        public int Width
        {
            get { return width; }
        }

        /// <exclude />
        public int Height
        {
            get { return height; }
        }

        #endregion Properties

        #endregion OM
    }
}
