/*
 * Lets the user draw a link in the sequence editor by dragging from an output pin and releasing
 * over a compatible input pin, or over a block that can create a new input pin. CanHandle decides
 * whether a mouse press starts the gesture. Start records the output pin, adds a line adorner and
 * highlights compatible input pins. Handle runs on each later mouse event: it moves the adorner
 * end, sets the cursor and auto-scrolls while the left button is held. On release it adds the link
 * to the sequence and tears everything down. The fields filled in Start are read by Handle, so
 * Start must run before Handle.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;

using Cognex.Designer.Core;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.Sequences.Internal.Blocks;
using Cognex.Designer.Sequences.IDE.Internal.Adorners;
using Cognex.Designer.Sequences.IDE.Internal.Controls.ViewModel;
using Cognex.Designer.Sequences.IDE.Internal.RuntimeEvents.Sequence;
using Cognex.Designer.Sequences.IDE.Internal.Shapes;
using Cognex.Designer.Sequences.IDE.Internal.Views;
using Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel;
using Cognex.ServiceLocator;
using System.Threading;
using Cognex.Designer.Utils;

namespace Cognex.Designer.Sequences.IDE.Internal.Controls
{
    /// <summary>
    /// Sequence editor
    /// </summary>
    [TemplatePart(Name = "PART_Canvas", Type = typeof(SmartCanvas))]
    public partial class SequenceEditor : DocumentEditor, IPlaybackTarget
    {
        /// <summary>
        /// Mouse-move handler for one link-drawing drag, driven by the canvas through CanHandle,
        /// Start and Handle.
        /// </summary>
        private class DrawLinkMouseMoveHandler : SmartCanvas.SmartCanvasMouseMoveEventHandler
        {
            /// <summary>
            /// Set in Start and dereferenced on every Handle call without a null check, so Handle
            /// relies on Start having run first.
            /// </summary>
            OutputPinShape outputPinShape;
            InputPinShape inputPinShape;
            /// <summary>
            /// Cleared to null when the drag ends, which marks that the teardown has already been
            /// done.
            /// </summary>
            DrawLinkAdorner adorner;
            Point startPoint;
            Point endPoint;

            /// <summary>
            /// True from Start until the button is released in Handle.
            /// </summary>
            public bool IsActive { get; private set; }

            public DrawLinkMouseMoveHandler(SmartCanvas canvas)
                : base(canvas)
            {
            }

            /// <summary>
            /// Only checks that both blocks exist and differ; pin compatibility is checked earlier,
            /// by SequenceLink.IsValidLink or CanCreateInputPin, which leave the blocks null when
            /// they fail.
            /// </summary>
            bool IsValidLink(IBlock outputBlock, IBlock inputBlock)
            {
                return outputBlock != null && inputBlock != null && outputBlock != inputBlock;
            }

            /// <summary>
            /// Accepts only a press that lands on an output pin, with the left button alone down,
            /// no Shift key held, and the environment in Edit mode.
            /// </summary>
            public override bool CanHandle(MouseButtonEventArgs e)
            {
                if (!base.CanHandle(e))
                {
                    return false;
                }
                if (!(e.OriginalSource is OutputPinShape))
                {
                    return false;
                }
                if (e.LeftButton != MouseButtonState.Pressed
                    || e.RightButton != MouseButtonState.Released
                    || e.MiddleButton != MouseButtonState.Released)
                {
                    return false;
                }
                if (Keyboard.IsKeyDown(Key.LeftShift) || Keyboard.IsKeyDown(Key.RightShift))
                {
                    return false;
                }
                return Locator.Current.GetInstance<IDevEnvModeProvider>(null).Mode == DevEnvMode.Edit;
            }

            public override void Start(MouseEventArgs e)
            {
                IsActive = true;
                outputPinShape = (OutputPinShape)e.OriginalSource;
                Point hotPoint = outputPinShape.HotPoint;
                // The hot point is in the pin's own coordinates, so it is mapped into the panel
                // space the adorner draws in.
                GeneralTransform transform = outputPinShape.TransformToAncestor(Panel);
                startPoint = transform.Transform(hotPoint);
                // Start and end coincide, so the line has zero length until the first move.
                adorner = new DrawLinkAdorner(Panel)
                {
                    StartPoint = startPoint,
                    EndPoint = startPoint
                };
                AdornerLayer.GetAdornerLayer(Panel).Add(adorner);

                // The pin is null when the shape's DataContext is not a BlockPinViewModel, and it
                // is passed on as is.
                Pin pin = (outputPinShape.DataContext as BlockPinViewModel)?.Model;
                SequenceEditor owner = Owner.FindAncestor<SequenceEditor>();
                if (owner != null)
                {
                    owner.ViewModel.HighlightCompatibleInputPin(pin);
                }
                DisablePinPreviews();
            }

            public override bool Handle(MouseEventArgs e)
            {
                // Mouse-leave events are not processed; returning false reports them as unhandled.
                if (e.RoutedEvent == UIElement.MouseLeaveEvent)
                {
                    return false;
                }

                inputPinShape = e.OriginalSource as InputPinShape;
                Pin outputPin = null;
                Pin inputPin = null;
                IBlock outputBlock = null;
                IBlock inputBlock = null;
                IInputPinCreator pinCreator = null;
                // The cursor is reset on every event and set again only when hovering over a block
                // that can create a valid input pin.
                Mouse.OverrideCursor = null;

                // Auto-scrolling happens only when the pointer is not over an input pin.
                if (inputPinShape == null)
                {
                    AutoScrollCanvas(e);
                }

                if (inputPinShape != null)
                {
                    Point hotPoint = inputPinShape.HotPoint;
                    GeneralTransform transform = inputPinShape.TransformToAncestor(Panel);
                    endPoint = transform.Transform(hotPoint);
                    outputPin = (outputPinShape.DataContext as BlockPinViewModel)?.Model;
                    if (outputPin != null)
                    {
                        inputPin = (inputPinShape.DataContext as BlockPinViewModel)?.Model;
                        // Both block references stay null unless the pins form a valid link, so
                        // the later IsValidLink call also reflects pin compatibility.
                        if (inputPin != null && SequenceLink.IsValidLink(outputPin, inputPin))
                        {
                            outputBlock = (IBlock)outputPin.Parent;
                            inputBlock = (IBlock)inputPin.Parent;
                        }
                    }
                }
                else
                {
                    // Not over an input pin: look for an enclosing block whose model can create
                    // input pins for the output pin's type.
                    BlockView blockView = TreeHelper.TryFindParent<BlockView>(e.OriginalSource as DependencyObject);
                    IInputPinCreator creator = blockView?.ViewModel?.Model as IInputPinCreator;
                    if (creator != null)
                    {
                        pinCreator = creator;
                        outputPin = (outputPinShape.DataContext as BlockPinViewModel)?.Model;
                        if (outputPin != null && creator.CanCreateInputPin(outputPin.Type))
                        {
                            outputBlock = (IBlock)outputPin.Parent;
                            inputBlock = creator as IBlock;
                            Mouse.OverrideCursor = IsValidLink(outputBlock, inputBlock) ? LinkCursor : null;
                        }
                    }
                    // Without a target pin, the line end follows the raw mouse position.
                    endPoint = e.GetPosition(Panel);
                }

                // While the left button is held, only the preview is updated, and true keeps the
                // drag going; a release falls through to commit and clean up.
                if (e.LeftButton != MouseButtonState.Released)
                {
                    adorner.IsValidLink = IsValidLink(outputBlock, inputBlock);
                    adorner.EndPoint = endPoint;
                    FollowMouseCursor(e);
                    return true;
                }

                Mouse.OverrideCursor = null;
                if (IsValidLink(outputBlock, inputBlock))
                {
                    // A null pin creator means the drop was on an existing input pin, so inputPin
                    // is already set.
                    if (pinCreator == null)
                    {
                        Sequence sequence = inputBlock.Parent as Sequence;
                        if (sequence != null)
                        {
                            sequence.AddLink(outputBlock, outputPin.Name, inputBlock, inputPin.Name, false);
                        }
                    }
                    else
                    {
                        outputPin = (outputPinShape.DataContext as BlockPinViewModel)?.Model;
                        if (outputPin != null)
                        {
                            outputBlock = (IBlock)outputPin.Parent;
                            IPinAccessControl accessControl = outputPin as IPinAccessControl;
                            // A pin without access control puts no limit on connecting.
                            if (accessControl == null || accessControl.CanConnectLink(null))
                            {
                                // The new pin is named by joining the output block's short name
                                // and the output pin name, so block "Acq" with pin "Image" gives
                                // "AcqImage".
                                string pinName = ((IApplicationComponent)outputBlock).Handle.ShortName + "" + outputPin.Name;
                                inputPin = pinCreator.CreateInputPin(outputPin.Type, pinName);
                                // If the creator returns null, no pin is made and no link is
                                // added.
                                if (inputPin != null)
                                {
                                    // The link goes into the sequence that owns the block holding
                                    // the newly created pin.
                                    inputBlock = (IBlock)inputPin.Parent;
                                    Sequence sequence = inputBlock.Parent as Sequence;
                                    if (sequence != null)
                                    {
                                        sequence.AddLink(outputBlock, outputPin.Name, inputBlock, inputPin.Name, false);
                                    }
                                }
                            }
                        }
                    }
                }

                // Exchange takes the adorner and clears the field in one step, so mouse capture is
                // released and the adorner removed only once.
                DrawLinkAdorner drawLinkAdorner = Interlocked.Exchange(ref adorner, null);
                if (drawLinkAdorner != null)
                {
                    Panel.ReleaseMouseCapture();
                    AdornerLayer.GetAdornerLayer(Panel).Remove(drawLinkAdorner);
                }
                // Removes the pin highlight set in Start, whether or not a link was added.
                SequenceEditor sequenceEditor = Owner.FindAncestor<SequenceEditor>();
                if (sequenceEditor != null)
                {
                    sequenceEditor.ViewModel.RemoveHighlightFromPin();
                }
                DisablePinPreviews();
                // The drag is over; returning false tells the canvas this handler is finished.
                IsActive = false;
                return false;
            }

            /// <summary>
            /// Turns off pin previews on every block view model in the owning editor; does nothing
            /// if no SequenceEditor ancestor is found.
            /// </summary>
            void DisablePinPreviews()
            {
                SequenceEditor sequenceEditor = Owner.FindAncestor<SequenceEditor>();
                if (sequenceEditor == null)
                {
                    return;
                }
                foreach (IBlockViewModel blockViewModel in sequenceEditor.ViewModel.Blocks.OfType<IBlockViewModel>())
                {
                    blockViewModel.DisablePinPreviews();
                }
            }

            /// <summary>
            /// Passes the output pin's type, or null if the pin cannot be read, to the editor's
            /// shared auto-scroll routine.
            /// </summary>
            void AutoScrollCanvas(MouseEventArgs e)
            {
                Pin pin = (outputPinShape.DataContext as BlockPinViewModel)?.Model;
                SequenceEditor.AutoScroll(e, Owner, pin?.Type, true, 1d);
            }
        }
    }
}
