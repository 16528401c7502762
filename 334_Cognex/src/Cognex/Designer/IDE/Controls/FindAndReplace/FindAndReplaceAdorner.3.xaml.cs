/*
 * Shows, hides and steers keyboard focus for a find/replace panel hosted as an adorner. The two
 * Show methods make it visible and set the view model's ReplaceAvailable flag, while Hide
 * collapses it. Load, visibility and key handlers push keyboard focus into the search box. Escape
 * hides the panel, and Return or F3 bounce focus through the find button back to the search box.
 */
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Input;

using Cognex.ApplicationUI.Controls;

using Xceed.Wpf.DataGrid;

namespace Cognex.Designer.IDE.Controls.FindAndReplace
{
	public partial class FindAndReplaceAdorner : AdornerContentPresenter
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ShowFind()
		{
			Visibility = Visibility.Visible;
			viewModel.ReplaceAvailable = false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ShowFindAndReplace()
		{
			Visibility = Visibility.Visible;
			viewModel.ReplaceAvailable = true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Hide()
		{
			Visibility = Visibility.Collapsed;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnLoaded(object sender, RoutedEventArgs e)
		{
			// Takes focus only when nothing inside the panel already has it, so a focused child
			// keeps focus.
			if (!IsKeyboardFocusWithin)
			{
				Keyboard.Focus(searchText);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnLoaded2(object sender, RoutedEventArgs e)
		{
			// Unlike OnLoaded, this always forces focus into the search box.
			Keyboard.Focus(searchText);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void AdornerContentPresenter_PreviewKeyDown(object sender, KeyEventArgs e)
		{
			HandleEscapeKey(e);
			// While this flag is set, Return and F3 are not processed.
			if (keyHandled)
			{
				return;
			}
			if (e.Key == Key.Return || e.Key == Key.F3)
			{
				// The search box loses focus to the find button and then regains it.
				Keyboard.Focus(findButton);
				Keyboard.Focus(searchText);
				keyHandled = true;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void HandleEscapeKey(KeyEventArgs e)
		{
			if (e.Key == Key.Escape)
			{
				Hide();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SearchText_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			// NewValue is boxed, so the type test guards the cast; focus moves only on becoming
			// visible.
			if (e.NewValue is bool && (bool)e.NewValue)
			{
				Focus();
				Keyboard.Focus(searchText);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CloseButton_Click(object sender, RoutedEventArgs e)
		{
			Hide();
		}
	}
}
