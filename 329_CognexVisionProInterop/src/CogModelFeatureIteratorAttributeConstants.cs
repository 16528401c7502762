/*
 * The values 1, 4 and 8 are distinct single bits, so OR can combine them.
 */
namespace Cognex.VisionPro.Interop
{
	public enum CogModelFeatureIteratorAttributeConstants
	{
		cogModelFeatureIteratorAttributeFirst = 1,
		cogModelFeatureIteratorAttributeEnd = 4,
		cogModelFeatureIteratorAttributeInvalid = 8
	}
}
