/*
 * A WPF window with up to three templated buttons whose clicks, by default, become a dialog
 * result: OK sets DialogResult to true, Cancel sets it to false, and the third button sets it to
 * null and closes. Each button's label, visibility, enabled state, command and command parameter
 * are dependency properties registered in the static constructor. OnApplyTemplate finds the
 * buttons in the current template and wires their Click events to private handlers. Once a caller
 * subscribes to a button's CLR event or sets its command, that button's handler raises the
 * matching bubbling routed event and leaves the dialog result alone. The constructor applies a
 * style found by key, and loads three resource dictionaries into the window first when that style
 * cannot be found.
 */
using System;
using Cognex.Designer.Themes.Properties;
using App.Startup;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using System.Windows.Input;

namespace Cognex.Designer.Themes.Controls
{
	[TemplatePart(Name = "PART_OKButton", Type = typeof(Button))]
	[TemplatePart(Name = "PART_CancelButton", Type = typeof(Button))]
	[TemplatePart(Name = "PART_ThirdButton", Type = typeof(Button))]
	public class DesignerDialogWindow : Window
	{
		/// <summary>
		/// Button taken from the applied template. It is kept so OnApplyTemplate can unhook its
		/// Click handler before a new template replaces it. It stays null until a template is
		/// applied, or when the template has no such element.
		/// </summary>
		private Button ok;

		/// <summary>
		/// Number of handlers currently attached through CancelButtonClicked. Any value above zero
		/// makes a Cancel click raise CancelButtonClickedEvent instead of setting DialogResult to
		/// false. okOverride and thirdOverride do the same for the other two buttons.
		/// </summary>
		private int cancelOverride;

		private int okOverride;

		private int thirdOverride;

		private Button cancel;

		private Button third;

		public static readonly DependencyProperty OkButtonContentProperty;

		public static readonly DependencyProperty CancelButtonContentProperty;

		public static readonly DependencyProperty ThirdButtonContentProperty;

		public static readonly DependencyProperty OkButtonVisibleProperty;

		public static readonly DependencyProperty CancelButtonVisibleProperty;

		public static readonly DependencyProperty ThirdButtonVisibleProperty;

		public static readonly DependencyProperty OkButtonIsEnabledProperty;

		public static readonly DependencyProperty CancelButtonIsEnabledProperty;

		public static readonly DependencyProperty ThirdButtonIsEnabledProperty;

		/// <summary>
		/// These routed events are raised from the window by the click handlers, and only when
		/// their button is overridden by a subscriber or a command.
		/// </summary>
		public static RoutedEvent OkButtonClickedEvent;

		public static RoutedEvent CancelButtonClickedEvent;

		public static RoutedEvent ThirdButtonClickedEvent;

		/// <summary>
		/// A non-null command is enough on its own, with no event subscriber, to divert that
		/// button's click away from setting the dialog result.
		/// </summary>
		public static readonly DependencyProperty OkButtonCommandProperty;

		public static readonly DependencyProperty CancelButtonCommandProperty;

		public static readonly DependencyProperty ThirdButtonCommandProperty;

		public static readonly DependencyProperty OkButtonCommandParameterProperty;

		public static readonly DependencyProperty CancelButtonCommandParameterProperty;

		public static readonly DependencyProperty ThirdButtonCommandParameterProperty;

		public event RoutedEventHandler CancelButtonClicked
		{
			// Each subscription increments the counter before adding the handler. With two
			// subscribers the count is 2, and the Cancel click keeps raising the event until both
			// have unsubscribed.
			add
			{
				cancelOverride++;
				AddHandler(CancelButtonClickedEvent, value);
			}
			remove
			{
				// The button falls back to its default only when its last handler is removed.
				if (cancelOverride > 0)
					cancelOverride--;
				RemoveHandler(CancelButtonClickedEvent, value);
			}
		}

		public event RoutedEventHandler OkButtonClicked
		{
			// Counts OK subscribers in the same way as CancelButtonClicked.
			add
			{
				okOverride++;
				AddHandler(OkButtonClickedEvent, value);
			}
			remove
			{
				// The button falls back to its default only when its last handler is removed.
				if (okOverride > 0)
					okOverride--;
				RemoveHandler(OkButtonClickedEvent, value);
			}
		}

