/*
 * Generic base for WPF editors of one shape type. Its look comes from a style loaded in the
 * constructor, and its template supplies a PART_BaseRoot element and a PART_SelectedSpaceName
 * combo box. Image and Subject values are forwarded to the inherited ViewModel. The combo box lets
 * the user pick a space name or type one: typed text is committed on Return or when focus is lost,
 * and registered with the view model if it matches no current item. While the control is loaded,
 * the view model's SelectedSpaceName changes are written back to the combo box.
 */
using MivaNix;
using Cognex.VisionProUI.Controls.Internal.Models;
using Cognex.VisionProUI.Controls.Internal.Utils;
using Cognex.VisionProUI.Controls.Internal.ViewModels;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace Cognex.VisionProUI.Controls.Internal.Controls
{
	[TemplatePart(Name = "PART_BaseRoot", Type = typeof(Grid))]
	public abstract class ShapeEditBase<T> : WpfEditBase<ShapeEditBaseViewModelViewModel<T>>
		where T : class, IShape, IChangedEvent
	{
		#region Properties
		public static readonly DependencyProperty ImageProperty =
			DependencyProperty.Register(nameof(Image), typeof(IImage), typeof(ShapeEditBase<T>),
				new PropertyMetadata(null, OnImageChanged));

		public static readonly DependencyProperty SubjectProperty =
			DependencyProperty.Register(nameof(Subject), typeof(T), typeof(ShapeEditBase<T>),
				new PropertyMetadata(null, OnSubjectChanged));

		public IImage Image
		{
			get => GetValue(ImageProperty) as IImage;
			set => SetValue(ImageProperty, value);
		}

		private static void OnImageChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			if (d is ShapeEditBase<T> ct)
			{
				ct.OnImageChanged(e);
			}
		}

		/// <summary>
		/// The inequality is a reference comparison on the boxed values, so only a different image
		/// instance is pushed to ViewModel.Image.
		/// </summary>
		private void OnImageChanged(DependencyPropertyChangedEventArgs e)
		{
			if (e.NewValue != e.OldValue)
			{
				ViewModel.Image = e.NewValue as IImage;
			}
		}
		#endregion

		#region Methods
		/// <summary>
		/// Any key except Up and Down, Return included, turns the editing background on. Return
		/// then commits the text, which turns the background off again.
		/// </summary>
		private void SelectedSpaceName_KeyUp(object sender, KeyEventArgs e)
		{
			if (e.Key != Key.Up && e.Key != Key.Down)
			{
				UpdateBackground(true);
			}

			if (e.Key == Key.Return)
			{
				UpdateSelectedSpaceName();
			}
		}

		private void SelectedSpaceName_LostFocus(object sender, RoutedEventArgs e)
		{
			UpdateSelectedSpaceName();
		}

		/// <summary>
		/// Commits only text that matches neither the Id nor the Title of the selected item. For
		/// example, with a selected item whose Id is A and Title is Alpha, typing Alpha changes
		/// nothing, while typing B registers B and selects the space name the view model returns
		/// for it. With no selected item, any text, even empty, is registered.
		/// </summary>
		private void UpdateSelectedSpaceName()
		{
			var selected = _selectedSpaceName.SelectedItem as SpaceName;
			var focusedValue = _selectedSpaceName.Text;
			if (focusedValue != selected?.Id && focusedValue != selected?.Title)
			{
				ViewModel.RegisterSpace(_selectedSpaceName.Text);
				ViewModel.SelectedSpaceName = ViewModel.GetSpaceName(_selectedSpaceName.Text);
			}

			UpdateBackground(false);
		}

		/// <summary>
		/// Requires the combo box template to contain a TextBox named PART_EditableTextBox whose
		/// parent is a Border; otherwise the casts throw. The Border is tinted while editing and
		/// turns white again after a commit.
		/// </summary>
		private void UpdateBackground(bool isEditing)
		{
			var textBox = (TextBox)_selectedSpaceName.Template.FindName("PART_EditableTextBox", _selectedSpaceName);
			var border = (Border)textBox.Parent;
			border.Background = isEditing
				? new SolidColorBrush(Color.FromRgb(192, 192, 255))
				: Brushes.White;
		}

		private ComboBox _selectedSpaceName;

		/// <summary>
		/// The style is assigned per instance from the ShapeEditBaseStyle key. As a local value, it
		/// takes precedence over the default style key set in the static constructor.
		/// </summary>
		public ShapeEditBase()
		{
			var resourceDictionary = new ResourceDictionary();
			resourceDictionary.Source = new Uri("pack://application:,,,/Cognex.VisionProUI.Controls;component/Internal/Styles/ShapeEditBaseStyle.xaml", UriKind.RelativeOrAbsolute);
			Style = resourceDictionary["ShapeEditBaseStyle"] as Style;

			Loaded += ShapeEditBase_Loaded;
			Unloaded += ShapeEditBase_Unloaded;
		}

		private void ShapeEditBase_Unloaded(object sender, RoutedEventArgs e)
		{
			if (ViewModel is { })
			{
				ViewModel.PropertyChanged -= Vm_PropertyChanged;
			}
		}

		private void Vm_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			Dispatcher.Invoke(new Action(delegate
			{
				switch (e.PropertyName)
				{
					case nameof(IShapeEditBaseViewModel.SelectedSpaceName):
						if (sender is IShapeEditBaseViewModel vm)
						{
							_selectedSpaceName.SelectedItem = vm.SelectedSpaceName;
						}
						break;
				}
			}));
		}

		/// <summary>
		/// Removing the handler before adding it keeps a single subscription when the control is
		/// loaded more than once, for example after being taken out of and put back into the visual
		/// tree. Unloaded drops the subscription.
		/// </summary>
		private void ShapeEditBase_Loaded(object sender, RoutedEventArgs e)
		{
			if (ViewModel is { })
			{
				ViewModel.PropertyChanged -= Vm_PropertyChanged;
				ViewModel.PropertyChanged += Vm_PropertyChanged;
			}
		}
		#endregion

		#region Subject
		public T Subject
		{
			get => GetValue(SubjectProperty) as T;
			set => SetValue(SubjectProperty, value);
		}

		/// <summary>
		/// Compares references, so setting the same shape object again does not reach the view
		/// model.
		/// </summary>
		private static void OnSubjectChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			if (d is ShapeEditBase<T> ct)
			{
				if (e.NewValue != e.OldValue)
				{
					ct.ViewModel.Subject = e.NewValue as T;
				}
			}
		}
		#endregion

		/// <summary>
		/// Runs when the template is applied: it gives the root part ViewModel as its DataContext
		/// and hooks up the space-name combo box. Either step is skipped if its part is not found.
		/// </summary>
		public override void OnApplyTemplate()
		{
			base.OnApplyTemplate();

			if (GetTemplateChild("PART_BaseRoot") is FrameworkElement element)
			{
				element.DataContext = ViewModel;
			}

			if (Template.FindName("PART_SelectedSpaceName", this) is ComboBox comboBox)
			{
				_selectedSpaceName = comboBox;
				_selectedSpaceName.LostFocus += SelectedSpaceName_LostFocus;
				_selectedSpaceName.KeyUp += SelectedSpaceName_KeyUp;
				_selectedSpaceName.SetValue(ElectricMode.TriggerOnProperty, nameof(ViewModel.SelectedSpaceName));
			}
		}

		/// <summary>
		/// Each closed generic type runs its own static constructor, so every
		/// ShapeEditBase&lt;T&gt; uses its own type as the default style key.
		/// </summary>
		static ShapeEditBase()
		{
			DefaultStyleKeyProperty.OverrideMetadata(
				typeof(ShapeEditBase<T>),
				new FrameworkPropertyMetadata(typeof(ShapeEditBase<T>)));
		}
	}
}
