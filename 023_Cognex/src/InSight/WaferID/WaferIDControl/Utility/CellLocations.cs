/*
 * Holds the fixed cell addresses the control reads and writes, each written as a column letter and
 * a row number. There is one shared static location per setting or result, built once when the
 * type initialises and handed out through read-only properties.
 */
namespace Cognex.InSight.WaferID.WaferIDControl.Utility
{
	/// <summary>
	/// Summary description for CellLocations.
	/// </summary>
	public sealed class CellLocations
	{
		/// <summary>
		/// Row 0 pairs the image in column A with the job name in D0, and the wafer ID sits below
		/// it at A4.
		/// </summary>
		private static readonly SolmetorCellLocation image					= new SolmetorCellLocation( "A0" );
		private static readonly SolmetorCellLocation waferID					= new SolmetorCellLocation( "A4" );
        private static readonly SolmetorCellLocation waferIDJobName          = new SolmetorCellLocation("D0");
		/// <summary>
		/// Row 10 gathers the output settings: trigger in A, port in B, protocol in C and
		/// destination in E.
		/// </summary>
		private static readonly SolmetorCellLocation trigger					= new SolmetorCellLocation( "A10" );
		private static readonly SolmetorCellLocation outputDestination		= new SolmetorCellLocation( "E10" );
		private static readonly SolmetorCellLocation protocol				= new SolmetorCellLocation( "C10" );
		private static readonly SolmetorCellLocation outputPort				= new SolmetorCellLocation( "B10" );
		/// <summary>
		/// Row 12 holds the output results, with score in A, passed in B, string in C and time in
		/// E.
		/// </summary>
		private static readonly SolmetorCellLocation outputString			= new SolmetorCellLocation( "C12" );
		private static readonly SolmetorCellLocation outputScore				= new SolmetorCellLocation( "A12" );
		private static readonly SolmetorCellLocation outputPassed			= new SolmetorCellLocation( "B12" );
		private static readonly SolmetorCellLocation outputTime				= new SolmetorCellLocation( "E12" );
		/// <summary>
		/// Row 18 repeats the column order of row 12 for the log results and adds the failed image
		/// in D, so one column mapping serves both rows.
		/// </summary>
		private static readonly SolmetorCellLocation logString				= new SolmetorCellLocation( "C18" );
		private static readonly SolmetorCellLocation logScore				= new SolmetorCellLocation( "A18" );
		private static readonly SolmetorCellLocation logPassed				= new SolmetorCellLocation( "B18" );
		private static readonly SolmetorCellLocation logFailedImage			= new SolmetorCellLocation( "D18" );
		private static readonly SolmetorCellLocation logTime					= new SolmetorCellLocation( "E18" );
		/// <summary>
		/// Row 16 holds the log host name in A, user in B, password in C and file in D.
		/// </summary>
		private static readonly SolmetorCellLocation logHostName				= new SolmetorCellLocation( "A16" );
		private static readonly SolmetorCellLocation logUser					= new SolmetorCellLocation( "B16" );
		private static readonly SolmetorCellLocation logPassword				= new SolmetorCellLocation( "C16" );
		private static readonly SolmetorCellLocation logFile					= new SolmetorCellLocation( "D16" );

		/// <summary>
		/// The constructor is private so no instance can be made; every member is static.
		/// </summary>
		private CellLocations()
		{
		}

		/// <summary>
		/// Each getter returns the same instance on every call, so any two reads of a property
		/// refer to one object.
		/// </summary>
		public static SolmetorCellLocation Image
		{
			get { return image; }
		}

		public static SolmetorCellLocation WaferID
		{
			get { return waferID; }
		}

        public static SolmetorCellLocation WaferIDJobName
        {
            get { return waferIDJobName; }
        }

		public static SolmetorCellLocation Trigger
		{
			get { return trigger; }
		}

		public static SolmetorCellLocation OutputDestination
		{
			get { return outputDestination; }
		}

		public static SolmetorCellLocation Protocol
		{
			get { return protocol; }
		}

		public static SolmetorCellLocation OutputPort
		{
			get { return outputPort; }
		}

		public static SolmetorCellLocation OutputString
		{
			get { return outputString; }
		}

		public static SolmetorCellLocation OutputScore
		{
			get { return outputScore; }
		}

		public static SolmetorCellLocation OutputPassed
		{
			get { return outputPassed; }
		}

		public static SolmetorCellLocation OutputTime
		{
			get { return outputTime; }
		}

		public static SolmetorCellLocation LogString
		{
			get { return logString; }
		}

		public static SolmetorCellLocation LogScore
		{
			get { return logScore; }
		}

		public static SolmetorCellLocation LogPassed
		{
			get { return logPassed; }
		}

		public static SolmetorCellLocation LogFailedImage
		{
			get { return logFailedImage; }
		}

		public static SolmetorCellLocation LogTime
		{
			get { return logTime; }
		}

		public static SolmetorCellLocation LogHostName
		{
			get { return logHostName; }
		}

		public static SolmetorCellLocation LogUser
		{
			get { return logUser; }
		}

		public static SolmetorCellLocation LogPassword
		{
			get { return logPassword; }
		}

		public static SolmetorCellLocation LogFile
		{
			get { return logFile; }
		}
	}
}
