/*
 * Holds a name-entry control's ComponentName dependency property and its view model's ShortName in
 * step in both directions. Outside the designer the constructor creates a NameEntryViewModel. The
 * ViewModel setter moves the PropertyChanged subscription to the new model and makes it the
 * DataContext. A change to ComponentName writes ShortName when the two differ. A view model change
 * copies ShortName back when StringUtil.AreVBEqual reports a difference, and these checks stop
 * each update from echoing back.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;

namespace Cognex.Designer.IDE.Controls.Internal
{
	using Cognex.Designer.Utils;
	/// <summary>
	/// Interaction logic for NameEntry.xaml
	/// </summary>
	public partial class NameEntry : UserControl
	{
		public static readonly DependencyProperty ComponentNameProperty
			= DependencyProperty.Register("ComponentName", typeof(string), typeof(NameEntry), new FrameworkPropertyMetadata("", NameChanged));

		NameEntryViewModel vm;
		public NameEntry()
		{
			InitializeComponent();

			if (!DesignerProperties.GetIsInDesignMode(this))
			{
				ViewModel = new NameEntryViewModel();
			}

			this.Focusable = true;
			this.Loaded += OnLoaded;
			this.GotFocus += NameEntry_GotFocus;
		}

		private void NameEntry_GotFocus(object sender, RoutedEventArgs e)
		{
			// When focus lands on the control itself rather than inside it, it is passed on to the
			// text box.
			if (this.IsFocused || ! this.IsKeyboardFocusWithin)
			{
				TxtName.Focus();
				e.Handled = true;
			}
		}

		private void OnLoaded(object sender, RoutedEventArgs e)
		{
			TxtName.SelectAll();
		}

		public string ComponentName
		{
			get { return (string)GetValue(ComponentNameProperty); }
			set { SetValue(ComponentNameProperty, value); }
		}

		public NameEntryViewModel ViewModel
		{
			get
			{
				return vm;
			}

			set
			{
				if (vm == value)
				{
					return;
				}

				// A model that equals the current one keeps the existing subscription and
				// DataContext.
				if (vm != null && vm.Equals(value))
				{
					return;
				}

				if (vm != null)
				{
					vm.PropertyChanged -= Vm_PropertyChanged;
				}
				vm = value;
				if (vm != null)
				{
					vm.PropertyChanged += Vm_PropertyChanged;
				}
				DataContext = vm;
			}
		}

		private static void NameChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			NameEntry model = d as NameEntry;
			if (model == null || model.ViewModel == null)
			{
				return;
			}

			string value = e.NewValue as string;
			if (! string.Equals(model.ViewModel.ShortName, value))
			{
				model.ViewModel.ShortName = value;
			}
		}

		private void Vm_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (!StringUtil.AreVBEqual(ComponentName, this.ViewModel .ShortName))
			{
				ComponentName = this.ViewModel.ShortName;
			}
		}
	}
}
