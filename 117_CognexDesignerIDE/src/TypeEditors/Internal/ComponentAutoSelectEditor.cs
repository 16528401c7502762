/*
 * Offers the names of registered components as auto-complete choices, filtered to those compatible
 * with a type given in the options, and binds the chosen name as the value.
 */
using System;
using System.Linq;
using System.Windows.Controls;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.IDE.TypeEditors.Internal;

namespace Cognex.Designer.IDE.TypeEditors.Internal
{
    [ExportTypeEditor("componentselector")]
    internal class ComponentAutoSelectEditor : TypeEditor<AutoCompleteBox>
    {
        private readonly IRegister _register;

        /// <summary>
        /// System.Composition supplies the register when it creates the editor.
        /// </summary>
        [System.Composition.ImportingConstructor]
        public ComponentAutoSelectEditor(IRegister register)
        {
            _register = register;
        }

        public override void Attach(object initialValue, Type expectedDataType, object[] options)
        {
            base.Attach(initialValue, expectedDataType, options);

            // options[0] must be a Type, because the cast throws otherwise; an optional
            // options[1], converted to bool, picks short names over full names.
            if (options != null && options.Length >= 1)
            {
                var componentType = (Type)options[0];

                bool useShortName = false;

                if (options.Length >= 2)
                {
                    useShortName = Convert.ToBoolean(options[1]);
                }

                Editor.ItemsSource = GetItemSources(componentType, useShortName);
            }
            else
            {
                // Without options no choices are offered.
                Editor.ItemsSource = null;
            }
        }

        protected override void SetValueDependencyProperty()
        {
            ValueProperty = AutoCompleteBox.SelectedItemProperty;
        }

        protected override void SetControlProperties()
        {
            base.SetControlProperties();

			Editor.FilterMode = AutoCompleteFilterMode.Contains;
        }

        private object[] GetItemSources(Type type, bool useShortName)
        {
            // Components are sorted by the full Handle.Name even when short names are shown, so
            // the short-name list follows that order.
            var components = _register.GetAll().Where(c => TypeHelper.IsTypeCompatible(c.GetType(), type, false)).OrderBy(c => c.Handle.Name);

            if (useShortName)
            {
                return components.Select(c => (string)c.Handle.ShortName).ToArray();
            }

            return components.Select(c => c.Handle.Name).ToArray();
        }
    }
}
