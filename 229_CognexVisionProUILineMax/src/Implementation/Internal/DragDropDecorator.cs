using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;

namespace Cognex.VisionProUI.LineMax.Implementation.Internal
{
    /// <summary>Encapsulates a collection of <see cref="DragDropBehavior"/> commands to provide a
    /// simplified way to accomplish a particular DragDrop behavior without requiring the client to
    /// understand how to set up a drag/drop.</summary>
    /// <remarks>Use of this class will not result in reliable DragDrop behavior without a callback
    /// and a data factory.  For example, setting DragOverCommand to a suitable callback and setting
    /// DropCommand to a suitable callback and not setting DragStartCommand to a non-null data
    /// factory will result in drag/drop that does nothing in a visually-misleading way.</remarks>
    public class DragDropDecorator : AdornerDecorator
    {
        /// <summary>The backing storage for <see cref="DragDataFactory"/>.</summary>
        private Func<Point, object> _dragDataFactory = null;

        /// <summary>The backing storage for <see cref="ReceiveDragOverCallback"/>.</summary>
        private Action<Point, Point, object> _receiveDragOverCallback = null;

        /// <summary>The backing storage for <see cref="ReceiveDropCallback"/>.</summary>
        private Action<Point, Point, object> _receiveDropCallback = null;

        /// <summary>Initializes a new instance of the <see cref="DragDropDecorator"/> class.</summary>
        public DragDropDecorator()
        {
        }

        /// <summary>Gets the <see cref="DragDropDecorator"/>'s unique child element.</summary>
        /// <remarks><para>Only instances of <see cref="Panel"/> are supported as the child.</para></remarks>
        /// <value>An instance of <see cref="Panel"/> or a subclass of it, which must support
        /// attached DragDropBehavior command attached properties.</value>
        /// <exception cref="NotSupportedException">The value is not null and not a
        /// <see cref="Panel"/>.</exception>
        public override UIElement Child
        {
            get
            {
                return base.Child;
            }

            set
            {
                if (value != null && !(value is Panel))
                {
                    throw new NotSupportedException();
                }

                // The old child is unhooked before the new one is stored. Otherwise the old panel
                // keeps the drag/drop commands and properties. Both casts hold because the check
                // above allows only null or a Panel.
                UnhookPanel((Panel)base.Child);
                // Assigning to base.Child yields the new value, which HookPanel then wires up. A
                // null child hooks nothing.
                HookPanel((Panel)(base.Child = value));
            }
        }

        /// <summary>Gets or sets the factory of a drag data object from an initial drag offset.</summary>
        /// <remarks>This property must be set in order for drag/drop to work reliably.</remarks>
        public Func<Point, object> DragDataFactory
        {
            get
            {
                return _dragDataFactory;
            }

            set
            {
                // With no Panel child the value is only stored. HookPanel applies it later from
                // the field when a child is assigned.
                if (base.Child is Panel panel)
                {
                    // The command captures the factory it is built from, so replacing the factory
                    // needs a fresh command. Updating the field alone would leave the panel
                    // calling the old one.
                    var command = CommandFromDragDataFactory(panel, value);
                    DragDropBehavior.SetPrepareDragStartCommand(base.Child, command);
                }

                _dragDataFactory = value;
            }
        }
        
        /// <summary>Gets or sets the action to take in response to a Drag Over event.</summary>
        public Action<Point, Point, object> ReceiveDragOverCallback
        {
            get
            {
                return _receiveDragOverCallback;
            }

            set
            {
                if (base.Child is Panel panel)
                {
                    // The command captures this callback, so a new command replaces the one
                    // already attached to the panel.
                    var command = CommandFromReceiveDragOverCallback(panel, value);
                    DragDropBehavior.SetReceiveDragOverCommand(base.Child, command);
                }

                _receiveDragOverCallback = value;
            }
        }
        
