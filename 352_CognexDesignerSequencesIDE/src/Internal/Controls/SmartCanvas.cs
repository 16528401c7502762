using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using Cognex.Designer.Sequences.IDE.Internal.Controls.ViewModel;
using Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel;

namespace Cognex.Designer.Sequences.IDE.Internal.Controls
{
    /// <summary>
    /// The sequence editor's canvas (no part holds it; written for the editor's callers): shows the
    /// sequence elements at their positions (PositionX/PositionY of the element view models) on a
    /// panel that zooms with <see cref="ViewModel"/>'s Scale and scrolls, selects elements (a click
    /// selects, Ctrl+click toggles, a click on the empty canvas clears), moves the selected blocks
    /// by dragging, and hands mouse gestures to the handlers registered with
    /// <see cref="RegisterMouseEventHandler"/> (link drawing and the like) before doing so itself.
    /// </summary>
    public class SmartCanvas : MultiSelector
    {
        private readonly List<KeyValuePair<double, SmartCanvasMouseMoveEventHandler>> handlers = new List<KeyValuePair<double, SmartCanvasMouseMoveEventHandler>>();
        private readonly ScaleTransform scale = new ScaleTransform(1, 1);
        private SmartCanvasMouseMoveEventHandler activeHandler;
        private Point lastRightClickUp;
        private Point? moveStart;
        private Panel itemsHost;

        public SmartCanvas()
        {
            this.CanSelectMultipleItems = true;
            this.Focusable = true;
            this.ViewModel = new SmartCanvasViewModel();
            this.ViewModel.PropertyChanged += (sender, e) =>
            {
                this.scale.ScaleX = this.ViewModel.Scale;
                this.scale.ScaleY = this.ViewModel.Scale;
            };

            this.ItemsPanel = new ItemsPanelTemplate(new FrameworkElementFactory(typeof(ItemsCanvas)));

            var presenter = new FrameworkElementFactory(typeof(ItemsPresenter));
            var scroller = new FrameworkElementFactory(typeof(ScrollViewer));
            scroller.SetValue(ScrollViewer.HorizontalScrollBarVisibilityProperty, ScrollBarVisibility.Auto);
            scroller.SetValue(ScrollViewer.VerticalScrollBarVisibilityProperty, ScrollBarVisibility.Auto);
            scroller.SetValue(Control.BackgroundProperty, Brushes.Transparent);
            scroller.AppendChild(presenter);
            this.Template = new ControlTemplate(typeof(SmartCanvas)) { VisualTree = scroller };
        }

        /// <summary>Whether blocks dropped after a move are put on the nearest grid point.</summary>
        public bool SnapToGrid { get; set; }

        /// <summary>The grid's spacing in canvas units.</summary>
        public const double GridSpacing = 10;

        /// <summary>The canvas's zoom and display settings.</summary>
        public SmartCanvasViewModel ViewModel { get; }

        /// <summary>
        /// Adds a handler of mouse gestures; on a mouse button press the handlers are asked in the
        /// order of their priority (the highest first), and the first that can handle the press
        /// receives the gesture until it ends it.
        /// </summary>
        public void RegisterMouseEventHandler(SmartCanvasMouseMoveEventHandler handler, double priority)
        {
            this.handlers.Add(new KeyValuePair<double, SmartCanvasMouseMoveEventHandler>(priority, handler));
        }

        /// <summary>The position of the last right button release, in canvas coordinates.</summary>
        public Point GetLastRightClickUpPositionOnCanvas()
        {
            return this.lastRightClickUp;
        }

        public Point GetLogicalPosition(MouseEventArgs e)
        {
            return e.GetPosition(this.ItemsHost);
        }

        public Point GetLogicalPosition(DragEventArgs e)
        {
            return e.GetPosition(this.ItemsHost);
        }

        /// <summary>A point of this control in canvas (unzoomed) coordinates.</summary>
        public Point GetLogicalPosition(Point point)
        {
            return this.ItemsHost == this ? point : this.TranslatePoint(point, this.ItemsHost);
        }

        public void ZoomIn()
        {
            this.ViewModel.ZoomIn();
        }

        public void ZoomOut()
        {
            this.ViewModel.ZoomOut();
        }

        public void ZoomTo100()
        {
            this.ViewModel.Scale = 1.0;
        }

