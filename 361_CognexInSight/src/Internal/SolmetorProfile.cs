using System;
using System.IO;
using System.Collections;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Linq;

namespace Cognex.InSight.Internal
{
	/// <summary>
	/// Represents  a group of profiling information.
	/// </summary>
	[ComVisible (false)]
	public sealed class SolmetorProfile : IEnumerable, ICloneable
	{
		[Flags]
		[ComVisible (false)]
		public enum ProfileFlags
		{
			INCLUDE_ACQ		= 0x0001,
			DEPENDENCY		= 0x0008,
			REQINIT			= 0x0010,
			EXECFROM		= 0x0020,
			REFRESH			= 0x0040,
		}

		internal const int PROFILE_FLAGTIME			= 0;
		internal const int PROFILE_FLAGINIT			= 1;
		internal const int PROFILE_FLAGDEPEND		= 2;
		internal const int PROFILE_dummy			= 3;
		private int m_MSec;
		private int m_USec;
		private SolmetorProfileItem[] m_ProfileItems = new SolmetorProfileItem[0];

		/// <summary>
		/// Initializes a new instance of the SolmetorProfile class.
		/// </summary>
		public SolmetorProfile() {}

		/// <summary>
		/// Initializes a new instance of the SolmetorProfile class.
		/// </summary>
		/// <param name="original">A SolmetorProfile instance to copy</param>
		private SolmetorProfile(SolmetorProfile original)
		{
			this.m_ProfileItems = new SolmetorProfileItem[original.Count];
			for (int i = 0; i < original.Count; i++)
			{
				this.m_ProfileItems[i] = original.m_ProfileItems[i];
			}
		}

		/// <summary>
		/// Initialize a Profile from a BinaryReader.
		/// </summary>
		/// <param name="br">The BinaryReader to initialize from</param>
		public void ProfileInitReadBinary(BinaryReader br)
		{
			var sCount = br.ReadInt16 ();
			var n = br.ReadInt32 ();
			if (n > 0)
			{
				m_ProfileItems = new SolmetorProfileItem[n];
				for (var i = 0; i < m_ProfileItems.Length; i++)
				{
					var row = br.ReadInt16 ();
					var col = br.ReadInt16 ();
					m_ProfileItems[i] = new SolmetorProfileItem(row, col);
				}
			}
		}

		/// <summary>
		/// Initialize a Profile from a BinaryReader in 
		/// response to a GetUpdate message.
		/// </summary>
		/// <param name="br">The BinaryReader to initialize from</param>
		public void ProfileReadBinary(IspReader br)
		{
			//  Depending on flags, read different parts of the profile
			//  This method is called in response to a GetUpdate request,
			//  so it just assumes that the layout of the profile won't change. The
			//  server will take care of that.
			var flags = br.ReadUInt16();
			var row = br.ReadInt16();
			var col = br.ReadInt16();

			var item = FindItem(row, col);
			if (item != null)
			{
				item.ReadBinary(br, flags, row, col);
			}
		}

		/// <summary>
		/// Initialize a Profile from a BinaryReader.The 
		/// results of calling this method will miss any 
		/// items that are calculated via the UI.
		/// </summary>
		/// <param name="br">The BinaryReader to initialize from</param>
		public void ProfileCompleteReadBinary(BinaryReader br)
		{
			var flags = br.ReadUInt16 ();
			m_MSec = br.ReadInt32 ();
			m_USec = br.ReadUInt16 ();
		}

		internal void ClearItemData ()
		{
			// Guard against a missing item array.
			if (m_ProfileItems != null)
			{
				for (var i = 0; i < m_ProfileItems.Length; i++)
				{
					m_ProfileItems[i].ClearData();
				}
			}
		}

		/// <summary>
		/// Search the profile for a specified row and column.
		/// </summary>
		/// <param name="row">The row to search for</param>
		/// <param name="sheetColumn">The column to search for</param>
		/// <returns>The item at the specified row and column</returns>
		public SolmetorProfileItem FindItem(int row, int sheetColumn)
		{
			SolmetorProfileItem item = null;
			foreach (SolmetorProfileItem testItem in m_ProfileItems) {
				if (testItem.Row == row && testItem.SheetColumn == sheetColumn) {
					item = testItem;
					break;
				}
			}
			return item;
		}

