/*
 * Bit flags for result graphics, combined with OR: TipText plus DataPoint gives 3, and All is -1.
 */
using System.Security;

namespace Cognex.VisionPro.Interop {
	public enum CogFindLineResultGraphicConstants {
		cogFindLineResultGraphicNone = 0,
		cogFindLineResultGraphicTipText = 1,
		cogFindLineResultGraphicDataPoint = 2,
		cogFindLineResultGraphicCaliperEdge = 4,
		cogFindLineResultGraphicCaliperRegion = 8,
		cogFindLineResultGraphicAll = -1
	}
}
