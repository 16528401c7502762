/*
 * Fills an auto-complete box with the names of registered components compatible with the component
 * type given as the first option. An optional second option shows short names instead of full
 * names. The box's selected item is the edited value, and typed text matches items by the start of
 * a word.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.IDE.TypeEditors;
using System;
using System.Linq;
using System.Windows.Controls;

namespace Cognex.Designer.Components.IDE.TypeEditors.Internal
{
  internal class ComponentAutoSelectEditor : TypeEditor<AutoCompleteBox>
  {
    public override void Attach(object initialValue, Type expectedDataType, object[] options)
    {
      base.Attach(initialValue, expectedDataType, options);

      // With no options the item list is cleared rather than kept from an earlier attach.
      if (options != null && options.Length > 0)
      {
        Type componentType = (Type)options[0];
        bool displayShortName = false;
        if (options.Length >= 2)
          displayShortName = Convert.ToBoolean(options[1]);

        // Items are sorted by full Name even when ShortName is displayed.
        Editor.ItemsSource = (from c in Host.Register.GetAll()
                                where TypeHelper.IsTypeCompatible(c.GetType(), componentType)
                                orderby c.Handle.Name
                                select displayShortName ? c.Handle.ShortName : c.Handle.Name).ToArray();
      }
      else
      {
        Editor.ItemsSource = null;
      }
    }

    protected override void SetValueDependencyProperty()
    {
      this.ValueProperty = AutoCompleteBox.SelectedItemProperty;
    }

    protected override void SetControlProperties()
    {
      base.SetControlProperties();

      this.Editor.FilterMode = AutoCompleteFilterMode.WordStartsWith;
    }
  }
}
