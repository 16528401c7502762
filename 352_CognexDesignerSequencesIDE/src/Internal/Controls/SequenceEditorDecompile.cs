/*
 * Runs a mouse drag on the sequence canvas that draws a link from one block pin to another pin or
 * to a block that can create input pins. CanHandle decides whether a press on a pin starts the
 * drag. Start records the initial pin, adds the rubber-band adorner, picks an input or output
 * linking strategy and its snap callback, and turns link mode on. Handle then runs for each later
 * mouse event: while the left button is held it tracks the target and follows the cursor, and on
 * release it connects through the strategy and tears down the adorner, highlight and link mode.
 * The fields _initialPinShape, _linkingStrategy, _snapToPin and _adorner carry the drag state
 * between these calls.
 */
using System;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Markup;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.Sequences.IDE.Internal.Adorners;
using Cognex.Designer.Sequences.IDE.Internal.Shapes;
using Cognex.Designer.Sequences.IDE.Internal.Views;
using Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel;
using Cognex.Designer.Sequences.Internal.Blocks;
using Cognex.ServiceLocator;

namespace Cognex.Designer.Sequences.IDE.Internal.Controls
{
	public partial class SequenceEditor : DocumentEditor, ITaskFilmstripTarget, IComponentConnector
	{
        private partial class DrawLinkDragOperation : SmartCanvas.SmartCanvasMouseMoveEventHandler
        {
            public override void Start(MouseEventArgs a)
            {
                dw linkState = new dw();
                // The pin shape must be stored before the adorner is created, because
                // CreateDrawLinkAdorner reads its start point from _initialPinShape.
                _initialPinShape = (PinShapeBase)a.OriginalSource;
                linkState.EsUkJPKDe1 = CreateDrawLinkAdorner(_initialPinShape);
                // An input pin gets the input strategy and an output pin gets the output strategy,
                // and each gets its own snap callback. CanHandle only admits these two shape
                // types, so the else branch means an output pin.
                if (a.OriginalSource is InputPinShape)
                {
                    _linkingStrategy = new InputLinkingStrategy();
                    if (!_linkingStrategy.IsConnectable((_initialPinShape.DataContext as BlockPinViewModel).Model))
                    {
                        return;
                    }
                    _snapToPin = linkState.AuHkS0XIH1;
                }
                else
                {
                    _linkingStrategy = new OutputLinkingStrategy();
                    if (!_linkingStrategy.IsConnectable((_initialPinShape.DataContext as BlockPinViewModel).Model))
                    {
                        return;
                    }
                    _snapToPin = linkState.N8yknhcqjD;
                }
                // Link mode is only entered after the strategy accepts the initial pin. The early
                // returns above leave it off.
                SetLinkMode(true);
                Pin pin = (_initialPinShape.DataContext as BlockPinViewModel)?.Model;
                _linkingStrategy.HandleDrop(DependencyObjectExtensions.FindAncestor<SequenceEditor>(Owner)?.ViewModel, pin);
                UpdateBlockViewModels();
            }

            public override bool CanHandle(MouseButtonEventArgs a)
            {
                if (!base.CanHandle(a))
                {
                    return false;
                }
                if (!(a.OriginalSource is OutputPinShape) && !(a.OriginalSource is InputPinShape))
                {
                    return false;
                }
                // Only a plain left press starts a link. Any right or middle button held at the
                // same time rejects it.
                if (a.LeftButton != MouseButtonState.Pressed || a.RightButton != MouseButtonState.Released || a.MiddleButton != MouseButtonState.Released)
                {
                    return false;
                }
                // A Shift-modified press is left to other handlers and never starts a link.
                if (Keyboard.IsKeyDown(Key.LeftShift) || Keyboard.IsKeyDown(Key.RightShift))
                {
                    return false;
                }
                // Linking is also limited to the Advanced development mode reported by the located
                // mode provider.
                return Locator.Current.GetInstance<IDevEnvModeProvider>(null).Mode == DevEnvMode.Advanced;
            }

