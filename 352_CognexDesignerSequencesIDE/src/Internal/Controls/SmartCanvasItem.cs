/*
 * Hosts one piece of content on a canvas and ties its layout and selection state to the rendered
 * element: whenever measuring finds a different element in the content presenter, this item's
 * size, alignment, visibility, z-order and canvas position properties are bound to that element,
 * and the bindings are cleared when no element is present. IsSelected reuses the Selector property
 * and events, so each change raises Selected or Unselected as a routed event from the item. The
 * content's type decides whether the item is a tab stop.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;

namespace Cognex.Designer.Sequences.IDE.Internal.Controls
{
	public class SmartCanvasItem : ContentControl
	{
		static SmartCanvasItem()
		{
			// Gives this type a default hit-test filter of ContinueSkipSelf through the helper's
			// attached property.
			HitTestHelper.HitTestFilterBehaviorProperty.OverrideMetadata(
				typeof(SmartCanvasItem),
				new PropertyMetadata(HitTestFilterBehavior.ContinueSkipSelf));

			// Must be assigned before the dictionary below, which uses it as a key; reordering
			// would add a null key and throw when the type is first used.
			IsSelectedProperty = Selector.IsSelectedProperty.AddOwner(
				typeof(SmartCanvasItem),
				new FrameworkPropertyMetadata(
					false,
					FrameworkPropertyMetadataOptions.BindsTwoWayByDefault |
					FrameworkPropertyMetadataOptions.Journal,
					OnIsSelectedPropertyChanged));
			// AddOwner returns the same RoutedEvent as Selector.SelectedEvent, so the args built
			// in OnIsSelectedPropertyChanged reach handlers added through Selected.
			SelectedEvent = Selector.SelectedEvent.AddOwner(typeof(SmartCanvasItem));
			// Properties bound to the presenter's content element; every entry is TwoWay except
			// IsSelected, which is OneWayToSource.
			BindingProperties = new Dictionary<DependencyProperty, BindingMode>
			{
				{ TabIndexProperty, BindingMode.TwoWay },
				{ VisibilityProperty, BindingMode.TwoWay },
				{ IsHitTestVisibleProperty, BindingMode.TwoWay },
				{ HorizontalAlignmentProperty, BindingMode.TwoWay },
				{ VerticalAlignmentProperty, BindingMode.TwoWay },
				{ WidthProperty, BindingMode.TwoWay },
				{ HeightProperty, BindingMode.TwoWay },
				{ MinWidthProperty, BindingMode.TwoWay },
				{ MinHeightProperty, BindingMode.TwoWay },
				{ MaxWidthProperty, BindingMode.TwoWay },
				{ MaxHeightProperty, BindingMode.TwoWay },
				{ Panel.ZIndexProperty,  BindingMode.TwoWay },
				{ Canvas.LeftProperty, BindingMode.TwoWay },
				{ Canvas.RightProperty, BindingMode.TwoWay },
				{ Canvas.TopProperty, BindingMode.TwoWay },
				{ Canvas.BottomProperty, BindingMode.TwoWay },
				{ IsSelectedProperty, BindingMode.OneWayToSource },
			};

			UnselectedEvent = Selector.UnselectedEvent.AddOwner(typeof(SmartCanvasItem));
		}

		public SmartCanvasItem()
		{
			_tabStopChecker = new TabStopContentTypeChecker();

			// Local mode keeps tab ordering scoped to this item's own subtree.
			KeyboardNavigation.SetTabNavigation(this, KeyboardNavigationMode.Local);
		}

		protected override void OnContentChanged(object oldContent, object newContent)
		{
			base.OnContentChanged(oldContent, newContent);
			// Null content stays a tab stop; otherwise the exact runtime type is checked, so
			// LinkLineViewModel content gives IsTabStop false while a type derived from it would
			// still be a tab stop.
			this.IsTabStop = newContent == null || _tabStopChecker.IsSupported(newContent.GetType());
		}

		private readonly TabStopContentTypeChecker _tabStopChecker;

		#region IsSelected property

		public static readonly DependencyProperty IsSelectedProperty;

		/// <summary>
		/// Gets or sets a value indicating whether the selectable item is selected.
		/// </summary>
		/// <value>
		/// <c>true</c> if the selectable item is selected; otherwise, <c>false</c>.
		/// </value>
		[Bindable(true, BindingDirection.TwoWay)]
		[Cognex.Designer.Core.Category(@"Appearance")]
		public bool IsSelected
		{
			get { return (bool)this.GetValue(IsSelectedProperty); }
			set { this.SetValue(IsSelectedProperty, value); }
		}

		private static void OnIsSelectedPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			if (!(d is SmartCanvasItem item))
				return;

			if ((bool)e.NewValue)
				item.OnSelected(new RoutedEventArgs(Selector.SelectedEvent, item));
			else
				item.OnUnselected(new RoutedEventArgs(Selector.UnselectedEvent, item));
		}

		public event RoutedEventHandler Selected
		{
			add { AddHandler(SelectedEvent, value); }
			remove { RemoveHandler(SelectedEvent, value); }
		}

		/// <summary>
		/// Identifies the Selected routed event.
		/// </summary>
		public static readonly RoutedEvent SelectedEvent;

		public event RoutedEventHandler Unselected
		{
			add { AddHandler(UnselectedEvent, value); }
			remove { RemoveHandler(UnselectedEvent, value); }
		}

		/// <summary>
		/// Identifies the Unselected routed event.
		/// </summary>
		public static readonly RoutedEvent UnselectedEvent;

		protected virtual void OnSelected(RoutedEventArgs e)
		{
			RaiseEvent(e);
		}

		protected virtual void OnUnselected(RoutedEventArgs e)
		{
			RaiseEvent(e);
		}

		#endregion

		#region Overrides

		protected override Size MeasureOverride(Size constraint)
		{
			var presenter = this.FindVisualChild<ContentPresenter>(1);
			if (presenter != null)
			{
				presenter.Measure(constraint);

				UIElement presenterContent = presenter.FindVisualChild<UIElement>(1);

				// Rebinds only when the presenter's element changes, so repeated measure passes do
				// not recreate the bindings; a change to null clears them instead.
				if (_presenterContent != presenterContent)
				{
					_presenterContent = presenterContent;
					UpdatePresenterContentProperties(presenterContent);
				}

				// Sizes the item to the presenter's desired size rather than the base
				// ContentControl result.
				return presenter.DesiredSize;
			}

			return base.MeasureOverride(constraint);
		}

		protected override Size ArrangeOverride(Size arrangeBounds)
		{
			return base.ArrangeOverride(arrangeBounds);
		}

		#endregion

		#region Private members

		private void UpdatePresenterContentProperties(DependencyObject content)
		{
			if (content == null)
			{
				ClearBinding();
				return;
			}

			var bindingProperties = BindingProperties.ToList();
			foreach (var pair in bindingProperties)
			{
				// Binds each listed property of this item to the content element with the mode
				// from the table, updating on every property change.
				this.SetBinding(pair.Key, content, pair.Value, UpdateSourceTrigger.PropertyChanged);
			}
		}

		private void ClearBinding()
		{
			var properties = BindingProperties.Keys.ToList();

			foreach (var property in properties)
			{
				BindingOperations.ClearBinding(this, property);
			}
		}

        private static readonly Dictionary<DependencyProperty, BindingMode> BindingProperties;

		/// <summary>
		/// Element last bound, compared in MeasureOverride to detect new content.
		/// </summary>
		private UIElement _presenterContent;

		#endregion
	}
}
