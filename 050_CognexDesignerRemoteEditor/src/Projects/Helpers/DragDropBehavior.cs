using System;
using System.ComponentModel;
using System.IO;
using System.Windows;
using System.Windows.Input;

namespace Cognex.Designer.Remote.Editor.Projects.Helpers
{
    /// <summary>
    ///     Attached properties that bind drag and drop events of an element to commands.
    /// </summary>
    public static class DragDropBehavior
    {
        /// <summary>
        ///     Identifies the DragSource Property. This field is read-only.
        /// </summary>
        private static readonly DependencyProperty DragSourceCommandProperty =
            DependencyProperty.RegisterAttached("DragSourceCommand", typeof(ICommand), typeof(DragDropBehavior), new PropertyMetadata(OnDragSourceCommandChanged));

        /// <summary>
        ///     Position of the last mouse down, used to detect the start of a drag.
        /// </summary>
        private static Point? dragStartPosition;

        /// <summary>
        ///     Identifies the DragEnter Property. This field is read-only.
        /// </summary>
        private static readonly DependencyProperty DragEnterCommandProperty =
            DependencyProperty.RegisterAttached("DragEnterCommand", typeof(ICommand), typeof(DragDropBehavior), new PropertyMetadata(OnDragEnterCommandChanged));

        private static readonly DependencyProperty DragOverCommandProperty =
            DependencyProperty.RegisterAttached("DragOverCommand", typeof(ICommand), typeof(DragDropBehavior), new PropertyMetadata(OnDragOverCommandChanged));

        /// <summary>
        ///     Identifies the Drop Property. This field is read-only.
        /// </summary>
        private static readonly DependencyProperty DropCommandProperty =
            DependencyProperty.RegisterAttached("DropCommand", typeof(ICommand), typeof(DragDropBehavior), new PropertyMetadata(OnDropCommandChanged));

        /// <summary>
        /// Passed to the drag enter and drag over commands. The command inspects Ido and reports
        /// through CanDropHandler whether the data is accepted.
        /// </summary>
        public struct DragEnterOverExitArgs
        {
            public IDataObject Ido;
            public Action<bool> CanDropHandler;
        }


        /// <summary>
        ///     Sets the drag source command.
        /// </summary>
        /// <param name="inUIElement">The in UI element.</param>
        /// <param name="inCommand">The in command.</param>
        public static void SetDragSourceCommand(this UIElement inUIElement, ICommand inCommand)
        {
            inUIElement.SetValue(DragSourceCommandProperty, inCommand);
        }

        /// <summary>
        ///     Gets the drag source command.
        /// </summary>
        /// <param name="inUIElement">The in UI element.</param>
        /// <returns>The in command.</returns>
        private static ICommand GetDragSourceCommand(UIElement inUIElement)
        {
            return (ICommand)inUIElement.GetValue(DragSourceCommandProperty);
        }

        /// <summary>
        ///     Handles the change of the DragSourceCommand attached property.
        /// </summary>
        /// <param name="inSender">The in sender.</param>
        /// <param name="inEventArgs">The in event args.</param>
        private static void OnDragSourceCommandChanged(DependencyObject inSender, DependencyPropertyChangedEventArgs inEventArgs)
        {
            var inDependencyObject = inSender;
            var uiElement = inDependencyObject as UIElement;
            if (uiElement != null)
            {
                // The start position is a single static field shared by every element using this
                // behaviour, so a press on one element arms a drag check for all of them until it
                // is cleared. Positions are taken relative to the window (GetPosition(null)) so
                // press and move coordinates are comparable.
                uiElement.MouseDown += (s, a) => { if (a.ChangedButton == MouseButton.Left) { dragStartPosition = a.GetPosition(null); } };
                // The drag source command is handed this action rather than the data, and starts
                // the drag by calling it with the data object to carry. Passing null means no drag
                // is started. The allowed effect is always Copy here.
                Action<IDataObject> startDragAction = k => { if (k != null) { DragDrop.DoDragDrop(inDependencyObject, k, DragDropEffects.Copy); } };
                MouseEventHandler mouseMoveHandler =
                    (sender, args) =>
                    {
                        if (args.LeftButton != MouseButtonState.Pressed)
                        {
                            dragStartPosition = default(Point?);
                        }
                        else if (dragStartPosition.HasValue)
                        {
                            var lP = dragStartPosition.Value;
                            var m = args.GetPosition(null);
                            // The drag starts once either axis exceeds its system threshold, so a
                            // move of only 1px horizontally can still start a drag if the vertical
                            // distance is large enough.
                            if (Math.Abs(m.X - lP.X) > SystemParameters.MinimumHorizontalDragDistance || Math.Abs(m.Y - lP.Y) > SystemParameters.MinimumVerticalDragDistance)
                            {
                                // The position is cleared before the command runs, so one press
                                // can start at most one drag. Later moves do nothing until the
                                // next MouseDown.
                                dragStartPosition = default(Point?);
                                GetDragSourceCommand(uiElement).Execute(startDragAction);
                            }
                        }

                        // Every mouse move and leave is marked handled, whether or not a drag
                        // starts.
                        args.Handled = true;
                    };

                uiElement.MouseMove += mouseMoveHandler;
                // Leaving the element runs the same check as a move, so dragging quickly out of
                // the element still starts a drag if the pointer passed the threshold.
                uiElement.MouseLeave += mouseMoveHandler;
                // Releasing the button before the threshold is reached disarms the pending drag.
                uiElement.MouseUp += OnDragSourceCommandChanged1;
            }
        }