		/// <summary>
		/// Gets the total time for the profile.
		/// </summary>
		/// <value>
		/// The returned value is in milliseconds.
		/// </value>
		public double Time
		{
			get {return m_MSec + (m_USec / 1000.0);}
		}

		/// <summary>
		/// Gets the number of profile items.
		/// </summary>
		public int Count
		{
			get {return this.m_ProfileItems.Length;}
		}
		
		/// <summary>
		/// Gets the profile item at the specified index.
		/// </summary>
		public SolmetorProfileItem this[int index] 
		{
			get { return this.m_ProfileItems[index]; }
			set { this.m_ProfileItems[index] = value; }
		}

		/// <summary>
		/// The profile item at the specified location, or null if the
		/// location is not found. 
		/// </summary>
		public SolmetorProfileItem this[SolmetorCellLocation location] {
			get {
				return m_ProfileItems.FirstOrDefault(
					item => item.Row == location.Row && item.SheetColumn == SolmetorCellLocation.CombineSheetColumn(location.Sheet.Index, location.Column));
			}
		}

		/// <summary>
		/// Gets an enumerator for this collection.
		/// </summary>
		/// <returns>
		/// An IEnumerator for this collection.
		/// </returns>
		public IEnumerator GetEnumerator() {
			return new ProfileCollectionEnumerator(this.m_ProfileItems);
		}

		/// <summary>
		/// Creates a copy of this profile.
		///	</summary>
        /// <returns>
		/// A new SolmetorProfile holding the same items.
		///	</returns>
		public object Clone() {
			return new SolmetorProfile(this);
		}
	}

	internal class ProfileCollectionEnumerator : IEnumerator
	{
		private readonly SolmetorProfileItem[] m_ProfileItems;
		private int m_Index;	//  -1

		internal ProfileCollectionEnumerator(SolmetorProfileItem[] items)
		{
			m_ProfileItems = items;
			m_Index = -1;
		}

		public bool MoveNext() 
		{
			++m_Index;
			if (m_Index >= m_ProfileItems.Length)
			{
				return false;
			}
			return true;
		}        
		public object Current { get { return m_ProfileItems[m_Index]; } }
        
		public void Reset()
		{
			m_Index = -1;
		}
	}

	/// <summary>
	/// SolmetorJobAvailableCellsInfo is a read-only class holding available cells information.
	/// </summary>
	[Serializable]
	[ComVisible (false)]
	public sealed class SolmetorJobAvailableCellsInfo
	{
		private readonly int mAvailableCells;
		
		internal SolmetorJobAvailableCellsInfo(int availableCells)
		{
			mAvailableCells = availableCells;
		}

		/// <summary>
		/// Gets the total number of spreadsheet cells that have been released.
		///	</summary>
		public int AvailableCells {get {return mAvailableCells;}}
	}

	/// <summary>
	/// The profiling information for a spreadsheet cell.
	/// </summary>
	[ComVisible (false)]
	public sealed class SolmetorProfileItem
	{
		private const int PROFILE_EXPR_LEN        = 50;
		private const int PROFILE_TAG_LEN         = 10;
		// Depth reported for an item that has no dependencies.
        private const int PROFILE_NO_DEPENDENCIES_DEPTH = 10000;

		//  Values for profile item types.  Some are redundant, but are there
		//  for clarity.  (("Other" means "Float" or "Text", not definitively
		//  really so.)
		/// <summary>
		/// This item was never executed during the profile.
		/// </summary>
		private const int PROFILE_NORUN           = 0;	// NoRun
		/// <summary>
		/// This item is the read-only result of a cell that was invalid.
		/// </summary>
		private const int PROFILE_INVALID         = 1;	// NotValid
		/// <summary>
		/// This item is the read-only result of a cell that was
		/// numeric (float or int).
		/// </summary>
		private const int PROFILE_NUMERIC         = 2;	// FloatReadOnly
		/// <summary>
		/// This item is the read-only result of a cell that was neither
        /// invalid nor numeric.
		/// </summary>
		private const int PROFILE_OTHER           = 3;	// NonFloatReadOnly
		private const int PROFILE_COMPLEX         = 0x80;

