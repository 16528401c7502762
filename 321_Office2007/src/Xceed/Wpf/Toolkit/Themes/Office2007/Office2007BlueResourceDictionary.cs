/*
 * Office 2007 Blue theme. It picks the implicit or explicit style XAML from StyleUsageMode, and in
 * implicit mode also adds numeric up-down styles.
 */
using System;
using System.Windows;

namespace Xceed.Wpf.Toolkit.Themes.Office2007
{
  public class Office2007BlueResourceDictionary : Office2007BaseResourceDictionary
  {
    public Office2007BlueResourceDictionary()
    {
    }

    protected override void AssignSource()
    {
      if( this.StyleUsageMode == Xceed.Wpf.Themes.StyleUsageMode.Implicit )
      {
        this.Source = new Uri( "/Xceed.Wpf.Toolkit.Themes.Office2007;component\\Blue/ImplicitStyles.xaml", UriKind.RelativeOrAbsolute );

        // This lookup must follow the Source assignment, since the key comes from that XAML. A
        // missing or non-Style entry passes null.
        this.AddInternalNumericUpDownStyles( this[ "Office2007BluePropertyGridNumericUpDown" ] as Style );
      }
      else
      {
        this.Source = new Uri( "/Xceed.Wpf.Toolkit.Themes.Office2007;component\\Blue/ExplicitStyles.xaml", UriKind.RelativeOrAbsolute );
      }
    }
  }
}
