using Cognex.Designer.IDE.Internal.Converters;
using System;
using System.Windows;
using System.Windows.Data;

namespace Cognex.Designer.IDE.TypeEditors
{
    /// <summary>
    /// Base for editors that wrap a WPF element of type T; subclasses choose which dependency
    /// property holds the value by overriding SetValueDependencyProperty.
    /// </summary>
    public abstract class TypeEditor<T> : Cognex.Designer.IDE.TypeEditors.ITypeEditor
        where T : System.Windows.FrameworkElement, new()
    {
        protected virtual void SetPropertyStyle()
        {
            // Apply control style if there is one for the control type.
            var controlStyle = Application.Current.TryFindResource(this.Editor.GetType()) as Style;

            if (controlStyle != null)
            {
                this.Editor.Style = controlStyle;
            }
        }

        /// <summary>
        /// Gets the parent editor control.
        /// </summary>
        /// <value>
        /// The parent editor.
        /// </value>
        public ITypeEditor ParentEditor
        {
            get
            {
                return m_parentEditor;
            }

            set
            {
                m_parentEditor = value;
                // Subclasses are notified on every assignment, even when the same parent is set
                // again.
                ParentEditorChanged();
            }
        }

        /// <summary>
        /// Attach to any new control property in this control.
        /// </summary>
        /// <param name="initialValue">The initial value.</param>
        /// <param name="expectedDataType">The expected type of value to be produced by this control.</param>
        /// <param name="options">The options.</param>
        public virtual void Attach(object initialValue, System.Type expectedDataType, object[] options)
        {
            m_expectedDataType = expectedDataType;
            m_options = options;
        }

        /// <summary>
        /// Bind the editor to a source.
        /// </summary>
        /// <param name="source">The source object to bind to.</param>
        /// <param name="path">The binding path on the supplied data.</param>
        public virtual void BindTo(object source, string path)
        {
            Binding defaultBinding = new Binding(path);
            defaultBinding.Source = source;
            defaultBinding.ValidatesOnExceptions = true;
            defaultBinding.ValidatesOnDataErrors = true;
            defaultBinding.Mode = BindingMode.TwoWay;

            // Converts between the source property's value and ExpectedDataType, so Attach must
            // have run before binding.
            defaultBinding.Converter = new MultiConverter(this.ExpectedDataType);

            // Any binding already on the value property is kept rather than replaced, so an editor
            // can carry a binding of its own before BindTo is called.
            Binding binding = System.Windows.Data.BindingOperations.GetBinding(this.Editor, ValueProperty);
            var multiBinding = System.Windows.Data.BindingOperations.GetMultiBinding(this.Editor, ValueProperty);
            // No single binding: set the default one directly, or append it to an existing
            // multi-binding so its earlier sources stay bound.
            if (binding == null)
            {
                if (multiBinding == null)
                {
                    BindingOperations.SetBinding(this.Editor, ValueProperty, defaultBinding);
                    return;
                }

                MultiBinding extendedBinding = new MultiBinding();
                extendedBinding.Converter = multiBinding.Converter;
                extendedBinding.ConverterParameter = multiBinding.ConverterParameter;
                extendedBinding.ConverterCulture = multiBinding.ConverterCulture;
                extendedBinding.Mode = multiBinding.Mode;
                extendedBinding.UpdateSourceTrigger = multiBinding.UpdateSourceTrigger;
                foreach (BindingBase existingBinding in multiBinding.Bindings)
                {
                    extendedBinding.Bindings.Add(existingBinding);
                }

                extendedBinding.Bindings.Add(defaultBinding);
                BindingOperations.SetBinding(this.Editor, ValueProperty, extendedBinding);
                return;
            }

            // Combine the existing binding with the new one.
            MultiBinding multiValueBinding = new MultiBinding();
            multiValueBinding.Converter = new SimpleMultiValueConverter();
            multiValueBinding.Bindings.Add(binding);
            multiValueBinding.Bindings.Add(defaultBinding);
            BindingOperations.SetBinding(this.Editor, ValueProperty, multiValueBinding);
        }

        /// <summary>
        /// Get the value from the editor
        /// </summary>
        public virtual object GetEditorValue()
        {
            // Reads through ValueProperty, which stays null until SetValueDependencyProperty
            // assigns it.
            return this.Editor.GetValue(this.ValueProperty);
        }

        /// <summary>
        /// Resolve to the actual element that is part of the visual tree
        /// being displayed by the environment.
        /// </summary>
        /// <remarks>
        /// Editors can wrap their user interface in containers like grids.
        /// This method should return the item that is actually added to
        /// the view-tree whose binding will be updated.
        /// </remarks>
        public virtual System.Windows.FrameworkElement ResolveEditor()
        {
            // Editors that wrap the control in a container override this to return the element
            // whose binding is updated.
            return this.Editor;
        }

        private System.Windows.DependencyProperty m_valueProperty;

        private System.Type m_expectedDataType;

        private object[] m_options;

        #region Protected members

        /// <summary>
        /// The editor control itself
        /// </summary>
        protected T Editor { get; set; }

        /// <summary>
        /// Gets the type of the expected data.
        /// </summary>
        /// <value>
        /// The type of the expected data.
        /// </value>
        protected System.Type ExpectedDataType
        {
            get
            {
                return m_expectedDataType;
            }
        }

        /// <summary>
        /// Gets the options.
        /// </summary>
        /// <value>
        /// The options.
        /// </value>
        protected object[] Options
        {
            get
            {
                return m_options;
            }
        }

        /// <summary>
        /// Value property for the dependency value
        /// </summary>
        protected System.Windows.DependencyProperty ValueProperty
        {
            get
            {
                return m_valueProperty;
            }

            set
            {
                m_valueProperty = value;
            }
        }

        /// <summary>
        /// Get the value from the editor
        /// </summary>
        protected object GetValue()
        {
            return this.Editor.GetValue(this.ValueProperty);
        }

        /// <summary>
        /// Sets control specific properties, like labels, title, etc.
        /// </summary>
        protected virtual void SetControlProperties()
        {
        }

        /// <summary>
        /// Sets the depedency property that will be used to store the value.
        /// </summary>
        protected virtual void SetValueDependencyProperty()
        {
        }

        /// <summary>
        /// Called after the Parent editor changes
        /// </summary>
        protected virtual void ParentEditorChanged()
        {
        }
        #endregion

        #region ITypeEditor Members

        /// <summary>
        /// Explicit interface implementation that forwards to the virtual BindTo, so overrides also
        /// apply when the editor is used through ITypeEditor.
        /// </summary>
        void Cognex.Designer.IDE.TypeEditors.ITypeEditor.Bind(object source, string path)
        {
            BindTo(source, path);
        }

        private ITypeEditor m_parentEditor;
        #endregion
    }
}