		public event RoutedEventHandler ThirdButtonClicked
		{
			// Counts third-button subscribers in the same way as CancelButtonClicked.
			add
			{
				thirdOverride++;
				AddHandler(ThirdButtonClickedEvent, value);
			}
			remove
			{
				// The button falls back to its default only when its last handler is removed.
				if (thirdOverride > 0)
					thirdOverride--;
				RemoveHandler(ThirdButtonClickedEvent, value);
			}
		}

		/// <summary>
		/// The content is typed as object, so a string or any element can serve as the label. The
		/// default is Resources.OK here, Resources.Cancel for Cancel, and null for the third
		/// button.
		/// </summary>
		public object OkButtonContent
		{
			get
			{
				return GetValue(OkButtonContentProperty);
			}
			set
			{
				SetValue(OkButtonContentProperty, value);
			}
		}

		public object CancelButtonContent
		{
			get
			{
				return GetValue(CancelButtonContentProperty);
			}
			set
			{
				SetValue(CancelButtonContentProperty, value);
			}
		}

		public object ThirdButtonContent
		{
			get
			{
				return GetValue(ThirdButtonContentProperty);
			}
			set
			{
				SetValue(ThirdButtonContentProperty, value);
			}
		}

		/// <summary>
		/// OK and Cancel default to Visible and the third button to Collapsed, so a window left at
		/// its defaults shows two buttons.
		/// </summary>
		public Visibility OkButtonVisible
		{
			get
			{
				return (Visibility)GetValue(OkButtonVisibleProperty);
			}
			set
			{
				SetValue(OkButtonVisibleProperty, value);
			}
		}

		public Visibility CancelButtonVisible
		{
			get
			{
				return (Visibility)GetValue(CancelButtonVisibleProperty);
			}
			set
			{
				SetValue(CancelButtonVisibleProperty, value);
			}
		}

		public Visibility ThirdButtonVisible
		{
			get
			{
				return (Visibility)GetValue(ThirdButtonVisibleProperty);
			}
			set
			{
				SetValue(ThirdButtonVisibleProperty, value);
			}
		}

		/// <summary>
		/// All three IsEnabled properties default to true.
		/// </summary>
		public bool OkButtonIsEnabled
		{
			get
			{
				return (bool)GetValue(OkButtonIsEnabledProperty);
			}
			set
			{
				SetValue(OkButtonIsEnabledProperty, value);
			}
		}

		public bool CancelButtonIsEnabled
		{
			get
			{
				return (bool)GetValue(CancelButtonIsEnabledProperty);
			}
			set
			{
				SetValue(CancelButtonIsEnabledProperty, value);
			}
		}

		public bool ThirdButtonIsEnabled
		{
			get
			{
				return (bool)GetValue(ThirdButtonIsEnabledProperty);
			}
			set
			{
				SetValue(ThirdButtonIsEnabledProperty, value);
			}
		}

		public ICommand OkButtonCommand
		{
			get
			{
				return (ICommand)GetValue(OkButtonCommandProperty);
			}
			set
			{
				SetValue(OkButtonCommandProperty, value);
			}
		}

		public ICommand CancelButtonCommand
		{
			get
			{
				return (ICommand)GetValue(CancelButtonCommandProperty);
			}
			set
			{
				SetValue(CancelButtonCommandProperty, value);
			}
		}

		public ICommand ThirdButtonCommand
		{
			get
			{
				return (ICommand)GetValue(ThirdButtonCommandProperty);
			}
			set
			{
				SetValue(ThirdButtonCommandProperty, value);
			}
		}

		public object OkButtonCommandParameter
		{
			get
			{
				return GetValue(OkButtonCommandParameterProperty);
			}
			set
			{
				SetValue(OkButtonCommandParameterProperty, value);
			}
		}

		public object CancelButtonCommandParameter
		{
			get
			{
				return GetValue(CancelButtonCommandParameterProperty);
			}
			set
			{
				SetValue(CancelButtonCommandParameterProperty, value);
			}
		}

		public object ThirdButtonCommandParameter
		{
			get
			{
				return GetValue(ThirdButtonCommandParameterProperty);
			}
			set
			{
				SetValue(ThirdButtonCommandParameterProperty, value);
			}
		}

