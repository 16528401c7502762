namespace Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel
{
    using Cognex.Designer.Sequences.Internal.Blocks.Logic.Boolean;

    /// <summary>
    /// View model for the block view of the boolean AND block, NOT block and OR block.
    /// </summary>
    /// <typeparam name="TBlock">Type of the boolean logic blockview model.</typeparam>
    public abstract class BooleanLogicBlockViewModel<TBlock> : BlockViewModel<TBlock>
        where TBlock : IBlock, BooleanLogicBlock
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BooleanLogicBlockViewModel{TBlock}"/> class.
        /// </summary>
        /// <param name="model">The model.</param>
        public BooleanLogicBlockViewModel(TBlock model)
            : base(model)
        {
        }

        /// <Inheritdoc />
        public override bool IsBlockNameBelowTheBlock => false;

        /// <Inheritdoc />
        public override System.Windows.Media.Color BackgroundColor => Cognex.Designer.Themes.DarkStyle.ColorConstants.NumericAndLogicBlockBackgroundColor;
    }
}
