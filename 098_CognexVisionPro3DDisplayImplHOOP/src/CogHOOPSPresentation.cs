/*
 * Declares two shared static slots for a view and a model, and an interface through which a UI
 * host exposes its current view.
 */
namespace Cognex.VisionPro3D.DisplayImpl.HOOPS
{
    internal static class CogHBenchmarkHelper
    {
        internal static CogHView View;
        internal static CogHModel Model;
    }

    internal interface IHOOPSUI
    {
        CogHView View
        {
            get;
        }
    }
}
