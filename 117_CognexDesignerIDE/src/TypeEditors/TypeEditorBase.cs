/*
 * Generic base for property editors that host a WPF control of type T and expose one of its
 * dependency properties as the edited value. The constructor creates the control, lets subclasses
 * configure it and name that property; Attach records the expected data type and options, and
 * BindTo binds the value property two-way to a source path through MultiConverter. Repeated BindTo
 * calls stack their bindings into one MultiBinding, so a single editor can drive several sources.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.IDE.Internal.Converters;

namespace Cognex.Designer.IDE.TypeEditors
{
    public abstract class TypeEditor<T> : ITypeEditor
        where T : FrameworkElement, new()
    {
        /// <summary>
        /// The virtual hooks run inside the base constructor, so subclass overrides execute before
        /// any subclass constructor body; ValueProperty stays null unless
        /// SetValueDependencyProperty assigns it.
        /// </summary>
        public TypeEditor()
        {
            Editor = new T();

            SetControlProperties();

            SetValueDependencyProperty();
        }


        public ITypeEditor ParentEditor
        {
            get => _parentEditor;
            // ParentEditorChanged fires on every assignment, even when the same editor is set
            // again.
            set
            {
                _parentEditor = value;
                ParentEditorChanged();
            }
        }

        public virtual void Attach(object initialValue, Type expectedDataType, object[] options)
        {
            _expectedDataType = expectedDataType;
            _options = options;
        }

        /// <summary>
        /// ExpectedDataType is captured into the converter here, so Attach must be called first or
        /// the converter gets a null destination type.
        /// </summary>
        public virtual void BindTo(object source, string path)
        {
            var myBinding = new Binding(path);
            myBinding.Mode = BindingMode.TwoWay;
            myBinding.ValidatesOnExceptions = true;
            myBinding.ValidatesOnDataErrors = true;
            myBinding.Source = source;
            myBinding.Converter = new MultiConverter(ExpectedDataType);

            var existingBinding = BindingOperations.GetBinding(Editor, ValueProperty);
            var existingMultiBinding = BindingOperations.GetMultiBinding(Editor, ValueProperty);

            // Third and later calls: a fresh MultiBinding copies the applied one's converter and
            // inner bindings and appends the new binding, rather than editing the binding already
            // in use.
            if (existingMultiBinding != null)
            {
                var grownMultiBinding = new MultiBinding();
                grownMultiBinding.Converter = existingMultiBinding.Converter;
                foreach (var innerBinding in existingMultiBinding.Bindings)
                    grownMultiBinding.Bindings.Add(innerBinding);
                grownMultiBinding.Bindings.Add(myBinding);
                BindingOperations.SetBinding(Editor, ValueProperty, grownMultiBinding);
                return;
            }

            // First call: the plain two-way binding is applied directly.
            if (existingBinding == null)
            {
                BindingOperations.SetBinding(Editor, ValueProperty, myBinding);
                return;
            }

            // Second call: the existing binding and the new one are merged; binding A then B gives
            // MultiBinding [A, B], and a later C gives [A, B, C] with the same converter.
            var multiBinding = new MultiBinding();
            multiBinding.Converter = new SimpleMultiValueConverter();

            multiBinding.Bindings.Add(existingBinding);
            multiBinding.Bindings.Add(myBinding);

            BindingOperations.SetBinding(Editor, ValueProperty, multiBinding);
        }

        public virtual object GetEditorValue()
        {
            return Editor.GetValue(ValueProperty);
        }   


        public virtual FrameworkElement ResolveEditor()
        {
            return Editor;
        }
        

        protected T Editor { get; set; }

        protected Type ExpectedDataType => _expectedDataType;

        protected object[] Options => _options;

        protected DependencyProperty ValueProperty { get; set; }

        protected object GetValue()
        {
            return Editor.GetValue(ValueProperty);
        }

        protected virtual void SetControlProperties()
        { }

        protected virtual void SetValueDependencyProperty()
        { }

        protected virtual void ParentEditorChanged()
        { }

        /// <summary>
        /// Forwards to the virtual BindTo, so subclass overrides also apply to calls made through
        /// the interface.
        /// </summary>
        void ITypeEditor.Bind(object source, string path)
        {
            BindTo(source, path);
        }

        private Type _expectedDataType;
        private object[] _options;
        private ITypeEditor _parentEditor;
    }

    /// <summary>
    /// Converts between source and control: toward the control it coerces to the requested target
    /// type, toward the source it converts to the editor's expected data type.
    /// </summary>
    class MultiConverter : IValueConverter
    {
        private readonly Type _destinationType;

        public MultiConverter(Type destinationType)
        {
            _destinationType = destinationType;
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
                return null;
            
            try
            {
                return ConvertEx.ChangeType(value, targetType, null, true);
            }
            catch (Exception)
            {
                // A failed conversion shows as an empty control value instead of throwing during
                // the binding update.
                return null;
            }            
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A cleared control value becomes the type's default for value types, e.g. 0 for int
            // or false for bool, because null cannot be stored in them.
            if (value == null)
                return _destinationType.IsValueType ? Activator.CreateInstance(_destinationType) : null;
            else
                return ConvertEx.ChangeType(value, _destinationType, null, false);
        }
    }

    /// <summary>
    /// Carries the same Id and SupportedTypes property names as ExportTypeEditorAttribute.
    /// </summary>
    class TypeEditorMetadata
    {
        public string Id { get; set; }
        public Type[] SupportedTypes { get; set; }
    }
}
