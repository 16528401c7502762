namespace Cognex.VisionPro3D.DisplayImpl.HOOPS.UI.WPF
{
    /// <summary>
    /// Return codes of the Direct3D 9 device calls (HRESULTs) that the image checks.
    /// </summary>
    internal static class MethodReturns
    {
        /// <summary>The call succeeded (S_OK).</summary>
        internal const int D3D_OK = 0;
    }
}
