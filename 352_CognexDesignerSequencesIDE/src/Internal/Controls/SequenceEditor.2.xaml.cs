/*
 * Lets the user drag a block's pin up or down along the block border to change pin order while the
 * editor is in edit mode. A nested mouse-move handler on the sequence canvas accepts a Shift plus
 * left-button press on a pin whose block supports reordering, then shows a drag adorner at the
 * pin's hot point. Each move clamps the adorner's vertical position between the block's border
 * limits. Releasing the button removes the adorner and computes a new index from the pins'
 * on-screen positions, while leaving the canvas removes it without reordering.
 */
using Cognex.Designer.Editor.DomainTypes;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Tools;
using Cognex.Designer.Projects;
using Cognex.Designer.Scripting.Shapes;
using Cognex.Designer.Sequences.IDE.Controls;
using Cognex.Designer.Sequences.IDE.Internal.Actions;
using Cognex.Designer.Sequences.IDE.Internal.Adorners;
using Cognex.Designer.Sequences.IDE.Internal.Controls;
using Cognex.Designer.Sequences.IDE.Internal.Player;
using Cognex.Designer.Sequences.IDE.Internal.Shapes;
using Cognex.Designer.Sequences.IDE.Internal.Views;
using Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel;
using Cognex.ServiceLocator;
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
    /// <summary>
    /// Interaction logic for SequenceEditor.xaml
    /// </summary>
    [TemplatePart(Name = "PART_Canvas", Type = typeof(SmartCanvas))]
    public partial class SequenceEditor : DocumentEditor, IPlaybackTarget
    {
        /// <summary>
        /// Holds per-drag state that Start sets and Handle reads; the adorner field is cleared when
        /// the drag ends.
        /// </summary>
        private class PinReorderDragHandler : SmartCanvas.SmartCanvasMouseMoveEventHandler
        {
            private IBorderedBlockView blockView;
            private PinShapeBase TargetPinShape;
            private Pin OriginalPin;
            private DraggedPinAdorner DragTarget;
            /// <summary>
            /// Canvas-space Y bounds taken from the block border in Start; every drag and drop
            /// position is clamped to them.
            /// </summary>
            private double blockTopLimit;
            private double blockBottomLimit;

            public override bool CanHandle(MouseButtonEventArgs a)
            {
                // Every condition must hold: the pin's model belongs to an IPinReorderingSupport
                // block, only the left button is down, either Shift key is held, and the
                // environment is in Edit mode.
                return base.CanHandle(a) &&
                       a.OriginalSource is PinShapeBase pinShape &&
                       (pinShape.DataContext as BlockPinViewModel)?.Model?.Parent is IPinReorderingSupport &&
                       a.LeftButton == MouseButtonState.Pressed &&
                       a.RightButton == MouseButtonState.Released &&
                       a.MiddleButton == MouseButtonState.Released &&
                       (Keyboard.IsKeyDown(Key.LeftShift) ||

                        Keyboard.IsKeyDown(Key.RightShift)) &&
                       Locator.Current.GetInstance<IDevEnvModeProvider>(null).Mode == DevEnvMode.Edit;
            }

            public override void Start(MouseEventArgs a)
            {
                this.TargetPinShape = (PinShapeBase)a.OriginalSource;
                this.TargetPinShape.IsDragging = true;

                // Without a BlockPinViewModel the method returns before creating an adorner, so
                // DragTarget stays unset.
                if (this.TargetPinShape.DataContext is BlockPinViewModel pin)
                {
                    this.OriginalPin = pin.Model;
                }
                else
                {
                    return;
                }

                this.blockView = TreeHelper.TryFindParent<BlockView>(a.OriginalSource as DependencyObject) as IBorderedBlockView;
                if (this.blockView == null)
                {
                    return;
                }

                // HotPoint is in the pin shape's own coordinates, so it is moved into canvas space
                // to match the border limits and adorner.
                var contextPosition = this.TargetPinShape.HotPoint;
                var point = this.TargetPinShape.TransformToAncestor(this.Panel).Transform(contextPosition);

                // The adorner starts centred on the pin, and its line end is the pin point
                // projected onto the block border.
                this.DragTarget = new DraggedPinAdorner(Panel, a.OriginalSource is InputPinShape)
                {
                    CenterX = point.X,
                    CenterY = point.Y,
                    LineEndX = this.blockView.GetProjectedBorderPoint(this.Panel,
                        point, this.IsInputPin).X
                };

                this.blockTopLimit = this.blockView.GetTopBorderLimit(this.Panel);
                this.blockBottomLimit = this.blockView.GetBottomBorderLimit(this.Panel);

                // The adorner lives in the canvas adorner layer until Handle removes it.
                AdornerLayer.GetAdornerLayer(this.Panel).Add(this.DragTarget);
            }

            public override bool Handle(MouseEventArgs a)
            {
                // Leaving the canvas ends the drag with no reorder; Interlocked.Exchange takes the
                // adorner and nulls the field, so capture release and removal run once.
                if (a.RoutedEvent == UIElement.MouseLeaveEvent)
                {
                    this.TargetPinShape.IsDragging = false;
                    var leftAdorner = Interlocked.Exchange(ref this.DragTarget, null);
                    if (leftAdorner != null)
                    {
                        this.Panel.ReleaseMouseCapture();
                        AdornerLayer.GetAdornerLayer(this.Panel).Remove(leftAdorner);
                    }
                    return false;
                }

                // While the left button is held, the adorner's Y follows the clamped cursor and
                // returning true keeps the drag active.
                if (a.LeftButton == MouseButtonState.Pressed)
                {
                    var position = a.GetPosition(this.Panel);
                    var handlePosition = new Point(position.X, this.ConstrainYPosition(position.Y));

                    this.DragTarget.CenterY = handlePosition.Y;
                    this.DragTarget.LineEndX = this.blockView.GetProjectedBorderPoint(this.Panel, handlePosition, this.IsInputPin).X;
                    this.FollowMouseCursor(a);

                    return true;
                }

                // Button released: the same cleanup as a cancel runs, then pins are reordered at
                // the clamped release Y.
                this.TargetPinShape.IsDragging = false;

                var dragAdorner = Interlocked.Exchange(ref this.DragTarget, null);
                if (dragAdorner != null)
                {
                    this.Panel.ReleaseMouseCapture();
                    var layer = AdornerLayer.GetAdornerLayer(this.Panel);
                    layer.Remove(dragAdorner);
                }

                RearrangePinsAt(this.ConstrainYPosition(a.GetPosition(this.Panel).Y));
                return false;
            }


            /// <summary>
            /// With limits 40 and 200: 10 becomes 40, 120 stays 120, and 250 becomes 200.
            /// </summary>
            private double ConstrainYPosition(double value)
            {
                return Math.Min(Math.Max(value, this.blockTopLimit), this.blockBottomLimit);
            }

            private void RearrangePinsAt(double yPosition)
            {
                // Maps each pin, in the block's order, to the canvas Y of its shape's hot point.
                var pinsAndPositions = new Dictionary<Pin, double>();

                if (this.OriginalPin.Parent is IPinReorderingSupport block)
                {
                    var pins = this.IsInputPin ? block.Inputs.GetOrderedPins().ToList() : block.Outputs.GetOrderedPins().ToList();
                    // A lone pin has nowhere to move.
                    if (pins.Count == 1)
                    {
                        return;
                    }

                    // Collects pin shapes of the same direction across the whole canvas; the
                    // lookup below picks the one bound to each pin.
                    var pinShapes = this.IsInputPin
                        ? this.Panel.FindVisualChildren<PinShapeBase>(x => x is InputPinShape && ((x.DataContext as BlockPinViewModel)?.IsInput ?? false)).ToList()
                        : this.Panel.FindVisualChildren<PinShapeBase>(x => x is OutputPinShape && (x.DataContext as BlockPinViewModel)?.IsInput == false).ToList();

                    foreach (var pin in pins)
                    {
                        // First throws if no shape on the canvas is bound to this pin.
                        var pinReference = pinShapes.First(x => (x.DataContext as BlockPinViewModel)?.Model == pin);
                        var y = pinReference.TransformToAncestor(this.Panel).Transform(pinReference.HotPoint).Y;
                        pinsAndPositions.Add(pin, y);
                    }


                    var index = this.OriginalPin.Index;
                    int newIndex;

                    // Dropping at or below the bottom pin places it after the last index; otherwise it
                    // goes before the first pin lying below the drop point.
                    if (yPosition >= pinsAndPositions.Values.Last())
                    {
                        newIndex = pinsAndPositions.Keys.Last().Index + 1;
                    }
                    else
                    {
                        newIndex = pinsAndPositions.Keys.FirstOrDefault(x => pinsAndPositions[x] > yPosition).Index;
                    }

                    // The target index counts the dragged pin still in place, so moving down
                    // shifts it by one. Example: pins 0 to 3, drag pin 1 to between pins 2 and 3;
                    // the first pin below is 3, so newIndex becomes 2. Dragging pin 2 above pin 0
                    // gives 0 with no decrement.
                    if (newIndex > index)
                    {
                        newIndex--;
                    }

                    // Dropping next to its own position gives the same index and skips the move.
                    if (newIndex != index)
                    {
                        // The block receives the old index, new index and direction flag and
                        // performs the actual reorder.
                        block.MovePin(index, newIndex, this.IsInputPin);
                    }
                }
            }

        }
    }
}
