using System;
using System.Diagnostics;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;

namespace Cognex.InSight.Internal {
	/// <summary>
	/// Tag data attached to a range of cells.
	/// </summary>
	[Serializable]
    [Guid("7E449993-566E-450b-A4BE-BCA3C11220B8")]
    [System.Runtime.InteropServices.ComVisible(false)]
    public class SolmetorCellTag : SolmetorTag {
		/// <summary>
		/// Internal so the collection can narrow or split a tag's range in place.
		/// </summary>
		internal SolmetorCellRange mCellRange;

        /// <summary>
        /// The main constructor. The Cell Range is a must. 
        /// </summary>
        /// <param name="cellRange">The Cell Range</param>
		public SolmetorCellTag(SolmetorCellRange cellRange) {
			mCellRange = cellRange;
		}

		/// <summary>
        /// The Copy constructor
		/// </summary>
		/// <param name="other">The Class Object to copy</param>
		public SolmetorCellTag(SolmetorCellTag other) : base(other) {
			// The range reference is shared with the copied tag.
			mCellRange = other.mCellRange;
		}

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="cellRange">The Cell Range</param>
        /// <param name="bytes">Byte Array</param>
        public SolmetorCellTag(SolmetorCellRange cellRange, byte[] bytes)
            : base (bytes) {
            // cellRange must be non-null while tracing is on.
            if (SolmetorTag.TraceSwitch.TraceInfo)
            {
                Trace.WriteLine("SolmetorCellTag(" + cellRange.ToString() + ", " + bytes.Length + " bytes)");
            }
			mCellRange = cellRange;
			// Parses any format entry now, so the tag holds a SolmetorCellFormat rather than raw data.
			SolmetorCellFormat.FromTag(this);
		}

		/// <summary>
		/// Create an instance of SOLMETORCellTag class from a SerializationInfo
		/// </summary>
		/// <param name="info">SerializationInfo</param>
		/// <param name="context">StreamingContext</param>
		protected SolmetorCellTag(SerializationInfo info, StreamingContext context) : base(info, context) {
			// The key must match the one written in GetObjectData.
			mCellRange = (SolmetorCellRange)info.GetValue("__CellRange", typeof(SolmetorCellRange));
            if (SolmetorTag.TraceSwitch.TraceInfo)
            {
                Trace.WriteLine("SolmetorCellTag(" + mCellRange.ToString() + ", " + info.MemberCount + " serialized fields)");
            }
			// Converts any format entry just as the byte constructor does.
			SolmetorCellFormat.FromTag(this);
		}

		/// <summary>
		/// Loads the serializable data into a SerializationInfo
		/// </summary>
		/// <param name="info">SerializationInfo</param>
		/// <param name="context">StreamingContext</param>
		protected override void GetObjectData(SerializationInfo info, StreamingContext context) {
			base.GetObjectData(info, context);
			info.AddValue("__CellRange", mCellRange);
		}

        /// <summary>
        /// Clone's the current SolmetorCellTag Class and creates a new instance
        /// </summary>
        /// <returns>The new object</returns>
        public override object Clone() {
			return new SolmetorCellTag(this);
		}

		/// <summary>
		/// Identifier
		/// </summary>
        protected internal override byte Identifier {
			// Fixed identifier for this tag kind, returned to the base class. Keep it unchanged.
			get { return 0x63; }
		}

        /// <summary>
        /// CellRange
        /// </summary>
        public SolmetorCellRange CellRange {
			get { return mCellRange; }
		}
	}
}
