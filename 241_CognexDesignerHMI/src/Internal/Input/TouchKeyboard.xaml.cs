using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;

namespace Cognex.Designer.HMI.Internal.Input
{
    /// <summary>
    /// Interaction logic for TouchKeyboard.xaml
    /// </summary>
    public class TouchKeyboard : Window, IComponentConnector
    {
        private readonly System.Text.StringBuilder buffer;
        private bool _loadedHandlerRegistered;
        private bool _focusable;
        private bool _isPasswordEntry;
        private bool _isUpperCase;
        private int _prevCaretIndex;
        private double _zoom;
        private int _maximumLength;
        private bool _multiLine;
        private bool _contentLoaded;

        internal Grid Host;
        internal Button Button7;
        internal Button BtnBksp;
        internal Button BtnEnter;
        internal Button BtnShift;
        internal Button BtnSpace;
        internal TextBox EntryTextBox;
        internal PasswordBox EntryPasswordBox;
        internal Button BtnEsc;

        public TouchKeyboard()
        {
            this.buffer = new System.Text.StringBuilder();
            this._prevCaretIndex = -1;
            this._zoom = 1.0;

            this.InitializeComponent();
            this.IsPasswordEntry = false;
            this.RegisterLoadedHandler();
        }

        public bool IsPasswordEntry
        {
            get { return this._isPasswordEntry; }
            set
            {
                this._isPasswordEntry = value;

                if (this._isPasswordEntry)
                {
                    this.EntryTextBox.Visibility = Visibility.Hidden;
                    this.EntryPasswordBox.Visibility = Visibility.Visible;
                }
                else
                {
                    this.EntryTextBox.Visibility = Visibility.Visible;
                    this.EntryPasswordBox.Visibility = Visibility.Hidden;
                }
            }
        }

        public int MaximumLength
        {
            get { return this._maximumLength; }
            set
            {
                this._maximumLength = value;
            }
        }

        public bool MultiLine
        {
            get { return this._multiLine; }
            set
            {
                this._multiLine = value;
            }
        }

        public string Text
        {
            get
            {
                if (this.IsPasswordEntry)
                {
                    return this.EntryPasswordBox.Password;
                }

                return this.EntryTextBox.Text;
            }

            set
            {
                if (this.IsPasswordEntry)
                {
                    this.EntryPasswordBox.Password = value;
                }
                else
                {
                    this.EntryTextBox.Text = value;
                }
            }
        }

        public double Zoom
        {
            get { return this._zoom; }
            set
            {
                this._zoom = value;
                this.Scale();
            }
        }

        internal void Backspace()
        {
            int num;

            if (this.Text.Length <= 0)
            {
                return;
            }

            if (this.EntryTextBox.CaretIndex == 0 && this.EntryTextBox.SelectionLength <= 0 && !this.IsPasswordEntry)
            {
                return;
            }

            this.InitializeTextEntry();

            if (this.IsPasswordEntry)
            {
                this.buffer.Remove(this.Text.Length - 1, 1);
            }
            else
            {
                num = this.EntryTextBox.CaretIndex;

                if (this.EntryTextBox.SelectionLength > 0)
                {
                    this.buffer.Remove(this.EntryTextBox.SelectionStart, this.EntryTextBox.SelectionLength);
                    this._prevCaretIndex = num;
                }
                else if (this.EntryTextBox.CaretIndex > 0)
                {
                    this.buffer.Remove(this.EntryTextBox.CaretIndex - 1, 1);
                    this._prevCaretIndex = num - 1;
                }
            }

            this.SetEntryText();

            if (this.IsPasswordEntry)
            {
                return;
            }

            this.EntryTextBox.CaretIndex = this._prevCaretIndex;
        }

        internal void CharacterInput(string character)
        {
            int num;

            if (character.Length <= 0)
            {
                return;
            }

            this.InitializeTextEntry();

            if (this.IsPasswordEntry)
            {
                this.buffer.Append(character);
            }
            else
            {
                num = this.EntryTextBox.CaretIndex;

                if (this.EntryTextBox.SelectionLength > 0)
                {
                    this.buffer.Remove(this.EntryTextBox.SelectionStart, this.EntryTextBox.SelectionLength);
                }

                this.buffer.Insert(num, character);

                this._prevCaretIndex = num + 1;
            }

            if (this._maximumLength > 0 && this.buffer.Length > this._maximumLength)
            {
                return;
            }

            this.SetEntryText();

            if (this.IsPasswordEntry)
            {
                return;
            }

            this.EntryTextBox.CaretIndex = this._prevCaretIndex;
        }

