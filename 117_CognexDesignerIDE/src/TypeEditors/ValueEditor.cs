using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Input;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.IDE.TypeEditors;
using Cognex.Designer.UI.Utils;
using Cognex.ServiceLocator;

namespace Cognex.Designer.IDE.TypeEditors
{
    /// <summary>
    ///     ContentControl that is used to create UI to edit and manage a value of a specific type.
    ///     It will automatically pick a type editor based on the CLR type and places that in
    ///     the content of this control.
    /// </summary>
    public class ValueEditor : ContentControl, INotifyPropertyChanged
    {
        // Creates the type editors
        private ITypeEditorService typeEditorService;
        // Whether the focus and key handlers have been attached
        private bool eventsHooked;
        // Whether the Value dependency property has been set
        private bool valueSet;
        // Backing field of HasEditor
        private bool hasEditor;

        // Dependency Properties
        public static readonly DependencyProperty ValueProperty;
        public static readonly DependencyProperty ExpectedDataTypeProperty;
        public static readonly DependencyProperty TypeEditorIDProperty;
        public static readonly DependencyProperty TypeEditorOptionsProperty;

        /// <summary>
        ///     Registers the dependency properties of the <see cref="ValueEditor" /> class.
        /// </summary>
        static ValueEditor()
        {
            ValueProperty = DependencyProperty.Register(
                nameof(Value),
                typeof(object),
                typeof(ValueEditor),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.None, OnValueChanged));

            // ExpectedDataType, TypeEditorID and TypeEditorOptions all share one callback, so
            // changing any of them rebuilds the hosted editor.
            ExpectedDataTypeProperty = DependencyProperty.Register(
                nameof(ExpectedDataType),
                typeof(Type),
                typeof(ValueEditor),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.None, OnEditorSettingsChanged));

