/*
 * Keeps an integer array and its semicolon-separated text in step through two dependency
 * properties. A change to ValidatedString is parsed into Value, and a change to Value is formatted
 * back into ValidatedString. The flags updatingValue and updatingString are set around each of
 * these writes, so the change callback it triggers returns early instead of writing back again.
 * Editable is recalculated on every Value change. The text box handler refreshes HasError from WPF
 * validation and raises TextChanged.
 */
namespace Cognex.Designer.IDE.Controls.Internal
{
    using System;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;

    public partial class IntegerArrayEditControl : UserControl
    {
        public static readonly DependencyProperty ValidatedStringProperty;
        public static readonly DependencyProperty ValueProperty;
        public static readonly DependencyProperty HasErrorProperty;
        public static readonly DependencyProperty EditableProperty;

        /// <summary>
        /// Set while the string callback writes Value, so the Value callback does not rewrite the
        /// string the user is typing.
        /// </summary>
        private bool updatingValue;
        /// <summary>
        /// Set while the Value callback writes ValidatedString, so the string callback does not
        /// parse it back into a new array.
        /// </summary>
        private bool updatingString;

        /// <summary>
        /// Event for value change notification. (Event interface)
        /// </summary>
        public event EventHandler TextChanged;

        static IntegerArrayEditControl()
        {
            ValidatedStringProperty = DependencyProperty.Register("ValidatedString", typeof(string), typeof(IntegerArrayEditControl), new PropertyMetadata(null, OnValidatedStringPropertyChanged));
            ValueProperty = DependencyProperty.Register(nameof(Value), typeof(int[]), typeof(IntegerArrayEditControl), new PropertyMetadata(null, OnEditableValuePropertyChanged));
            HasErrorProperty = DependencyProperty.Register("HasError", typeof(bool), typeof(IntegerArrayEditControl), new PropertyMetadata(false));
            EditableProperty = DependencyProperty.Register(nameof(Editable), typeof(bool), typeof(IntegerArrayEditControl), new PropertyMetadata(true));
        }

        public IntegerArrayEditControl()
        {
            InitializeComponent();
        }

        public bool Editable
        {
            get { return (bool)GetValue(EditableProperty); }
            set { SetValue(EditableProperty, value); }
        }

        public string ValidatedString
        {
            get { return (string)GetValue(ValidatedStringProperty); }
            set { SetValue(ValidatedStringProperty, value); }
        }

        public int[] Value
        {
            get { return (int[])GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        /// <summary>
        /// Error marker.
        /// </summary>
        public bool HasError
        {
            get { return (bool)GetValue(HasErrorProperty); }
            set { SetValue(HasErrorProperty, value); }
        }

        /// <summary>
        /// Notify changes to external observers.
        /// </summary>
        private void OnTextChanged(EventArgs e)
        {
            this.TextChanged?.Invoke(this, e);
        }

        /// <summary>
        /// Validated string has changed. Check for value change.
        /// </summary>
        private static void OnValidatedStringPropertyChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            var ctrl = obj as IntegerArrayEditControl;

            if (ctrl.updatingString == true)
            {
                return;
            }

            // Detect unwanted empty-string updates when the textbox is empty.
            string oldString = Convert.ToString(e.OldValue);
            string newString = Convert.ToString(e.NewValue);
            // Convert.ToString turns null into an empty string, so a change from null to empty
            // counts as no change and leaves Value untouched.
            if (string.Equals(oldString, newString) == true)
            {
                return;
            }

            // The try/finally resets the flag even when FromString throws on a piece that is not
            // an integer. Otherwise every later Value change would skip the string update.
            ctrl.updatingValue = true;
            try
            {
                ctrl.Value = ctrl.FromString(newString);
            }
            finally
            {
                ctrl.updatingValue = false;
            }
        }

        /// <summary>
        /// Value has changed. Update string.
        /// </summary>
        private static void OnEditableValuePropertyChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            var ctrl = obj as IntegerArrayEditControl;

            var oldValue = e.OldValue as int[];
            var newValue = e.NewValue as int[];

            // Checked before the updatingValue guard, so it applies whichever side started the
            // change. For example, 99 elements stay editable and 100 do not.
            ctrl.Editable = (newValue == null || newValue.Length < 100);

            if (ctrl.updatingValue == true)
            {
                return;
            }

            // A new array with the same contents as the old one leaves the text alone, which keeps
            // the user's own spacing.
            if (!ctrl.IsModified(newValue, oldValue))
            {
                return;
            }

            ctrl.updatingString = true;
            ctrl.ValidatedString = ctrl.ToString(newValue);
            ctrl.updatingString = false;
        }

        /// <summary>
        /// Compare the actual value to the new value
        /// </summary>
        private bool IsModified(int[] newValue, int[] oldValue)
        {
            if (newValue == null)
            {
                return (oldValue == null) ? false : true;
            }

            if (oldValue == null)
            {
                return true;
            }

            if (newValue.Length != oldValue.Length)
            {
                return true;
            }

            // Both lengths are equal here, so oldValue[i] is always in range. For example, {1,2}
            // against {1,3} differs at index 1 and returns true.
            return newValue.Where((t, i) => t != oldValue[i]).Any();
        }

        private string ToString(int[] value)
        {
            if (value == null)
            {
                return string.Empty;
            }

            // For example, {1,-2,3} becomes "1;-2;3", and an empty array becomes an empty string.
            return string.Join(";", value);
        }

        private int[] FromString(string value)
        {
            // Empty and whitespace-only pieces are dropped, so " 1;;2; " gives {1,2} and an empty
            // string gives an empty array, not null. int.Parse throws on text like "a" or on
            // values outside the int range.
            return value.Split(';').Where(n => n.Trim().Length > 0).Select(n => int.Parse(n.Trim())).ToArray();
        }

        /// <summary>
        /// Input textbox text has changed.
        /// </summary>
        private void InputTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            var textBox = sender as TextBox;

            // Reads the validation state of the sending text box, so HasError is current before
            // observers receive TextChanged.
            this.HasError = Validation.GetHasError(textBox);

            this.OnTextChanged(EventArgs.Empty);
        }
    }
}