        private void KeyEvent(object sender, RoutedEventArgs e)
        {
            MouseButtonEventArgs mouseButtonEventArgs = e as MouseButtonEventArgs;

            if (mouseButtonEventArgs != null)
            {
                if (mouseButtonEventArgs.StylusDevice != null)
                {
                    return;
                }
            }
            else
            {
                KeyEventArgs keyEventArgs = e as KeyEventArgs;

                if (keyEventArgs != null)
                {
                    if (keyEventArgs.Key == Key.Return)
                    {
                        this.DialogResult = true;
                    }

                    return;
                }
            }

            Button sourceButton = e.Source as Button;

            if (sourceButton == null)
            {
                return;
            }

            if (sourceButton == this.BtnBksp)
            {
                this.SetFocusable();
                this.Backspace();
            }
            else if (sourceButton == this.BtnEnter)
            {
                this.DialogResult = true;
            }
            else if (sourceButton == this.BtnEsc)
            {
                this.DialogResult = false;
            }
            else if (sourceButton == this.BtnShift)
            {
                this.ToggleCase();
            }
            else if (sourceButton == this.BtnSpace)
            {
                this.SetFocusable();
                this.CharacterInput(" ");
            }
            else
            {
                this.SetFocusable();
                this.CharacterInput(Convert.ToString(sourceButton.Content));
            }

            Keyboard.Focus(this.EntryTextBox);
        }

        private void SetEntryText()
        {
            this.Text = this.buffer.ToString();
        }

        private void InitializeTextEntry()
        {
            this.buffer.Clear();
            this.buffer.Append(this.Text);
        }

        private void Scale()
        {
            if (this._zoom == 1.0)
            {
                this.Host.LayoutTransform = null;
                return;
            }

            if (!(this.Host.LayoutTransform is ScaleTransform))
            {
                this.Host.LayoutTransform = new ScaleTransform(this._zoom, this._zoom);
                return;
            }

            ((ScaleTransform)this.Host.LayoutTransform).ScaleX = this._zoom;
            ((ScaleTransform)this.Host.LayoutTransform).ScaleY = this._zoom;
        }

        [GeneratedCode("PresentationBuildTasks", "10.0.3.0")]
        [DebuggerNonUserCode()]
        public void InitializeComponent()
        {
            if (this._contentLoaded)
            {
                return;
            }

            this._contentLoaded = true;
            Uri resourceLocator = new Uri("/Cognex.Designer.HMI;component/internal/input/touchkeyboard.xaml", UriKind.Relative);
            Application.LoadComponent(this, resourceLocator);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [GeneratedCode("PresentationBuildTasks", "10.0.3.0")]
        [DebuggerNonUserCode()]
        void IComponentConnector.Connect(int connectionId, object target)
        {
            switch (connectionId)
            {
                case 1:
                    this.Host = ((System.Windows.Controls.Grid)(target));
                    this.Host.AddHandler(System.Windows.UIElement.PreviewKeyUpEvent, new System.Windows.Input.KeyEventHandler(this.KeyEvent));
                    this.Host.PreviewMouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.KeyEvent);
                    this.Host.TouchUp += new EventHandler<System.Windows.Input.TouchEventArgs>(this.KeyEvent);
                    return;
                case 2:
                    this.Button7 = ((System.Windows.Controls.Button)(target));
                    return;
                case 3:
                    this.BtnBksp = ((System.Windows.Controls.Button)(target));
                    return;
                case 4:
                    this.BtnEnter = ((System.Windows.Controls.Button)(target));
                    return;
                case 5:
                    this.BtnShift = ((System.Windows.Controls.Button)(target));
                    return;
                case 6:
                    this.BtnSpace = ((System.Windows.Controls.Button)(target));
                    return;
                case 7:
                    this.EntryTextBox = ((System.Windows.Controls.TextBox)(target));
                    return;
                case 8:
                    this.EntryPasswordBox = ((System.Windows.Controls.PasswordBox)(target));
                    return;
                case 9:
                    this.BtnEsc = ((System.Windows.Controls.Button)(target));
                    return;
            }

            this._contentLoaded = true;
        }

        private void SetFocusable()
        {
            if (this._focusable)
            {
                return;
            }

            this._focusable = true;
        }

        private void RegisterLoadedHandler()
        {
            if (this._loadedHandlerRegistered)
            {
                return;
            }

            this._loadedHandlerRegistered = true;
            this.Loaded += new RoutedEventHandler(this.OnLoaded);
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            Keyboard.Focus(this.EntryTextBox);
            this.EntryTextBox.CaretIndex = this.EntryTextBox.Text.Length;
        }

        private void ToggleCase()
        {
            foreach (var button in this.Host.Children)
            {
                Button normalButton = button as Button;

                if (normalButton == null)
                {
                    continue;
                }

                if (normalButton.Tag != null)
                {
                    object alternateContent = normalButton.Tag;
                    normalButton.Tag = normalButton.Content;
                    normalButton.Content = alternateContent;
                }
                else if (this._isUpperCase)
                {
                    normalButton.Content = Convert.ToString(normalButton.Content).ToLower();
                }
                else
                {
                    normalButton.Content = Convert.ToString(normalButton.Content).ToUpper();
                }
            }

            this._isUpperCase = !this._isUpperCase;
        }
    }
}
