/*
 * Picks which XAML style file this theme dictionary loads: the implicit-styles file when
 * StyleUsageMode is Implicit, and the explicit-styles file for any other mode.
 */
using System;
using Xceed.Wpf.ListBox;

namespace Xceed.Wpf.ListBox.Themes.Windows10
{
  public class Windows10ThemeResourceDictionary : ThemeResourceDictionary
  {
    public Windows10ThemeResourceDictionary()
    {
      AssignSource();
    }

    protected override void UpdateResources()
    {
      // Re-runs the same choice, so the loaded file follows the current StyleUsageMode.
      AssignSource();
    }

    private void AssignSource()
    {
      if( this.StyleUsageMode == StyleUsageMode.Implicit )
        this.Source = new Uri( "/Xceed.Wpf.ListBox.Themes.Windows10;component/Windows10Theme/Windows10ThemeImplicitStyles.xaml", UriKind.Relative );
      else
        this.Source = new Uri( "/Xceed.Wpf.ListBox.Themes.Windows10;component/Windows10Theme/Windows10ThemeExplicitStyles.xaml", UriKind.Relative );
    }
  }
}
