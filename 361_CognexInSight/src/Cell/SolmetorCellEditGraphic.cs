using System;
using System.Runtime.InteropServices;
using Cognex.InSight.Graphic;
using Cognex.InSight.Resources;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Cell
{
    /// <summary>
    /// The base class for all cells which can contain graphics.
    /// </summary>
    [Guid("C7A2E86A-53A6-417f-A358-4DC8FAEFC60F")]
    [Serializable]
    public abstract class SolmetorCellEditGraphic : SolmetorCell
    {
        /// <summary>
        /// Holds the raw word as read. The flags live above the low four bits, which EditFlags
        /// shifts away.
        /// </summary>
        private int mEditFlags;

        internal SolmetorCellEditGraphic()
        {
        }

        internal SolmetorCellEditGraphic(SolmetorCellEditGraphic cell)
            : base(cell)
        {
            mEditFlags = cell.mEditFlags;
        }

        /// <summary>
        /// Gets the <see cref="SolmetorEditFlags"/> which signify how to display and edit this graphic.
        /// </summary>
        public Cognex.InSight.Graphic.SolmetorEditFlags EditFlags
        {
            // For example, a raw value of 0x35 gives (SolmetorEditFlags)0x3, because the low nibble is
            // dropped.
            get { return (Cognex.InSight.Graphic.SolmetorEditFlags)(mEditFlags >> 4); }
        }

        /// <summary>
        /// Gets a value indicating whether the cell is in edit mode or view mode.
        /// </summary>
        public override bool IsEditCell
        {
            get { return true; }
        }

        /// <summary>
        /// Gets the data type of the cell.
        /// </summary>
        public override SolmetorCellDataType DataType
        {
            get { return SolmetorCellDataType.Action; }
        }

        /// <summary>
        /// Provides the logic to read this instance from an ISP packet.
        /// </summary>
        protected override void Read(IspReader br)
        {
            // Derived graphic cells call this first, so the flags word always comes before their
            // geometry.
            mEditFlags = br.ReadInt32();
        }
    }
}
