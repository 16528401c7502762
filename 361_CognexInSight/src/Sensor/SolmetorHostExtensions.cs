using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Cognex.InSight.Sensor
{
	[EditorBrowsable(EditorBrowsableState.Never)]
	[ComVisible(false)]
	internal static class SolmetorHostExtensions
	{
		/// <summary>
		/// Lets callers treat partner variants the same as the 7000 series.
		/// </summary>
		public static bool IsBasedOn7000Series(this SolmetorHostSubtype subtype)
		{
			// Matches exactly five subtypes; any subtype outside this list, including new ones,
			// returns false.
			return subtype == SolmetorHostSubtype.InSight7000Series || subtype == SolmetorHostSubtype.InSightEZ700Series || subtype == SolmetorHostSubtype.InSightDRAVEVIOSeries || subtype == SolmetorHostSubtype.InSightMotoSightSeries || subtype == SolmetorHostSubtype.InSight7000G2Series;
		}
	}
}
