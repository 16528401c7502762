/*
 * Abstract base for the Status control proxy, adding seven saved, bindable settings to
 * CjsControlWithFontProxy: a numeric value, an icon type, text placement and padding, icon line
 * colour and size, and border size. Each setter follows the same steps. When the incoming value
 * equals the stored field it returns without notifying. Otherwise it stores the value and then
 * calls NotifyChange with a key specific to that property, so a read triggered by the notification
 * sees the new value.
 */
using Cognex.Designer.Core;
using Cognex.Designer.WebHMI.Controls.DataProviders;
using ControlResources = Resources.Controls.WebHMI.ControlResources;

namespace Cognex.Designer.WebHMI.Controls
{
    [Category("parse_error")]
    [DisplayName("parse_error")]
    [Description(typeof (ControlResources), "CjsStatusBaseProxy_Description")]
    [TypeName("CjsStatusBase")]
    public abstract class CjsStatusBaseProxy : CjsControlWithFontProxy
    {
      /// <summary>
      /// This field shares its name with the setter's implicit value parameter, so inside the
      /// setter the field must always be written as this.value.
      /// </summary>
      private int value;
      private int iconType;
      private bool textToRight;
      private int textPadding;
      private CjsColor iconLineColor;
      private int iconLineSize;
      private int borderSize;

      [Bindable]
      [Saved]
      [DisplayName("Value")]
      [Category("Frequently Used")]
      [Editable(0)]
      public int Value
      {
        get { return this.value; }
        set
        {
          // Here value is the incoming parameter and this.value is the field; without the this.
          // prefix the parameter would be compared with itself, the setter would always return
          // early, and nothing would ever be stored.
          if (value == this.value)
            return;
          this.value = value;
          this.NotifyChange("1166");
        }
      }

      /// <summary>
      /// The icon type is kept as a plain int, while the TypeEditor attribute ties its editing to
      /// EnumProvider over CjsStatusIconType; the setter itself accepts any int without checking it
      /// against that enum.
      /// </summary>
      [Category("Frequently Used")]
      [Bindable]
      [DisplayName("Icon Type")]
      [Saved]
      [Editable(0)]
      [TypeEditor("webhmi_filteredcomboboxeditor", typeof(EnumProvider), typeof(CjsStatusIconType))]
      public int IconType
      {
        get { return iconType; }
        set
        {
          if (value == iconType)
            return;
          this.iconType = value;
          this.NotifyChange("2570");
        }
      }

      [DisplayName("Text To Right")]
      [Category("Frequently Used")]
      [Bindable]
      [Saved]
      [Editable(0)]
      public bool TextToRight
      {
        get { return textToRight; }
        set
        {
          // Boxing both bools and calling object.Equals gives the same result as ==, so an
          // unchanged flag skips the notification.
          if (object.Equals((object) value, (object) textToRight))
            return;
          this.textToRight = value;
          this.NotifyChange("672");
        }
      }

       [Category("Text")]
       [DisplayName("Text Padding")]
       [Bindable]
       [Saved]
       [Editable(0)]
       public int TextPadding
       {
         get { return textPadding; }
         set
         {
           if (value == textPadding)
             return;
           this.textPadding = value;
           this.NotifyChange("798");
         }
       }

       [Bindable]
       [Category("Frequently Used")]
       [Saved]
       [Editable(0)]
       [DisplayName("Icon Line Color")]
       public CjsColor IconLineColor
       {
         get { return iconLineColor; }
         set
         {
		   // object.Equals tolerates a null colour on either side, so assigning null to a null
		   // field returns early without calling NotifyChange.
		   if (object.Equals(value, iconLineColor))
             return;
           this.iconLineColor = value;
           this.NotifyChange("2590");
         }
       }

       [DisplayName("Icon Line Size")]
       [Saved]
       [Bindable]
       [Editable(0)]
       [Category("Frequently Used")]
       public int IconLineSize
       {
         get { return iconLineSize; }
         set
         {
           if (value == iconLineSize)
             return;
           this.iconLineSize = value;
           this.NotifyChange("2620");
         }
       }

       [DisplayName("Border Size")]
       [Category("Appearance")]
       [Bindable]
       [Saved]
       [Editable(0)]
       public int BorderSize
       {
         get { return borderSize; }
         set
         {
           // Same boxed comparison as TextToRight: on a new instance the field is 0, so assigning
           // 0 returns early and sends no notification.
           if (object.Equals((object) value, (object) borderSize))
             return;
           this.borderSize = value;
           this.NotifyChange("724");
         }
       }
    }
}
