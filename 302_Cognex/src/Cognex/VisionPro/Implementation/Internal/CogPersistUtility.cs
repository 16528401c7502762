/*
 * Starts UpgradeOrMarshalCOMObject with a new, empty Hashtable so callers need not supply one, and
 * no map carries over between calls.
 */
#pragma warning disable 1591

namespace Cognex.VisionPro.Implementation.Internal
{
	public partial class CogPersistUtility {
		public static object UpgradeOrMarshalCOMObject(global::System.IntPtr pUnkPtr) {
			System.Collections.Hashtable comMap = new System.Collections.Hashtable();
			return UpgradeOrMarshalCOMObject(pUnkPtr, comMap);
		}
	}
}
#pragma warning restore 1591
