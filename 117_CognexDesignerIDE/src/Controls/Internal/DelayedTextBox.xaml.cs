using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;

namespace Cognex.Designer.IDE.Controls.Internal
{
    /// <summary>
    /// An extended textbox with a delayed update property.
    /// The text property does not change immediately while typing,
    /// but it changes after a specific delay when the user stopped typing.
    /// </summary>
    public class DelayedTextBox : TextBox, INotifyPropertyChanged
    {
        /// <summary>
        /// The backing store for the DelayedText property
        /// </summary>
        public static readonly DependencyProperty DelayedTextProperty =
                    DependencyProperty.Register(nameof(DelayedText), typeof(string), typeof(DelayedTextBox),
                    new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnDelayedTextPropertyChanged));
        /// <summary>
        /// Gets the text of the DelayedTextBox
        /// </summary>
        public string DelayedText
        {
            get { return (string)GetValue(DelayedTextProperty); }
            set { SetValue(DelayedTextProperty, value); }
        }

        public DelayedTextBox() : base()
        {
            this.TextChanged += DelayedTextBox_TextChanged;
        }

        ~DelayedTextBox()
        {
            this.TextChanged -= DelayedTextBox_TextChanged;
        }

        #region Text

        /// <summary>
        /// Called when the DelayedTextProperty changed
        /// </summary>
        /// <param name="sender">The <see cref="DependencyObject."/> that changed the DelayedTextProperty</param>
        /// <param name="e">Additional Event information</param>
        private static void OnDelayedTextPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            DelayedTextBox textbox = sender as DelayedTextBox;
            string value = e.NewValue as string;
            if (e.OldValue == e.NewValue) return;

            if (textbox != null)
            {
                var txt = textbox.Text;
                if (txt != value)
                {
                    textbox.Text = value;
                }
            }
        }
        #endregion

        /// <summary>
        /// An event being raised when the DelayedTextChanged event changed.
        /// </summary>
        public event Action<object, EventArgs> DelayedTextChanged;

        /// <summary>
        /// Raises when the value of a property changes
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The object has been locked while the delay time is checking.
        /// </summary>
        readonly object tmpLock = new object();

        int delay = 400;
        /// <summary>
        /// Gets or sets the delay in millisceonds to DelayedText from Text.
        /// </summary>
        public int Delay
        {
            get
            {
                return delay;
            }
            set
            {
                delay = value;
                if (PropertyChanged == null)
                    return;
                PropertyChanged(this, new PropertyChangedEventArgs("Delay"));
            }
        }

        /// <summary>
        /// Determine when the last time the text changed.
        /// The time delay is calculated from this value.
        /// </summary>
        DateTime lastChangeDatetime;

        /// <summary>
        /// This event handler fires when the text changes
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="e">Additional Event information</param>
        void DelayedTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            lock (tmpLock)
            {
                this.lastChangeDatetime = DateTime.Now;
                Task.Factory.StartNew(this.CheckDelayThenChange);
            }
        }

        /// <summary>
        /// Checks delay time and assign the text to delayed text property
        /// only if the current text is the last text typed.
        /// </summary>
        void CheckDelayThenChange()
        {
            var beginChangeTime = DateTime.Now;
            Thread.Sleep(this.Delay);

            bool isTextPropertyNeedToBeLastest;
            lock (tmpLock)
            {
                isTextPropertyNeedToBeLastest = this.lastChangeDatetime > beginChangeTime;
            }

            if (isTextPropertyNeedToBeLastest)
            {
                return;
            }

            this.Dispatcher.Invoke(delegate
                {
                    this.DelayedText = this.Text;
                    EventArgs arg = new EventArgs();
                    if (this.DelayedTextChanged != null)
                    {
                        this.DelayedTextChanged(this, arg);
                    }
                });
        }

    }
}
