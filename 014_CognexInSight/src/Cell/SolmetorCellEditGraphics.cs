using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Cognex.Telvaren;
using Cognex.InSight.Graphic;
using Cognex.InSight.Internal;
using Cognex.InSight.Internal.Resources;

namespace Cognex.InSight.Cell
{
	/// <summary>
	/// Defines a circle, centered at CenterX, CenterY with a radius specified by Radius.
	/// </summary>
	[Serializable] [Guid("DE63E3CC-55BA-4a67-954B-54D39B976BBD")]
	public sealed class SolmetorCellEditCircle : SolmetorCellEditGraphic
	{
		#region Private Data

		private float mRadius = 0.0f;
		private SolmetorImageLocation mCenter = new SolmetorImageLocation(0.0, 0.0);
		private string mText = "";

		#endregion

		#region Constructors

		internal SolmetorCellEditCircle() { }

		internal SolmetorCellEditCircle(SolmetorCellEditCircle cell)
			: base(cell)
		{
			mCenter = cell.mCenter;
			mRadius = cell.mRadius;
			mText   = cell.mText;
		}

		#endregion

		#region ICloneable Members

		internal override object InternalClone()
		{
			return new SolmetorCellEditCircle(this);
		}

		#endregion

		#region Public Properties

		public SolmetorImageLocation Center
		{
			get { return mCenter; }
		}

		public float Radius
		{
			get { return mRadius; }
		}

		public override string Text
		{
			get { return mText; }
		}

		/// <summary>
		/// Returns a string that represents the cell.
		/// </summary>
		/// <returns>A string representation of the cell.</returns>
		public override string ToString()
		{
			return "EditCircle(" + mCenter.Row + "," + mCenter.Column + "," + mRadius +")";
		}

		#endregion

		#region SolmetorCell Members

		/// <summary>
		/// The order is fixed: the flags word from the base class, then center row, center column
		/// and radius, then a label length and the label.
		/// </summary>
		protected override void Read(IspReader br)
		{
			base.Read(br);

			mCenter.Row    = br.ReadSingle();
			mCenter.Column = br.ReadSingle();
			mRadius        = br.ReadSingle();

			// The label is present only when the length word is positive. Otherwise mText keeps
			// its current value.
			int length = br.ReadInt32();
			if (length > 0)
			{
				mText = br.ReadLabel();
			}
		}

		#endregion
	}

	[Serializable] [Guid("97D1DA04-FE50-471f-8EE8-5A91AB62A448")]
	public sealed class SolmetorCellEditComposite : SolmetorCellEditGraphic
	{
		#region Private Data

		private string mText = string.Empty;
		private SolmetorCompositeSubregion[] mSubregionList = new SolmetorCompositeSubregion[0];

		#endregion

		#region Constructors

		internal SolmetorCellEditComposite() { }

		internal SolmetorCellEditComposite(SolmetorCellEditComposite cell)
			: base(cell)
		{
			mText = cell.mText;

			// Each subregion is copied one by one, so the clone does not share subregion objects
			// with the source.
			mSubregionList = new SolmetorCompositeSubregion[cell.Subregions.Length];
			for (int i = 0; i < mSubregionList.Length; ++i)
			{
				mSubregionList[i] = new SolmetorCompositeSubregion(cell.Subregions[i]);
			}
		}

		#endregion 

		#region ICloneable Members

		internal override object InternalClone()
		{
			return new SolmetorCellEditComposite(this);
		}

		#endregion

		#region Public Properties

		public override string Text
		{
			get { return mText; }
		}

		/// <summary>
		/// Returns a string that represents the cell.
		/// </summary>
		/// <returns>A string representation of the cell.</returns>
		public override string ToString()
		{
			return "EditCompositeRegion()";
		}

		public SolmetorCompositeSubregion[] Subregions
		{
			get { return mSubregionList; }
		}

		#endregion


		#region SolmetorCell Members

		protected override void Read(IspReader br)
		{
			base.Read(br);

			// The label length and the subregion count both come before the label. The count is
			// read first but is used only after the label has been consumed.
			int labelLength  = br.ReadInt32();
			uint subregTotal = br.ReadUInt32();

			if (labelLength > 0)
			{
				mText = br.ReadLabel();
			}
			else
			{
				mText = string.Empty;
			}

			// Replaces the subregion list entirely, using the count read earlier.
			mSubregionList = SolmetorCompositeRegionEditor.ReadSubRegionList(br, subregTotal);
		}

		#endregion
	}

