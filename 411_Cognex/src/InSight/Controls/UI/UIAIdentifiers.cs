/*
 * Two compile-time integer constants, grouped in a static class that cannot be instantiated.
 */
namespace Cognex.InSight.Controls.UI
{
    internal static class UIAIdentifiers
    {
        public const int ProviderDescriptionId = 30107;
        public const int ProviderOptionUseComThreading = 32;       
    }
}
