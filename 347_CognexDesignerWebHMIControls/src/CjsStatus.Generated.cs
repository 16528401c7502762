/*
 * Holds the editable, saved settings of the Status control as three colour and text pairs, named
 * positive, zero and negative, on top of the settings inherited from CjsStatusBaseProxy. Each
 * property has a private backing field and a setter with the same steps. The setter returns early
 * when the new value equals the stored one. Otherwise it stores the value and calls NotifyChange
 * with a string key that no other property in the file uses.
 */
using Cognex.Designer.Core;
using ControlResources = Resources.Controls.WebHMI.ControlResources;

namespace Cognex.Designer.WebHMI.Controls
{
    [DisplayName("Status")]
    [Description(typeof (ControlResources), "CjsStatusProxy_Description")]
    [Category("Controls")]
    [TypeName("CjsStatus")]
    [DefaultComponentName("Status")]
    public class CjsStatusProxy : CjsStatusBaseProxy
    {
       /// <summary>
       /// Each backing field keeps its type default until its setter runs, so the three text fields
       /// start out null.
       /// </summary>
       private CjsColor positiveColor;
       private CjsColor zeroColor;
       private CjsColor negativeColor;
       private string positiveText;
       private string zeroText;
       private string negativeText;

         [Category("Frequently Used")]
       [Editable(0)]
       [DisplayName("Color: Positive")]
       [Bindable]
       [Saved]
       public CjsColor PositiveColor
       {
         get { return positiveColor; }
         set
         {
           // The static object.Equals accepts null on either side, so setting null or clearing an
           // already null colour does not throw; an equal colour returns before NotifyChange, so
           // nothing is reported.
           if (object.Equals(value, positiveColor))
             return;
           this.positiveColor = value;
           // The field is stored before the notification, so any read of PositiveColor triggered
           // by NotifyChange already returns the new colour.
           this.NotifyChange("2648");
         }
       }

       [Category("Frequently Used")]
       [Bindable]
       [Saved]
       [Editable(0)]
       [DisplayName("Color: Zero")]
       public CjsColor ZeroColor
       {
         get { return zeroColor; }
         set
         {
           if (object.Equals(value, zeroColor))
             return;
           this.zeroColor = value;
           this.NotifyChange("2678");
         }
       }

       [Category("Frequently Used")]
       [Editable(0)]
       [Saved]
       [DisplayName("Color: Negative")]
       [Bindable]
       public CjsColor NegativeColor
       {
         get { return negativeColor; }
         set
         {
           if (object.Equals(value, negativeColor))
             return;
           this.negativeColor = value;
           this.NotifyChange("2700");
         }
       }

       [DisplayName("Text: Positive")]
       [Editable(0)]
       [Bindable]
       [Saved]
       [Category("Frequently Used")]
       public string PositiveText
       {
         get { return positiveText; }
         set
         {
           // String == compares contents and accepts null, so assigning an equal string built
           // elsewhere raises no change, while null and an empty string count as different values.
           if (value == positiveText)
             return;
           this.positiveText = value;
           this.NotifyChange("2730");
         }
       }

       [Category("Frequently Used")]
       [Bindable]
       [Editable(0)]
       [Saved]
       [DisplayName("Text: Zero")]
       public string ZeroText
       {
         get { return zeroText; }
         set
         {
           if (value == zeroText)
             return;
           this.zeroText = value;
           this.NotifyChange("2758");
         }
       }

       [Saved]
       [Bindable]
       [Editable(0)]
       [DisplayName("Text: Negative")]
       [Category("Frequently Used")]
       public string NegativeText
       {
         get { return negativeText; }
         set
         {
           if (value == negativeText)
             return;
           this.negativeText = value;
           this.NotifyChange("2778");
         }
       }
    }
}
