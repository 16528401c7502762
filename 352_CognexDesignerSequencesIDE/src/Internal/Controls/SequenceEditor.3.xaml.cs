/*
 * Handles pin drags on the sequence editor canvas: dragging a block pin up or down reorders it
 * among that block's pins of the same direction. A second drag operation holds the state for
 * drawing a link between pins through an abstract linking strategy. For reordering, Start records
 * the pin, its block, an adorner and the block's vertical limits. Handle then moves the adorner
 * and reorders the pins on each mouse move, and on release or on leaving the panel it removes the
 * adorner and releases the mouse capture. Start must run before Handle, because Handle reads the
 * fields Start fills.
 */
using Cognex.Designer.Core.EntityFrameworkCore;
using Cognex.Designer.Core.Implementation;
using Cognex.Designer.Core.ViewModel;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Controls;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.Sequences.IDE.Internal.Adorners;
using Cognex.Designer.Sequences.IDE.Internal.Commands;
using Cognex.Designer.Sequences.IDE.Internal.Controls.ViewModel;
using Cognex.Designer.Sequences.IDE.Internal.Designers;
using Cognex.Designer.Sequences.IDE.Internal.Explorer.Actions;
using Cognex.Designer.Sequences.IDE.Internal.Shapes;
using Cognex.Designer.Sequences.IDE.Internal.Views;
using Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel;
using Cognex.Designer.Sequences.Internal;
using Cognex.Diagnostics;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;

namespace Cognex.Designer.Sequences.IDE.Internal.Controls
{
    public partial class SequenceEditor : DocumentEditor, ITaskFilmstripTarget
    {
        /// <summary>
        /// Reorders the pins of a block by dragging one of its pins.
        /// </summary>
        private partial class AlterConnectionDragOperation : SmartCanvas.SmartCanvasMouseMoveEventHandler
        {
            public override void Start(MouseEventArgs e)
            {
                // The cast throws unless the event came from a pin shape, so this operation may
                // only be started on one.
                _pinShape = (PinShapeBase)e.OriginalSource;
                // Prevent capturing 
                _pinShape.IsDragging = true;

                var sourceBlockViewModel = _pinShape.DataContext as BlockPinViewModel;
                // Returns early when the shape is not bound to a block pin view model; no adorner
                // is created then.
                if (sourceBlockViewModel == null) return;
                _sourcePin = (Pin)sourceBlockViewModel.Model;

                // This is null when the pin has no BlockView ancestor or that view is not a
                // bordered block view.
                _sourceBlock = TreeHelper.TryFindParent<BlockView>(e.OriginalSource as DependencyObject) as IBorderedBlockView;
                if (_sourceBlock == null) return;

                // Let adorner follow the pin
                var mousePosition = _pinShape.HotPoint;
                // The pin's hot point is mapped into panel coordinates so the adorner, the border
                // limits and later mouse positions share one coordinate space.
                var pinStartPos = _pinShape.TransformToAncestor(Panel).Transform(mousePosition);

                var adorner = new DraggedPinAdorner(Panel, _pinShape is InputPinShape);
                adorner.CenterX = pinStartPos.X;
                adorner.CenterY = pinStartPos.Y;
                // The line end is the hot point projected onto the block border; the pin direction
                // picks the border side.
                adorner.LineEndX = _sourceBlock.GetProjectedBorderPoint(Panel, pinStartPos, IsInputPin).X;
                _adorner = adorner;

                // These limits are stored so that Handle keeps the dragged pin between the top and
                // bottom of its block.
                _topBorderLimit = _sourceBlock.GetTopBorderLimit(Panel);
                _bottomBorderLimit = _sourceBlock.GetBottomBorderLimit(Panel);

                // adding this adorner prevents the mouse drag event!
                AdornerLayer.GetAdornerLayer(Panel).Add(_adorner);
            }

            public override bool Handle(MouseEventArgs e)
            {
                if (e.RoutedEvent == UIElement.MouseLeaveEvent)
                {
                    _pinShape.IsDragging = false;
                    // Exchange takes the adorner and clears the field in one step, so the capture
                    // is released and the adorner removed only once, whichever finishing path runs
                    // first.
                    var leftAdorner = Interlocked.Exchange(ref _adorner, null);
                    if (leftAdorner != null)
                    {
                        Panel.ReleaseMouseCapture();
                        AdornerLayer.GetAdornerLayer(Panel).Remove(leftAdorner);
                    }
                    // Leaving the panel ends the drag without reordering; this path returns false,
                    // like release, while a move returns true.
                    return false;
                }

                if (e.LeftButton == MouseButtonState.Released)
                {
                    _pinShape.IsDragging = false;

                    var pinAdorner = Interlocked.Exchange(ref _adorner, null);
                    if (pinAdorner != null)
                    {
                        Panel.ReleaseMouseCapture();
                        var layer = AdornerLayer.GetAdornerLayer(Panel);
                        layer.Remove(pinAdorner);
                    }

                    var position = e.GetPosition(Panel);
                    // A final reorder at the clamped release position applies the drop point even
                    // if no move event came before it.
                    FollowMouseCursor(BorderLimit(position.Y));
                    return false;
                }

                var mousePos = e.GetPosition(Panel);

                // X is kept, but Y is clamped so the adorner never leaves the block's vertical
                // extent.
                var mousePosition = new Point(mousePos.X, BorderLimit(mousePos.Y));
                _adorner.CenterY = mousePosition.Y;
                var linePoint = _sourceBlock.GetProjectedBorderPoint(Panel, mousePosition, IsInputPin);
                _adorner.LineEndX = linePoint.X;

                FollowMouseCursor(mousePosition.Y);

                return true;
            }

