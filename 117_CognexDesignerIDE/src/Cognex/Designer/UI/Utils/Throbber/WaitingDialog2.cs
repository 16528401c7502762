using System.Windows;
using System.Windows.Controls;

namespace Cognex.Designer.UI.Utils.Throbber
{
	/// <summary>
	/// The small borderless window that the background waiter shows on its own UI thread while
	/// work runs: it shows Message and stays open (hidden between waits) for the next one.
	/// </summary>
	public class WaitingDialog2 : Window
	{
		private readonly TextBlock messageText;

		public WaitingDialog2()
		{
			WindowStyle = WindowStyle.None;
			ResizeMode = ResizeMode.NoResize;
			SizeToContent = SizeToContent.WidthAndHeight;
			ShowInTaskbar = false;
			Topmost = true;
			messageText = new TextBlock { Margin = new Thickness(24), TextWrapping = TextWrapping.Wrap, MaxWidth = 400 };
			Content = new Border { BorderThickness = new Thickness(1), BorderBrush = System.Windows.Media.Brushes.Gray, Child = messageText };
		}

		public string Message
		{
			get { return messageText.Text; }
			set { messageText.Text = value; }
		}
	}
}
