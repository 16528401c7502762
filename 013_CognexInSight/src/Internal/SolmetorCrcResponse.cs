using System.Runtime.InteropServices;

namespace Cognex.InSight.Internal
{
	/// <summary>
	/// Response back from a data upload request to determine if
	/// images with a specific CRC are present.
	/// </summary>
	[GuidAttribute("D59F686D-D978-4A4E-8FA4-7B3C14618987")]
	public class SolmetorCrcResponse
	{
		#region Member Variables

		bool mDirty;
		int mCrc;

		#endregion
		
		#region Construction

		public SolmetorCrcResponse()
		{
		}

		#endregion
		
		#region Public Properties

		public bool IsDirty
		{
			get
			{
				return mDirty;
			}
		}

		public int Crc
		{
			get
			{
				return mCrc;
			}
		}

		#endregion
		
		#region ISP Serialization

		/// <summary>
		/// The first three fields are skipped; only the dirty flag and the CRC are kept.
		/// </summary>
		internal void ReadBinary(IspReader reader)
		{
			reader.ReadInt16();
			reader.ReadInt32();
			reader.ReadInt32();

			mDirty = reader.ReadInt32() != 0;
			// The unsigned CRC is reinterpreted as a signed int, so values above Int32.MaxValue
			// come out negative.
			mCrc = (int)reader.ReadUInt32();
		}
		
		#endregion
	}
}