        public void ZoomToScale(double newScale)
        {
            this.ViewModel.Scale = newScale;
        }

        /// <summary>Zooms so that every element fits the visible area.</summary>
        public void ZoomToFit()
        {
            var bounds = Rect.Empty;
            foreach (var container in this.Items.Cast<object>().Select(i => this.ItemContainerGenerator.ContainerFromItem(i)).OfType<FrameworkElement>())
            {
                bounds.Union(new Rect(Canvas.GetLeft(container).OrZero(), Canvas.GetTop(container).OrZero(), container.ActualWidth, container.ActualHeight));
            }

            if (bounds.IsEmpty || bounds.Right <= 0 || bounds.Bottom <= 0 || this.ActualWidth <= 0 || this.ActualHeight <= 0)
            {
                return;
            }

            this.ViewModel.Scale = Math.Min(this.ActualWidth / bounds.Right, this.ActualHeight / bounds.Bottom);
        }

        /// <summary>Shows the element of the block at full size and scrolls it into view.</summary>
        public void ZoomToItem(IBlock block)
        {
            var item = this.Items.OfType<IBlockViewModel>().FirstOrDefault(vm => vm.Model == block);
            if (item == null)
            {
                return;
            }

            this.ViewModel.Scale = 1.0;
            this.UpdateLayout();
            (this.ItemContainerGenerator.ContainerFromItem(item) as FrameworkElement)?.BringIntoView();
        }

        protected override DependencyObject GetContainerForItemOverride()
        {
            return new ContentPresenter();
        }

        protected override void PrepareContainerForItemOverride(DependencyObject element, object item)
        {
            base.PrepareContainerForItemOverride(element, item);
            if (item is IBlockViewModel && element is FrameworkElement container)
            {
                container.SetBinding(Canvas.LeftProperty, new Binding(nameof(IBlockViewModel.PositionX)) { Source = item });
                container.SetBinding(Canvas.TopProperty, new Binding(nameof(IBlockViewModel.PositionY)) { Source = item });
            }
        }

