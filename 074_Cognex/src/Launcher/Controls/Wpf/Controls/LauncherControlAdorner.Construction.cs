using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Cognex.Launcher.Controls.Wpf.Controls
{
    /// <summary>
    /// The adorner's construction, which no file held: its one visual child is the presenter of its content.
    /// </summary>
    public partial class LauncherControlAdorner
    {
        public LauncherControlAdorner(UIElement adornedElement)
            : base(adornedElement)
        {
            visualChildren = new VisualCollection(this);
            contentPresenter = new ContentPresenter();
            visualChildren.Add(contentPresenter);
        }
    }
}
