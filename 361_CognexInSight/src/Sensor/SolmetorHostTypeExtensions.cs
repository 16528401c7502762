/*
 * Sorts host types and subtypes into families with extension methods over enums. The family checks
 * build on each other: IsZebra includes every Is7000G2 subtype plus InSight9000Series, and
 * IsBasedOn7000Series joins Is7000G1 with IsZebra. A subtype can fall into several groups; for
 * example, InSightVS20Series matches both IsBasedOn2000Series and IsVSSeries.
 */
namespace Cognex.InSight.Sensor
{
	using System.ComponentModel;
	using System.Runtime.InteropServices;

	[ComVisible(false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	internal static class SolmetorHostTypeExtensions
	{
		/// <summary>
		/// True only for InSightEmulator; every other host type, InSightSensor included, gives
		/// false.
		/// </summary>
		public static bool IsEmulator(this SolmetorHostType type)
		{
			return type == SolmetorHostType.InSightEmulator;
		}

		public static bool Is7000G1(this SolmetorHostSubtype subtype)
		{
			switch (subtype)
			{
				case SolmetorHostSubtype.InSight7000Series:
				case SolmetorHostSubtype.InSightEZ700Series:
				case SolmetorHostSubtype.InSightDRAVEVIOSeries:
				case SolmetorHostSubtype.InSightMotoSightSeries:
					return true;
				default:
					return false;
			}
		}

		public static bool Is7000G2(this SolmetorHostSubtype subtype)
		{
			return ((subtype == SolmetorHostSubtype.InSight7000G2Series)
				|| (subtype == SolmetorHostSubtype.InSightVS70Series));
		}

		/// <summary>
		/// Because this calls Is7000G2, a subtype added there also becomes Zebra and, through
		/// IsBasedOn7000Series, 7000-based.
		/// </summary>
		public static bool IsZebra(this SolmetorHostSubtype subtype)
		{
			return (subtype.Is7000G2()
				|| (subtype == SolmetorHostSubtype.InSight9000Series));
		}

		public static bool IsBasedOn7000Series(this SolmetorHostSubtype subtype)
		{
			return (subtype.Is7000G1() || subtype.IsZebra());
		}

		public static bool IsBasedOn2000Series(this SolmetorHostSubtype subtype)
		{
			switch (subtype)
			{
				case SolmetorHostSubtype.InSight2000Series:
				case SolmetorHostSubtype.InSightVS20Series:
				case SolmetorHostSubtype.InSightGss2000:
					return true;
				default:
					return false;
			}
		}

		/// <summary>
		/// InSight8500Series is not listed here, so Is8000 returns false for it; Is8500 checks it
		/// on its own.
		/// </summary>
		public static bool Is8000(this SolmetorHostSubtype subtype)
		{
			switch (subtype)
			{
				case SolmetorHostSubtype.InSight8000Series:
				case SolmetorHostSubtype.InSightVS80Series:
				case SolmetorHostSubtype.InSightGss8000:
					return true;
				default:
					return false;
			}
		}

		public static bool Is8500(this SolmetorHostSubtype subtype)
		{
			return (subtype == SolmetorHostSubtype.InSight8500Series);
		}

		/// <summary>
		/// Each Gss subtype also matches a family check: InSightGss2000 in IsBasedOn2000Series,
		/// InSightGss8000 in Is8000.
		/// </summary>
		public static bool IsGssSeries(this SolmetorHostSubtype subtype)
		{
			return ((subtype == SolmetorHostSubtype.InSightGss2000)
				|| (subtype == SolmetorHostSubtype.InSightGss8000));
		}

		public static bool IsVSSeries(this SolmetorHostSubtype subtype)
		{
			return ((subtype == SolmetorHostSubtype.InSightVS20Series)
				|| (subtype == SolmetorHostSubtype.InSightVS70Series)
				|| (subtype == SolmetorHostSubtype.InSightVS80Series));
		}
	}
}