        /// <summary>Gets or sets the action to take in response to a Drop event.</summary>
        /// <remarks>This property must be set in order for drag/drop to work reliably.</remarks>
        public Action<Point, Point, object> ReceiveDropCallback
        {
            get
            {
                return _receiveDropCallback;
            }

            set
            {
                if (base.Child is Panel panel)
                {
                    // The command captures this callback, so a new command replaces the one
                    // already attached to the panel.
                    var command = CommandFromReceiveDropCallback(panel, value);
                    DragDropBehavior.SetReceiveDropCommand(base.Child, command);
                }

                _receiveDropCallback = value;
            }
        }

        /// <summary>Hooks up an instance of <see cref="Panel"/> or a subclass of it to the drag/drop
        /// system.</summary>
        /// <param name="panel">An instance of <see cref="Panel"/> or a subclass of it, which must
        /// support attached DragDropBehavior command attached properties.  May be null.</param>
        private void HookPanel(Panel panel)
        {
            // These are the attached properties that UnhookPanel resets. Keep the two lists in
            // step so an unhooked panel stops taking part in drag/drop.
            if (panel != null)
            {
                // Commands are built from the stored fields, so properties set before a child
                // existed take effect here.
                DragDropBehavior.SetPrepareDragStartCommand(panel, CommandFromDragDataFactory(panel, _dragDataFactory));
                DragDropBehavior.SetDragSource(panel, true);
                DragDropBehavior.SetIsDragItemsHost(panel, true);
                DragDropBehavior.SetReceiveDragOverCommand(panel, CommandFromReceiveDragOverCallback(panel, _receiveDragOverCallback));
                DragDropBehavior.SetReceiveDropCommand(panel, CommandFromReceiveDropCallback(panel, _receiveDropCallback));
                DragDropBehavior.SetIsDropTarget(panel, true);
            }
        }

        /// <summary>Unhooks an instance of <see cref="Panel"/> or a subclass of it from the drag/drop
        /// system.</summary>
        /// <remarks>Once a Panel is unhooked from the drag/drop system in this way, the panel will
        /// not participate any further in drag/drop.</remarks>
        /// <param name="panel">An instance of <see cref="Panel"/> or a subclass of it.  May be
        /// null.</param>
        private void UnhookPanel(Panel panel)
        {
            if (panel != null)
            {
                // Each property set in HookPanel is cleared or turned off here.
                DragDropBehavior.SetPrepareDragStartCommand(panel, null);
                DragDropBehavior.SetDragSource(panel, null);
                DragDropBehavior.SetIsDragItemsHost(panel, false);
                DragDropBehavior.SetReceiveDragOverCommand(panel, null);
                DragDropBehavior.SetReceiveDropCommand(panel, null);
                DragDropBehavior.SetIsDropTarget(panel, false);
            }
        }

        /// <summary>Creates a drag/drop command that prepares a drag context.</summary>
        /// <param name="panel">The panel to which the drag/drop behavior applies.</param>
        /// <param name="factory">The factory to call to generate a data object for this drag
        /// context.  May be null.</param>
        /// <returns>An <see cref="ICommand"/> that can be used to execute drag/drop behaviors.  The
        /// command never executes if <paramref name="factory"/> is null.</returns>
        /// <exception cref="ArgumentNullException">Value of <paramref name="panel"/> is
        /// null.</exception>
        private static ICommand CommandFromDragDataFactory(Panel panel, Func<Point, object> factory)
        {
            if (panel == null) { throw new ArgumentNullException(nameof(panel)); }

            // There's no way to disable this command in the WPF datamodel when there's no factory,
            // so instead, we substitute a command that will never execute.
            return DelegateCommand.Create(() => factory != null && DragDropBehavior.GetDragStartOffset(panel).HasValue, () =>
            {
                // The can-execute check requires a start offset, so this .Value relies on Execute
                // running only after that check passes.
                var initialDragPoint = (DragDropBehavior.GetDragStartOffset(panel)).Value;
                // The payload is wrapped so receiving commands typed on SignedDragData accept only
                // data that came from a decorator. The payload is whatever the factory returns,
                // including null.
                var signedDataItem = new DragDropDecorator.SignedDragData(factory(initialDragPoint));
                // As it happens, SetDragSource has the awkward side effect of being the mechanism
                // that triggers the start of a Drag action, so we get Drag initiation for free.
                DragDropBehavior.SetDragSource(panel, signedDataItem);
            });
        }