        /// <summary>
        ///     Called the MouseUp event of the container element
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private static void OnDragSourceCommandChanged1(object sender, MouseButtonEventArgs args)
        {
            // Clearing here means a later move without a new press never starts a drag.
            dragStartPosition = default(Point?);
        }

        /// <summary>
        ///     Sets the DragEnter Command
        /// </summary>
        /// <param name="inUIElement"></param>
        /// <param name="inCommand"></param>
        public static void SetDragEnterCommand(this UIElement inUIElement, ICommand inCommand)
        {
            inUIElement.SetValue(DragEnterCommandProperty, inCommand);
        }

        /// <summary>
        ///     Gets the DragEnter Command Value
        /// </summary>
        /// <param name="inUIElement"></param>
        /// <returns></returns>
        private static ICommand GetDragEnterCommand(UIElement inUIElement)
        {
            return (ICommand)inUIElement.GetValue(DragEnterCommandProperty);
        }

        /// <summary>
        ///     Handles the change of the DragEnterCommand attached property.
        /// </summary>
        /// <param name="inSender">Sender</param>
        /// <param name="inEventArgs">Event Arguments</param>
        private static void OnDragEnterCommandChanged(DependencyObject inSender, DependencyPropertyChangedEventArgs inEventArgs)
        {
            var uiElement = inSender as UIElement;
            if (uiElement != null)
            {
                // The element keeps at most one subscription to DragEnter, and none while the
                // command is null.
                uiElement.DragEnter -= OnDragEnterCommandChanged0;
                if (inEventArgs.NewValue != null)
                    uiElement.DragEnter += OnDragEnterCommandChanged0;
            }
        }

        /// <summary>
        ///     Sets the DragOver Command
        /// </summary>
        /// <param name="inUIElement"></param>
        /// <param name="inCommand"></param>
        public static void SetDragOverCommand(this UIElement inUIElement, ICommand inCommand)
        {
            inUIElement.SetValue(DragOverCommandProperty, inCommand);
        }

        /// <summary>
        ///     Gets the DragOver Command Value
        /// </summary>
        /// <param name="inUIElement"></param>
        /// <returns></returns>
        private static ICommand GetDragOverCommand(UIElement inUIElement)
        {
            return (ICommand)inUIElement.GetValue(DragOverCommandProperty);
        }

        /// <summary>
        ///     Handles the change of the DragOverCommand attached property.
        /// </summary>
        /// <param name="inSender">Sender</param>
        /// <param name="inEventArgs">Event Arguments</param>
        private static void OnDragOverCommandChanged(DependencyObject inSender, DependencyPropertyChangedEventArgs inEventArgs)
        {
            var uiElement = inSender as UIElement;
            if (uiElement != null)
            {
                // The element keeps at most one subscription to DragOver, and none while the
                // command is null.
                uiElement.DragOver -= OnDragOverCommandChanged0;
                if (inEventArgs.NewValue != null)
                    uiElement.DragOver += OnDragOverCommandChanged0;
            }
        }

        /// <summary>
        ///     Sets the Drop Command
        /// </summary>
        /// <param name="inUIElement"></param>
        /// <param name="inCommand"></param>
        public static void SetDropCommand(this UIElement inUIElement, ICommand inCommand)
        {
            inUIElement.SetValue(DropCommandProperty, inCommand);
        }

