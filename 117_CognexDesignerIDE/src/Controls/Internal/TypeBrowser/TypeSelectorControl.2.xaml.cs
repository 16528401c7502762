/*
 * Hosts a type-selection object inside a WPF control and keeps it in step with the control's
 * dependency properties. The selector comes from an ITypeSelectorFactory found through the service
 * locator. It is keyed by TypeContext and given an ISupportedTypes provider looked up by that same
 * key. Changes to ResultView, Filter, IsFilteringAllowed, IsComplexTypeSelectorEnabled and
 * LocallyDefinedTypes are forwarded to the current selector, while a TypeContext change replaces
 * the selector outright. SelectedValue flows both ways: setting it pushes the type into the
 * selector, and the selector's TypeUpdated event writes back into SelectedValue, which raises the
 * bubbling SelectedValueChanged routed event.
 */
using Cognex.Designer.Core.Internal.TypeLoader;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.UI.Utils;
using Cognex.ServiceLocator;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;

namespace Cognex.Designer.IDE.Controls.Internal.TypeBrowser
{
	/// <summary>
	/// Interaction logic for TypeSelectorControl.xaml.
	/// </summary>
	[System.Windows.Markup.ContentProperty("Selector")]
	public partial class TypeSelectorControl : UserControl, INotifyPropertyChanged
	{
		/// <summary>
		/// Resolved once in the constructor and used by every later CreateSelector call, including
		/// those made when TypeContext changes.
		/// </summary>
		private readonly ITypeSelectorFactory typeSelectorFactory;

		/// <summary>
		/// Initializes a new instance of the <see cref="TypeSelectorControl"/> class.
		/// </summary>
		public TypeSelectorControl()
		{
			this.typeSelectorFactory = Locator.Current.GetInstanceOrDefault<ITypeSelectorFactory>();
			// Skipped in a designer so no locator lookups run there. The default selector, built
			// with no key, exists before InitializeComponent loads the XAML; markup content
			// assigned through the ContentProperty attribute goes through the Selector setter and
			// replaces it.
			if (this.Selector == null && !WpfApplication.IsInDesignMode())
			{
				this.Selector = CreateSelector(null);
			}

			this.InitializeComponent();
		}

		/// <summary>
		/// Returns null when the factory yields nothing, and callers store that null as the current
		/// selector.
		/// </summary>
		private TypeSelectorBase CreateSelector(object typeLoaderInstanceKey = null)
		{
			var selector = this.typeSelectorFactory.CreateTypeSelector(typeLoaderInstanceKey);

			if (selector == null)
			{
				return null;
			}

			// A string key is first looked up as a named provider, falling back to the unkeyed
			// ISupportedTypes when none is registered under it; any other key, for example a boxed
			// integer or null, still reaches the factory but gets the unkeyed provider.
			var provider = (typeLoaderInstanceKey is string key) ? Locator.Current.GetInstanceOrDefault<ISupportedTypes>(key) : null;
			if (provider == null)
			{
				provider = Locator.Current.GetInstance<ISupportedTypes>();
			}

			selector.TypeProvider = provider;
			return selector;
		}

		/// <summary>
		/// Dependency property TypeContext.
		/// </summary>
		public static readonly DependencyProperty TypeContextProperty =
		DependencyProperty.Register(
				"TypeContext",
				typeof(object),
				typeof(TypeSelectorControl),
				new PropertyMetadata(
					new PropertyChangedCallback(OnTypeContextChanged)
				)
		);

		/// <summary>
		/// TypeContext.
		/// </summary>
		public object TypeContext
		{
			get
			{
				// Setting this rebuilds the whole selector through OnTypeContextChanged; its
				// default of null matches the key the constructor uses.
				return (object)GetValue(TypeContextProperty);
			}
			set
			{
				SetValue(TypeContextProperty, value);
			}
		}