            public override bool Handle(MouseEventArgs e)
            {
                // Leaving the canvas is not treated as a drop. Returning false here skips the
                // connect and cleanup steps.
                if (e.RoutedEvent == UIElement.MouseLeaveEvent)
                {
                    return false;
                }
                _pinShape = e.OriginalSource as PinShapeBase;
                Pin sourcePin = null;
                Pin targetPin = null;
                IBlock sourceBlock = null;
                IBlock targetBlock = null;
                IInputPinCreator pinCreator = null;
                // The cursor is reset on every event, and the link cursor is set again below only
                // when the target is still valid. This stops a stale link cursor from staying
                // after the mouse moves away.
                ResetCursor();
                // Without a pin under the mouse, the target can still be a block that creates
                // input pins. The link cursor appears only when the strategy accepts that block
                // and it differs from the source pin's block.
                if (_pinShape == null)
                {
                    UpdateCanvasForSourcePin(e);
                    BlockView blockView = Cognex.Designer.IDE.Explorer.TreeHelper.TryFindParent<BlockView>(e.OriginalSource as DependencyObject);
                    IInputPinCreator inputPinCreator = blockView?.ViewModel?.Model as IInputPinCreator;
                    sourcePin = (_initialPinShape.DataContext as BlockPinViewModel)?.Model;
                    if (_linkingStrategy.CanConnectToBlock(inputPinCreator as IBlock, sourcePin))
                    {
                        sourceBlock = sourcePin?.Parent;
                        targetBlock = inputPinCreator as IBlock;
                        if (AreDifferentBlocks(sourceBlock, targetBlock))
                        {
                            pinCreator = inputPinCreator;
                            SetLinkCursor();
                        }
                        else
                        {
                            ResetCursor();
                        }
                    }
                    K9TfEcIEvj(e.GetPosition(Panel));
                }
                else
                {
                    // Over a pin, the line end is placed at that pin's hot point in Panel
                    // coordinates rather than at the raw mouse position. This makes the line
                    // attach to the pin.
                    K9TfEcIEvj(_pinShape.TransformToAncestor(Panel).Transform(_pinShape.HotPoint));
                    sourcePin = (_initialPinShape.DataContext as BlockPinViewModel)?.Model;
                    if (sourcePin != null)
                    {
                        targetPin = (_pinShape.DataContext as BlockPinViewModel)?.Model;
                        if (targetPin != null && _linkingStrategy.CanConnect(sourcePin, targetPin))
                        {
                            sourceBlock = sourcePin.Parent;
                            targetBlock = targetPin.Parent;
                        }
                    }
                }
                // While the button is held, true is returned so the drag keeps receiving events.
                // The snap callback learns whether the current target is a different block.
                if (e.LeftButton != MouseButtonState.Released)
                {
                    _snapToPin(h0TfkZWhv0(), AreDifferentBlocks(sourceBlock, targetBlock));
                    FollowMouseCursor(e);
                    return true;
                }
                ResetCursor();
                // Both blocks must be known and distinct, and the pin directions must differ. On a
                // block target targetPin is null, so for example IsInput false compared with null
                // counts as different and the block path can connect.
                if (AreDifferentBlocks(sourceBlock, targetBlock) && sourcePin?.IsInput != targetPin?.IsInput)
                {
                    if (pinCreator != null)
                    {
                        // For a block target, the strategy picks or supplies the target pin on
                        // that block, and the link is made in the sequence that owns the target
                        // block.
                        targetPin = _linkingStrategy.FindTargetPin(targetBlock, sourcePin);
                        sourcePin = (_initialPinShape.DataContext as BlockPinViewModel)?.Model;
                        if (sourcePin != null && targetPin != null)
                        {
                            targetBlock = targetPin.Parent;
                            _linkingStrategy.Connect(targetBlock.Parent as Cognex.Designer.Sequences.Internal.Sequence, sourceBlock, sourcePin.Name, targetBlock, targetPin.Name);
                        }
                    }
                    else
                    {
                        _linkingStrategy.Connect(targetBlock.Parent as Cognex.Designer.Sequences.Internal.Sequence, sourceBlock, sourcePin.Name, targetBlock, targetPin.Name);
                    }
                }
                // Swapping the field to null makes this cleanup remove each adorner at most once,
                // even if Handle runs again after the drop.
                DrawLinkAdorner drawLinkAdorner = Interlocked.Exchange(ref _adorner, null);
                if (drawLinkAdorner != null)
                {
                    Panel.ReleaseMouseCapture();
                    AdornerLayer.GetAdornerLayer(Panel).Remove(drawLinkAdorner);
                }
                SequenceEditor sequenceEditor = DependencyObjectExtensions.FindAncestor<SequenceEditor>(Owner);
                if (sequenceEditor != null)
                {
                    sequenceEditor.ViewModel.RemoveHighlightFromPin();
                }
                UpdateBlockViewModels();
                SetLinkMode(false);
                return false;
            }

