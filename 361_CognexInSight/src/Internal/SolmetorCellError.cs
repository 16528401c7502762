using System;
using System.Runtime.InteropServices;

namespace Cognex.InSight.Internal
{
	/// <summary>
	/// Describes an error reported for a cell.
	/// </summary>
    [Guid("15ABD702-4A0E-4972-B68B-95D91AF377F2")]
	public class SolmetorCellError
	{
		/// <summary>
		/// The default constructor 
		/// </summary>
		public SolmetorCellError()
		{
		}

		/// <summary>
		/// Fields are read in stream order: flags, location, error code, then a string prefixed by
		/// its length. Reordering these reads misaligns every later field.
		/// </summary>
		internal void ReadBinary(IspReader br)
		{
			mFlags = br.ReadUInt16();
			mLocation = br.ReadLocation();
			mErrorCode = br.ReadInt32();
			int n = br.ReadInt32();
			mErrorString = br.ReadString(n);
		}

		/// <summary>
		/// Returns the Hash code for the SolmetorCellError
		/// </summary>
		public override int GetHashCode()
		{			
			// Only the location takes part, so two errors for the same cell hash alike.
			return mLocation.GetHashCode();		
		}
		
		/// <summary>
		/// Cell Location
		/// </summary>
		public SolmetorCellLocation Location
		{
			get
			{				
				return mLocation;
			}
		}
        		
		/// <summary>
		/// Return a string containg the error description
		/// </summary>
		public string ErrorString
		{
			get
			{					
				return mErrorString;
			}
		}
		
		private int mFlags;		
		private int mErrorCode;
		private SolmetorCellLocation mLocation;
        private string mErrorString = "";
	}
}
