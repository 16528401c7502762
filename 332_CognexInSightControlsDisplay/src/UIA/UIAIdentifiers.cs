/*
 * Holds fixed integer identifiers for UI Automation provider code as compile-time constants,
 * inlined at each use.
 */
namespace Cognex.InSight.Controls.Display.UIA
{
    internal static class UIAIdentifiers
    {
        // Provider 
        public const int ProviderDescriptionId = 30107;
        public const int ProviderOptionUseComThreading = 32;
    }
}