            private double BorderLimit(double value)
            {
                // Clamps into [top, bottom]: with limits 10 and 90, a value of 120 gives 90, 5
                // gives 10 and 40 stays 40.
                return Math.Min(Math.Max(value, _topBorderLimit), _bottomBorderLimit);
            }

            /// <summary>
            /// Moves the dragged pin to the place among its sibling pins that matches the given position.
            /// </summary>
            /// <param name="yPos">The y mouse position in panel coordinates.</param>
            private void FollowMouseCursor(double yPos)
            {
                var reorderingSupport = _sourcePin.Parent as IPinReorderingSupport;
                // Pins whose parent cannot reorder pins are left where they are.
                if (reorderingSupport == null) return;

                var pinCollection = IsInputPin ? reorderingSupport.Inputs : reorderingSupport.Outputs;
                var pins = pinCollection.GetOrderedPins().ToList();
                // With a single pin there is no other place to move it to.
                if (pins.Count == 1) return;

                IEnumerable<PinShapeBase> candidateShapes;
                if (IsInputPin)
                {
                    // The search covers every matching pin shape in the panel, and the lookup
                    // below picks those bound to this block's pins.
                    candidateShapes = DependencyObjectExtensions.FindVisualChildren<PinShapeBase>(Panel,
                          psb => psb is InputPinShape && (psb.DataContext as BlockPinViewModel)?.IsInput == true);
                }
                else
                {
                    candidateShapes = DependencyObjectExtensions.FindVisualChildren<PinShapeBase>(Panel,
                          psb => psb is OutputPinShape && (psb.DataContext as BlockPinViewModel)?.IsInput == false);
                }
                var pinShapes = candidateShapes.ToList();

                var pinIndexViewModels = new Dictionary<Pin, double>();
                foreach (var pin in pins)
                {
                    var pinShape = pinShapes.First(shape => (shape.DataContext as BlockPinViewModel)?.Model == pin);
                    // Each pin is mapped to the Y of its hot point in panel coordinates, in the
                    // collection's order, so the last entry is the lowest pin.
                    pinIndexViewModels.Add(pin, pinShape.TransformToAncestor(Panel).Transform(pinShape.HotPoint).Y);
                }

                var topIndex = _sourcePin.Index;

                // the "+1" exists because we can always move below the last pin
                var preferredIndex = yPos >= pinIndexViewModels.Values.Last()
                    ? pinIndexViewModels.Keys.Last().Index + 1
                    : pinIndexViewModels.Keys.FirstOrDefault(p => pinIndexViewModels[p] > yPos).Index;

                var bottomIndex = preferredIndex;
                if (bottomIndex > topIndex)
                {
                    // Moving a pin down shifts the pins below it up by one once it is taken out,
                    // so the target index drops by one. With pins 0 to 3 at Y 10, 30, 50, 70 and
                    // pin 1 dragged to 60, the first pin below is 3, giving MovePin(1, 2); at 80
                    // the result is 4, giving MovePin(1, 3).
                    bottomIndex--;
                }

                // Dragging pin 1 to Y 20 gives index 1 again, so no move is made.
                if (topIndex != bottomIndex)
                {
                    reorderingSupport.MovePin(topIndex, bottomIndex, IsInputPin);
                }
            }
        }

        /// <summary>
        /// Holds the rules for linking pins: which pins can connect, which pin of a block is the
        /// target, how a drop is handled and how two blocks are joined by pin names in a sequence.
        /// </summary>
        private abstract class LinkingStrategy
        {
            public abstract void HandleDrop(SequenceEditorViewModel viewModel, Pin pin);

            public abstract Pin FindTargetPin(IBlock block, Pin pin);

            public abstract bool CanConnectToBlock(IBlock block, Pin pin);

            public abstract void Connect(Sequence sequence, IBlock sourceBlock, string sourcePinName, IBlock targetBlock, string targetPinName);

            public abstract bool CanConnect(Pin sourcePin, Pin targetPin);

            public abstract bool IsConnectable(Pin pin);

            protected LinkingStrategy()
            {
            }
        }

        /// <summary>
        /// Draws a visual link between 2 pins by dragging one pin onto another.
        /// </summary>
        private partial class DrawLinkDragOperation : SmartCanvas.SmartCanvasMouseMoveEventHandler
        {
            private LinkingStrategy _linkingStrategy;
            /// <summary>
            /// Callback that receives a point and a flag.
            /// </summary>
            private Action<Point, bool> _snapToPin;
            private DrawLinkAdorner _adorner;
            private PinShapeBase _pinShape;
            private PinShapeBase _initialPinShape;
            private Point _currentPos;
            private bool _snappedToConnector;

            /// <summary>
            /// Reads and writes the same current position held in _currentPos.
            /// </summary>
            protected Point Position
            {
                get => _currentPos;
                set => _currentPos = value;
            }

            /// <summary>
            /// Only this class can change whether the link is snapped to a connector.
            /// </summary>
            public bool Snapped
            {
                get => _snappedToConnector;
                private set => _snappedToConnector = value;
            }

            public DrawLinkDragOperation(SmartCanvas panel) : base(panel)
            {
                
            }
        }
    }
}
