/*
 * Three resource dictionaries each load one color variant of the Office 2007 list box styles by
 * pointing Source at a XAML file in this assembly. Each picks its file from the base class's
 * StyleUsageMode: Implicit selects the implicit-styles file, and any other mode selects the
 * explicit one. The choice runs at construction and again whenever UpdateResources is invoked, so
 * a later mode change reloads the matching file.
 */
using System;
using System.CodeDom.Compiler;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Automation.Peers;
using System.Windows.Automation.Provider;
using System.Windows.Automation.Text;
using System.Windows.Media.Animation;
using System.Windows.Media.Effects;
using System.Windows.Media.TextFormatting;
using System.Windows.Threading;
using System.Windows.Controls;
using System.Windows.Markup;

namespace Xceed.Wpf.ListBox.Themes.Office2007
{
  /// <summary>
  /// Blue and Silver below repeat this class and differ only in folder and file names.
  /// </summary>
  public class Office2007BlackThemeResourceDictionary : Xceed.Wpf.ListBox.ThemeResourceDictionary
  {
    public Office2007BlackThemeResourceDictionary()
    {
      this.AssignSource();
    }

    /// <summary>
    /// Re-runs the same choice so Source follows the current StyleUsageMode, not the value seen at
    /// construction.
    /// </summary>
    protected override void UpdateResources()
    {
      this.AssignSource();
    }

    private void AssignSource()
    {
      // Every StyleUsageMode value other than Implicit falls through to the explicit-styles file.
      if( base.StyleUsageMode == StyleUsageMode.Implicit )
      {
        // The relative path names this assembly and its component folder, so the XAML resolves
        // from its compiled resources.
        base.Source = new Uri( "/Xceed.Wpf.ListBox.Themes.Office2007;component/Office2007BlackTheme/Office2007BlackThemeImplicitStyles.xaml", UriKind.Relative );
      }
      else
      {
        base.Source = new Uri( "/Xceed.Wpf.ListBox.Themes.Office2007;component/Office2007BlackTheme/Office2007BlackThemeExplicitStyles.xaml", UriKind.Relative );
      }
    }
  }

  public class Office2007BlueThemeResourceDictionary : Xceed.Wpf.ListBox.ThemeResourceDictionary
  {
    public Office2007BlueThemeResourceDictionary()
    {
      this.AssignSource();
    }

    protected override void UpdateResources()
    {
      this.AssignSource();
    }

    private void AssignSource()
    {
      if( base.StyleUsageMode == StyleUsageMode.Implicit )
      {
        base.Source = new Uri( "/Xceed.Wpf.ListBox.Themes.Office2007;component/Office2007BlueTheme/Office2007BlueThemeImplicitStyles.xaml", UriKind.Relative );
      }
      else
      {
        base.Source = new Uri( "/Xceed.Wpf.ListBox.Themes.Office2007;component/Office2007BlueTheme/Office2007BlueThemeExplicitStyles.xaml", UriKind.Relative );
      }
    }
  }

  public class Office2007SilverThemeResourceDictionary : Xceed.Wpf.ListBox.ThemeResourceDictionary
  {
    public Office2007SilverThemeResourceDictionary()
    {
      this.AssignSource();
    }

    protected override void UpdateResources()
    {
      this.AssignSource();
    }

    private void AssignSource()
    {
      if( base.StyleUsageMode == StyleUsageMode.Implicit )
      {
        // Same folder layout as the other variants, with one Implicit and one Explicit file per
        // color.
        base.Source = new Uri( "/Xceed.Wpf.ListBox.Themes.Office2007;component/Office2007SilverTheme/Office2007SilverThemeImplicitStyles.xaml", UriKind.Relative );
      }
      else
      {
        base.Source = new Uri( "/Xceed.Wpf.ListBox.Themes.Office2007;component/Office2007SilverTheme/Office2007SilverThemeExplicitStyles.xaml", UriKind.Relative );
      }
    }
  }
}
