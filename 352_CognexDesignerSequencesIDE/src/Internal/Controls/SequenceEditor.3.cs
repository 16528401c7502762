/*
 * Supplies two strategies for drawing a link, one for a drag that starts at an output pin and one
 * for a drag that starts at an input pin, behind a shared abstract base. The output strategy
 * highlights compatible input pins, can add a new input pin to a block that supports it, and
 * passes pins to the sequence in drag order. The input strategy highlights compatible output pins,
 * never creates pins, and swaps start and end before validating or adding a link. Both give the
 * sequence the same pin order for the same pair of pins, whichever end the drag began at.
 */
#pragma warning disable CA1416
using Cognex.Designer.Core;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.Sequences.Internal.Blocks;
using Cognex.Designer.Sequences.IDE.Internal.Adorners;
using Cognex.Designer.Sequences.IDE.Internal.Controls.ViewModel;
using Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel;
using System;
using System.Windows;
using System.Windows.Controls;

namespace Cognex.Designer.Sequences.IDE.Internal.Controls
{
    /// <summary>
    /// Interaction logic for SequenceEditor.xaml
    /// </summary>
    [TemplatePart(Name = "PART_Canvas", Type = typeof(SmartCanvas))]
    public partial class SequenceEditor : Cognex.Designer.IDE.Documents.DocumentEditor, ITaskFilmstripTarget
    {
        /// <summary>
        /// Every operation takes pins in drag order: the start pin or block is where the drag began
        /// and the end is where it was dropped.
        /// </summary>
        private abstract class LinkDrawingMode
        {
            public abstract bool CanCreatePinOnBlock(IBlock block, Pin pin);

            public abstract Pin CreatePinOnBlock(IBlock block, Pin pin);

            public abstract void HighlightCompatiblePins(SequenceEditorViewModel viewModel, Pin pin);

            public abstract void AddLink(Sequence sequence, IBlock startBlock, string startPinName, IBlock endBlock, string endPinName);

            public abstract bool IsValidLink(Pin startPin, Pin endPin);

            public abstract bool CanStartLink(Pin pin);
        }

        private class OutputPinLinkDrawingMode : LinkDrawingMode
        {
            public OutputPinLinkDrawingMode()
            {
            }

            public override void HighlightCompatiblePins(SequenceEditorViewModel viewModel, Pin pin)
            {
                viewModel.HighlightCompatibleInputPin(pin);
            }

            public override Pin CreatePinOnBlock(IBlock block, Pin pin)
            {
                var pinCreator = block as IInputPinCreator;
                if (pin != null && block != null)
                {
                    var parentBlock = (IBlock)pin.Parent;
                    var accessControl = pin as IPinAccessControl;
                    // A pin is created only when the dragged pin has no access control, or when
                    // its CanConnectLink(null) returns true.
                    if ((accessControl == null) || (accessControl.CanConnectLink(null)))
                    {
                        // The new input pin copies the dragged pin's type. Its name joins the
                        // source block's short name, a fixed string and the dragged pin's name.
                        return pinCreator.CreateInputPin(pin.Type, parentBlock.Handle.ShortName + l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(15198) + pin.Name);
                    }
                }

                return null;
            }

            public override bool CanCreatePinOnBlock(IBlock block, Pin pin)
            {
                var pinCreator = block as IInputPinCreator;
                if (pinCreator == null)
                {
                    return false;
                }

                // A null pin, or a pin type the block cannot take as an input, rules out creating
                // a pin.
                if (pin == null || !pinCreator.CanCreateInputPin(pin.Type))
                {
                    return false;
                }

                return true;
            }

            public override void AddLink(Sequence sequence, IBlock startBlock, string startPinName, IBlock endBlock, string endPinName)
            {
                // With a null sequence no link is added, and no error is raised.
                if (sequence != null)
                {
                    sequence.AddLink(startBlock, startPinName, endBlock, endPinName, false);
                }
            }

            public override bool IsValidLink(Pin startPin, Pin endPin)
            {
                return SequenceLink.IsValidLink(startPin, endPin);
            }

            public override bool CanStartLink(Pin pin)
            {
                // A drag from an output pin may always begin, even when that pin already has
                // links.
                return true;
            }
        }

        private class InputPinLinkDrawingMode : LinkDrawingMode
        {
            public override bool CanCreatePinOnBlock(IBlock block, Pin pin)
            {
                // An input-started drag ends on an output, so it never adds a pin to the target
                // block.
                return false;
            }

            public override Pin CreatePinOnBlock(IBlock block, Pin pin)
            {
                return null;
            }

            public override void HighlightCompatiblePins(SequenceEditorViewModel viewModel, Pin pin)
            {
                viewModel.HighlightCompatibleOutputPin(pin);
            }

            public override void AddLink(Sequence sequence, IBlock startBlock, string startPinName, IBlock endBlock, string endPinName)
            {
                if (sequence != null) // Container can be null
                {
                    // The block and pin where the drag ended go first, so the sequence gets the
                    // same order as for the same link dragged from the output side.
                    sequence.AddLink(endBlock, endPinName, startBlock, startPinName, false);
                }
            }

            public override bool IsValidLink(Pin startPin, Pin endPin)
            {
                // The same swap as in AddLink, so validation sees the pins in the order the
                // output-started mode uses.
                return SequenceLink.IsValidLink(endPin, startPin);
            }

            public override bool CanStartLink(Pin pin)
            {
                // An input pin that already has a link cannot start a new drag.
                return !pin.IsConnectedByLink();
            }
        }
    }
}
