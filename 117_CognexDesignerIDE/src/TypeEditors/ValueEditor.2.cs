/*
 * Picks a type editor for a value and hosts that editor's visual as the content of a WPF control.
 * Changing ExpectedDataType, TypeEditorID or TypeEditorOptions reruns the selection, where a
 * non-empty ID takes priority over a lookup by expected type. The chosen editor is attached with
 * the current value and options, its resolved element becomes Content, and it is bound back to
 * this control's Value. Value changes raise ValueChanged, and HasEditor reports whether Content
 * ended up non-null. Focus that lands on the control itself is forwarded to the editor's element,
 * and Enter moves focus onward.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Automation.Peers;
using Cognex.ServiceLocator;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.IDE.TypeEditors
{
    public class ValueEditor : ContentControl, INotifyPropertyChanged
    {
        #region Dependency Properties

        public static readonly DependencyProperty ValueProperty;

        public static readonly DependencyProperty ExpectedDataTypeProperty;

        public static readonly DependencyProperty TypeEditorIDProperty;

        public static readonly DependencyProperty TypeEditorOptionsProperty;

        /// <summary>
        /// Three of the four properties share EditorParameterChanged, so setting any of them
        /// rebuilds the editor. Value alone uses ValuePropertyChanged.
        /// </summary>
        static ValueEditor()
        {
            TypeEditorOptionsProperty = DependencyProperty.Register(
                nameof(TypeEditorOptions),
                typeof(object[]),
                typeof(ValueEditor),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.None, EditorParameterChanged));

            ValueProperty = DependencyProperty.Register(nameof(Value), typeof(object), typeof(ValueEditor), new FrameworkPropertyMetadata(null,
                FrameworkPropertyMetadataOptions.None, ValuePropertyChanged));

            // Registered with a literal name, which must stay equal to the TypeEditorID property
            // name.
            TypeEditorIDProperty = DependencyProperty.Register(
                "TypeEditorID",
                typeof(string),
                typeof(ValueEditor),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.None, EditorParameterChanged));

            ExpectedDataTypeProperty = DependencyProperty.Register(
                nameof(ExpectedDataType),
                typeof(Type),
                typeof(ValueEditor),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.None, EditorParameterChanged));
        }

        #endregion

        #region Events

        public event EventHandler<ValueChangedEventArgs> ValueChanged;

        #endregion

        #region Private fields

        private ITypeEditorService _typeEditorService;

        /// <summary>
        /// Keeps the KeyUp and GotFocus handlers from being attached more than once.
        /// </summary>
        private bool _isFocusHandlersSet;

        /// <summary>
        /// Becomes true on the first real change of Value and is never reset. Until then, and while
        /// there is no editor, the Value getter returns null.
        /// </summary>
        private bool _valueSetByUser;

        private bool _hasEditor;

        #endregion

        #region Constructor

        /// <summary>
        /// IsTabStop is false so keyboard navigation skips this wrapper and reaches the hosted
        /// editor instead. The service is resolved once, here, and used by every later selection.
        /// </summary>
        public ValueEditor()
        {
            void SetFocusHandlers()
            {
                if (_isFocusHandlersSet)
                {
                    return;
                }

                _isFocusHandlersSet = true;
                KeyUp += OnKeyUp;
                GotFocus += OnGotFocus;
            }

            SetFocusHandlers();
            _typeEditorService = Locator.Current.GetInstance<ITypeEditorService>();
            IsTabStop = false;
        }

        #endregion

        #region Public Methods

        public bool HasEditor
        {
            get => _hasEditor;
            set
            {
                if (_hasEditor == value)
                {
                    return;
                }

                _hasEditor = value;
                OnPropertyChanged(nameof(HasEditor));
            }
        }

        public ITypeEditor CurrentEditor { get; private set; }


        public object Value
        {
            get
            {
                if (_valueSetByUser || CurrentEditor != null)
                {
                    return GetValue(ValueProperty);
                }

                return null;
            }

            set => SetValue(ValueProperty, value);
        }

        public Type ExpectedDataType
        {
            get => (Type)GetValue(ExpectedDataTypeProperty);
            set => SetValue(ExpectedDataTypeProperty, value);
        }

        public string TypeEditorID
        {
            get => Convert.ToString(GetValue(TypeEditorIDProperty));
            set => SetValue(TypeEditorIDProperty, value);
        }

        public IList<object> TypeEditorOptions
        {
            get => (object[])GetValue(TypeEditorOptionsProperty);
            // The property is stored as object[], so an array is kept as is, any other list is
            // converted with ToArray, and null stays null.
            set => SetValue(TypeEditorOptionsProperty, value as object[] ?? value?.ToArray());
        }

        #endregion

        #region Private Methods

        private void OnKeyUp(object sender, KeyEventArgs args)
        {
            if (args.Key != Key.Return)
            {
                return;
            }

            // Enter behaves like Tab: focus moves from the element that has keyboard focus to the
            // next one.
            if (!(Keyboard.FocusedElement is UIElement element))
            {
                return;
            }

            element.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
        }

        private void OnGotFocus(object sender, RoutedEventArgs args)
        {
            // GotFocus bubbles up from children, so when focus already sits inside a descendant,
            // nothing is redirected.
            if (!IsFocused && IsKeyboardFocusWithin)
            {
                return;
            }

            if (CurrentEditor == null)
            {
                return;
            }

            var editorElement = (FrameworkElement)CurrentEditor.ResolveEditor();
            // Skips the redirect when the editor element itself raised the event. Marking the
            // event handled stops it from bubbling further after focus is moved.
            if (editorElement == null || Equals(editorElement, args.Source))
            {
                return;
            }

            editorElement.Focus();
            args.Handled = true;
        }

        private static void ValuePropertyChanged(DependencyObject element, DependencyPropertyChangedEventArgs args)
        {
            // Values that compare equal through Equals neither raise ValueChanged nor mark the
            // value as user-set.
            if (Equals(args.NewValue, args.OldValue))
            {
                return;
            }

            var editor = (ValueEditor)element;
            editor._valueSetByUser = true;
            editor.OnValueChanged(args.NewValue);
        }

        private void OnValueChanged(object value)
        {
            if (ValueChanged == null)
            {
                return;
            }

            ValueChanged(this, new ValueChangedEventArgs(value));
        }

        private static void EditorParameterChanged(DependencyObject element, DependencyPropertyChangedEventArgs args)
        {
            if (!(element is ValueEditor editor))
            {
                return;
            }

            const string cValueBindingPath = nameof(Value);

            // Selection waits for ExpectedDataType. An ID or options set earlier take effect once
            // the type is assigned, because that assignment reruns this method.
            if (editor.ExpectedDataType == null)
            {
                return;
            }

            try
            {
                ITypeEditor newEditor = null;
                if (!string.IsNullOrEmpty(editor.TypeEditorID))
                {
                    if (editor._typeEditorService.ContainsEditorForID(editor.TypeEditorID))
                    {
                        var editorById = editor._typeEditorService.CreateEditorById(editor.TypeEditorID);

                        // The editor created by ID is used unless its type equals this control's
                        // own type.
                        if (editor.GetType() != editorById.GetType())
                        {
                            newEditor = editorById;
                        }
                    }
                }
                else if (editor._typeEditorService.ContainsEditorForType(editor.ExpectedDataType))
                {
                    var editorByType = editor._typeEditorService.CreateEditorByType(editor.ExpectedDataType);

                    // Content is compared with the type of the created editor object. When they
                    // match, newEditor stays null and Content is cleared below.
                    if (editor.Content == null || editor.Content.GetType() != editorByType.GetType())
                    {
                        newEditor = editorByType;
                    }
                }

                // An unknown ID, or a type with no registered editor, also reaches this branch
                // with a null newEditor.
                if (newEditor == null)
                {
                    editor.Content = null;
                }
                else
                {
                    // CurrentEditor is assigned before Attach so the Value getter returns the
                    // stored value instead of null. Null options become an empty array. The editor
                    // element becomes Content before Bind links the editor to this control's Value
                    // path.
                    editor.CurrentEditor = newEditor;
                    newEditor.Attach(editor.Value, editor.ExpectedDataType, editor.TypeEditorOptions?.ToArray() ?? new object[] { });
                    editor.Content = newEditor.ResolveEditor();
                    newEditor.Bind(editor, cValueBindingPath);
                }
            }
            catch (Exception)
            {
                editor.Content = null;
            }

            // Recomputed after every selection run, whichever branch was taken.
            editor.HasEditor = editor.Content != null;
        }
        #endregion

        #region AutomationPeers support
        /// <summary>
        /// The peer is named after the first generic argument of the editor's base type. If that
        /// base type is not generic, its own base type is checked instead. For example, an editor
        /// whose base class is closed over int yields the name Int32, and no match gives a null
        /// name.
        /// </summary>
        protected override AutomationPeer OnCreateAutomationPeer()
        {
            Type editorClassType = null;

            if (this.CurrentEditor != null)
            {
                Type editorBaseType = this.CurrentEditor.GetType().BaseType;
                if (editorBaseType != null)
                {
                    TypeInfo editorClassInfo = editorBaseType.GetTypeInfo();
                    if (!editorClassInfo.GenericTypeArguments.Any() && editorClassInfo.BaseType != null)
                    {
                        editorClassInfo = editorClassInfo.BaseType.GetTypeInfo();
                    }

                    editorClassType = editorClassInfo.GenericTypeArguments.FirstOrDefault();
                }
            }

            return editorClassType != null ? new GenericAutomationPeer(this, editorClassType.Name) : new GenericAutomationPeer(this, null);
        }
        #endregion

        #region Private Field; INotifyPropertyChanged implementation

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// HasEditor passes its name explicitly. Other callers could rely on CallerMemberName to
        /// supply it.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            var handlers = PropertyChanged;
            handlers?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion
    }
}
