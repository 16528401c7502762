/*
 * Enum with two members, choosing between a product-code check and an upgrade-code check.
 */
namespace Cognex.Designer.Plugin.Checks;

public enum ProductCheckType
{
	ProductCode,
	UpgradeCode
}