		/// <summary>
		/// Dependency property ResultView.
		/// </summary>
		public static readonly DependencyProperty ResultViewProperty =
		DependencyProperty.Register(
				"ResultView",
				typeof(ResultViewMode),
				typeof(TypeSelectorControl),
				new PropertyMetadata(
						ResultViewMode.History | ResultViewMode.PredefinedTypes
						| ResultViewMode.AllRegisteredTypes | ResultViewMode.GeneralShortList,
						OnResultViewChanged
				)
		);

		/// <summary>
		/// ResultView.
		/// </summary>
		public ResultViewMode ResultView
		{
			get
			{
				// With nothing set this returns History, PredefinedTypes, AllRegisteredTypes and
				// GeneralShortList combined, the registered default.
				return (ResultViewMode)GetValue(ResultViewProperty);
			}
			set
			{
				SetValue(ResultViewProperty, value);
			}
		}

		/// <summary>
		/// Dependency property IsFilteringAllowed.
		/// </summary>
		public static readonly DependencyProperty IsFilteringAllowedProperty =
		DependencyProperty.Register(
				"IsFilteringAllowed",
				typeof(bool),
				typeof(TypeSelectorControl),
				new PropertyMetadata(
					true,
					OnIsFilteringAllowedChanged
				)
		);

		/// <summary>
		/// IsFilteringAllowed.
		/// </summary>
		public bool IsFilteringAllowed
		{
			get
			{
				return (bool)GetValue(IsFilteringAllowedProperty);
			}
			set
			{
				SetValue(IsFilteringAllowedProperty, value);
			}
		}

		/// <summary>
		/// Dependency property Filter.
		/// </summary>
		public static readonly DependencyProperty FilterProperty =
		DependencyProperty.Register(
				"Filter",
				typeof(IEnumerable<Type>),
				typeof(TypeSelectorControl),
				new PropertyMetadata(
					new PropertyChangedCallback(OnFilterChanged)
				)
		);

		/// <summary>
		/// Filter.
		/// </summary>
		public IEnumerable<Type> Filter
		{
			get
			{
				return (IEnumerable<Type>)GetValue(FilterProperty);
			}
			set
			{
				SetValue(FilterProperty, value);
			}
		}

		/// <summary>
		/// Dependency property IsComplexTypeSelectorEnabled.
		/// </summary>
		public static readonly DependencyProperty IsComplexTypeSelectorEnabledProperty =
		DependencyProperty.Register(
				"IsComplexTypeSelectorEnabled",
				typeof(bool),
				typeof(TypeSelectorControl),
				new PropertyMetadata(
					true,
					OnIsComplexTypeSelectorEnabledChanged
				)
		);

		/// <summary>
		/// IsComplexTypeSelectorEnabled.
		/// </summary>
		public bool IsComplexTypeSelectorEnabled
		{
			get
			{
				return (bool)GetValue(IsComplexTypeSelectorEnabledProperty);
			}
			set
			{
				SetValue(IsComplexTypeSelectorEnabledProperty, value);
			}
		}

		/// <summary>
		/// Dependency property LocallyDefinedTypes.
		/// </summary>
		public static readonly DependencyProperty LocallyDefinedTypesProperty =
		DependencyProperty.Register(
				"LocallyDefinedTypes",
				typeof(IEnumerable<Type>),
				typeof(TypeSelectorControl),
				new PropertyMetadata(
					null,
					OnLocallyDefinedTypesChanged
				)
		);

		/// <summary>
		/// LocallyDefinedTypes.
		/// </summary>
		public IEnumerable<Type> LocallyDefinedTypes
		{
			get
			{
				return (IEnumerable<Type>)GetValue(LocallyDefinedTypesProperty);
			}
			set
			{
				SetValue(LocallyDefinedTypesProperty, value);
			}
		}

		/// <summary>
		/// Backing field for Selector; as a plain field it has no dependency-property default and
		/// holds null until assigned.
		/// </summary>
		private TypeSelectorBase selector;

