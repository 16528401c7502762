/*
 * Turns WPF mouse and drag events on any UIElement into ICommand calls through attached
 * properties. Setting a command attaches the event handlers. A drag source arms on a left-button
 * press and, once the pointer passes the system drag threshold, runs its command with a callback
 * that starts a copy drag. DragEnter and DragOver pass the data and a veto callback, while Drop
 * passes the raw data object. Every drag source shares one static start point.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Input;

namespace Cognex.Designer.Remote.Editor.FileManagement.Helpers
{
  public static class DragDropBehavior
  {
    #region Public Interface

    #region DragSourceCommand

    /// <summary>
    /// The change callback is what wires the mouse handlers, so a drag source works only after a
    /// command is set on it. Each change of value adds another set of handlers.
    /// </summary>
    private static readonly DependencyProperty DragSourceCommandProperty =
      DependencyProperty.RegisterAttached(
        "DragSourceCommand",
        typeof(ICommand),
        typeof(DragDropBehavior),
        new PropertyMetadata(PropertyChanged_DragSourceCommand));

    public static void
    SetDragSourceCommand(
      this UIElement inUIElement,
      ICommand inCommand)
    {
      inUIElement.SetValue(DragSourceCommandProperty, inCommand);
    }

    private static ICommand
    GetDragSourceCommand(
      UIElement inUIElement)
    {
      return (ICommand)inUIElement.GetValue(DragSourceCommandProperty);
    }

    private static void
    PropertyChanged_DragSourceCommand(
      DependencyObject inObject,
      DependencyPropertyChangedEventArgs inArgs)
    {
      if (inObject is UIElement dragSource)
      {
        // This local function captures dragSource, so the callback always drags from this element.
        // A null data object means the command chose not to drag, and nothing happens.
        void DoDrag(IDataObject dataObject)
        {
          if (dataObject is not null)
          {
            DragDrop.DoDragDrop(
              dragSource,
              dataObject,
              DragDropEffects.Copy);
          }
        }

        Action<IDataObject> doDrag = DoDrag;

        dragSource.MouseDown += (sender, args) =>
          {
            // Positions are taken relative to the window root, so start and current points share
            // one frame. Only the left button arms a drag.
            if (args.ChangedButton == MouseButton.Left)
              startPoint = args.GetPosition(null);
          };

        // One handler serves both MouseMove and MouseLeave. A pointer that leaves with the button
        // still held can therefore start the drag, and a release made elsewhere disarms it here.
        MouseEventHandler moveHandler = (sender, args) =>
          {
            if (args.LeftButton != MouseButtonState.Pressed)
            {
              startPoint = null;
            }
            else if (startPoint.HasValue)
            {
              Point curPoint = args.GetPosition(null);
              // Example: with a horizontal minimum of 4, moving from X=10 to X=15 gives 5 > 4 and
              // starts the drag. Moving to X=14 gives exactly 4 and does not, because the test is
              // strictly greater.
              if (
                Math.Abs(curPoint.X - startPoint.Value.X) >
                SystemParameters.MinimumHorizontalDragDistance
                ||
                Math.Abs(curPoint.Y - startPoint.Value.Y) >
                SystemParameters.MinimumVerticalDragDistance)
              {
                // The point is cleared before Execute, so one press starts at most one drag.
                startPoint = null;
                // The command receives a delegate rather than data. It must build the IDataObject
                // itself and invoke the delegate to begin the drag.
                GetDragSourceCommand(dragSource).Execute(doDrag);
              }
            }

            // Moves are marked handled even when no drag is armed.
            args.Handled = true;
          };

        dragSource.MouseMove += moveHandler;
        dragSource.MouseLeave += moveHandler;

        // A button release anywhere on the element disarms the pending drag.
        dragSource.MouseUp += (sender, args) =>
          {
            startPoint = null;
          };
      }
    }
    #endregion //DragSourceCommand

    #region DragEnterCommand

    private static readonly DependencyProperty DragEnterCommandProperty =
      DependencyProperty.RegisterAttached(
        "DragEnterCommand",
        typeof(ICommand),
        typeof(DragDropBehavior),
        new PropertyMetadata(PropertyChanged_DragEnterCommand));

    public static void
    SetDragEnterCommand(
      this UIElement inUIElement,
      ICommand inCommand)
    {
      inUIElement.SetValue(DragEnterCommandProperty, inCommand);
    }

    private static ICommand
    GetDragEnterCommand(
      UIElement inUIElement)
    {
      return (ICommand)inUIElement.GetValue(DragEnterCommandProperty);
    }
    private static void
    PropertyChanged_DragEnterCommand(
      DependencyObject inObject,
      DependencyPropertyChangedEventArgs inArgs)
    {
      if (inObject is UIElement element)
      {
        element.DragEnter += (sender, args) =>
        {
          // The callback can only veto. Passing false forces Effects to None, and passing true
          // leaves whatever effect WPF already chose.
          void CanDropHandler(bool canDrop)
          {
            if ((canDrop == false))
            {
              args.Effects = DragDropEffects.None;
            }
          };

          var doe = new DragEnterOverExitArgs
          {
            Ido = args.Data,
            CanDropHandler = CanDropHandler,
          };
          // With no command set, the event is still marked handled and its effects stay unchanged.
          GetDragEnterCommand(element)?.Execute(doe);
          args.Handled = true;
        };
      }
    }
    #endregion //DragEnterCommand

    #region DragOverCommand

    private static readonly DependencyProperty DragOverCommandProperty =
      DependencyProperty.RegisterAttached(
        "DragOverCommand",
        typeof(ICommand),
        typeof(DragDropBehavior),
        new PropertyMetadata(PropertyChanged_DragOverCommand));

    public static void
    SetDragOverCommand(
      this UIElement inUIElement,
      ICommand inCommand)
    {
      inUIElement.SetValue(DragOverCommandProperty, inCommand);
    }

    private static ICommand
    GetDragOverCommand(
      UIElement inUIElement)
    {
      return (ICommand)inUIElement.GetValue(DragOverCommandProperty);
    }

    private static void
    PropertyChanged_DragOverCommand(
      DependencyObject inObject,
      DependencyPropertyChangedEventArgs inArgs)
    {
      if (inObject is UIElement element)
      {
        element.DragOver += (sender, args) =>
        {
          // DragOver fires repeatedly as the pointer moves, so the command can change its verdict
          // at any point over the element.
          void CanDropHandler(bool canDrop)
          {
            if ((canDrop == false))
            {
              args.Effects = DragDropEffects.None;
            }
          };

          DragEnterOverExitArgs doe = new()
          {
            Ido = args.Data,
            CanDropHandler = CanDropHandler
          };
          GetDragOverCommand(element)?.Execute(doe);
          args.Handled = true;
        };
      }
    }
    #endregion //DragOverCommand

    #region DropCommand

    private static readonly DependencyProperty DropCommandProperty =
      DependencyProperty.RegisterAttached(
        "DropCommand",
        typeof(ICommand),
        typeof(DragDropBehavior),
        new PropertyMetadata(PropertyChanged_DropCommand));

    public static void
    SetDropCommand(
      this UIElement inUIElement,
      ICommand inCommand)
    {
      inUIElement.SetValue(DropCommandProperty, inCommand);
    }

    private static ICommand
    GetDropCommand(
      UIElement inUIElement)
    {
      return (ICommand)inUIElement.GetValue(DropCommandProperty);
    }

    private static void
    PropertyChanged_DropCommand(
      DependencyObject inObject,
      DependencyPropertyChangedEventArgs inArgs)
    {
      switch (inObject)
      {
        case UIElement element:
          // Removing before adding keeps a second command assignment from stacking handlers.
          // Because Element_Drop is static and looks up the command at drop time, a new command
          // takes effect without rewiring.
          element.Drop -= Element_Drop;
          element.Drop += Element_Drop;
          break;
      }
    }

    private static void
    Element_Drop(
      object sender,
      DragEventArgs args)
    {
      // Unlike enter and over, the drop command receives the bare IDataObject with no veto
      // callback.
      GetDropCommand((UIElement)sender)
        ?.Execute(args.Data);

      args.Handled = true;
    }
    #endregion //DropCommand

    #region Helper methods
    public static DragDropEffects
    GetPreferredDropEffect(IDataObject ido)
    {
      DragDropEffects preferredDragDropEffect = DragDropEffects.None;
      if (ido is not null)
      {
        if (ido.GetDataPresent(DataFormats.FileDrop))
        {
          // Only FileDrop data is inspected, using its preferred drop effect held as a
          // MemoryStream. Null data, other formats or other payload types all return None.
          if (
            ido.GetData("Preferred DropEffect") is MemoryStream
            s)
          {
            // Four bytes are read, but only the first one is used.
            byte[] buff = new byte[4];
            try
            {
              s.Read(buff, 0, 4);
              // Only the first byte of the stream decides the effect: 2 gives Move, 1 or 5 gives
              // Copy, and any other value leaves None.
              switch (buff[0])
              {
                case 2:
                  {
                    preferredDragDropEffect = DragDropEffects.Move;
                    break;
                  }

                case 1:
                case 5:
                  {
                    preferredDragDropEffect = DragDropEffects.Copy;
                    break;
                  }
              }
            }
            finally
            {
              // The stream is disposed whether or not the read throws.
              s?.Dispose();
            }
          }
        }
      }

      return preferredDragDropEffect;
    }
    #endregion //Helper methods
    #endregion //Public Interface

    /// <summary>
    /// One slot is shared by all drag sources. Null means no drag is armed, and a value holds the
    /// press position relative to the window root.
    /// </summary>
    private static Point? startPoint;

    /// <summary>
    /// The struct is boxed when passed through ICommand.Execute. The command reads Ido and calls
    /// CanDropHandler to refuse a drop.
    /// </summary>
    public struct DragEnterOverExitArgs
    {
      public IDataObject Ido;
      public Action<bool> CanDropHandler;
    }
  }
}
