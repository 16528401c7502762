/*
 * Immutable pair of zone names, the zone to be accessed and the current zone, both set once
 * through the constructor.
 */
using System.Diagnostics.CodeAnalysis;

namespace Cognex.Designer.Implementation
{
	public class ZoneAccesibilityRule
	{
		[SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
		public ZoneAccesibilityRule(string zoneToAccess, string currentZone)
		{
			ZoneToAccess = zoneToAccess;
			CurrentZone = currentZone;
		}

		public string ZoneToAccess { get; private set; }

		public string CurrentZone { get; private set; }
	}
}