		/// <summary>
		/// TypeSelectorBase.
		/// </summary>
		public TypeSelectorBase Selector
		{
			get
			{
				return this.selector;
			}

			set
			{
				// Only SelectedValue and LocallyDefinedTypes are copied to a new selector here.
				// ResultView, Filter, IsFilteringAllowed and IsComplexTypeSelectorEnabled reach a
				// selector through their change callbacks and when a TypeContext change builds one.
				this.selector = value;
				// The field is assigned first so that UpdateType, which reads Selector, targets
				// the new selector. The current value is pushed before the TypeUpdated handler is
				// attached, so any TypeUpdated raised during that push is not routed back into
				// SelectedValue.
				if (value != null)
				{
					if (this.SelectedValue != null)
					{
						this.UpdateType(this.SelectedValue);
					}

					// A type reported by the selector is written back through SetValue, which runs
					// OnSelectedValueChanged; that sends the type to the selector again through
					// UpdateType and raises SelectedValueChanged. A handler is attached to each
					// selector assigned here.
					value.TypeUpdated += (s, args) => { this.SelectedValue = (Type)args.CurrentValue; };
					value.LocallyDefinedTypes = this.LocallyDefinedTypes;
				}

				// Selector is not a dependency property, so bindings to it learn of a replacement
				// only through this PropertyChanged notification.
				this.OnPropertyChanged(nameof(this.Selector));
			}
		}

		/// <summary>
		/// Dependency property SelectedValue.
		/// </summary>
		public static readonly DependencyProperty SelectedValueProperty =
		DependencyProperty.Register(
				"SelectedValue",
				typeof(Type),
				typeof(TypeSelectorControl),
				new FrameworkPropertyMetadata(
					default(Type),
					new PropertyChangedCallback(OnSelectedValueChanged)
				)
		);

		/// <summary>
		/// Builds a new selector for the new context instead of changing the old one. The four
		/// settings are copied before assigning Selector, whose setter then adds SelectedValue and
		/// LocallyDefinedTypes; if the factory returns null, Selector becomes null and the
		/// forwarding callbacks below do nothing.
		/// </summary>
		private static void OnTypeContextChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
		{
			var control = sender as TypeSelectorControl;
			if (control == null)
			{
				return;
			}

			var newSelector = control.CreateSelector(e.NewValue);
			if (newSelector != null)
			{
				newSelector.ResultViewMode = control.ResultView;
				newSelector.Filter = control.Filter;
				newSelector.IsFilteringAllowed = control.IsFilteringAllowed;
				newSelector.ComplexTypeSearchEnabled = control.IsComplexTypeSelectorEnabled;
			}

			control.Selector = newSelector;
		}

		/// <summary>
		/// Forwards the new mode to the current selector; with no selector the value stays on the
		/// control and is copied when a TypeContext change builds the next one.
		/// </summary>
		private static void OnResultViewChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
		{
			var control = sender as TypeSelectorControl;
			if (e.NewValue == e.OldValue) return;

			var s = control?.Selector;
			if (s == null)
			{
				return;
			}

			s.ResultViewMode = (ResultViewMode)e.NewValue;
		}

		/// <summary>
		/// Maps the control's IsComplexTypeSelectorEnabled onto the selector's differently named
		/// ComplexTypeSearchEnabled.
		/// </summary>
		private static void OnIsComplexTypeSelectorEnabledChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
		{
			var control = sender as TypeSelectorControl;
			if (e.NewValue == e.OldValue) return;

			var s = control?.Selector;
			if (s == null)
			{
				return;
			}

			s.ComplexTypeSearchEnabled = (bool)e.NewValue;
		}

		private static void OnIsFilteringAllowedChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
		{
			var control = sender as TypeSelectorControl;
			if (e.NewValue == e.OldValue) return;

			var s = control?.Selector;
			if (s == null)
			{
				return;
			}

			s.IsFilteringAllowed = (bool)e.NewValue;
		}

		private static void OnFilterChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
		{
			var control = sender as TypeSelectorControl;
			if (e.NewValue == e.OldValue) return;

			var s = control?.Selector;
			if (s == null)
			{
				return;
			}

			s.Filter = (IEnumerable<Type>)e.NewValue;
		}

