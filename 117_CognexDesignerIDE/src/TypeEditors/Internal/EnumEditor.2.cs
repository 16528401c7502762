/*
 * Combo-box type editor for any enum type: it reflects the enum's constants into name/value items,
 * orders them by an optional OrderAttribute and then by display name, and shows Name while storing
 * Value. Sorted item arrays are cached per enum type in a static dictionary, so reflection runs
 * once per type. Attach must call base.Attach first so Editor exists, and SetItemSource narrows
 * the same cached list to a given subset of values.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Cognex.Designer.Core;

namespace Cognex.Designer.IDE.TypeEditors.Internal
{
    [ExportTypeEditor("enum", typeof(Enum))]
    public class EnumEditor : ComboBoxEditor
    {
        /// <summary>
        /// Keyed by enum type, filled lazily by GetEnumerator and never cleared.
        /// </summary>
        private static Dictionary<Type, EnumField[]> enumCache;

        public override void Attach(object initialValue, Type expectedDataType, object[] options)
        {
            //  base call inits Editor property
            base.Attach(initialValue, expectedDataType, options);

            Editor.DisplayMemberPath = "Name";
            Editor.SelectedValuePath = "Value";
            Editor.ItemsSource = GetEnumerator(expectedDataType);
            // SelectedValue is matched against each item's Value, so initialValue must be a value
            // of the same enum type to select an item.
            Editor.SelectedValue = initialValue;
        }

        /// <summary>
        /// Copy the enums and their fields into a list that we can sort priorities and then copy to an array and cache it.
        /// </summary>
        private static EnumField[] GetEnumerator(Type type)
        {
            EnumField[] values;

            if (!enumCache.ContainsKey(type))
            {
                List<EnumField> enumerator = new List<EnumField>();

                // IsLiteral keeps only the enum constants and skips any non-constant public field.
                foreach (var field in from x in type.GetFields() where x.IsLiteral select x)
                {
                    OrderAttribute orderAttribute = Attribute.GetCustomAttribute(field, typeof(OrderAttribute)) as OrderAttribute;

                    int order;

                    if (orderAttribute != null)
                    {
                        order = orderAttribute.OrderNumber;
                    }
                    else
                    {
                        // Fields without an order sort after every attributed one; for example,
                        // orders 2, none, 1 give 1, 2, then the unordered field.
                        order = int.MaxValue;
                    }

                    string name;

                    DisplayNameAttribute displayNameAttribute = Attribute.GetCustomAttribute(field, typeof(DisplayNameAttribute)) as DisplayNameAttribute;

                    if (displayNameAttribute != null)
                    {
                        name = displayNameAttribute.DisplayName;
                    }
                    else
                    {
                        name = field.Name;
                    }

                    enumerator.Add(new EnumField(name, field.GetValue(type), order));
                }

                // Ties in Order, including all unordered fields, fall back to alphabetical display
                // name.
                values = enumerator.OrderBy(nvp => nvp.Order).ThenBy(nvp => nvp.Name).ToArray();
                enumCache.Add(type, values);
            }
            else
            {
                values = enumCache[type];
            }

            return values;
        }

        /// <summary>
        /// Sets the item source of the combo box to the enum values that are contained in the itemSource object.
        /// </summary>
        protected void SetItemSource(IEnumerable itemSource, Type expectedDataType)
        {
            // Items keep the cached order, and only those whose Value appears in itemSource
            // remain; the filter is lazy and rescans itemSource for each item.
            Editor.ItemsSource = GetEnumerator(expectedDataType).Where(e => itemSource.Cast<object>().Contains(e.Value));
        }

        static EnumEditor()
        {
            enumCache = new Dictionary<Type, EnumField[]>();
        }
    }
}
