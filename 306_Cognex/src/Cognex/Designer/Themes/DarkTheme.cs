/*
 * An AvalonDock theme whose resources come from the relative DarkTheme.xaml dictionary URI.
 */
using AvalonDock.Themes;
using System;

namespace Cognex.Designer.Themes
{
    public class DarkTheme : Theme
    {
        public override Uri GetResourceUri()
        {
            return new Uri("Resources/Themes/DarkTheme.xaml", UriKind.Relative);
        }
    }
}