		/// <summary>
		/// A value set while no selector exists is not lost: the Selector setter copies
		/// LocallyDefinedTypes into whichever selector is assigned next.
		/// </summary>
		private static void OnLocallyDefinedTypesChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
		{
			var control = sender as TypeSelectorControl;
			var s = control?.Selector;
			if (s == null)
			{
				return;
			}

			if (e.OldValue != e.NewValue)
				s.LocallyDefinedTypes = e.NewValue as IEnumerable<Type>;
		}
		/// <summary>
		/// This routed event is triggered everytime SelectedValue changes.
		/// </summary>
		public static readonly RoutedEvent SelectedValueChangedEvent =
			EventManager.RegisterRoutedEvent("SelectedValueChanged", RoutingStrategy.Bubble,
				typeof(EventHandler), typeof(TypeSelectorControl));

		/// <summary>
		/// The routed event carries the raw old and new values, so a cleared SelectedValue is
		/// reported as null even though the selector receives typeof(object).
		/// </summary>
		private void RaiseSelectedValueChangedEvent(object oldTypeObj, object newTypeObj)
		{
			var args = new SelectedValueChangedEventArgs(SelectedValueChangedEvent, oldTypeObj, newTypeObj);
			this.RaiseEvent(args);
		}
		private static void OnSelectedValueChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
		{
			var control = sender as TypeSelectorControl;
			if (e.NewValue == e.OldValue)
				return;

			// A null SelectedValue is sent to the selector as typeof(object); for example,
			// clearing a value of typeof(int) calls UpdateType(typeof(object)) while the raised
			// event reports old typeof(int) and new null.
			if (!(e.NewValue is Type t))
				t = typeof(object);

			control?.UpdateType(t);
			control?.RaiseSelectedValueChangedEvent(e.OldValue, e.NewValue);
		}

		/// <summary>
		/// Does nothing while no selector exists; the Selector setter later pushes the stored
		/// SelectedValue when one is assigned.
		/// </summary>
		private void UpdateType(Type type)
		{
			var selector = this.Selector;
			if (selector == null)
			{
				return;
			}

			selector.UpdateType(type);
		}

		/// <summary>
		/// SelectedValue.
		/// </summary>
		public Type SelectedValue
		{
			get
			{
				return (Type)GetValue(SelectedValueProperty);
			}
			set
			{
				SetValue(SelectedValueProperty, value);
			}
		}

		private PropertyChangedEventHandler propertyChanged;
		/// <summary>
		/// Event that is fired when property changes.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged
		{
			// Handlers are combined with a compare-and-swap loop instead of a lock. The delegate
			// is read, a combined copy is built, and the swap succeeds only if the field still
			// holds the delegate that was read; otherwise another thread changed it and the loop
			// retries with the fresh value.
			add
			{
				PropertyChangedEventHandler handler, newHandler, comparand;
				do
				{
					handler = this.propertyChanged;
					newHandler = (PropertyChangedEventHandler)Delegate.Combine(handler, value);
					comparand = System.Threading.Interlocked.CompareExchange(ref propertyChanged, newHandler, handler);
				}
				while (handler != comparand);
			}

			// Removal uses the same retry loop; removing a handler that was never added leaves the
			// delegate unchanged.
			remove
			{
				PropertyChangedEventHandler handler, newHandler, comparand;
				do
				{
					handler = this.propertyChanged;
					newHandler = (PropertyChangedEventHandler)Delegate.Remove(handler, value);
					comparand = System.Threading.Interlocked.CompareExchange(ref propertyChanged, newHandler, handler);
				}
				while (handler != comparand);
			}
		}

		/// <summary>
		/// Method that performs a property change.
		/// </summary>
		/// <param name="propertyName">The name of the property that changed.</param>
		protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
		{
			// Copying the delegate to a local keeps the null check and the call on the same
			// instance even if a handler is removed concurrently.
			var handler = this.propertyChanged;
			if (handler != null)
				handler(this, new PropertyChangedEventArgs(propertyName));
		}
	}
}