            TypeEditorIDProperty = DependencyProperty.Register(
                nameof(TypeEditorID),
                typeof(string),
                typeof(ValueEditor),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.None, OnEditorSettingsChanged));

            TypeEditorOptionsProperty = DependencyProperty.Register(
                nameof(TypeEditorOptions),
                typeof(object[]),
                typeof(ValueEditor),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.None, OnEditorSettingsChanged));
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="ValueEditor" /> class.
        /// </summary>
        public ValueEditor()
        {
            this.HookEvents();
            // Must be resolved here, because OnEditorSettingsChanged uses this service without a
            // null check and property callbacks can only fire after construction.
            typeEditorService = Locator.Current.GetInstance<ITypeEditorService>(null);
            // Tab skips this wrapper so keyboard navigation lands directly on the hosted editor's
            // own controls.
            this.IsTabStop = false;
        }

        /// <summary>
        ///     Occurs when the <see cref="Value" /> property value changes.
        /// </summary>
        public event EventHandler<ValueChangedEventArgs> ValueChanged;

        /// <summary>
        ///     Gets or sets A value indicating whether the value editor has an editor or not.
        /// </summary>
        /// <value>
        ///     <c>true</c> if this instance has an editor; otherwise, <c>false</c>.
        /// </value>
        public bool HasEditor
        {
            get
            {
                return this.hasEditor;
            }

            set
            {
                if (this.hasEditor == value)
                {
                    return;
                }

                this.hasEditor = value;
                this.OnPropertyChanged(nameof(HasEditor));
            }
        }

        /// <summary>
        ///     Gets the current editor being displayed for the value.
        /// </summary>
        /// <value>
        ///     The current editor.
        /// </value>
        public ITypeEditor CurrentEditor { get; private set; }

        /// <summary>
        ///     Gets or sets the Value being shown/edited.
        /// </summary>
        /// <value>
        ///     The value.
        /// </value>
        public object Value
        {
            get
            {
                // Until Value has been changed at least once, reads come from the current editor.
                // Assigning null while the value is still null does not count, because the change
                // callback ignores equal values. Once set, the flag is never cleared.
                if (this.valueSet)
                {
                    return this.GetValue(ValueProperty);
                }

                if (this.CurrentEditor != null)
                {
                    return this.CurrentEditor.GetEditorValue();
                }

                return null;
            }

            set
            {
                this.SetValue(ValueProperty, value);
            }
        }

        /// <summary>
        ///     Gets or sets the expected system type of the value.
        /// </summary>
        /// <value>
        ///     The expected type of the data.
        /// </value>
        public Type ExpectedDataType
        {
            get { return (Type)this.GetValue(ExpectedDataTypeProperty); }
            set { this.SetValue(ExpectedDataTypeProperty, value); }
        }

        /// <summary>
        ///     Gets or sets the type editor identifier that should be used to edit
        ///     this value. If null the editor will be chosen based on the expected
        ///     type of the value.
        /// </summary>
        /// <value>
        ///     The type editor identifier.
        /// </value>
        public string TypeEditorID
        {
            get
            {
                // Convert.ToString turns a null property value into an empty string. IsNullOrEmpty
                // below therefore treats unset and empty alike, and the editor is picked by type.
                return Convert.ToString(this.GetValue(TypeEditorIDProperty));
            }

            set
            {
                this.SetValue(TypeEditorIDProperty, value);
            }
        }

        /// <summary>
        ///     Gets or sets the type editor options that should be passed to the type editor
        ///     to affect how it will edit the value.
        /// </summary>
        /// <value>
        ///     The type editor options.
        /// </value>
        public IList<object> TypeEditorOptions
        {
            get { return (object[])this.GetValue(TypeEditorOptionsProperty); }
            set { this.SetValue(TypeEditorOptionsProperty, value as object[] ?? value?.ToArray()); }
        }

        /// <summary>
        /// Responds to the KeyUp event.  If the Return or Enter key is pressed,
        /// focus moves to the next element in the tab order if the focused element
        /// is a UIElement.
        /// </summary>
        /// <param name="sender">
        /// Event Sender
        /// </param>
        /// <param name="e">
        /// Key Event Arguments
        /// </param>
        private void OnValueEditorKeyUp(object sender, KeyEventArgs e)
        {
            // Key.Return and Key.Enter are the same enum value, so both keys move focus on
            // release.
            if (e.Key == Key.Return)
            {
                var tlement = Keyboard.FocusedElement as UIElement;
                if (tlement != null)
                {
                    // This moves on from whatever element holds keyboard focus, which is normally
                    // a control inside the hosted editor.
                    tlement.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
                }
            }
        }

        /// <summary>
        ///     Called when [value changed].
        /// </summary>
        /// <param name="d">The d.</param>
        /// <param name="e">The <see cref="DependencyPropertyChangedEventArgs" />
        /// instance containing the event data.</param>
        private static void OnValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // object.Equals handles nulls and compares by value. Setting an equal value neither
            // marks the value as set nor raises ValueChanged.
            if (Equals(e.NewValue, e.OldValue))
            {
                return;
            }

            var valueEditor = (ValueEditor)d;
            valueEditor.valueSet = true;
            valueEditor.RaiseValueChanged(e.NewValue);
        }

        /// <summary>
        ///     Raises the <see cref="ValueChanged" /> event.
        /// </summary>
        /// <param name="value">The value.</param>
        private void RaiseValueChanged(object value)
        {
            if (this.ValueChanged == null)
            {
                return;
            }

            this.ValueChanged(this, new ValueChangedEventArgs(value));
        }

        /// <summary>
        ///     Called when [value editor feature changed].
        /// </summary>
        /// <param name="d">The d.</param>
        /// <param name="e">The <see cref="DependencyPropertyChangedEventArgs" />
        /// instance containing the event data.</param>
        private static void OnEditorSettingsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var valueEditor = d as ValueEditor;

            // No editor is built until ExpectedDataType is set, even when TypeEditorID is given.
            // Changes to the ID or options before that are ignored until the type changes. This
            // return is outside the try, so HasEditor keeps its previous value.
            if (valueEditor == null || valueEditor.ExpectedDataType == null)
            {
                return;
            }

            try
            {
                // create the editor
                ITypeEditor parameterEditor = null;

                // An explicit editor id takes precedence over lookup by ExpectedDataType. An
                // unknown id hosts nothing and does not fall back to the type lookup.
                if (!string.IsNullOrEmpty(valueEditor.TypeEditorID))
                {
                    if (valueEditor.typeEditorService.ContainsEditorForID(valueEditor.TypeEditorID))
                    {
                        parameterEditor = valueEditor.typeEditorService.CreateEditorById(valueEditor.TypeEditorID);

                        if (valueEditor.GetType() == parameterEditor.GetType())
                        {
                            valueEditor.Content = null;
                        }
                        else
                        {
                            // The editor is attached before ResolveEditor creates its element. It
                            // is bound only after that element has become Content.
                            valueEditor.CurrentEditor = parameterEditor;

                            if (valueEditor.TypeEditorOptions != null)
                            {
                                parameterEditor.Attach(valueEditor.Value, valueEditor.ExpectedDataType, valueEditor.TypeEditorOptions.ToArray());
                            }
                            else
                            {
                                parameterEditor.Attach(valueEditor.Value, valueEditor.ExpectedDataType, new object[0]);
                            }

                            valueEditor.Content = parameterEditor.ResolveEditor();

                            parameterEditor.Bind(valueEditor, "");
                        }
                    }
                    else
                    {
                        valueEditor.Content = null;
                    }
                }
                else if (valueEditor.typeEditorService.ContainsEditorForType(valueEditor.ExpectedDataType))
                {
                    parameterEditor = valueEditor.typeEditorService.CreateEditorByType(valueEditor.ExpectedDataType);

                    if (valueEditor.Content == null || valueEditor.Content.GetType() != parameterEditor.GetType())
                    {
                        valueEditor.CurrentEditor = parameterEditor;

                        if (valueEditor.TypeEditorOptions != null)
                        {
                            parameterEditor.Attach(valueEditor.Value, valueEditor.ExpectedDataType, valueEditor.TypeEditorOptions.ToArray());
                        }
                        else
                        {
                            parameterEditor.Attach(valueEditor.Value, valueEditor.ExpectedDataType, new object[0]);
                        }

                        valueEditor.Content = parameterEditor.ResolveEditor();

                        parameterEditor.Bind(valueEditor, "");
                    }
                    else
                    {
                        valueEditor.Content = null;
                    }
                }
                else
                {
                    valueEditor.Content = null;
                }
            }
            catch (Exception ex)
            {
                valueEditor.Content = null;
            }
            finally
            {
                // HasEditor mirrors Content after every rebuild attempt, including failed ones,
                // and raises PropertyChanged only when it flips.
                valueEditor.HasEditor = valueEditor.Content != null;
            }
        }

        /// <summary>
        ///     Attaches the key and focus handlers once.
        /// </summary>
        private void HookEvents()
        {
            // This keeps the key and focus handlers from being attached twice if this method is
            // called again.
            if (this.eventsHooked)
            {
                return;
            }

            this.eventsHooked = true;
            this.KeyUp += this.OnValueEditorKeyUp;
            this.GotFocus += this.OnValueEditorGotFocus;
        }

        /// <summary>
        /// Passes the focus on to the current editor when this value editor receives it.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void OnValueEditorGotFocus(object sender, RoutedEventArgs e)
        {
            // GotFocus bubbles up from descendants. When focus already sits inside the hosted
            // editor and not on this control, leave it where it is.
            if (!this.IsFocused && this.IsKeyboardFocusWithin)
            {
                return;
            }

            if (CurrentEditor == null)
            {
                return;
            }

            FrameworkElement valueElement = this.CurrentEditor.ResolveEditor();

            if (valueElement == null)
            {
                return;
            }

            // The event came from the editor element itself, so refocusing it would only repeat
            // the same event.
            if (Equals(valueElement, e.Source))
            {
                return;
            }

            valueElement.Focus();

            // Marked handled so ancestors do not react to the focus that was forwarded.
            e.Handled = true;
        }

        /// <summary>Creates the automation peer, named after the generic argument of the current editor's base type.</summary>
        /// <returns>An AutomationPeer for use in UI Testing tools</returns>
        protected override AutomationPeer OnCreateAutomationPeer()
        {
            // The peer is named after the editor's data type. For example, an editor deriving from
            // a base generic over int gives "Int32".
            if (CurrentEditor == null)
            {
                return new GenericAutomationPeer(this, null);
            }

            var baseType = CurrentEditor.GetType().BaseType;
            if (baseType == null)
            {
                return new GenericAutomationPeer(this, null);
            }

            var ti = baseType.GetTypeInfo();
            if (ti == null)
            {
                return new GenericAutomationPeer(this, null);
            }

            // If the direct base type is not generic, the lookup goes exactly one level further
            // up. For example, with X : Y and Y : Base<double>, the name is "Double". Deeper
            // hierarchies get no name.
            if (!ti.GenericTypeArguments.Any() && ti.BaseType != null)
            {
                ti = ti.BaseType.GetTypeInfo();
            }

            var type = ti.GenericTypeArguments.FirstOrDefault();
            if (type != null)
            {
                return new GenericAutomationPeer(this, type.Name);
            }

            return new GenericAutomationPeer(this, null);
        }

        #region INotifyPropertyChanged implementation
        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises the <see cref="E:PropertyChanged" /> event for
        /// a given property name.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // Copied to a local so that a handler removed between the null check and the call
            // cannot cause a null dereference.
            var eventHandler = this.PropertyChanged;
            if (eventHandler != null)
            {
                eventHandler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
    }
}