            /// <summary>
            /// Both StartPoint and HotPoint begin at the initial pin's hot point, converted into
            /// Panel coordinates. The adorner is kept in _adorner so Handle can remove it later.
            /// </summary>
            protected DrawLinkAdorner CreateDrawLinkAdorner(PinShapeBase a)
            {
                Point position = _initialPinShape.TransformToAncestor(Panel).Transform(_initialPinShape.HotPoint);
                DrawLinkAdorner drawLinkAdorner2 = new DrawLinkAdorner(Panel)
                {
                    StartPoint = position
                };
                drawLinkAdorner2.HotPoint = position;
                _adorner = drawLinkAdorner2;
                AdornerLayer.GetAdornerLayer(Panel).Add(_adorner);
                return _adorner;
            }

            protected void SetLinkCursor()
            {
                // OverrideCursor applies across the whole application until ResetCursor sets it
                // back to null.
                Mouse.OverrideCursor = SequenceEditor.abgUQaItxq;
            }

            protected void ResetCursor()
            {
                Mouse.OverrideCursor = null;
            }

            protected void UpdateCanvasForType(MouseEventArgs args, SmartCanvas canvas, Type type, bool flag = false, double factor = 1.0)
            {
                SequenceEditor.xXuUUUSrFk(args, canvas, type, flag, factor);
            }

            protected void SetLinkMode(bool active)
            {
                CbhfdZjb4j(active);
            }

            protected bool AreDifferentBlocks(IBlock a, IBlock b)
            {
                // Returns false when either block is null, so a drag with no valid target never
                // counts as a link between blocks. Two non-null blocks are compared by reference.
                if (a != null && b != null)
                {
                    return a != b;
                }
                return false;
            }

            protected void UpdateBlockViewModels()
            {
                SequenceEditor sequenceEditor = DependencyObjectExtensions.FindAncestor<SequenceEditor>(Owner);
                // Outside a SequenceEditor ancestor there are no block view models to refresh, so
                // the method does nothing.
                if (sequenceEditor == null)
                {
                    return;
                }
                foreach (IBlockViewModel item in sequenceEditor.ViewModel.hpmRHc0ShJ().OfType<IBlockViewModel>())
                {
                    zY1B8Du2ufwSEin1Wj7(item);
                }
            }

            protected void UpdateCanvasForSourcePin(MouseEventArgs a)
            {
                Pin pin = (_initialPinShape.DataContext as BlockPinViewModel)?.Model;
                // When the initial pin has no model, null is passed as the type, and the flag is
                // always true on this path.
                UpdateCanvasForType(a, Owner, (pin == null) ? null : QRWWV1uMbRjWLZK7dgd(pin), true);
            }
        }
	}
}