	[Serializable] [Guid("E9C7961C-4DF1-4376-BB19-91F1B513A443")]
	public sealed class SolmetorCellEditFloat : SolmetorCell
	{
		#region Private Data

        /// <summary>
        /// The number of digit after the period that can be transfered.
        /// This is used to report a floating number value with the same precision
        /// as the one obtained in On-target processing.
        /// </summary>
        /// <remarks> One millionth is the smallest delta reported</remarks>
        const float m_Precision = 1000000.0f;

		private float mMinValue;
		private float mMaxValue;
		private float mValue;

		#endregion

		#region Constructors

		internal SolmetorCellEditFloat() {}

		internal SolmetorCellEditFloat(SolmetorCellEditFloat cell)
			: base(cell)
		{
			mMinValue = cell.mMinValue;
			mMaxValue = cell.mMaxValue;
			mValue    = cell.mValue;
		}

		internal SolmetorCellEditFloat(SolmetorCellLocation cell, float val)
			: base(cell)
		{
			mValue = val;
		}

		#endregion		

		#region ICloneable Members

		internal override object InternalClone()
		{
			return new SolmetorCellEditFloat(this);
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// Gets the value of the cell as a float.
		/// </summary>
		public float Value
		{
			get { return mValue; }
		}

        /// <summary>
		/// Gets the minimum value of the cell as a float.
		/// </summary>
		public float MinValue
		{
			get { return mMinValue; }
		}

		/// <summary>
		/// Gets the maximum value of the cell as a float.
		/// </summary>
		public float MaxValue
		{
			get { return mMaxValue; }
		}

		public override string Text
		{
            // Always three decimals, so a value of 1.5 gives "1.500".
            get { return String.Format(Strings.NL("{0:F3}"), mValue); }
		}

		/// <summary>
		/// Returns a string that represents the cell.
		/// </summary>
		/// <returns>A string representation of the cell.</returns>
		public override string ToString()
		{
            return Convert.ToString(mValue);
		}

		#endregion

		#region SolmetorCell Members

		/// <summary>
		/// Only the limits are rounded; mValue is used as read. Scaling by one million and rounding
		/// keeps six decimals. For example, 0.1234559 becomes 123455.9, rounds to 123456, and gives
		/// 0.123456.
		/// </summary>
		protected override void Read(IspReader br)
		{
            // Need to round because the InSight always Floors instead of
            // Rounding-To-Nearest which ends up introducing a very small
            // error on min and max values.
            mMinValue = (float)Math.Round(br.ReadSingle() * m_Precision) / m_Precision;
            mMaxValue = (float)Math.Round(br.ReadSingle() * m_Precision) / m_Precision;
			mValue    = br.ReadSingle();
		}

		internal override SolmetorAuthorizedValue ReadAuthorizedValue(IspReader br)
		{
			float value = mValue;

			// The authorized value is read only when its 4 bytes remain. Otherwise the cell's
			// current value is used.
			int length = (int)(br.BaseStream.Length - br.BaseStream.Position);
			if (length >= 4)
			{
				value = br.ReadSingle();
			}

			return new SolmetorAuthorizedValue(Location, value);
		}

		/// <summary>
		/// Indicates whether the cell is editable.
		/// </summary>
		public override bool IsEditCell
		{
			get { return true; }
		}

		/// <summary>
		/// Indicates whether the cell supports authorization.
		/// </summary>
		public override bool SupportsAuthorization
		{
			get { return true; }
		}

		/// <summary>
		/// Gets the type of the cell's contents.
		/// </summary>
		/// <seealso cref="Cognex.InSight.Cell.SolmetorCellDataType"/>
		public override SolmetorCellDataType DataType
		{
			get { return SolmetorCellDataType.FloatingPoint; }
		}

		#endregion
	}

    /// <summary>
	/// A cell containing a single integer value.
	/// </summary>
	[Serializable] [Guid("045238BA-7D52-4b0c-8263-8D1936B475AD")]
	public sealed class SolmetorCellEditInt : SolmetorCell
	{
		#region Private Data

		private int mMinValue;
		private int mMaxValue;
		private int mValue;
		
		#endregion

		#region Constructors

		internal SolmetorCellEditInt() {}

		internal SolmetorCellEditInt(SolmetorCellEditInt cell)
			: base(cell)
		{
			mMinValue = cell.mMinValue;
			mMaxValue = cell.mMaxValue;
			mValue    = cell.mValue;
		}

		internal SolmetorCellEditInt(SolmetorCellLocation cell, int val)
			: base(cell)
		{
			mValue = val;
		}

		#endregion		

		#region ICloneable Members

