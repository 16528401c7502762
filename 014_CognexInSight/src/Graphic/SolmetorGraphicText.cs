using System;
using System.Drawing;
using System.Diagnostics.CodeAnalysis;
using Cognex.InSight.Internal;
using Cognex.InSight.Internal.Resources;

namespace Cognex.InSight.Graphic
{
    /// <summary>
    /// Text label placed at an image location. It is not editable and has no WriteBinary of its own
    /// here.
    /// </summary>
    [Serializable()]
    [System.Runtime.InteropServices.GuidAttribute("C39EFCA9-1352-4103-9BF0-393D1B13EBF2")]
    public sealed class SolmetorGraphicText : SolmetorGraphic
    {
        #region Constructors
       
        internal SolmetorGraphicText(IspReader br)
        {
            ReadBinary(br);
        }

        /// <summary>
        /// Initializes a new instance of the SolmetorGraphicText class based on an existing SolmetorGraphicText.
        /// </summary>
        /// <param name="graphic">A SolmetorGraphicText object used to create a new instance of the class.</param>
        public SolmetorGraphicText(SolmetorGraphicText graphic)
            : base(graphic)
        {
            mLocation = graphic.mLocation;
            mBackground = graphic.mBackground;
        }

        /// <summary>
        /// Initializes a new instance of the SolmetorGraphicText class based on specified parameters.
        /// </summary>
        /// <param name="cell">The cell location for the graphic.</param>
        /// <param name="location">The location of the lower left corner of the text.</param>
        /// <param name="label">A string for the label to display when the graphic is rendered.</param>
        public SolmetorGraphicText(SolmetorCellLocation cell,SolmetorImageLocation location, string label) : base(cell, label)
        {
            this.mLocation = location;
        }

        /// <summary>
        /// Initializes a new instance of the SolmetorGraphicText class with default values.
        /// </summary>
        public SolmetorGraphicText()
        {
        }

        /// <summary>
        /// Prepares a SolmetorGraphicText for display with specified parameters.
        /// </summary>
        /// <param name="cellRow">The cell row location in the Composite Image
        /// that the text will represent.</param>
        /// <param name="cellCol">The cell column location in the Composite Image
        /// where the graphic will be displayed.</param>
        /// <param name="textRow">The row in the Composite Image that the text will represent.</param>
        /// <param name="textCol">The column in the Composite Image that the text will represent.</param>
        /// <param name="label">A string for the label to display when the graphic is rendered.</param>
        /// <remarks>
        /// The label will be rendered relative to the text location using the l
        /// ocation to determine what corner(s) of the bounding rectangle should be 
        /// aligned to the Location offset (for center and vertical/horizontal edges, 
        /// the item will be horizontally and/or vertically centered over the Location.
        /// </remarks>
        /// 
        public void Initialize(int cellRow, int cellCol,
            float textRow, float textCol, string label)
        {
            CheckLock();
            mCellLocation = new SolmetorCellLocation(cellRow, cellCol);
            mLabel = label;
            // Unlike the other graphics, the label is assigned before the location. Both are set
            // before the notification, so the order makes no difference.
            mLocation = new SolmetorImageLocation(textRow, textCol);
            OnPropertyChanged(null);
        }

        #endregion Constructors

        #region Clone

        /// <summary>
        /// Creates a new Graphics Object that is a copy of the current instance.
        /// </summary>
        /// <returns>A new Graphics object that is a copy of this instance.</returns>
        internal override object InternalClone()
        {
            return new SolmetorGraphicText(this);
        }

        #endregion
        #region Public Properties

        /// <summary>
        /// Gets or sets the location of the lower left corner of the text. The text may be rendered above, below,
        /// right or left of the point to the amount specified by the label, plus padding.
        /// </summary>
        /// <value>An InSight.Graphic.SolmetorImageLocation object that specifies the row and column 
        /// in image space coordinates.</value>
        public SolmetorImageLocation Location
        {
            get { return mLocation; }
            set
            {
                CheckLock();
                mLocation = value;
                OnPropertyChanged(Strings.NL("Location"));
            }
        }

        /// <summary>
        /// Gets or sets the background color of the text.
        /// </summary>
        /// <value>The <see cref="System.Drawing.Color"/> of the background of the text label.</value>
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public Color BackColor
        {
            get { return mBackground; }
            set
            {
                CheckLock();
                mBackground = value;
                OnPropertyChanged(Strings.NL("BackColor"));
            }
        }

        /// <summary>
        /// Returns true if this instance is a Plot string, and should be rendered on a PlotAttemptStringGraphics.
        /// </summary>
        public bool IsPlotString
        {
            get
            {
                // Bit 16 of the header flags marks a plot string.
                return (Flags & 16) == 16;
            }
        }

        #endregion Public Properties

        #region Internal Methods

        internal override void ReadBinary(IspReader br)
        {
            base.ReadBinary(br);
            mLocation.Row = br.ReadSingle();
            mLocation.Column = br.ReadSingle();
            Color fore;
            // The background is always replaced by the value read, even an empty one.
            mLabel = br.ReadColorLabel(out fore, out mBackground);
            // An empty foreground leaves the existing mColor in place instead of clearing it.
            if (!fore.IsEmpty)
                mColor = fore;
        }

        #endregion Public Methods

        #region Private Member Variables
        private SolmetorImageLocation mLocation;
        private Color mBackground;

        #endregion Private Member Variables
    }
}
