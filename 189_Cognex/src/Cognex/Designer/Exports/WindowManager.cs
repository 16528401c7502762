namespace Cognex.Designer.Exports
{
    using global::Cognex.Designer.UI.Utils;
    using global::Cognex.Designer.VisionPro.Common;
    using System.Composition;

    /// <summary>
    /// The window manager.
    /// </summary>
    [Shared]
    [Export(typeof(IWindowManager))]
    public class WindowManager : WindowManagerBase
    {
    }
}