		/// <summary>
		/// StartupHelper.Initialize runs before every registration below. Each PropertyMetadata
		/// fixes the default that instances report until a value is set on them.
		/// </summary>
		static DesignerDialogWindow()
		{
			StartupHelper.Initialize();
			// Names come from ResourceCatalog.ResourceStrings.X2AAjSZlW by integer key. Register
			// throws if one name is registered twice for the same owner type, so each key must
			// yield a distinct name.
			OkButtonContentProperty = DependencyProperty.Register(ResourceCatalog.ResourceStrings.X2AAjSZlW(11528), typeof(object), typeof(DesignerDialogWindow), new PropertyMetadata(Cognex.Designer.Themes.Properties.Resources.OK));
			CancelButtonContentProperty = DependencyProperty.Register(ResourceCatalog.ResourceStrings.X2AAjSZlW(11562), typeof(object), typeof(DesignerDialogWindow), new PropertyMetadata(Cognex.Designer.Themes.Properties.Resources.Cancel));
			ThirdButtonContentProperty = DependencyProperty.Register(ResourceCatalog.ResourceStrings.X2AAjSZlW(11604), typeof(object), typeof(DesignerDialogWindow), new PropertyMetadata(null));
			OkButtonVisibleProperty = DependencyProperty.Register(ResourceCatalog.ResourceStrings.X2AAjSZlW(11644), typeof(Visibility), typeof(DesignerDialogWindow), new PropertyMetadata(Visibility.Visible));
			CancelButtonVisibleProperty = DependencyProperty.Register(ResourceCatalog.ResourceStrings.X2AAjSZlW(11678), typeof(Visibility), typeof(DesignerDialogWindow), new PropertyMetadata(Visibility.Visible));
			ThirdButtonVisibleProperty = DependencyProperty.Register(ResourceCatalog.ResourceStrings.X2AAjSZlW(11720), typeof(Visibility), typeof(DesignerDialogWindow), new PropertyMetadata(Visibility.Collapsed));
			OkButtonIsEnabledProperty = DependencyProperty.Register(ResourceCatalog.ResourceStrings.X2AAjSZlW(11760), typeof(bool), typeof(DesignerDialogWindow), new PropertyMetadata(true));
			CancelButtonIsEnabledProperty = DependencyProperty.Register(ResourceCatalog.ResourceStrings.X2AAjSZlW(11798), typeof(bool), typeof(DesignerDialogWindow), new PropertyMetadata(true));
			ThirdButtonIsEnabledProperty = DependencyProperty.Register(ResourceCatalog.ResourceStrings.X2AAjSZlW(11844), typeof(bool), typeof(DesignerDialogWindow), new PropertyMetadata(true));
			// The events use Bubble routing with RoutedEventHandler, so handlers receive plain
			// RoutedEventArgs with no extra data.
			OkButtonClickedEvent = EventManager.RegisterRoutedEvent(ResourceCatalog.ResourceStrings.X2AAjSZlW(11888), RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(DesignerDialogWindow));
			CancelButtonClickedEvent = EventManager.RegisterRoutedEvent(ResourceCatalog.ResourceStrings.X2AAjSZlW(11922), RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(DesignerDialogWindow));
			ThirdButtonClickedEvent = EventManager.RegisterRoutedEvent(ResourceCatalog.ResourceStrings.X2AAjSZlW(11964), RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(DesignerDialogWindow));
			OkButtonCommandProperty = DependencyProperty.Register(ResourceCatalog.ResourceStrings.X2AAjSZlW(12004), typeof(ICommand), typeof(DesignerDialogWindow), new PropertyMetadata(null));
			CancelButtonCommandProperty = DependencyProperty.Register(ResourceCatalog.ResourceStrings.X2AAjSZlW(12038), typeof(ICommand), typeof(DesignerDialogWindow), new PropertyMetadata(null));
			ThirdButtonCommandProperty = DependencyProperty.Register(ResourceCatalog.ResourceStrings.X2AAjSZlW(12080), typeof(ICommand), typeof(DesignerDialogWindow), new PropertyMetadata(null));
			OkButtonCommandParameterProperty = DependencyProperty.Register(ResourceCatalog.ResourceStrings.X2AAjSZlW(12120), typeof(object), typeof(DesignerDialogWindow), new PropertyMetadata(null));
			CancelButtonCommandParameterProperty = DependencyProperty.Register(ResourceCatalog.ResourceStrings.X2AAjSZlW(12172), typeof(object), typeof(DesignerDialogWindow), new PropertyMetadata(null));
			ThirdButtonCommandParameterProperty = DependencyProperty.Register(ResourceCatalog.ResourceStrings.X2AAjSZlW(12232), typeof(object), typeof(DesignerDialogWindow), new PropertyMetadata(null));
		}

