/*
 * Enumerates two kinds of product check: by product code or by upgrade code.
 */
namespace Cognex.Designer.Plugin.Checks
{
    public enum ProductCheckType
    {
        ProductCode,
        UpgradeCode,
    }
}