        /// <summary>
        ///     Gets the Drop Command Value
        /// </summary>
        /// <param name="inUIElement"></param>
        /// <returns></returns>
        private static ICommand GetDropCommand(UIElement inUIElement)
        {
            return (ICommand)inUIElement.GetValue(DropCommandProperty);
        }

        /// <summary>
        ///     Handles the change of the DropCommand attached property.
        /// </summary>
        /// <param name="inSender">Sender</param>
        /// <param name="inEventArgs">Event Arguments</param>
        private static void OnDropCommandChanged(DependencyObject inSender, DependencyPropertyChangedEventArgs inEventArgs)
        {
            var uiElement = inSender as UIElement;
            if (uiElement != null)
            {
                // The element keeps at most one subscription to Drop, and none while the command
                // is null.
                uiElement.Drop -= OnDropCommandChanged0;
                if (inEventArgs.NewValue != null)
                    uiElement.Drop += OnDropCommandChanged0;
            }
        }

        /// <summary>
        ///     Handles the DragEnter event of the uiElement control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="args">The <see cref="DragEventArgs" /> instance containing the event data.</param>
        private static void OnDragEnterCommandChanged0(object sender, DragEventArgs args)
        {
            var h = new { uiElement = (UIElement)sender };
            var i = new DragEnterOverExitArgs { Ido = args.Data };
            // Only a false answer changes the effect, to None. A true answer leaves Effects as WPF
            // set it, and a command that never calls the handler also leaves it unchanged.
            Action<bool> j = b => { if (!b) { args.Effects = DragDropEffects.None; } };
            i.CanDropHandler = j;
            // The command is read at event time, so rebinding the property changes which command
            // runs without resubscribing.
            GetDragEnterCommand(h.uiElement).Execute(i);
            args.Handled = true;
        }

        /// <summary>
        ///     Handles the DragOver event of the uiElement control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="args">The <see cref="DragEventArgs" /> instance containing the event data.</param>
        private static void OnDragOverCommandChanged0(object sender, DragEventArgs args)
        {
            var k = new { uiElement = (UIElement)sender };
            var l = new DragEnterOverExitArgs { Ido = args.Data };
            // This follows the same rule as drag enter. It runs on every DragOver, so the
            // command's answer can change while the pointer moves.
            Action<bool> m = b => { if (!b) { args.Effects = DragDropEffects.None; } };
            l.CanDropHandler = m;
            GetDragOverCommand(k.uiElement).Execute(l);
            args.Handled = true;
        }

        /// <summary>
        ///     Handles the Drop event of the uiElement control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="args">The <see cref="DragEventArgs" /> instance containing the event data.</param>
        private static void OnDropCommandChanged0(object sender, DragEventArgs args)
        {
            var n = new { uiElement = (UIElement)sender };
            // Unlike enter and over, the drop command receives the raw IDataObject, not a
            // DragEnterOverExitArgs.
            GetDropCommand(n.uiElement).Execute(args.Data);
            args.Handled = true;
        }

        /// <summary>
        ///     Gets the preferred drop effect from the specified IDataObject
        /// </summary>
        /// <param name="ido">The IDataObject object to examine</param>
        /// <returns></returns>
        public static DragDropEffects GetPreferredDropEffect(IDataObject ido)
        {
            if (ido != null && ido.GetDataPresent("Preferred DropEffect"))
            {
                // Only a MemoryStream payload is read. Any other format type falls through to
                // None.
                if (ido.GetData("Preferred DropEffect") is MemoryStream ms)
                {
                    try
                    {
                        if (ms != null)
                        {
                            DragDropEffects dde = DragDropEffects.None;
                            byte[] data = new byte[4];
                            // Up to 4 bytes are read, but only the first is examined. A shorter
                            // stream leaves the remaining array entries at zero, and an empty
                            // stream leaves data[0] at 0, which gives None.
                            ms.Read(data, 0, 4);

                            byte b = data[0];
                            // A first byte of 2 maps to Move and 1 or 5 maps to Copy. Any other
                            // value gives None.
                            if (b == 2)
                                dde = DragDropEffects.Move;
                            else if (b == 5 || b == 1)
                                dde = DragDropEffects.Copy;

                            return dde;
                        }
                    }
                    finally
                    {
                        // The stream returned by the data object is disposed after reading, on
                        // every path that obtained one.
                        if (ms != null) ms.Dispose();
                    }
                }
            }

            // A null data object, or one without this format, gives None.
            return DragDropEffects.None;
        }
    }
}
