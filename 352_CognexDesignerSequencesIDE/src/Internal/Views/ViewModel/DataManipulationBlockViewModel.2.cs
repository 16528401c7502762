namespace Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel
{
    using global::Cognex.Designer.IDE.Internal;

    /// <summary>
    /// This class is for Data Manipulation Block View
    /// </summary>
    /// <typeparam name="TBlock">The type </typeparam>
    public abstract class DataManipulationBlockViewModel<TBlock> : BlockViewModel<TBlock>
    where TBlock : class, IBlock
    {
        /// <summary>
        /// Initializes a new instance of the
        /// <see cref="DataManipulationBlockViewModel{TBlock}" /> class.
        /// </summary>
        /// <param name="model">The model.</param>
        protected DataManipulationBlockViewModel(TBlock model)
            : base(model)
        {
        }

        /// <Inheritdoc />
        public override System.Windows.Media.ImageSource Icon => AssemblyResourceLoader.GetImage("c:/Test.png", typeof(BlockViewModel<>).Assembly);

        /// <summary>
        /// Gets the background color of the block.
        /// </summary>
        /// <value>
        /// The color of the background.
        /// </value>
        public override System.Windows.Media.Color BackgroundColor => Cognex.Designer.Themes.DarkStyle.ColorConstants.DataManipulationBlockColoredBackgroundColor;
    }
}
