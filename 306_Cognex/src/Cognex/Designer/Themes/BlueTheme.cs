/*
 * An AvalonDock theme whose resources come from the relative BlueTheme.xaml dictionary URI.
 */
using AvalonDock.Themes;
using System;

namespace Cognex.Designer.Themes
{
    public class BlueTheme : Theme
    {
        public override Uri GetResourceUri()
        {
            return new Uri("Resources/Themes/BlueTheme.xaml", UriKind.Relative);
        }
    }
}
