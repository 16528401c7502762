/*
 * Supplies the shared look of boolean logic block view models, with the model restricted to
 * BooleanLogicBlock types that also implement IBlock.
 */
using Cognex.Designer.Sequences.Internal.Blocks.Logic.Boolean;
using System.Windows.Media;

namespace Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel
{
    public abstract class BooleanLogicBlockViewModel<TBlock> : BlockViewModel<TBlock> where TBlock : BooleanLogicBlock,
        IBlock
    {
        public BooleanLogicBlockViewModel(TBlock model) : base(model) { }

        public override bool IsBlockNameBelowTheBlock => false;

        /// <summary>
        /// The hex string is parsed again on every read; unlike the sibling base classes, no Icon
        /// override is given here.
        /// </summary>
        public override Color BackgroundColor => (Color)ColorConverter.ConvertFromString("#FFA500");
    }
}
