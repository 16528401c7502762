using System;
using System.Drawing;
using System.Runtime.InteropServices;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Graphic
{
	/// <summary>
	/// Provides information about a 4-sided polygon that is part of the sensor UI's image display graphics.
	/// </summary>
	/// <remarks>
	/// A 4-sided polygon is useful when you want to draw an arbitrarily rotated quadrilateral. Points 0 and 3 are
	/// jointly located on one side, while points 1 and 2 are located on the opposite side.
	/// </remarks>
	[Serializable,
		Guid("DF7DD420-0BC5-43d7-A0BB-05C00F1F4557")
	]
    public sealed class SolmetorGraphic4Side : SolmetorGraphic, ISolmetorEditableGraphic
    {
        /// <summary>
        /// Points 0 and 3 lie on one side of the shape and points 1 and 2 on the opposite side.
        /// </summary>
        SolmetorImageLocation mPt0;
        SolmetorImageLocation mPt1;
        SolmetorImageLocation mPt2;
        SolmetorImageLocation mPt3;
        Rectangle mEditBounds;
        SolmetorDisplayable4SideStyle mStyle;

		internal SolmetorGraphic4Side(IspReader br)
		{
			ReadBinary(br);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="SolmetorGraphic4Side"/> class with the properties in the provided 
		/// <see cref="SolmetorGraphic4Side"/> instance.
		/// </summary>
		/// <param name="graphic">The SolmetorGraphic4Side instance from which to copy.</param>
		public SolmetorGraphic4Side(SolmetorGraphic4Side graphic)
			: base(graphic)
		{
			// The points are copied, but EditBounds and Style are not; only CopyFrom copies those.
			mPt0 = graphic.Point0;
			mPt1 = graphic.Point1;
			mPt2 = graphic.Point2;
			mPt3 = graphic.Point3;
		}

		/// <summary>
		/// Creates an instance of the <see cref="SolmetorGraphic4Side"/> class with the provided values.
		/// </summary>
		/// <param name="cellLocation">The spreadsheet location of the cell associated with this graphic element.</param>
		/// <param name="points">The four corner points, in the order point 0 to point 3.</param>
		/// <param name="label">The label associated with this graphic element.</param>
		public SolmetorGraphic4Side(SolmetorCellLocation cellLocation, SolmetorImageLocation[] points, string label)
			: base(cellLocation, label)
		{
			// Throws if fewer than four points are given; any points past index 3 are ignored.
			mPt0 = points[0];
			mPt1 = points[1];
			mPt2 = points[2];
			mPt3 = points[3];
			mLabel = label;
		}

		/// <summary>
		/// Creates an instance of the <see cref="SolmetorGraphic4Side"/> class.
		/// </summary>
		/// <remarks>
		/// This initializes a valid instance of <see cref="SolmetorGraphic4Side"/> with default properties of the 4-sided polygon
		/// at the top left of the image. This is useful with containers that require a default constructor, e.g.,
		/// <see cref="System.ComponentModel.BindingList{SolmetorGraphic4Side}"/>.
		/// 
		/// Because the user interface for attached graphics does not activate provided graphics, you must at least call
		/// <see cref="Cognex.InSight.SolmetorInSight.UpdateAllGraphicElements()"/> 
		/// and <see cref="Cognex.InSight.SolmetorInSight.UpdateResults()"/> together to refresh the graphic overlay in the user interface.
		/// </remarks>
		public SolmetorGraphic4Side()
		{
			Initialize(0, 0, 0f, 0f, 0f, 0f, 0f, 0f, 0f, 0f, String.Empty);
		}

		/// <summary>
		/// Updates the properties of this <see cref="SolmetorGraphic4Side"/> instance with the provided parameters.
		/// </summary>
		/// <param name="cellRow">
		/// <see cref="SolmetorCellLocation.Row"/> from the spreadsheet location of the cell associated with the graphic.
		/// </param>
		/// <param name="cellCol">
		/// <see cref="SolmetorCellLocation.Column"/> from the spreadsheet location of the cell associated with the graphic.
		/// </param>
		/// <param name="pt0Row"><see cref="SolmetorImageLocation.Row"/> of point 0.</param>
		/// <param name="pt0Col"><see cref="SolmetorImageLocation.Column"/> of point 0.</param>
		/// <param name="pt1Row"><see cref="SolmetorImageLocation.Row"/> of point 1.</param>
		/// <param name="pt1Col"><see cref="SolmetorImageLocation.Column"/> of point 1.</param>
		/// <param name="pt2Row"><see cref="SolmetorImageLocation.Row"/> of point 2.</param>
		/// <param name="pt2Col"><see cref="SolmetorImageLocation.Column"/> of point 2.</param>
		/// <param name="pt3Row"><see cref="SolmetorImageLocation.Row"/> of point 3.</param>
		/// <param name="pt3Col"><see cref="SolmetorImageLocation.Column"/> of point 3.</param>
		/// <param name="graphicLabel">The label associated with this graphic element.</param>
		public void Initialize(int cellRow, int cellCol, float pt0Row, float pt0Col, float pt1Row, float pt1Col,
			float pt2Row, float pt2Col, float pt3Row, float pt3Col, string graphicLabel)
		{
			CheckLock();
			mCellLocation = new SolmetorCellLocation(cellRow, cellCol);
			mPt0 = new SolmetorImageLocation(pt0Row, pt0Col);
			mPt1 = new SolmetorImageLocation(pt1Row, pt1Col);
			mPt2 = new SolmetorImageLocation(pt2Row, pt2Col);
			mPt3 = new SolmetorImageLocation(pt3Row, pt3Col);
			mLabel = graphicLabel;
            OnPropertyChanged(null);
		}

		internal override object InternalClone()
		{
			return new SolmetorGraphic4Side(this);
		}

		internal override float[] InternalData
		{
			get
			{
				// The data is laid out row then column for each point, in order 0 to 3. Eight
				// values is fixed, since a four-sided shape always has four points.
				float[] data = new float[8];
				data[0] = mPt0.Row;
				data[1] = mPt0.Column;
				data[2] = mPt1.Row;
				data[3] = mPt1.Column;
				data[4] = mPt2.Row;
				data[5] = mPt2.Column;
				data[6] = mPt3.Row;
				data[7] = mPt3.Column;
				return data;
			}
		}

        /// <summary>
        /// Gets or sets the location of point 0.
        /// </summary>
        public SolmetorImageLocation Point0
		{
			get { return mPt0; }
			set
			{
				CheckLock();
				mPt0 = value;
                OnPropertyChanged("Point0");
			}
		}

        /// <summary>
        /// Gets or sets the location of point 1.
        /// </summary>
        public SolmetorImageLocation Point1
		{
			get { return mPt1; }
			set
			{
				CheckLock();
				mPt1 = value;
                OnPropertyChanged("Point1");
			}
		}

        /// <summary>
        /// Gets or sets the location of point 2.
        /// </summary>
        public SolmetorImageLocation Point2
		{
			get { return mPt2; }
			set
			{
				CheckLock();
				mPt2 = value;
                OnPropertyChanged("Point2");
			}
		}

        /// <summary>
        /// Gets or sets the location of point 3.
        /// </summary>
        public SolmetorImageLocation Point3
		{
			get { return mPt3; }
			set
			{
				CheckLock();
				mPt3 = value;
                OnPropertyChanged("Point3");
			}
		}

        /// <summary>
        /// Gets or sets the <see cref="SolmetorDisplayable4SideStyle"/> value that specifies
        /// how to highlight this graphic when the mouse is over it.
        /// </summary>
        public SolmetorDisplayable4SideStyle Style
		{
			get { return mStyle; }
			// This setter has no lock check and raises no change event.
			set { mStyle = value; }
		}

		SolmetorEditFlags ISolmetorEditableGraphic.EditFlags
		{
			get
			{
				// These edit flags are fixed; no setter exists, so callers cannot change them.
				return SolmetorEditFlags.Location | SolmetorEditFlags.Rotation | SolmetorEditFlags.Bend | SolmetorEditFlags.AddItem
					| SolmetorEditFlags.DeleteItem | SolmetorEditFlags.Corner1;
			}
		}

        /// <summary>
        /// Gets or sets the edit boundaries for the graphic on the sensor UI.
        /// </summary>
        public Rectangle EditBounds
		{
			get { return mEditBounds; }
			set
			{
				CheckLock();
				mEditBounds = value;
                OnPropertyChanged("EditBounds");
			}
		}

		Rectangle ISolmetorEditableGraphic.EditBounds
		{
			get { return EditBounds; }
		}

		void ISolmetorEditableGraphic.CopyFrom(ISolmetorEditableGraphic source)
		{
			SolmetorGraphic4Side graphic = CheckCopy<SolmetorGraphic4Side>(source);
			CopyFrom(source);
			mPt0 = graphic.Point0;
			mPt1 = graphic.Point1;
			mPt2 = graphic.Point2;
			mPt3 = graphic.Point3;
			mEditBounds = graphic.EditBounds;
			mStyle = graphic.Style;
            OnPropertyChanged(null);
		}

        /// <summary>
        /// Used internally to populate properties.
        /// </summary>
        /// <param name="br">The <see cref="IspReader"/> this <see cref="SolmetorGraphic"/> is being read from.</param>
		internal override void ReadBinary(IspReader br)
		{
			base.ReadBinary(br);

			// The message order is the four points, each row then column, followed by a label with
			// no colours.
			mPt0.Row = br.ReadSingle();
			mPt0.Column = br.ReadSingle();
			mPt1.Row = br.ReadSingle();
			mPt1.Column = br.ReadSingle();
			mPt2.Row = br.ReadSingle();
			mPt2.Column = br.ReadSingle();
			mPt3.Row = br.ReadSingle();
			mPt3.Column = br.ReadSingle();
			mLabel = br.ReadLabel();
		}
	}
}