		internal override object InternalClone()
		{
			return new SolmetorCellEditInt(this);
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// Gets the value of the cell as an integer.
		/// </summary>
		public int Value
		{
			get { return mValue; }
		}

        /// <summary>
		/// Gets the minimum value of the cell as an integer.
		/// </summary>
		public int MinValue
		{
			get { return mMinValue; }
		}

		/// <summary>
		/// Gets the maximum value of the cell as an integer.
		/// </summary>
		public int MaxValue
		{
			get { return mMaxValue; }
		}

		public override string Text
		{
			// Plain decimal digits, so -42 gives "-42".
			get { return String.Format(Strings.NL("{0:D}"), mValue); }
		}

		/// <summary>
		/// Returns a string that represents the cell.
		/// </summary>
		/// <returns>A string representation of the cell.</returns>
		public override string ToString()
		{
			return Convert.ToString(mValue);
		}

		#endregion

		#region SolmetorCell Members

		protected override void Read(IspReader br)
		{
			mMinValue = br.ReadInt32();
			mMaxValue = br.ReadInt32();
			mValue    = br.ReadInt32();
		}
		
		internal override SolmetorAuthorizedValue ReadAuthorizedValue(IspReader br)
		{
			int value = mValue;

			// The authorized value is read only when its 4 bytes remain. Otherwise the cell's
			// current value is used.
			int length = (int)(br.BaseStream.Length - br.BaseStream.Position);
			if (length >= 4)
			{
				value = br.ReadInt32();
			}

            return new SolmetorAuthorizedValue(Location, value);
		}

		/// <summary>
		/// Indicates whether the cell is editable.
		/// </summary>
		public override bool IsEditCell
		{
			get { return true; }
		}

		/// <summary>
		/// Indicates whether the cell supports authorization.
		/// </summary>
		public override bool SupportsAuthorization
		{
			get { return true; }
		}

		/// <summary>
		/// Gets the type of the cell's contents.
		/// </summary>
		/// <seealso cref="Cognex.InSight.Cell.SolmetorCellDataType"/>
		public override SolmetorCellDataType DataType
		{
			get { return SolmetorCellDataType.Integer; }
		}

		#endregion
	}

	[Serializable] [Guid("907DA2B2-DCD9-42ba-9434-1FE17BD21CEC")]
	public sealed class SolmetorCellEditLine : SolmetorCellEditGraphic
	{
		#region Private Data

		private SolmetorImageLocation mStartPoint = new SolmetorImageLocation(0.0,0.0);
		private SolmetorImageLocation mEndPoint   = new SolmetorImageLocation(0.0,0.0);
		private string mText = "";
		
		#endregion

		#region Constructors

		internal SolmetorCellEditLine() { }

		internal SolmetorCellEditLine(SolmetorCellEditLine cell)
			: base(cell)
		{
			mStartPoint = cell.mStartPoint;
			mEndPoint   = cell.mEndPoint;
			mText       = cell.mText;
		}

		#endregion

		#region ICloneable Members

		internal override object InternalClone()
		{
			return new SolmetorCellEditLine(this);
		}

		#endregion

		#region Public Properties

		public SolmetorImageLocation StartPoint
		{
			get { return mStartPoint; }
		}

		public SolmetorImageLocation EndPoint
		{
			get { return mEndPoint; }
		}

		/// <summary>
		/// Gets the cells contents rendered as text.
		/// </summary>
		public override string Text
		{
			get { return mText; }
		}

		/// <summary>
		/// Returns a string that represents the cell.
		/// </summary>
		/// <returns>A string representation of the cell.</returns>
		public override string ToString()
		{
			return "EditLine(" + mStartPoint.Row + "," + mStartPoint.Column + "," + mEndPoint.Row + "," + mEndPoint.Column + ")";
		}

		#endregion

		#region SolmetorCell Members

		/// <summary>
		/// The order is fixed: the flags word from the base class, then start row and column, then
		/// end row and column, then a label length and the label.
		/// </summary>
		protected override void Read(IspReader br)
		{
			base.Read(br);

			mStartPoint.Row    = br.ReadSingle();
			mStartPoint.Column = br.ReadSingle();

			mEndPoint.Row    = br.ReadSingle();
			mEndPoint.Column = br.ReadSingle();

			// The label is present only when the length word is positive. Otherwise mText keeps
			// its current value.
			int length = br.ReadInt32();
			if (length > 0)
			{
				mText = br.ReadLabel();
			}
		}

		#endregion
	}

	/// <summary>
	/// Defines a mask composite to be used as a mask of a region.
	/// </summary>
	[Serializable] [Guid("1305F631-6785-429d-9C2D-CEAF9C0BB777")]
	public sealed class SolmetorCellEditMaskedRegion : SolmetorCellEditGraphic
	{
		#region Private Data