		private int m_Row;
		private int m_SheetColumn;
		private int m_MSec;
		private int m_USec;
		private bool m_Enabled;
        // The PROFILE_COMPLEX bit of the wire type is kept separately
        // in m_Complex and is not part of m_Type.
		private ProfileItemType m_Type;
        private bool m_Complex;
		private float m_Value;
		private int m_Depth;
		private string m_Expression;
		private string m_Tag;

        #region Construction
        /// <summary>
		/// Used by the SolmetorProfile to construct new instances of the 
        /// SolmetorProfileItem class.
		/// </summary>
		/// <param name="row">The row of the profile item</param>
		/// <param name="sheetColumn">The column of the profile item</param>
		public SolmetorProfileItem(int row, int sheetColumn)
		{
			m_Row = row;
			m_SheetColumn = sheetColumn;
		}
        #endregion Construction
        
        #region Methods
        
        public void ReadBinary(IspReader br, int flags, int row, int sheetColumn)
		{
			int msec = br.ReadInt32 ();
			int usec = br.ReadUInt16 ();
			byte enabled = br.ReadByte ();
            bool enabledBool = (enabled == 1 ? true : false);
			byte type = br.ReadByte ();
			float val = br.ReadSingle ();
			int depth = br.ReadInt32 ();
			string expr = br.ReadString (PROFILE_EXPR_LEN);
			string tag = br.ReadString (PROFILE_EXPR_LEN);

			if (flags == SolmetorProfile.PROFILE_FLAGINIT)
			{
				m_Row = row;
				m_SheetColumn = sheetColumn;
				m_MSec = msec;
				m_USec = usec;
				m_Enabled = enabled == 1;
				m_Type = (ProfileItemType)(type & ~PROFILE_COMPLEX);
				m_Complex = (type & PROFILE_COMPLEX) != 0;
				m_Value = val;
				m_Depth = depth;
				m_Expression = expr;
				m_Tag = tag;
			}
			else if (flags == SolmetorProfile.PROFILE_FLAGDEPEND)
			{
				m_Depth = depth;
			}
			else
			{
				m_MSec = msec;
				m_USec = usec;
				m_Enabled = enabledBool;
				m_Type = (ProfileItemType)(type & ~PROFILE_COMPLEX);
				if ((type & ~PROFILE_COMPLEX) == PROFILE_NUMERIC)
				{
					m_Value = val;
				}
			}
		}

        internal void ClearData()
        {
            m_Type &= (ProfileItemType)PROFILE_COMPLEX;
            m_Type |= ProfileItemType.NoRun;
            m_MSec = 0;
            m_USec = 0;
            m_Enabled = true;
            m_Value = 0;
        }

        #endregion Methods
        
		#region Properties
		/// <summary>
		/// Gets the row of the spreadsheet that this item profiles
		/// </summary>
		public int Row
		{
			get {return m_Row;}
		}

        /// <summary>
        /// Gets the column of the spreadsheet that this item profiles
        /// </summary>
        public int Column
        {
            get {
	            int sheetIndex, rawColumn; 
	            SolmetorCellLocation.SplitSheetColumn(m_SheetColumn, out sheetIndex, out rawColumn);
	            return rawColumn;
            }
        }

        /// <summary>
        /// Gets the Sheet Index of the spreadsheet that this item profiles
        /// </summary>        
        public int SheetIndex
        {
            get {
	            int sheetIndex, rawColumn;
	            SolmetorCellLocation.SplitSheetColumn(m_SheetColumn, out sheetIndex, out rawColumn);
	            return sheetIndex;
            }
        }

        /// <summary>
        /// Gets the Column + (1000 * Sheet Index) of the spreadsheet that this item profiles
        /// </summary>
        public int SheetColumn
        {
            get {return m_SheetColumn;}
        }

		/// <summary>
		/// Gets the execution time for this item.
		/// </summary>
		/// <value>
		/// The returned value is in milliseconds.
		/// </value>
		public double Time
		{
			get {return m_MSec + (m_USec / 1000.0);}
		}

		/// <summary>
		/// Gets the depth in the dependency tree of this item.
		/// </summary>
		public int Depth
		{
			get {return m_Depth;}
		}

