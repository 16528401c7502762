/*
 * A WPF toolbar whose content and appearance come entirely from its XAML markup.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Markup;
using System.Windows.Media.Animation;

namespace Cognex.Designer.Sequences.IDE.Internal.Controls
{
  /// <summary>
  /// Interaction logic for SequenceToolBar.xaml
  /// </summary>
  public partial class SequenceToolBar : ToolBar
  {
    public SequenceToolBar()
    {
      // Without this call the markup-defined items and settings would never be applied to the
      // toolbar.
      this.InitializeComponent();
    }
  }
}