		public DesignerDialogWindow()
		{
			StartupHelper.Initialize();
			// Each link is checked because Application.Current is null when no WPF Application
			// exists, and MainWindow may be unset. AttachToMainWindowCentered is called only while
			// the main window is active; otherwise this step is skipped.
			if (Application.Current != null && Application.Current.MainWindow != null && Application.Current.MainWindow.IsActive)
			{
				WindowOwnership.WindowOwnerHelper.AttachToMainWindowCentered(this);
			}
			// TryFindResource returns null instead of throwing when the key is not found.
			this.Style = TryFindResource(ResourceCatalog.ResourceStrings.X2AAjSZlW(10764)) as Style;
			if (this.Style == null)
			{
				// Fallback path: the three dictionaries are merged into a new dictionary that
				// replaces any Resources already on this window. Resources must be assigned before
				// the lookup below so that FindResource can see them.
				ResourceDictionary resourceDictionary = new ResourceDictionary();
				resourceDictionary.MergedDictionaries.Add(new ResourceDictionary
				{
					Source = new Uri(ResourceCatalog.ResourceStrings.X2AAjSZlW(10818))
				});
				resourceDictionary.MergedDictionaries.Add(new ResourceDictionary
				{
					Source = new Uri(ResourceCatalog.ResourceStrings.X2AAjSZlW(10990))
				});
				resourceDictionary.MergedDictionaries.Add(new ResourceDictionary
				{
					Source = new Uri(ResourceCatalog.ResourceStrings.X2AAjSZlW(11152))
				});
				this.Resources = resourceDictionary;
				// Unlike TryFindResource, FindResource throws if the key is still missing. A
				// dictionary set without this style therefore makes construction fail here.
				this.Style = (Style)FindResource(ResourceCatalog.ResourceStrings.X2AAjSZlW(10764));
			}
			AutomationProperties.SetAutomationId(this, ResourceCatalog.ResourceStrings.X2AAjSZlW(11352));
		}

		/// <summary>
		/// The previous buttons are unhooked first. This stops a re-applied template from leaving
		/// handlers on old buttons, and stops the same button from being subscribed twice if the
		/// new template returns the same instance.
		/// </summary>
		public override void OnApplyTemplate()
		{
			if (ok != null)
			{
				ok.Click -= OkButtonClick;
			}
			if (cancel != null)
			{
				cancel.Click -= CancelButtonClick;
			}
			if (third != null)
			{
				third.Click -= ThirdButtonClick;
			}
			// The cast passes null through when FindName finds nothing, so a missing part is
			// skipped by the checks below. It throws InvalidCastException if the named element is
			// not a Button.
			ok = (Button)this.Template.FindName(ResourceCatalog.ResourceStrings.X2AAjSZlW(11424), this);
			cancel = (Button)this.Template.FindName(ResourceCatalog.ResourceStrings.X2AAjSZlW(11454), this);
			third = (Button)this.Template.FindName(ResourceCatalog.ResourceStrings.X2AAjSZlW(11492), this);
			if (ok != null)
			{
				ok.Click += OkButtonClick;
			}
			if (cancel != null)
			{
				cancel.Click += CancelButtonClick;
			}
			if (third != null)
			{
				third.Click += ThirdButtonClick;
			}
			base.OnApplyTemplate();
		}

		private void ThirdButtonClick(object sender, RoutedEventArgs e)
		{
			// With a subscriber or a command, the click only raises ThirdButtonClickedEvent and
			// the window stays open.
			if (thirdOverride > 0 || ThirdButtonCommand != null)
			{
				this.RaiseEvent(new RoutedEventArgs(ThirdButtonClickedEvent));
				return;
			}
			// Close is called explicitly here. The OK and Cancel paths instead rely on the
			// DialogResult setter to close a window opened with ShowDialog.
			DialogResult = null;
			Close();
		}

		private void CancelButtonClick(object sender, RoutedEventArgs e)
		{
			// For example, with one CancelButtonClicked subscriber the count is 1, so this branch
			// raises the event and DialogResult keeps its current value.
			if (cancelOverride > 0 || CancelButtonCommand != null)
			{
				this.RaiseEvent(new RoutedEventArgs(CancelButtonClickedEvent));
				return;
			}
			// Setting DialogResult is only allowed on a window opened with ShowDialog; WPF throws
			// InvalidOperationException otherwise.
			DialogResult = false;
		}

		private void OkButtonClick(object sender, RoutedEventArgs e)
		{
			if (okOverride > 0 || OkButtonCommand != null)
			{
				this.RaiseEvent(new RoutedEventArgs(OkButtonClickedEvent));
				return;
			}
			DialogResult = true;
		}
	}
}
