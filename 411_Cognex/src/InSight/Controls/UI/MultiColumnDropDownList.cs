using System.ComponentModel;
using System.Drawing;

using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace Cognex.InSight.Controls.UI
{
  /// <summary>Replacement for RadDropDownList with our custom behavior.</summary>
  public class MultiColumnDropDownList : RadMultiColumnComboBox, ICognexControl
  {
    /// <summary>Cached theme class name of the base control.</summary>
    private static readonly string CachedThemeClassName;

    /// <summary>Static constructor</summary>
    static MultiColumnDropDownList()
    {
      // Cache the base theme class name so we don't have to compute it every time a control is created.
      CachedThemeClassName = typeof(RadMultiColumnComboBox).FullName;
    }

    /// <summary>Constructs an instance of <see cref="MultiColumnDropDownList"/>.</summary>
    public MultiColumnDropDownList()
    {
      MinimumSize = new Size(60, 20);
    }

    /// <summary>This is used by Telerik to load the theme.</summary>
    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public override string ThemeClassName
    {
      // Reports the base control's theme class name so this subclass receives the themes styled
      // for RadMultiColumnComboBox. The setter still goes to the base.
      get { return CachedThemeClassName; }
      set { base.ThemeClassName = value; }
    }

    /// <summary>Create a <see cref="RadMultiColumnComboBoxElement"/>.</summary>
    protected override RadMultiColumnComboBoxElement CreateMultiColumnComboBoxElement()
    {
      // Every instance gets the custom element, so the popup fixes apply without extra setup.
      return new MultiColumnDropDownListElement();
    }
  }
}
