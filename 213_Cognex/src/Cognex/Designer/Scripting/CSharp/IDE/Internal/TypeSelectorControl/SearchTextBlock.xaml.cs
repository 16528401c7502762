/// <summary>
/// Interaction logic for SearchTextBlock.xaml
/// </summary>
using System.Windows;
using System.Windows.Controls;
using Cognex.Diagnostics.Enhanced;

namespace Cognex.Designer.Scripting.CSharp.IDE.Internal.TypeSelectorControl
{
	public partial class SearchTextBlock : UserControl
	{
		/// <summary>
		/// SearchText defaults to an empty string and Text defaults to null; a change to either one
		/// splits the text again.
		/// </summary>
		public static readonly DependencyProperty SearchTextProperty = DependencyProperty.Register("SearchText", typeof(string), typeof(SearchTextBlock), new PropertyMetadata("", HighlightText));
		public static readonly DependencyProperty TextProperty = DependencyProperty.Register(nameof(Text), typeof(string), typeof(SearchTextBlock), new PropertyMetadata(null, OnTextChanged));

		public SearchTextBlock()
		{
			InitializeComponent();
		}

		public string SearchText
		{
			get { return (string)GetValue(SearchTextProperty); }
			set { SetValue(SearchTextProperty, value); }
		}
		public string Text
		{
			get { return (string)GetValue(TextProperty); }
			set { SetValue(TextProperty, value); }
		}

		private void HighlightText(string source, string find)
		{
			// Null counts as empty, so IndexOf and Substring get valid arguments.
			if (source == null) source = "";
			if (find == null) find = "";

			// With no match, the whole text goes in FirstPart and the other two parts are cleared.
			if (source.IndexOf(find, System.StringComparison.InvariantCultureIgnoreCase) < 0)
			{
				FirstPart.Text = source;
				FoundPart.Text = "";
				EndPart.Text = "";
				return;
			}

			// For source "TypeSelector" and find "sel", loc is 4, giving "Type", "Sel", "ector".
			// An empty find gives loc 0, so all text lands in EndPart.
			var loc = source.IndexOf(find, System.StringComparison.InvariantCultureIgnoreCase);
			FirstPart.Text = source.Substring(0, loc);
			FoundPart.Text = source.Substring(loc, find.Length);
			EndPart.Text = source.Substring(loc + find.Length);
		}

		private static void HighlightText(DependencyObject o, DependencyPropertyChangedEventArgs e)
		{
			// The object comparison is by reference, so only the same instance skips the split.
			if (e.NewValue == e.OldValue)
			{
				return;
			}
			var instance = o as SearchTextBlock;
			if (instance == null)
			{
				return;
			}
			// Each callback pairs the new value with the other property's current value, so the
			// split stays in step whichever property changes.
			instance.HighlightText(instance.Text, e.NewValue as string);
		}
		private static void OnTextChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
		{
			if (e.NewValue == e.OldValue)
			{
				return;
			}
			var instance = o as SearchTextBlock;
			if (instance == null)
			{
				return;
			}
			instance.HighlightText(e.NewValue as string, instance.SearchText);
		}
	}
}
