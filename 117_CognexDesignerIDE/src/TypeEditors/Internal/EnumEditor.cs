/*
 * Shows enum members in a combo box as EnumField items, displaying Name and storing Value, for
 * enum-typed properties. Cache is a static map from enum type to its field array, shared by all
 * instances.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Cognex.Designer.Core;
using System.Windows.Controls;

namespace Cognex.Designer.IDE.TypeEditors.Internal
{
  [ExportTypeEditor("enum", new Type[] { typeof(Enum) })]
  public partial class EnumEditor : ComboBoxEditor
  {
    private static readonly Dictionary<Type, EnumField[]> Cache = new Dictionary<Type, EnumField[]>();

    public override void Attach(object initialValue, Type expectedDataType, object[] options)
    {
      base.Attach(initialValue, expectedDataType, options);
      this.Editor.DisplayMemberPath = "Name";
      this.Editor.SelectedValuePath = "Value";
      this.Editor.ItemsSource = GetEnumFields(expectedDataType);
      // Selection works through SelectedValuePath, so the initial value is matched against each
      // field's Value.
      this.Editor.SelectedValue = initialValue;
    }

    protected void SetItemSource(IEnumerable itemSource, Type expectedDataType)
    {
      // Keeps only fields whose Value equals an element of itemSource; the filter is lazy and
      // re-enumerates itemSource each time.
      this.Editor.ItemsSource = GetEnumFields(expectedDataType).Where((Func<EnumField, bool>) (e => Enumerable.Contains<object>(Enumerable.Cast<object>(itemSource), e.Value)));
    }
  }
}