        protected override void OnPreviewMouseDown(MouseButtonEventArgs e)
        {
            base.OnPreviewMouseDown(e);
            if (this.activeHandler != null)
            {
                return;
            }

            foreach (var entry in this.handlers.OrderByDescending(h => h.Key))
            {
                if (entry.Value.CanHandle(e))
                {
                    this.activeHandler = entry.Value;
                    this.CaptureMouse();
                    entry.Value.Start(e);
                    e.Handled = true;
                    return;
                }
            }

            if (e.ChangedButton != MouseButton.Left)
            {
                return;
            }

            this.Focus();
            var item = this.ItemFromElement(e.OriginalSource as DependencyObject);
            var toggle = (Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control;
            if (item == null)
            {
                if (!toggle)
                {
                    this.UnselectAll();
                }

                return;
            }

            if (toggle)
            {
                if (this.SelectedItems.Contains(item))
                {
                    this.SelectedItems.Remove(item);
                }
                else
                {
                    this.SelectedItems.Add(item);
                }

                return;
            }

            if (!this.SelectedItems.Contains(item))
            {
                this.BeginUpdateSelectedItems();
                this.SelectedItems.Clear();
                this.SelectedItems.Add(item);
                this.EndUpdateSelectedItems();
            }

            this.moveStart = this.GetLogicalPosition(e);
            this.CaptureMouse();
        }

        protected override void OnPreviewMouseMove(MouseEventArgs e)
        {
            base.OnPreviewMouseMove(e);
            if (this.activeHandler != null)
            {
                this.Forward(e);
                return;
            }

            if (this.moveStart.HasValue && e.LeftButton == MouseButtonState.Pressed)
            {
                var position = this.GetLogicalPosition(e);
                var delta = position - this.moveStart.Value;
                foreach (var block in this.SelectedItems.OfType<IBlockViewModel>())
                {
                    block.PositionX = Math.Max(0, block.PositionX + delta.X);
                    block.PositionY = Math.Max(0, block.PositionY + delta.Y);
                }

                this.moveStart = position;
            }
        }

        protected override void OnPreviewMouseUp(MouseButtonEventArgs e)
        {
            base.OnPreviewMouseUp(e);
            if (this.activeHandler != null)
            {
                this.Forward(e);
                return;
            }

            if (e.ChangedButton == MouseButton.Right)
            {
                this.lastRightClickUp = this.GetLogicalPosition(e);
            }

            if (this.moveStart.HasValue)
            {
                this.moveStart = null;
                if (this.SnapToGrid)
                {
                    foreach (var block in this.SelectedItems.OfType<IBlockViewModel>())
                    {
                        block.PositionX = Math.Round(block.PositionX / GridSpacing) * GridSpacing;
                        block.PositionY = Math.Round(block.PositionY / GridSpacing) * GridSpacing;
                    }
                }

                this.ReleaseMouseCapture();
            }
        }

        protected override void OnLostMouseCapture(MouseEventArgs e)
        {
            base.OnLostMouseCapture(e);
            this.activeHandler = null;
            this.moveStart = null;
        }

        /// <summary>The panel the elements stand on (this control until the panel is made).</summary>
        private FrameworkElement ItemsHost
        {
            get
            {
                return (FrameworkElement)this.itemsHost ?? this;
            }
        }

        private void Forward(MouseEventArgs e)
        {
            var handler = this.activeHandler;
            if (!handler.Handle(e))
            {
                this.activeHandler = null;
                if (this.IsMouseCaptured)
                {
                    this.ReleaseMouseCapture();
                }
            }

            e.Handled = true;
        }

        private object ItemFromElement(DependencyObject element)
        {
            var container = element == null ? null : ContainerFromElement(this, element);
            var item = container == null ? null : this.ItemContainerGenerator.ItemFromContainer(container);
            return item == DependencyProperty.UnsetValue ? null : item;
        }

        /// <summary>
        /// A mouse gesture on the canvas (drawing a link, dragging a pin...): asked with
        /// <see cref="CanHandle"/> on a button press, started with <see cref="Start"/>, then given
        /// each move and the release until <see cref="Handle"/> returns false.
        /// </summary>
        public abstract class SmartCanvasMouseMoveEventHandler
        {
            protected SmartCanvasMouseMoveEventHandler(SmartCanvas owner)
            {
                this.Owner = owner ?? throw new ArgumentNullException(nameof(owner));
            }

            /// <summary>The canvas the gesture runs on.</summary>
            public SmartCanvas Owner { get; }

            /// <summary>The canvas the gesture runs on (the panel its positions refer to).</summary>
            public SmartCanvas Panel => this.Owner;

            /// <summary>Whether the gesture can start with this press (not while the canvas is disabled).</summary>
            public virtual bool CanHandle(MouseButtonEventArgs e)
            {
                return this.Owner.IsEnabled;
            }

            public abstract void Start(MouseEventArgs e);

            /// <summary>Handles a move or the release; false ends the gesture.</summary>
            public abstract bool Handle(MouseEventArgs e);

            /// <summary>Scrolls the canvas so that the mouse stays in view while it is dragged.</summary>
            protected void FollowMouseCursor(MouseEventArgs e)
            {
                var position = e.GetPosition(this.Owner.ItemsHost);
                this.Owner.ItemsHost.BringIntoView(new Rect(position.X - 10, position.Y - 10, 20, 20));
            }
        }

        /// <summary>
        /// The items panel: a canvas whose size is that of the elements it holds, so the scroll
        /// viewer around it can scroll to every element.
        /// </summary>
        private sealed class ItemsCanvas : Canvas
        {
            public ItemsCanvas()
            {
                this.Loaded += (sender, e) =>
                {
                    if (ItemsControl.GetItemsOwner(this) is SmartCanvas owner)
                    {
                        owner.itemsHost = this;
                        this.LayoutTransform = owner.scale;
                    }
                };
            }

            protected override Size MeasureOverride(Size constraint)
            {
                base.MeasureOverride(constraint);
                double width = 0, height = 0;
                foreach (UIElement child in this.InternalChildren)
                {
                    width = Math.Max(width, GetLeft(child).OrZero() + child.DesiredSize.Width);
                    height = Math.Max(height, GetTop(child).OrZero() + child.DesiredSize.Height);
                }

                return new Size(width, height);
            }
        }
    }

    internal static class SmartCanvasNumberExtensions
    {
        /// <summary>A canvas coordinate that is not set (NaN) counts as 0.</summary>
        public static double OrZero(this double value)
        {
            return double.IsNaN(value) ? 0 : value;
        }
    }
}
