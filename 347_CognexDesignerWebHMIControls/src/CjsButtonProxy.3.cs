/*
 * Defines a button control with two saved properties, a click command and a text. Each property
 * keeps its value in a private field. Its setter calls NotifyChange with the property's name only
 * when an assignment actually changes that value.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Functions;
using Cognex.Designer.Resources;

namespace Cognex.Designer.WebHMI.Controls;


[Category(nameof(TagCategories.Controls))]
[DisplayName("Button")]
[DefaultComponentName("Button")]
[Description(typeof(ControlResources), nameof(ControlResources.CjsButtonProxy_Description))]
[TypeName("CjsButton")]
public class CjsButtonProxy : CjsControlWithFontProxy
{
   private DynamicCommand _clickCommand;
   private string _text;

   [Category(typeof(ControlResources), nameof(ControlResources.CjsButtonProxy_Props_ClickCommand_Category))]
   [DisplayName("Click Command")]
   [Editable(false)]
   [ExpandableAttribute]
   [Saved]
   [TypeEditor("Default", "Command", "Web")]
   public DynamicCommand ClickCommand
   {
      get { return _clickCommand; }
      set
      {
         // Static Equals handles a null on either side, so setting the first command or clearing
         // it both work. Assigning an equal command makes no NotifyChange call.
         if (!Equals(value, _clickCommand))
         {
            _clickCommand = value;
            NotifyChange(nameof(ClickCommand));
         }
      }

   }

   [Category(typeof(ControlResources), nameof(ControlResources.CjsButtonProxy_Props_Text_Category))]
   [DisplayName("Text")]
   [Editable(true)]
   [Bindable]
   [Saved]
   public string Text
   {
      get { return _text; }
      set
      {
         // String != compares contents, so assigning an equal string, or null over null, does not
         // call NotifyChange.
         if (value != _text)
         {
            _text = value;
            NotifyChange(nameof(Text));
         }
      }
   }

   // Constructor
   public CjsButtonProxy() : base()
   {}

}
