/*
 * Loads the WMP11 styles by pointing Source at one of two XAML files in this assembly, chosen by
 * StyleUsageMode, both on construction and whenever UpdateResources runs.
 */
using System;
using System.Windows;

namespace Xceed.Wpf.ListBox.Themes.WMP11
{
  public class WMP11ThemeResourceDictionary : ThemeResourceDictionary
  {
    public WMP11ThemeResourceDictionary()
      : base()
    {
      this.AssignSource();
    }

    protected override void UpdateResources()
    {
      this.AssignSource();
    }

    private void AssignSource()
    {
      // Only Implicit picks the implicit-styles file; any other mode gets the explicit one.
      if( this.StyleUsageMode == StyleUsageMode.Implicit )
      {
        this.Source = new Uri( "/Xceed.Wpf.ListBox.Themes.WMP11;component/WMP11Theme/WMP11ThemeImplicitStyles.xaml", UriKind.Relative );
      }
      else
      {
        this.Source = new Uri( "/Xceed.Wpf.ListBox.Themes.WMP11;component/WMP11Theme/WMP11ThemeExplicitStyles.xaml", UriKind.Relative );
      }
    }
  }
}
