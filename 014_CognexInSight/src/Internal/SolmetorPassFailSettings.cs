/*
 * Holds a row and column plus six status levels and fills them from a binary reader; the
 * validation provider uses only the row and column, to locate the job pass/fail cell.
 */
using System.Runtime.InteropServices;

namespace Cognex.InSight.Internal
{
	[GuidAttribute("10026291-B261-4A98-903B-1BA986375076")]
	public class SolmetorPassFailSettings
	{
		public int Row;
		public int Col;
		/// <summary>
		/// These defaults apply until ReadBinary overwrites every field.
		/// </summary>
		public SolmetorStatusLevel StatusNeg = SolmetorStatusLevel.Pass;
		public SolmetorStatusLevel StatusZero = SolmetorStatusLevel.Fail;
		public SolmetorStatusLevel StatusPos = SolmetorStatusLevel.Pass;
		public SolmetorStatusLevel StatusErr = SolmetorStatusLevel.Fail;
		public SolmetorStatusLevel StatusString = SolmetorStatusLevel.Pass;
		public SolmetorStatusLevel StatusStruct = SolmetorStatusLevel.Pass;

		public SolmetorPassFailSettings()
		{
		}

		#region Private Method
		/// <summary>
		/// Row and column come from ReadInt16 and the six levels from ReadInt32, in this fixed
		/// order; the order must match the stream exactly.
		/// </summary>
		internal void ReadBinary(IspReader reader)
		{
			Row = reader.ReadInt16();
			Col = reader.ReadInt16();
			StatusNeg = (SolmetorStatusLevel)reader.ReadInt32();
			StatusZero = (SolmetorStatusLevel)reader.ReadInt32();
			StatusPos = (SolmetorStatusLevel)reader.ReadInt32();
			StatusErr = (SolmetorStatusLevel)reader.ReadInt32();
			StatusString = (SolmetorStatusLevel)reader.ReadInt32();
			StatusStruct = (SolmetorStatusLevel)reader.ReadInt32();
		}
		#endregion
	}
}
