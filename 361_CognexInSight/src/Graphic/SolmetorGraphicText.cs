/*
 * Holds a text overlay for a spreadsheet cell: an image location, a label and a background color.
 * These can be read from an IspReader or set through the constructors and Initialize. Setters
 * check the lock and raise OnPropertyChanged with the property name, and IsPlotString reads one
 * bit of the inherited Flags.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Graphic
{
    /// <summary>
    /// Encapsulates an overlay text object on a spreadsheet cell.
    /// </summary>
    [Serializable]
    [Guid("C39EFCA9-1352-4103-9BF0-393D1B13EBF2")]
    public sealed class SolmetorGraphicText : SolmetorGraphic
    {
        #region Fields

        SolmetorImageLocation mLocation;
        Color mBackground;

        #endregion Fields

        #region Constructors

        #region For Transmission Unmarshalling

        internal SolmetorGraphicText(IspReader inStream)
        {
            this.ReadBinary(inStream);
        }

        #endregion For Transmission Unmarshalling

        /// <exclude />
        public SolmetorGraphicText(SolmetorGraphicText graphic)
            : base(graphic)
        {
            mLocation = graphic.mLocation;
            mBackground = graphic.mBackground;
        }

        /// <exclude />
        public SolmetorGraphicText(SolmetorCellLocation cell, SolmetorImageLocation location, string label)
            : base(cell, label)
        {
            // The background stays the default empty Color here.
            mLocation = location;
        }

        /// <exclude />
        public SolmetorGraphicText()
        {
        }

        #endregion Constructors

        #region OM

        /// <exclude />
        public void Initialize(
            int cellRow, int cellCol,
            float textRow, float textCol,
            string label)
        {
            CheckLock();

            // Initialize leaves BackColor untouched.
            mCellLocation = new SolmetorCellLocation(cellRow, cellCol);
            mLabel = label;
            mLocation = new SolmetorImageLocation(textRow, textCol);
            OnPropertyChanged(null);
        }

        /// <exclude />
        internal override object InternalClone()
        {
            return new SolmetorGraphicText(this);
        }

        #region Properties

        /// <exclude />
        public SolmetorImageLocation Location
        {
            get { return mLocation; }
            set
            {
                CheckLock();
                mLocation = value;
                OnPropertyChanged("Location");
            }
        }

        [ComVisible(false)]
        ///<exclude />
        public Color BackColor
        {
            get { return mBackground; }
            set
            {
                CheckLock();
                mBackground = value;
                OnPropertyChanged("BackColor");
            }
        }

        /// <exclude />
        public int BackColorAsRgb
        {
            // ToOle turns the Color into an OLE color integer. The setter routes through
            // BackColor, so the lock check and the notification still happen.
            get { return ColorTranslator.ToOle(mBackground); }
            set { BackColor = ColorTranslator.FromOle(value); }
        }

        /// <exclude />
        public bool IsPlotString
        {
            get
            {
                // True only when bit 0x0010 of Flags is set, whatever the other bits hold.
                return (Flags & 0x0010) == 0x0010;
            }
        }

        #endregion Properties

        #endregion OM

        internal override void ReadBinary(IspReader br)
        {
            base.ReadBinary(br);
            // Location row and column follow the base fields and come before the colored label.
            mLocation.Row = br.ReadSingle();
            mLocation.Column = br.ReadSingle();
            Color color;
            // The background is always overwritten. The foreground replaces mColor only when the
            // stream gives a non-empty Color; an empty one keeps whatever mColor already held.
            mLabel = br.ReadColorLabel(out color, out mBackground);
            if (!color.IsEmpty)
                mColor = color;
        }
    }
}