        /// <summary>Creates a drag/drop command that receives the drag/drop argument in the Drag Over
        /// phase.</summary>
        /// <param name="panel">The panel to which the drag/drop behavior applies.</param>
        /// <param name="callback">The callback to call during the drag phase.  May be null.</param>
        /// <returns>An <see cref="ICommand"/> that can be used to execute drag/drop behaviors.  The
        /// command never executes if <paramref name="callback"/> is null.</returns>
        /// <exception cref="ArgumentNullException">Value of <paramref name="panel"/> is
        /// null.</exception>
        private static ICommand CommandFromReceiveDragOverCallback(Panel panel, Action<Point, Point, object> callback)
        {
            if (panel == null) { throw new ArgumentNullException(nameof(panel)); }

            // A DataObjectCommand<SignedDragData> handles only wrapped payloads. The callback gets
            // the unwrapped Payload, never the wrapper.
            return DataObjectCommand<SignedDragData>.Create(
                arg =>
                {
                    // Both the start offset and the current drop position must be known before the
                    // callback can run.
                    return callback != null
                        && DragDropBehavior.GetDragStartOffset(panel).HasValue
                        && DragDropBehavior.GetDropPosition(panel).HasValue;
                },
                arg =>
                {
                    var initialDragPoint = (DragDropBehavior.GetDragStartOffset(panel)).Value;
                    var currentOffset = (DragDropBehavior.GetDropPosition(panel)).Value;
                    // Arguments are, in order: the offset where the drag began, the current
                    // position over the panel, and the unwrapped payload.
                    callback(initialDragPoint, currentOffset, arg.Payload);
                });
        }
        
        /// <summary>Creates a drag/drop command that receives the drag/drop argument in the Drop
        /// phase.</summary>
        /// <param name="panel">The panel to which the drag/drop behavior applies.</param>
        /// <param name="callback">The callback to call during the drop phase.  Null is treated as a
        /// no-op.</param>
        /// <returns>An <see cref="ICommand"/> that can be used to execute drag/drop behaviors.  The
        /// command never executes if <paramref name="callback"/> is null.</returns>
        /// <exception cref="ArgumentNullException">Value of <paramref name="panel"/> is
        /// null.</exception>
        private static ICommand CommandFromReceiveDropCallback(Panel panel, Action<Point, Point, object> callback)
        {
            if (panel == null) { throw new ArgumentNullException(nameof(panel)); }

            return DataObjectCommand<SignedDragData>.Create(
                arg =>
                {
                    return callback != null
                        && DragDropBehavior.GetDragStartOffset(panel).HasValue
                        && DragDropBehavior.GetDropPosition(panel).HasValue;
                },
                arg =>
                {
                    var initialDragPoint = (DragDropBehavior.GetDragStartOffset(panel)).Value;
                    var finalOffset = (DragDropBehavior.GetDropPosition(panel)).Value;
                    // Arguments are, in order: the offset where the drag began, the final drop
                    // position, and the unwrapped payload.
                    callback(initialDragPoint, finalOffset, arg.Payload);
                });
        }

        /// <summary>Provides an isolating and identifying wrapper for drag data.</summary>
        /// <remarks><para>Because the DragDropBehavior in Vision Pro .Net is globally-shared, and
        /// because the nature in which it registers for events gives it greater chance to process a
        /// drag/drop operation before other drag/drop targets, it's common to receive drag/drag with
        /// an unexpected payload.  This wrapper lets receivers identify payloads by type.</para>
        /// </remarks>
        internal class SignedDragData
        {
            /// <summary>
            /// Set once in the constructor and never changed, so receivers see the object the
            /// factory produced.
            /// </summary>
            private object _payload;

            /// <summary>Initializes a new instance of the <see cref="SignedDragData"/> class.</summary>
            /// <param name="payload">The payload object.</param>
            public SignedDragData(object payload)
            {
                _payload = payload;
            }

            /// <summary>Gets the payload object.</summary>
            public object Payload
            {
                get
                {
                    return _payload;
                }
            }
        }
    }
}
