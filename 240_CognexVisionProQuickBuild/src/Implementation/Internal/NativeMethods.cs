namespace Cognex.VisionPro.QuickBuild.Implementation.Internal
{
    /// <summary>The window messages the quick build's controls handle (no part held them for this namespace).</summary>
    internal static class NativeMethods
    {
        /// <summary>A left-button press in a window's non-client area.</summary>
        internal const int WM_NCLBUTTONDOWN = 0x00A1;
    }
}