		/// <summary>
		/// Stays null until Read runs or a copy is made from a cell whose list is not null. The
		/// copy constructor checks for that null.
		/// </summary>
		private SolmetorCompositeSubregion[] mSubregionList;
		private string mText = string.Empty;

		#endregion

		#region Constructors

		internal SolmetorCellEditMaskedRegion() { }

		internal SolmetorCellEditMaskedRegion(SolmetorCellEditMaskedRegion cell)
			: base(cell)
		{
			mText = cell.mText;
			if (cell.Subregions != null)
			{
				mSubregionList = new SolmetorCompositeSubregion[cell.Subregions.Length];
				for (int i = 0; i < cell.Subregions.Length; ++i)
				{
					mSubregionList[i] = new SolmetorCompositeSubregion(cell.Subregions[i]);
				}
			}
		}

		#endregion		
		
		#region ICloneable Members

		internal override object InternalClone()
		{
			return new SolmetorCellEditMaskedRegion(this);
		}

		#endregion

		#region Public Properties

		public override string Text
		{
			get { return mText; }
		}

		/// <summary>
		/// Returns a string that represents the cell.
		/// </summary>
		/// <returns>A string representation of the cell.</returns>
		public override string ToString()
		{
			return "EditMaskedPath()";
		}

		public SolmetorCompositeSubregion[] Subregions
		{
			get { return mSubregionList; }
		}

		#endregion


		#region SolmetorCell Members

		protected override void Read(IspReader br)
		{
			base.Read(br);

			int labelLength  = br.ReadInt32();
			uint subregTotal = br.ReadUInt32();

			if (labelLength > 0)
			{
				mText = br.ReadLabel();
			}
			else
			{
				mText = string.Empty;
			}

            mSubregionList = SolmetorCompositeRegionEditor.ReadSubRegionList(br, subregTotal);
		}

		#endregion
	}

	[Serializable] [Guid("34BA2B02-CE54-439f-A87E-4061975344FE")]
	public sealed class SolmetorCellEditMultiGraphics : SolmetorCellEditGraphic
	{
		#region Private Data

        private readonly List<SolmetorCellLocation> mGraphicLocations = 
            new List<SolmetorCellLocation>();
		private string mText = "";
		private bool mShowLabels = true;
		
		#endregion

		#region Constructors

		internal SolmetorCellEditMultiGraphics() { }

		internal SolmetorCellEditMultiGraphics(SolmetorCellEditMultiGraphics cell)
			: base(cell)
		{
			mText           = cell.mText;
			mGraphicLocations = new List<SolmetorCellLocation>(cell.mGraphicLocations);
			mShowLabels     = cell.mShowLabels;
		}

		#endregion

		#region ICloneable Members

		internal override object InternalClone()
		{
			return new SolmetorCellEditMultiGraphics(this);
		}

		#endregion

		#region Public Properties

		public override string Text
		{
			get { return mText; }
		}
	
		/// <summary>
		/// Returns a string that represents the cell.
		/// </summary>
		/// <returns>A string representation of the cell.</returns>
		public override string ToString()
		{
			return "EditMultiGraphics()";
		}

		/// <summary>
		/// Gets the <see cref="SolmetorCellLocation"/> collection which this cell contains.
		/// </summary>
		public List<SolmetorCellLocation> Locations
		{
			get { return mGraphicLocations; }
		}

		/// <summary>
		/// Gets the <see cref="bool"/> that indicates whether to show labels or not when editing.
		/// </summary>
		public bool ShowLabels
		{
			get { return mShowLabels; }
		}

		#endregion

		#region SolmetorCell Members

		protected override void Read(IspReader br)
		{
			base.Read(br);

			int unknown1 = br.ReadInt32();
			// The remaining fields are present only when this first word equals 1. Otherwise
			// ShowLabels stays true and Locations stays empty.
			if (unknown1 == 1)
			{
				// Any nonzero word shows labels.
				mShowLabels = br.ReadInt32() == 0 ? false : true;
				br.ReadInt32();
                br.ReadInt32();

                // The location count comes before the label, while the locations themselves follow
                // it.
                int cellCount = br.ReadInt32();

				mText = br.ReadLabel();

				// A zero or negative count reads no locations.
				for (; cellCount > 0; --cellCount)
				{
					SolmetorCellLocation cell = br.ReadLocation();
					mGraphicLocations.Add(cell);
				}
			}
		}

		#endregion
	}
}
