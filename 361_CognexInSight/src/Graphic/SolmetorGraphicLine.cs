using System;
using System.Drawing;

namespace Cognex.InSight.Graphic
{
    /// <summary>
    /// Represents graphic attributes of a line.
    /// </summary>
    [Serializable]
    [System.Runtime.InteropServices.Guid("4E8829F5-FC99-405d-9DD8-9BC273322BF7")]
    public sealed class SolmetorGraphicLine : SolmetorGraphic, ISolmetorEditableGraphic
    {
        #region Construction

        /// <summary>
        /// msgType decides whether the two adornment fields are present in the stream.
        /// </summary>
        internal SolmetorGraphicLine(Cognex.InSight.Internal.IspReader br, Cognex.InSight.Internal.IspMsgType msgType)
        { ReadBinary(br, msgType); }
        /// <summary>
        /// A plain Line message carries no adornments, so this overload reads without them.
        /// </summary>
        internal SolmetorGraphicLine(Cognex.InSight.Internal.IspReader br)
        { ReadBinary(br, Cognex.InSight.Internal.IspMsgType.Line); }

        /// <summary>
        /// Constructs a new line graphic based on the specified graphic.
        /// </summary>
        /// <param name="graphic">The graphic attributes to use to initialize the new line graphic.</param>
        public SolmetorGraphicLine(SolmetorGraphicLine graphic)
            : base(graphic)
        {
            mStartPoint = graphic.mStartPoint;
            mEndPoint = graphic.mEndPoint;
            mStartPointAdornment = graphic.mStartPointAdornment;
            mEndPointAdornment = graphic.mEndPointAdornment;
            mEditFlags = graphic.mEditFlags;
            mEditBounds = graphic.mEditBounds;
        }

        /// <summary>
        /// Constructs a new line graphic at the specified cell.
        /// </summary>
        /// <param name="cellLocation">The cellLocation of line referenced to the origin of the fixture.</param>
        /// <param name="startPoint">The start point of the line.</param>
        /// <param name="endPoint">The end point of the line.</param>
        /// <param name="label">The label of the line.</param>
        public SolmetorGraphicLine(SolmetorCellLocation cellLocation, SolmetorImageLocation startPoint, SolmetorImageLocation endPoint, string label)
            : base(cellLocation, label)
        {
            mStartPoint = startPoint;
            mEndPoint = endPoint;
            mStartPointAdornment = SolmetorGraphicLineAdornment.None;
            mEndPointAdornment = SolmetorGraphicLineAdornment.None;
        }

        /// <summary>
        /// Constructs a new line graphic at the specified cell.
        /// </summary>
        /// <param name="cellLocation">The cellLocation of line referenced to the origin of the fixture.</param>
        /// <param name="startPoint">The start point of the line.</param>
        /// <param name="endPoint">The end point of the line.</param>
        /// <param name="label">The label of the line.</param>
        /// <param name="startPointAdornment">The style of adornment for the start point of the graphic</param>
        /// <param name="endPointAdornment">The style of adornment for the end point of the graphic</param>
        public SolmetorGraphicLine(SolmetorCellLocation cellLocation, SolmetorImageLocation startPoint, SolmetorImageLocation endPoint, string label, SolmetorGraphicLineAdornment startPointAdornment, SolmetorGraphicLineAdornment endPointAdornment)
            : base(cellLocation, label)
        {
            mStartPoint = startPoint;
            mEndPoint = endPoint;
            mStartPointAdornment = startPointAdornment;
            mEndPointAdornment = endPointAdornment;
        }

        /// <summary>
        /// Constructs a new line graphic at the specified cell.
        /// </summary>
        public SolmetorGraphicLine()
        {
            // Routes through the full overload so that both adornments are set explicitly to None.
            Initialize(0, 0, 0, 0, 0, 0, String.Empty, SolmetorGraphicLineAdornment.None, SolmetorGraphicLineAdornment.None);
        }

        #endregion

        #region Overrides

        internal override object InternalClone()
        { return new SolmetorGraphicLine(this); }

        #endregion

        #region Initialization
        
