namespace Cognex.Designer.HMI.Internal.Input
{
	using System;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Controls.Primitives;
	using System.Windows.Input;
	using System.Windows.Ink;
	using System.Windows.Media;
	using System.Windows.Media.Animation;
	using System.Collections.Generic;
    using System.Text;
    using System.Globalization;

    /// <summary>
    /// Interaction logic for KeyPad.xaml
    /// </summary>
    public partial class KeyPad : Window
    {
        #region Fields

        private readonly string _decimalSeparator;
        private readonly StringBuilder _InputString = new StringBuilder();

        private double _initialValue;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="KeyPad"/> class.
        /// </summary>
        public KeyPad()
        {
            // Required to initialize variables
            this.InitializeComponent();
            // The separator comes from the current culture so that typed text parses with
            // double.TryParse.
            _decimalSeparator = NumberFormatInfo.CurrentInfo.NumberDecimalSeparator;
            this.BtnPoint.Content = _decimalSeparator;

            SetEvents();
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the number of decimal places.
        /// </summary>
        /// <value>The number of decimal places.</value>
        public int DecimalPlaces { get; set; }

        /// <summary>
        /// Gets or sets the initial value of the input field.
        /// </summary>
        /// <value>The initial value.</value>
        public double InitialValue
        {
            set
            {
                _initialValue = value;
				// DecimalPlaces must be set before InitialValue, because this setter reads it.
				if (DecimalPlaces > 0)
				{
					// Default Math.Round rounds midpoints to even. With 2 places, 0.125 shows as
					// 0.12, so the shown start value can differ from what OK would produce.
					this.TxtCurrentValue.Text = Math.Round(_initialValue, this.DecimalPlaces).ToString();
				}
				else
				{
					// The cast truncates toward zero: -2.7 shows as -2.
					this.TxtCurrentValue.Text = ((int)_initialValue).ToString();					
				}
				// Seeds the edit buffer with the shown text, so keys edit the start value rather
				// than an empty field.
				this._InputString.Clear();
                this._InputString.Insert(0, this.TxtCurrentValue.Text);
            }
			get
			{
				return _initialValue;
			}
        }

        /// <summary>
        /// Gets or sets the maximum allowed value.
        /// </summary>
        /// <value>The maximum allowed value.</value>
        public double Maximum { get; set; } = double.NaN;

        /// <summary>
        /// Gets or sets the minimum allowed value.
        /// </summary>
        /// <value>The minimum allowed value.</value>
        public double Minimum { get; set; } = double.NaN;

        /// <summary>
        /// Gets or sets the value of the current field.
        /// </summary>
        /// <value>The value of the current field.</value>
        public double Value { get; set; }


        /// <summary>
        /// Gets or sets the Zoom value
        /// </summary>
        /// <value>The zoom value.</value>
        public double Zoom
        {
            get
            {
                return this.Scale.ScaleX;
            }
            set
            {
                // Both axes get the same factor. Because this is a LayoutTransform, SizeToContent
                // grows the window with it.
                this.Scale.ScaleX = value;
                this.Scale.ScaleY = value;
            }
        }

        #endregion

        #region Private Methods and Event Handlers

        /// <summary>
        /// Event handler for the Loaded event.  Sets the Title of the window to the proper
        /// instructions and visibility of certain elements.
        /// </summary>
        /// <param name="sender">Object that fired the event.</param>
        /// <param name="e">The event data.</param>
        private void ParentLoaded(object sender, RoutedEventArgs e)
        {
            if (!double.IsNaN(this.Maximum) && !double.IsNaN(this.Minimum))
            {
                this.Title = String.Format(
                            Designer.HMI.Properties.Resources.EnterNumber01, this.Minimum, this.Maximum);
            }

            // Hidden keeps the cell in the UniformGrid, so the other keys do not shift position.
            if (this.DecimalPlaces <= 0)
            {
                this.BtnPoint.Visibility = Visibility.Hidden;
            }
            else
            {
                this.BtnPoint.Visibility = Visibility.Visible;
            }
        }

		/// <summary>
        /// Event handler for the click on the Ok Button. Save the value to the property and
        /// set the dialog result to true.
        /// </summary>
        /// <param name="sender">Object that fired the event.</param>
        /// <param name="e">The event data.</param>
        private void BtnOk_Click(object sender, RoutedEventArgs e)
        {
            double value;
            // This parses with the current culture, which gives the same separator the point key
            // inserts. An empty entry or a lone "-" fails.
            if (!double.TryParse(this.TxtCurrentValue.Text, out value))
            {
                this.BadValue();
                return;
            }
            // AwayFromZero rounds midpoints outward. With 0 places, 2.5 gives 3 and -2.5 gives -3.
            value = Math.Round(value, this.DecimalPlaces, MidpointRounding.AwayFromZero);

            // NaN means no limit. If either bound is NaN, neither bound is enforced.
            if (double.IsNaN(this.Maximum) || double.IsNaN(this.Minimum))
            {
                this.Value = value;
                this.DialogResult = true;
            }
            else if (value >= this.Minimum && value <= this.Maximum)
            {
                this.Value = value;
                this.DialogResult = true;
            }
            else
            {
                // The dialog stays open so the entry can be corrected.
                this.BadValue();
            }
        }

        private void BadValue()
		{
			this.Border.BorderBrush = new SolidColorBrush(Colors.Red);
		}

		private void SetEvents()
		{
			// The flag ensures the handlers are attached only once.
			if(!_loaded)
			{
				_loaded = true;
				this.Loaded += new RoutedEventHandler(this.ParentLoaded);

				this.BtnOk.Click += new RoutedEventHandler(this.BtnOk_Click);
				this.BtnOk.TouchUp += new EventHandler<TouchEventArgs>(this.BtnOk_Click);
			}
							
		}


		/// <summary>
        /// Event handler for the key up on the keypad.
        /// </summary>
        /// <param name="sender">Object that fired the event.</param>
        /// <param name="e">The event data.</param>
        private void KeyPad_Click(object sender, RoutedEventArgs e)
        {
            // PreviewKeyUp on the grid fires for every key. Only Return and Space, the keys that
            // activate a focused button, count as a press.
            if (e is KeyEventArgs && (((KeyEventArgs)e).Key != Key.Return && ((KeyEventArgs)e).Key != Key.Space)) return;
            // Mouse events promoted from a touch carry a StylusDevice. Skipping them means a tap
            // is handled once, by TouchUp, and not again by the promoted mouse event.
            if (e is MouseButtonEventArgs && ((MouseButtonEventArgs)e).StylusDevice != null) return;
            Button targetButton = (Button)e.Source;
            try {
                if (targetButton == this.BtnSign)
                {
                    if (this._InputString.Length > 0)
                    {
                        // The sign key toggles a leading minus. On an empty buffer it starts the
                        // entry with "-".
                        if (this._InputString[0].ToString() == "-")
                        {
                            this._InputString.Remove(0, 1);
                        }
                        else
                        {
                            this._InputString.Insert(0, "-");
                        }
                    }
                    else
                    {
                        this._InputString.Append("-");
                    }
                }
                else if (targetButton == this.BtnPoint)
                {
                    // This allows at most one decimal separator.
                    if(!_InputString.ToString().Contains(_decimalSeparator))
						_InputString.Append(_decimalSeparator);
                }
                else if (targetButton == this.BtnEsc)
                {
                    this.DialogResult = false;
                }
                else if (targetButton == this.BtnOk)
                {
                }
                else if (targetButton == this.BtnBksp)
                {
                    if (_InputString.Length > 0)
                        _InputString.Remove(TxtCurrentValue.Text.Length-1, 1);
                }
                else
                {
                    _InputString.Append(Convert.ToString(targetButton.Content));
                }
            }
            finally
            {
                // This runs for every key, including Esc, so the text box always mirrors the
                // buffer.
                UpdateText();
            }
        }

        /// <summary>
        /// Shows the current input in the text box.
        /// </summary>
        private void UpdateText()
        {
            TxtCurrentValue.Text = _InputString.ToString();
        }

		bool _loaded = false;
		#endregion
	}
}
