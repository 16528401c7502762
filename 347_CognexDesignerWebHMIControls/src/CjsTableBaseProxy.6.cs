/*
 * Holds the designer settings shared by table controls: cell border style, size and color, body
 * and header colors, font family, weight and size, and a read-only switch. The class is abstract
 * and its constructor is protected, so only derived table proxies create instances, and they
 * inherit these members. Each property keeps its value in a private field. When it is assigned a
 * value that differs by Object.Equals, it stores the value and calls NotifyChange with its own
 * property name; an equal assignment is ignored. The font family choices come from a filtered
 * combo box editor that SafeFontsProvider feeds.
 */
namespace Cognex.Designer.WebHMI.Controls
{
  using System;

  using Cognex.Designer.Core;
  using Cognex.Designer.WebHMI.Controls.DataProviders;

  using Microsoft.CSharp.RuntimeBinder;

  [TypeName(@"CjsTableBase")]
  [Description(typeof(ControlResources), @"CjsTableBaseProxy_Description")]
  [DisplayName(@"parse_error")]
  [CategoryAttribute(@"parse_error")]
  public abstract class CjsTableBaseProxy : CjsControlWithFontProxy
  {
    [Category(@"Appearance")]
    [Bindable]
    [Editable(EditableMode.Editable)]
    [DisplayName("Cell Border Style")]
    [Saved]
    public CjsBorderStyle CellBorderStyle
    {
      get
      {
        return this.cellBorderStyle;
      }

      set
      {
        // Object.Equals boxes the enum value and the field; if they are equal, the setter skips
        // both the store and the notification.
        if (!Object.Equals(value, this.cellBorderStyle))
        {
          this.cellBorderStyle = value;
          this.NotifyChange(@"CellBorderStyle");
        }
      }
    }

    [Category(@"Appearance")]
    [Bindable]
    [Editable(EditableMode.Editable)]
    [DisplayName("Cell Border Size")]
    [Saved]
    public int CellBorderSize
    {
      get
      {
        return this.cellBorderSize;
      }

      set
      {
        if (!Object.Equals(value, this.cellBorderSize))
        {
          this.cellBorderSize = value;
          this.NotifyChange(@"CellBorderSize");
        }
      }
    }

    [Category(@"Appearance")]
    [Bindable]
    [Editable(EditableMode.Editable)]
    [DisplayName("Cell Border Color")]
    [Saved]
    public CjsColor CellBorderColor
    {
      get
      {
        return this.cellBorderColor;
      }

      set
      {
        if (!Object.Equals(value, this.cellBorderColor))
        {
          this.cellBorderColor = value;
          this.NotifyChange(@"CellBorderColor");
        }
      }
    }

    [Category(@"Text")]
    [Bindable]
    [Editable(EditableMode.Editable)]
    [DisplayName("Font Color")]
    [Saved]
    public CjsColor FontColor
    {
      get
      {
        return this.fontColor;
      }

      set
      {
        if (!Object.Equals(value, this.fontColor))
        {
          this.fontColor = value;
          this.NotifyChange(@"FontColor");
        }
      }
    }

    [Category(@"Appearance")]
    [Bindable]
    [Editable(EditableMode.Editable)]
    [DisplayName("Header Background Color")]
    [Saved]
    public CjsColor HeaderBackgroundColor
    {
      get
      {
        return this.headerBackgroundColor;
      }

      set
      {
        if (!Object.Equals(value, this.headerBackgroundColor))
        {
          this.headerBackgroundColor = value;
          this.NotifyChange(@"HeaderBackgroundColor");
        }
      }
    }

    [Category(@"Text")]
    [Bindable]
    [Editable(EditableMode.Editable)]
    [DisplayName("Header Font Color")]
    [Saved]
    public CjsColor HeaderFontColor
    {
      get
      {
        return this.headerFontColor;
      }

      set
      {
        if (!Object.Equals(value, this.headerFontColor))
        {
          this.headerFontColor = value;
          this.NotifyChange(@"HeaderFontColor");
        }
      }
    }

    [Category(@"Appearance")]
    [Bindable]
    [Editable(EditableMode.Editable)]
    [DisplayName("Background Color")]
    [Saved]
    public CjsColor BackgroundColor
    {
      get
      {
        return this.backgroundColor;
      }

      set
      {
        if (!Object.Equals(value, this.backgroundColor))
        {
          this.backgroundColor = value;
          this.NotifyChange(@"BackgroundColor");
        }
      }
    }

    /// <summary>
    /// The type editor is named by its string key and takes SafeFontsProvider as the source of its
    /// list. The setter itself accepts any string, including null, and does not check it against
    /// that list.
    /// </summary>
    [Category(@"Text")]
    [Bindable]
    [Editable(EditableMode.Editable)]
    [DisplayName("Font Family")]
    [TypeEditorAttribute("webhmi_filteredcomboboxeditor", typeof(SafeFontsProvider))]
    [Saved]
    public string FontFamily
    {
      get
      {
        return this.fontFamily;
      }

      set
      {
        // Object.Equals handles null on either side. While fontFamily is still null, assigning
        // null counts as no change and raises nothing; assigning "Arial" stores it and notifies
        // FontFamily.
        if (!Object.Equals(value, this.fontFamily))
        {
          this.fontFamily = value;
          this.NotifyChange(@"FontFamily");
        }
      }
    }

    [Category(@"Text")]
    [Bindable]
    [Editable(EditableMode.Editable)]
    [DisplayName("Bold")]
    [Saved]
    public bool Bold
    {
      get
      {
        return this.bold;
      }

      set
      {
        if (!Object.Equals(value, this.bold))
        {
          this.bold = value;
          this.NotifyChange(@"Bold");
        }
      }
    }

    [Category(@"Text")]
    [Bindable]
    [Editable(EditableMode.Editable)]
    [DisplayName("Font Size")]
    [Saved]
    public int FontSize
    {
      get
      {
        return this.fontSize;
      }

      set
      {
        if (!Object.Equals(value, this.fontSize))
        {
          this.fontSize = value;
          this.NotifyChange(@"FontSize");
        }
      }
    }

    /// <summary>
    /// The property is named Readonly and backed by readOnly; listeners receive the name "Readonly"
    /// in the notification.
    /// </summary>
    [Category(@"Data")]
    [Bindable]
    [Editable(EditableMode.Editable)]
    [DisplayName("Read-only")]
    [Saved]
    public bool Readonly
    {
      get
      {
        return this.readOnly;
      }

      set
      {
        if (!Object.Equals(value, this.readOnly))
        {
          this.readOnly = value;
          this.NotifyChange(@"Readonly");
        }
      }
    }

    //--- Constructor ---

    protected CjsTableBaseProxy()
    {
    }

    //--- Fields ---

    private CjsBorderStyle cellBorderStyle;

    /// <summary>
    /// Like the other int and bool fields, this starts at 0 or false, so a new table reports a cell
    /// border size of 0 and a font size of 0 until they are set.
    /// </summary>
    private int cellBorderSize;

    private CjsColor cellBorderColor;

    private CjsColor fontColor;

    private CjsColor headerBackgroundColor;

    private CjsColor headerFontColor;

    private CjsColor backgroundColor;

    /// <summary>
    /// Null until assigned.
    /// </summary>
    private string fontFamily;

    private bool bold;

    private int fontSize;

    private bool readOnly;
  }
}
