/*
 * Declares three named members; Unfrozen is zero, the default value.
 */
namespace Cognex.ColorGradientEditor
{
	public enum FreezeColorsEnumeration
	{
		Unfrozen,
		NoAddDeleteCalipers,
		NoChangeExistingColors
	}
}
