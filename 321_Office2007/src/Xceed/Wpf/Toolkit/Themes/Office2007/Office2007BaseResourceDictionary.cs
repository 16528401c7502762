/*
 * Base for the Office 2007 theme dictionaries. It keeps the toolkit and theme license keys in
 * step. Subclasses choose their XAML source in AssignSource, which runs at construction and on
 * UpdateResources. A helper adds implicit styles for the unsigned and signed-byte up-down controls
 * and their property-grid editors, all based on one supplied style. The property-grid variants
 * also hide their border and spinner while idle.
 */
using System;
using Xceed.Wpf.Themes;
using System.Windows;
using System.Windows.Controls;
using Xceed.Wpf.Toolkit.PropertyGrid.Editors;
using Xceed.Wpf.Toolkit.Primitives;
using System.Windows.Media;

namespace Xceed.Wpf.Toolkit.Themes.Office2007
{
  public class Office2007BaseResourceDictionary : ThemeResourceDictionary
  {
    public Office2007BaseResourceDictionary()
    {
      // This only fills an empty theme key from a non-empty toolkit key, so a key already set on
      // the theme licenser is kept.
      if( string.IsNullOrEmpty( Xceed.Wpf.Themes.Office2007.Licenser.LicenseKey ) && !string.IsNullOrEmpty( Licenser.LicenseKey ) )
      {
        Xceed.Wpf.Themes.Office2007.Licenser.LicenseKey = Licenser.LicenseKey;
      }

      // This virtual call runs from the constructor, so a subclass override runs before that
      // subclass's constructor body.
      this.AssignSource();
    }

    public override string LicenseKey
    {
      get
      {
        return Licenser.LicenseKey;
      }
      set
      {
        // Both licensers get the same key before verification runs.
        Licenser.LicenseKey = value;
        Xceed.Wpf.Themes.Office2007.Licenser.LicenseKey = value;
        Licenser.VerifyLicense();
      }
    }

    protected override void UpdateResources()
    {
      this.AssignSource();
    }

    protected virtual void AssignSource()
    {
    }

    protected void AddInternalNumericUpDownStyles( Style baseStyle )
    {
      this.AddInternalNumericUpDownStyle( typeof( UShortUpDown ), baseStyle );
      this.AddInternalNumericUpDownStyle( typeof( ULongUpDown ), baseStyle );
      this.AddInternalNumericUpDownStyle( typeof( UIntegerUpDown ), baseStyle );
      this.AddInternalNumericUpDownStyle( typeof( SByteUpDown ), baseStyle );

      this.AddInternalPropertyGridNumericUpDownStyle( typeof( PropertyGridEditorSByteUpDown ), baseStyle );
      this.AddInternalPropertyGridNumericUpDownStyle( typeof( PropertyGridEditorUIntegerUpDown ), baseStyle );
      this.AddInternalPropertyGridNumericUpDownStyle( typeof( PropertyGridEditorULongUpDown ), baseStyle );
      this.AddInternalPropertyGridNumericUpDownStyle( typeof( PropertyGridEditorUShortUpDown ), baseStyle );
    }

    /// <summary>
    /// Keying by TargetType makes the style implicit for that control type, and it inherits every
    /// setter of baseStyle.
    /// </summary>
    private void AddInternalNumericUpDownStyle( Type type, Style baseStyle )
    {
      var numericUpDownStyle = new Style( type, baseStyle );

      this.Add( numericUpDownStyle.TargetType, numericUpDownStyle );
    }

    private void AddInternalPropertyGridNumericUpDownStyle( Type type, Style baseStyle )
    {
      var numericUpDownStyle = new Style( type, baseStyle );

      // Applies only while the control has neither keyboard focus inside nor the mouse over it.
      // Once either becomes true, the setters are undone and the base style's border and spinner
      // return.
      var trigger = new MultiTrigger();

      var condition1 = new Condition( UIElement.IsKeyboardFocusWithinProperty, false );
      var condition2 = new Condition( UIElement.IsMouseOverProperty, false );

      trigger.Conditions.Add( condition1 );
      trigger.Conditions.Add( condition2 );

      var borderBrushSetter = new Setter( Control.BorderBrushProperty, new SolidColorBrush( Colors.Transparent ) );
      var showButtonSpinnerSetter = new Setter( this.GetShowButtonSpinnerProperty( type ), false );

      trigger.Setters.Add( borderBrushSetter );
      trigger.Setters.Add( showButtonSpinnerSetter );

      numericUpDownStyle.Triggers.Add( trigger );
      this.Add( numericUpDownStyle.TargetType, numericUpDownStyle );
    }

    /// <summary>
    /// Maps an editor type to the ShowButtonSpinner property of its matching up-down type. For
    /// example, PropertyGridEditorUShortUpDown gives UShortUpDown.ShowButtonSpinnerProperty. Any
    /// other type gives null.
    /// </summary>
    private DependencyProperty GetShowButtonSpinnerProperty( Type type )
    {
      if( object.Equals( type, typeof( PropertyGridEditorSByteUpDown ) ) )
      {
        return SByteUpDown.ShowButtonSpinnerProperty;
      }
      else if( object.Equals( type, typeof( PropertyGridEditorUIntegerUpDown ) ) )
      {
        return UIntegerUpDown.ShowButtonSpinnerProperty;
      }
      else if( object.Equals( type, typeof( PropertyGridEditorULongUpDown ) ) )
      {
        return ULongUpDown.ShowButtonSpinnerProperty;
      }
      else if( object.Equals( type, typeof( PropertyGridEditorUShortUpDown ) ) )
      {
        return UShortUpDown.ShowButtonSpinnerProperty;
      }
      else
        return null;
    }
  }
}