		/// <summary>
		/// Gets a value indicating whether this item was enabled.
		/// </summary>
		public bool Enabled
		{
			get {return m_Enabled;}
		}

		/// <summary>
		/// Gets the value of this item.
		/// </summary>
		/// <value>
		/// Use the Type property to determine whether this value is
		/// valid.
		/// </value>
		public float Value
		{
			get {return m_Value;}
		}

		/// <summary>
		/// Gets the expression for this item.
		/// </summary>
		public string Expression
		{
			get {return m_Expression;}
		}

		/// <summary>
		/// Gets a value indicating whether this item is a complex 
		/// expression. 
		/// </summary>
		public bool Complex
		{
			get {return m_Complex;}
		}

		/// <summary>
		/// Whether this cell has a spreadsheet function.
		/// </summary>
		/// <value>
		/// True if this profile entry describes a cell that was
		/// not executed during the profile operation.  This
		/// would be the case for a constant.
		/// </value>
		public bool NoRun
		{
			get {
				return m_Type == ProfileItemType.NoRun;
			}
		}

		/// <summary>
		/// Whether this profile entry's result is invalid type.
		/// </summary>
		/// <value>
		/// True if this profile entry's result was invalid data
		/// when it was executed during this profile operation.
		/// </value>
		public bool NotValid
		{
			get {
				return m_Type == ProfileItemType.Invalid;
			}
		}

		/// <summary>
		/// Whether this profile entry's result has one or more
		/// dependencies.
		/// </summary>
		/// <value>
		/// True if this profile entry's result has no dependents.
		/// </value>
		public bool NoDependencies
		{
			get {
				return m_Depth == PROFILE_NO_DEPENDENCIES_DEPTH;
			}
		}
		#endregion Properties
	}

	/// <summary>
	/// Represents a resource string used by a client application.
	/// </summary>
	/// <remarks>
	/// This class is used internally to support the C++ API, and is
	/// not intended to be part of the public interface.
	/// </remarks>
	[Serializable]
	[Guid("3296A93C-2231-4440-A22C-F953203A4D93")]
	[ComVisible (false)]
	public sealed class SolmetorResourceText 
	{
		private byte[] mRawData;
		private int mRawDataOffset;

		private string[] mResourceStrings = new string[0];

		internal SolmetorResourceText () {}

		internal void ReadBinary(IspReader br) 
		{
			byte count = br.ReadByte ();		//  current packet seg
			byte segCount = br.ReadByte ();	//  seg count
			int rawDataSize = br.ReadInt32 ();
			int dataLen = br.ReadInt32 ();

			if (count == 0) 
			{
				if (rawDataSize < 0 || rawDataSize > int.MaxValue - 3)
				{
					throw new InvalidDataException("Invalid resource text size: " + rawDataSize);
				}
				//  first segment: allocate the buffer rounded up to a multiple of 4
				mRawData = new byte[(rawDataSize + 
					3) & ~0x3];
				mRawDataOffset = 0;
			}

			if (mRawData == null || dataLen < 0 || dataLen > mRawData.Length - mRawDataOffset)
			{
				throw new InvalidDataException("Invalid resource text segment length: " + dataLen);
			}
			
			Array.Copy (br.ReadBytes (dataLen), 0, mRawData, 
				mRawDataOffset, dataLen);
			mRawDataOffset += dataLen;

			if (count == (segCount - 1))
			{
				//  determine how many strings
				int resCount = 0;
				//  for each character in mRawData
				for (int i = 0; i < mRawData.Length; i++)
				{
					if (mRawData[i] == 0)	//  this is the last char
					{
						resCount++;
					}
				}

				using (IspReader rs = new IspReader(new MemoryStream(mRawData, 0, 
					mRawData.Length), br.Language))
				{
					mResourceStrings = new string[resCount];
					for (int i = 0; i < resCount; i++)
					{
						mResourceStrings[i] = rs.ReadLabel(); 
					}
				}

				mRawData = null;
			}
		}
		
		/// <summary>
		/// Gets the string at the specified index.
		/// </summary>
		public string GetString(int index) 
		{
			if ((index >= 0) && (index < mResourceStrings.Length)) 
			{
				return mResourceStrings[index];
			} 
			else 
			{
				return "#ERR String index: " + index;
			}
		}
	}
}
