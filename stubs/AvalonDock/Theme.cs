// Stands in for AvalonDock.Themes.Theme of the AvalonDock library: a docking theme names the resource dictionary
// that styles the docking manager.
using System;

namespace AvalonDock.Themes
{
    public abstract class Theme : System.Windows.DependencyObject
    {
        public abstract Uri GetResourceUri();
    }
}
