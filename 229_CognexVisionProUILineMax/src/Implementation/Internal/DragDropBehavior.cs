using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace Cognex.VisionProUI.LineMax.Implementation.Internal
{
    /// <summary>
    /// Attached drag/drop properties that the line normal's decorator, layout canvas and drag adorners use; no part
    /// held the class: written from its callers. A drag source (DragSource true, or an items host) records where the
    /// mouse went down (DragStartOffset); once the mouse moves past the system drag distance the PrepareDragStartCommand
    /// runs, and setting DragSource to a data object starts the drag. A drop target records the mouse position
    /// (DropPosition) and hands the data to its ReceiveDragOverCommand and ReceiveDropCommand.
    /// </summary>
    public static class DragDropBehavior
    {
        /// <summary>The element being dragged, carried in the drag data.</summary>
        public class UIDragSourceHandle
        {
            public UIDragSourceHandle(UIElement uiElement)
            {
                UIElement = uiElement;
            }

            public UIElement UIElement { get; }
        }

        /// <summary>Asks the receive-drag-over command of the target (or of the nearest element above it that has
        /// one) whether it takes the data given as parameter.</summary>
        public static readonly RoutedCommand ReceiveDragOverCommand = new RoutedCommand("ReceiveDragOver", typeof(DragDropBehavior));

        static DragDropBehavior()
        {
            CommandManager.RegisterClassCommandBinding(typeof(UIElement), new CommandBinding(ReceiveDragOverCommand,
                (sender, e) =>
                {
                    ICommand command = GetReceiveDragOverCommand((DependencyObject)sender);
                    if (command != null)
                    {
                        command.Execute(e.Parameter);
                        e.Handled = true;
                    }
                },
                (sender, e) =>
                {
                    ICommand command = GetReceiveDragOverCommand((DependencyObject)sender);
                    if (command != null)
                    {
                        e.CanExecute = command.CanExecute(e.Parameter);
                        e.Handled = true;
                    }
                }));
        }

        public static readonly DependencyProperty DragSourceProperty = DependencyProperty.RegisterAttached(
            "DragSource", typeof(object), typeof(DragDropBehavior), new PropertyMetadata(null, OnDragSourceChanged));

        public static readonly DependencyProperty IsDragItemsHostProperty = DependencyProperty.RegisterAttached(
            "IsDragItemsHost", typeof(bool), typeof(DragDropBehavior), new PropertyMetadata(false, OnIsDragItemsHostChanged));

        public static readonly DependencyProperty PrepareDragStartCommandProperty = DependencyProperty.RegisterAttached(
            "PrepareDragStartCommand", typeof(ICommand), typeof(DragDropBehavior), new PropertyMetadata(null));

        public static readonly DependencyProperty DragStartOffsetProperty = DependencyProperty.RegisterAttached(
            "DragStartOffset", typeof(Point?), typeof(DragDropBehavior), new PropertyMetadata(null));

        public static readonly DependencyProperty IsDropTargetProperty = DependencyProperty.RegisterAttached(
            "IsDropTarget", typeof(bool), typeof(DragDropBehavior), new PropertyMetadata(false, OnIsDropTargetChanged));

        public static readonly DependencyProperty DropPositionProperty = DependencyProperty.RegisterAttached(
            "DropPosition", typeof(Point?), typeof(DragDropBehavior), new PropertyMetadata(null));

        public static readonly DependencyProperty ReceiveDragOverCommandProperty = DependencyProperty.RegisterAttached(
            "ReceiveDragOverCommand", typeof(ICommand), typeof(DragDropBehavior), new PropertyMetadata(null));

        public static readonly DependencyProperty ReceiveDropCommandProperty = DependencyProperty.RegisterAttached(
            "ReceiveDropCommand", typeof(ICommand), typeof(DragDropBehavior), new PropertyMetadata(null));

        // The item under the mouse when it went down on an items host.
        static readonly DependencyProperty DragItemProperty = DependencyProperty.RegisterAttached(
            "DragItem", typeof(UIElement), typeof(DragDropBehavior), new PropertyMetadata(null));

        public static object GetDragSource(DependencyObject element) { return element.GetValue(DragSourceProperty); }
        public static void SetDragSource(DependencyObject element, object value) { element.SetValue(DragSourceProperty, value); }
        public static bool GetIsDragItemsHost(DependencyObject element) { return (bool)element.GetValue(IsDragItemsHostProperty); }
        public static void SetIsDragItemsHost(DependencyObject element, bool value) { element.SetValue(IsDragItemsHostProperty, value); }
        public static ICommand GetPrepareDragStartCommand(DependencyObject element) { return (ICommand)element.GetValue(PrepareDragStartCommandProperty); }
        public static void SetPrepareDragStartCommand(DependencyObject element, ICommand value) { element.SetValue(PrepareDragStartCommandProperty, value); }
        public static Point? GetDragStartOffset(DependencyObject element) { return (Point?)element.GetValue(DragStartOffsetProperty); }
        public static void SetDragStartOffset(DependencyObject element, Point? value) { element.SetValue(DragStartOffsetProperty, value); }
        public static bool GetIsDropTarget(DependencyObject element) { return (bool)element.GetValue(IsDropTargetProperty); }
        public static void SetIsDropTarget(DependencyObject element, bool value) { element.SetValue(IsDropTargetProperty, value); }
        public static Point? GetDropPosition(DependencyObject element) { return (Point?)element.GetValue(DropPositionProperty); }
        public static void SetDropPosition(DependencyObject element, Point? value) { element.SetValue(DropPositionProperty, value); }
        public static ICommand GetReceiveDragOverCommand(DependencyObject element) { return (ICommand)element.GetValue(ReceiveDragOverCommandProperty); }
        public static void SetReceiveDragOverCommand(DependencyObject element, ICommand value) { element.SetValue(ReceiveDragOverCommandProperty, value); }
        public static ICommand GetReceiveDropCommand(DependencyObject element) { return (ICommand)element.GetValue(ReceiveDropCommandProperty); }
        public static void SetReceiveDropCommand(DependencyObject element, ICommand value) { element.SetValue(ReceiveDropCommandProperty, value); }

        static bool IsSource(UIElement element)
        {
            return GetIsDragItemsHost(element) || true.Equals(GetDragSource(element));
        }

        static void HookSource(UIElement element)
        {
            element.PreviewMouseLeftButtonDown -= Source_MouseDown;
            element.PreviewMouseMove -= Source_MouseMove;
            element.PreviewMouseLeftButtonUp -= Source_MouseUp;
            if (IsSource(element))
            {
                element.PreviewMouseLeftButtonDown += Source_MouseDown;
                element.PreviewMouseMove += Source_MouseMove;
                element.PreviewMouseLeftButtonUp += Source_MouseUp;
            }
            else
            {
                ClearDrag(element);
            }
        }

        static void OnIsDragItemsHostChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is UIElement element)
                HookSource(element);
        }

        static void OnDragSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (!(d is UIElement element))
                return;
            // true or null/false turn the element on or off as a source; any other value is the data to drag, and
            // setting it starts the drag from the offset recorded at mouse down.
            if (e.NewValue == null || e.NewValue is bool)
            {
                HookSource(element);
                return;
            }
            if (!GetDragStartOffset(element).HasValue)
                return;
            UIElement item = (UIElement)element.GetValue(DragItemProperty) ?? element;
            StartDrag(element, item, e.NewValue);
            element.SetCurrentValue(DragSourceProperty, e.OldValue is bool ? e.OldValue : true);
        }

        static void StartDrag(UIElement source, UIElement item, object payload)
        {
            DataObject data = new DataObject();
            data.SetData(typeof(UIDragSourceHandle), new UIDragSourceHandle(item));
            if (payload != null)
                data.SetData(payload.GetType(), payload);
            try
            {
                DragDrop.DoDragDrop(source, data, DragDropEffects.Move);
            }
            finally
            {
                ClearDrag(source);
            }
        }

        static void ClearDrag(UIElement source)
        {
            UIElement item = (UIElement)source.GetValue(DragItemProperty);
            if (item != null)
                item.ClearValue(DragStartOffsetProperty);
            source.ClearValue(DragItemProperty);
            source.ClearValue(DragStartOffsetProperty);
        }

        static void Source_MouseDown(object sender, MouseButtonEventArgs e)
        {
            UIElement source = (UIElement)sender;
            ClearDrag(source);
            source.SetValue(DragStartOffsetProperty, e.GetPosition(source));
            if (GetIsDragItemsHost(source) && source is Panel panel)
            {
                // the host's child that holds the element under the mouse is the item dragged
                DependencyObject hit = e.OriginalSource as DependencyObject;
                while (hit != null && !(hit is Visual && VisualTreeHelper.GetParent(hit) == panel))
                    hit = hit is Visual ? VisualTreeHelper.GetParent(hit) : LogicalTreeHelper.GetParent(hit);
                if (hit is UIElement item && item != panel)
                {
                    source.SetValue(DragItemProperty, item);
                    item.SetValue(DragStartOffsetProperty, e.GetPosition(item));
                }
            }
        }

        static void Source_MouseUp(object sender, MouseButtonEventArgs e)
        {
            ClearDrag((UIElement)sender);
        }

        static void Source_MouseMove(object sender, MouseEventArgs e)
        {
            UIElement source = (UIElement)sender;
            Point? start = GetDragStartOffset(source);
            if (!start.HasValue || e.LeftButton != MouseButtonState.Pressed)
                return;
            Vector moved = e.GetPosition(source) - start.Value;
            if (System.Math.Abs(moved.X) < SystemParameters.MinimumHorizontalDragDistance
                && System.Math.Abs(moved.Y) < SystemParameters.MinimumVerticalDragDistance)
                return;
            ICommand prepare = GetPrepareDragStartCommand(source);
            UIElement item = (UIElement)source.GetValue(DragItemProperty);
            if (prepare != null)
            {
                // the command sets DragSource to the data, which starts the drag
                if (prepare.CanExecute(null))
                    prepare.Execute(null);
                else
                    ClearDrag(source);
            }
            else if (item != null)
            {
                StartDrag(source, item, null);
            }
            else
            {
                ClearDrag(source);
            }
        }

        static void OnIsDropTargetChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (!(d is UIElement element))
                return;
            element.DragOver -= Target_DragOver;
            element.Drop -= Target_Drop;
            element.DragLeave -= Target_DragLeave;
            element.AllowDrop = (bool)e.NewValue;
            if ((bool)e.NewValue)
            {
                element.DragOver += Target_DragOver;
                element.Drop += Target_Drop;
                element.DragLeave += Target_DragLeave;
            }
            else
            {
                element.ClearValue(DropPositionProperty);
            }
        }

        static void Target_DragOver(object sender, DragEventArgs e)
        {
            UIElement target = (UIElement)sender;
            target.SetValue(DropPositionProperty, e.GetPosition(target));
            ICommand command = GetReceiveDragOverCommand(target);
            if (command != null && command.CanExecute(e.Data))
            {
                command.Execute(e.Data);
                e.Effects = DragDropEffects.Move;
            }
            else
            {
                e.Effects = DragDropEffects.None;
            }
            e.Handled = true;
        }

        static void Target_Drop(object sender, DragEventArgs e)
        {
            UIElement target = (UIElement)sender;
            target.SetValue(DropPositionProperty, e.GetPosition(target));
            ICommand command = GetReceiveDropCommand(target);
            if (command != null && command.CanExecute(e.Data))
            {
                command.Execute(e.Data);
                e.Effects = DragDropEffects.Move;
            }
            else
            {
                e.Effects = DragDropEffects.None;
            }
            target.ClearValue(DropPositionProperty);
            e.Handled = true;
        }

        static void Target_DragLeave(object sender, DragEventArgs e)
        {
            ((UIElement)sender).ClearValue(DropPositionProperty);
        }
    }
}
