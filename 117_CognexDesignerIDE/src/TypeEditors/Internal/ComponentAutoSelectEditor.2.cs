/*
 * Provides an auto-complete box, registered as "componentselector", that offers the names of
 * registered components matching a given type. The constructor receives the IRegister through
 * composition. Attach reads the wanted type and a short-name flag from the options and fills the
 * list. The selected item, which is a name string, is the editor's value.
 */
namespace Cognex.Designer.IDE.TypeEditors.Internal
{
    using System;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using Cognex.Designer.Core;
    using Cognex.Designer.Core.Internal;

    [ExportTypeEditor("componentselector")]
    internal class ComponentAutoSelectEditor : TypeEditor<AutoCompleteBox>
    {
        private readonly IRegister register;

        [System.Composition.ImportingConstructor]
        public ComponentAutoSelectEditor(IRegister register)
        {
            this.register = register;
        }

        public override void Attach(object initialValue, Type expectedDataType, object[] options)
        {
            base.Attach(initialValue, expectedDataType, options);

            // Without options there is no type to match, so the list is cleared.
            if (options == null || options.Length == 0)
            {
                this.Editor.ItemsSource = null;
                return;
            }

            // The first option must be a Type, or the cast throws.
            var component = (Type)options[0];
            bool showShortName = false;
            if (options.Length >= 2)
            {
                showShortName = Convert.ToBoolean(options[1]);
            }

            this.Editor.ItemsSource = this.FindInstancesOfType(component, showShortName);
        }

        protected override void SetValueDependencyProperty()
        {
            ValueProperty = AutoCompleteBox.SelectedItemProperty;
        }

        protected override void SetControlProperties()
        {
            base.SetControlProperties();
            // Typed text matches any entry that contains it anywhere, not only at the start.
            this.Editor.FilterMode = AutoCompleteFilterMode.Contains;
        }

        private Object[] FindInstancesOfType(Type candidateType, Boolean showShortName)
        {
            return this.register.GetAll()
                .Where(c => TypeHelper.IsTypeCompatible(c.GetType(), candidateType))
                .OrderBy(c => c.Handle.Name).Select(c =>
                {
                    if (showShortName)
                    {
                        return c.Handle.ShortName;
                    }
                    return (c.Handle.Name as String);
                })
                .ToArray();
        }
    }
}