        /// <summary>
        /// Initializes the point graphic attributes.
        /// </summary>
        /// <param name="cellRow">The row of the associated cell.</param>
        /// <param name="cellCol">The column of the associated cell.</param>
        /// <param name="startRow">The starting line vertical coordinate.</param>
        /// <param name="startCol">The starting line horizontal coordinate.</param>
        /// <param name="endRow">The ending line vertical coordinate.</param>
        /// <param name="endCol">The ending line horizontal coordinate.</param>
        public void Initialize(int cellRow, int cellCol, float startRow, float startCol, float endRow, float endCol, string label)
        {
            CheckLock();
            mCellLocation = new SolmetorCellLocation(cellRow, cellCol);
            mStartPoint = new SolmetorImageLocation(startRow, startCol);
            mEndPoint = new SolmetorImageLocation(endRow, endCol);
            mLabel = label;
            // This overload always clears adornments, dropping any arrow styles set before.
            mStartPointAdornment = SolmetorGraphicLineAdornment.None;
            mEndPointAdornment = SolmetorGraphicLineAdornment.None;
            OnPropertyChanged(null);
        }

        /// <summary>
        /// Initializes the point graphic attributes.
        /// </summary>
        /// <param name="cellRow">The row of the associated cell.</param>
        /// <param name="cellCol">The column of the associated cell.</param>
        /// <param name="startRow">The starting line vertical coordinate.</param>
        /// <param name="startCol">The starting line horizontal coordinate.</param>
        /// <param name="endRow">The ending line vertical coordinate.</param>
        /// <param name="endCol">The ending line horizontal coordinate.</param>
        /// <param name="startPointAdornment">The style of adornment for the start point of the graphic</param>
        /// <param name="endPointAdornment">The style of adornment for the end point of the graphic</param>
        public void Initialize(int cellRow, int cellCol, float startRow, float startCol, float endRow, float endCol, string label, SolmetorGraphicLineAdornment startPointAdornment, SolmetorGraphicLineAdornment endPointAdornment)
        {
            CheckLock();
            mCellLocation = new SolmetorCellLocation(cellRow, cellCol);
            mStartPoint = new SolmetorImageLocation(startRow, startCol);
            mEndPoint = new SolmetorImageLocation(endRow, endCol);
            mLabel = label;
            mStartPointAdornment = startPointAdornment;
            mEndPointAdornment = endPointAdornment;
            OnPropertyChanged(null);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the line attributes as an array of float values for PLC communication.
        /// </summary>
        /// <value>An array of floats containing line attributes in the following sequence: startRow, startCol, endRow, endCol, index. This uses 5 floats 
        /// out of 6 available on the PLC. The sixth element is reserved.  The index element is not currently populated by SOLMETOR</value>
        internal override float[] InternalData
        {
            get
            {
                // Five floats: start row, start column, end row, end column, then an index slot
                // that is always zero.
                float[] data = new float[5];
                data[0] = (float)mStartPoint.Row;
                data[1] = (float)mStartPoint.Column;
                data[2] = (float)mEndPoint.Row;
                data[3] = (float)mEndPoint.Column;
                // The fifth slot is reserved for an index and is always written as 0.
                data[4] = 0; // graphic id is not populated
                return data;
            }
        }

        /// <summary>
        /// Gets or sets the start point of the line.
        /// </summary>
        /// <value>A SolmetorImageLocation representing the start point of the line.</value>
        public SolmetorImageLocation StartPoint
        {
            get { return mStartPoint; }
            set
            {
                CheckLock();
                mStartPoint = value;
                OnPropertyChanged("StartPoint");
            }
        }

        /// <summary>
        /// Gets or sets the end point of the line.
        /// </summary>
        /// <value>A SolmetorImageLocation representing the end point of the line.</value>
        public SolmetorImageLocation EndPoint
        {
            get { return mEndPoint; }
            set
            {
                CheckLock();
                mEndPoint = value;
                OnPropertyChanged("EndPoint");
            }
        }

        /// <summary>
        /// Gets the style of the adornment for the start point of the graphic.
        /// </summary>
        /// <value>A SolmetorGraphicLineAdornment representing the style of the adornment for the start point of the graphic</value>
        public SolmetorGraphicLineAdornment StartPointAdornment
        {
            get { return mStartPointAdornment; }
        }
        
        /// <summary>
        /// Gets the style of the adornment for the end point of the graphic.
        /// </summary>
        /// <value>A SolmetorGraphicLineAdornment representing the style of the adornment for the end point of the graphic</value>
        public SolmetorGraphicLineAdornment EndPointAdornment
        {
            get { return mEndPointAdornment; }
        }

        /// <summary>
        /// Gets or sets edit flags.
        /// </summary>
        /// <value>A SolmetorEditFlags representing the possible graphic editing operations.</value>
        ///<remarks>
        /// Only SolmetorEditFlags.Location and SolmetorEditFlags.Size are valid values.
        ///</remarks>
        public SolmetorEditFlags EditFlags
        {
            get { return mEditFlags; }
            set
            {
                CheckLock();
                // Only Location and Size survive the mask; Rotation is silently dropped for lines.
                mEditFlags = value & (SolmetorEditFlags.Location | SolmetorEditFlags.Size);
                OnPropertyChanged("EditFlags");
            }
        }

        /// <summary>
        /// Gets or sets the edit bounds of the graphic.
        /// </summary>
        /// <value>A Rectangle representing the edit bounds of the graphic.</value>
        public System.Drawing.Rectangle EditBounds
        {
            get { return mEditBounds; }
            set
            {
                CheckLock();
                mEditBounds = value;
                OnPropertyChanged("EditBounds");
            }
        }

        #endregion

        #region ISolmetorEditableGraphic Implementation

        Graphic.SolmetorEditFlags ISolmetorEditableGraphic.EditFlags
        { get { return mEditFlags; } }

        Rectangle ISolmetorEditableGraphic.EditBounds
        { get { return mEditBounds; } }

        void ISolmetorEditableGraphic.CopyFrom(ISolmetorEditableGraphic source)
        {
            SolmetorGraphicLine line = CheckCopy<SolmetorGraphicLine>(source);
            // The base attributes are copied first, then the line fields including both
            // adornments.
            CopyFrom(source);
            mStartPoint = line.mStartPoint;
            mEndPoint = line.mEndPoint;
            mEditFlags = line.mEditFlags;
            mEditBounds = line.mEditBounds;
            mStartPointAdornment = line.mStartPointAdornment;
            mEndPointAdornment = line.mEndPointAdornment;
            OnPropertyChanged(null);
        }

        #endregion

        #region Serialization

        internal void ReadBinary(Cognex.InSight.Internal.IspReader br, Cognex.InSight.Internal.IspMsgType msgType)
        {
            base.ReadBinary(br);
            mStartPoint.Row = br.ReadSingle();
            mStartPoint.Column = br.ReadSingle();
            mEndPoint.Row = br.ReadSingle();
            mEndPoint.Column = br.ReadSingle();
            // Only plain Line messages lack adornments; every other message type reads two Int16
            // values for them.
            if (msgType == Cognex.InSight.Internal.IspMsgType.Line)
            {
                mStartPointAdornment = SolmetorGraphicLineAdornment.None;
                mEndPointAdornment = SolmetorGraphicLineAdornment.None;
            }
            else
            {
                // The Int16 values are cast without range checks, so unknown codes become unnamed
                // enum values.
                mStartPointAdornment = (SolmetorGraphicLineAdornment)(br.ReadInt16());
                mEndPointAdornment = (SolmetorGraphicLineAdornment)(br.ReadInt16());
            }
            // The label is read after the adornment fields, so the adornment branch must match
            // msgType exactly.
            mLabel = br.ReadLabel();
        }

        internal override void WriteBinary(Cognex.InSight.Internal.IspWriter bw)
        {
            // The payload is declared as 8 * 4 bytes but only four floats (16 bytes) are written
            // below.
            bw.Compose(Cognex.InSight.Internal.IspMsgType.EditLineEvent, 0, CellLocation, 8 * 4);
            // Coordinates go back in the read order: start row, start column, end row, end column.
            bw.Write((float)mStartPoint.Row);
            bw.Write((float)mStartPoint.Column);
            bw.Write((float)mEndPoint.Row);
            bw.Write((float)mEndPoint.Column);
        }

        #endregion

        #region Member Variables

        SolmetorImageLocation mStartPoint;								// The starting line location.
		SolmetorImageLocation mEndPoint;                                 // The ending line location.
        System.Drawing.Rectangle mEditBounds;
        SolmetorGraphicLineAdornment mStartPointAdornment;               // The arrow end style.
        SolmetorGraphicLineAdornment mEndPointAdornment;                 // The arrow end style.
        SolmetorEditFlags mEditFlags = SolmetorEditFlags.Location | SolmetorEditFlags.Size;

        #endregion
	}
}
