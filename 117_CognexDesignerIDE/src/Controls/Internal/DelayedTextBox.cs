/*
 * A text box that publishes its text through DelayedText and DelayedTextChanged only after typing
 * has paused for Delay milliseconds. Each TextChanged stamps the time under syncObject and starts
 * a background task that sleeps for Delay. After waking, a task returns if a later change stamped
 * a newer time. Otherwise it marshals onto the dispatcher thread, writes DelayedText and then
 * raises DelayedTextChanged. A value written to DelayedText from a binding is copied back into
 * Text.
 */
using System;
using System.ComponentModel;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace Cognex.Designer.IDE.Controls.Internal
{
	public class DelayedTextBox : TextBox, INotifyPropertyChanged
	{
		/// <summary>
		/// Two-way by default, so the debounced text flows back to the bound source without setting
		/// Mode in XAML.
		/// </summary>
		public static readonly DependencyProperty DelayedTextProperty = DependencyProperty.Register("DelayedText", typeof(string), typeof(DelayedTextBox), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnDelayedTextChanged));

		/// <summary>
		/// Guards _lastTextChange, which the UI thread writes and background tasks read.
		/// </summary>
		private readonly object syncObject = new object();

		private int _delayMs = 400;

		private DateTime _lastTextChange;

		private Action<object, EventArgs> _delayedTextChanged;

		private PropertyChangedEventHandler _propertyChanged;

		public string DelayedText
		{
			get { return (string)GetValue(DelayedTextProperty); }
			set { SetValue(DelayedTextProperty, value); }
		}

		public DelayedTextBox()
		{
			TextChanged += OnTextChanged;
		}

		public event Action<object, EventArgs> DelayedTextChanged
		{
			// Lock-free compare-and-swap loop: the combine is retried if another thread replaced
			// the delegate in between, so no handler is lost.
			add
			{
				Action<object, EventArgs> comparand;
				Action<object, EventArgs> value2;
				do
				{
					comparand = _delayedTextChanged;
					value2 = (Action<object, EventArgs>)Delegate.Combine(comparand, value);
				}
				while (Interlocked.CompareExchange(ref _delayedTextChanged, value2, comparand) != comparand);
			}
			remove
			{
				Action<object, EventArgs> comparand;
				Action<object, EventArgs> value2;
				do
				{
					comparand = _delayedTextChanged;
					value2 = (Action<object, EventArgs>)Delegate.Remove(comparand, value);
				}
				while (Interlocked.CompareExchange(ref _delayedTextChanged, value2, comparand) != comparand);
			}
		}

		public event PropertyChangedEventHandler PropertyChanged
		{
			add
			{
				PropertyChangedEventHandler comparand;
				PropertyChangedEventHandler value2;
				do
				{
					comparand = _propertyChanged;
					value2 = (PropertyChangedEventHandler)Delegate.Combine(comparand, value);
				}
				while (Interlocked.CompareExchange(ref _propertyChanged, value2, comparand) != comparand);
			}
			remove
			{
				PropertyChangedEventHandler comparand;
				PropertyChangedEventHandler value2;
				do
				{
					comparand = _propertyChanged;
					value2 = (PropertyChangedEventHandler)Delegate.Remove(comparand, value);
				}
				while (Interlocked.CompareExchange(ref _propertyChanged, value2, comparand) != comparand);
			}
		}

		public int Delay
		{
			get
			{
				return _delayMs;
			}
			set
			{
				_delayMs = value;
				// Each waiting task reads Delay once, when it starts to sleep.
				_propertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Delay)));
			}
		}

		private static void OnDelayedTextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			DelayedTextBox delayedTextBox = d as DelayedTextBox;
			if ((object)delayedTextBox != null)
			{
				string textValue = e.NewValue as string;
				// The Text check stops a bound value that already matches the box from resetting
				// Text and its caret.
				if (e.OldValue != e.NewValue && (string)delayedTextBox.Text != textValue)
				{
					delayedTextBox.Text = textValue;
				}
			}
		}

		private void OnTextChanged(object sender, TextChangedEventArgs e)
		{
			lock (syncObject)
			{
				// Each keystroke moves this stamp forward, which makes every task already asleep
				// give up.
				_lastTextChange = DateTime.Now;
				Task.Factory.StartNew(WaitAndSetDelayedText);
			}
		}

		private void WaitAndSetDelayedText()
		{
			// Example with Delay 400: a task starts at 0 and another at 100; the first wakes at
			// 400, sees 100 > 0 and returns; the second wakes at 500, sees 100 not > 100 and sets
			// the text.
			DateTime utcNow = DateTime.Now;
			Thread.Sleep(Delay);
			bool textChangedSince;
			lock (syncObject)
			{
				textChangedSince = _lastTextChange > utcNow;
			}
			if (textChangedSince)
			{
				return;
			}

			// Invoke that change on the binding *and* the event in one go to maintain ordering...
			Dispatcher.Invoke(delegate
			{
				SetDelayedText();
			});
		}

		private void SetDelayedText()
		{
			// Reads Text when the update runs, not when the keystroke happened.
			DelayedText = base.Text;
			if (_delayedTextChanged != null)
			{
				EventArgs e = new EventArgs();
				_delayedTextChanged(this, e);
			}
		}
	}
}
