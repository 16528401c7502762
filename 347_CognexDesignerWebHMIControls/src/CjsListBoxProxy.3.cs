/*
 * Adds font styling and a scrollbar option to the list box proxy, each as a property over a
 * private field. Each setter returns early when Object.Equals finds the new value equal to the
 * stored one. Otherwise it stores the value and calls NotifyChange with the property's name.
 */
using System;
using System.Collections.Concurrent;
using System.Windows;
using System.Windows.Media;
using Cognex.Designer.Core;
using Cognex.Designer.Resources;
using Cognex.Designer.Scripting;
using System.Runtime.Serialization.Json;

namespace Cognex.Designer.WebHMI.Controls
{
  [Category("Controls")]
  [DefaultComponentName("ListBox")]
  [TypeName("CjsListBox")]
  [DisplayName("ListBox")]
  [Description(typeof(ControlResources), "CjsListBoxProxy_Description")]
  public partial class CjsListBoxProxy : CjsSelectionBoxProxy
  {
    private int _fontSize;
    private string _fontFamily;
    private CjsColor _fontColor;
    private bool _bold;
    private bool _showScrollBar;

#region Properties

    [Editable(true)]
    [Bindable]
    [Saved]
    [DisplayName("Font Size")]
    [Category(typeof(ControlResources), "CjsListBoxProxy_Props_FontSize_Category")]
    public int FontSize
    {
      get { return _fontSize; }
      set
      {
        // The boxed ints are compared by value, and there is no range check, so a size of 0 or a
        // negative size is stored and notified like any other.
        if (object.Equals(value, _fontSize)) return;

        _fontSize = value;

        NotifyChange("FontSize");
      }
    }
    
    [Editable(true)]
    [TypeEditor("webhmi_filteredcomboboxeditor", typeof(DataProviders.SafeFontsProvider))]
    [Bindable]
    [Saved]
    [DisplayName("Font Family")]
    [Category(typeof(ControlResources), "CjsListBoxProxy_Props_FontFamily_Category")]
    public string FontFamily
    {
      get { return _fontFamily; }
      set
      {
        // Family names are compared as ordinal, case-sensitive text, so "Arial" and "arial" count
        // as different and notify.
        if (Object.Equals(value, _fontFamily)) return;

        _fontFamily = value;

        NotifyChange("FontFamily");
      }
    }

    [Editable(true)]
    [Bindable]
    [Saved]
    [DisplayName("Font Color")]
    [Category(typeof(ControlResources), "CjsListBoxProxy_Props_FontColor_Category")]
    public CjsColor FontColor
    {
      get { return _fontColor; }
      set
      {
        // The comparison defers to CjsColor's own Equals, and two nulls count as equal, so that
        // case returns without notifying.
        if (Object.Equals(value, _fontColor)) return;

        _fontColor = value;

        NotifyChange("FontColor");
      }
    }

    [Editable(true)]
    [Bindable]
    [Saved]
    [DisplayName("Bold")]
    [Category(typeof(ControlResources), "CjsListBoxProxy_Props_Bold_Category")]
    public bool Bold
    {
      get { return _bold; }
      set
      {
        if (Object.Equals(value, _bold)) return;

        _bold = value;

        NotifyChange("Bold");
      }
    }

    [Editable(true)]
    [Bindable]
    [Saved]
    [DisplayName("Show Scrollbar")]
    [Category(typeof(ControlResources), "CjsListBoxProxy_Props_ShowScrollbar_Category")]
    public bool ShowScrollbar
    {
      get { return _showScrollBar; }
      set
      {
        // NotifyChange receives the property's name, ShowScrollbar, whose casing differs from the
        // field's.
        if (Object.Equals(value, _showScrollBar)) return;

        _showScrollBar = value;

        NotifyChange("ShowScrollbar");
      }
    }

    #endregion
	
    }
}
