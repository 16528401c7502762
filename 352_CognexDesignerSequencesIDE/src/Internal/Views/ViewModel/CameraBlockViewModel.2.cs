namespace Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel
{
    using Cognex.Designer.IDE.Internal;
    using Cognex.Designer.Sequences.Internal.Blocks;

    /// <summary>
    /// The base view model for Camera Command style blocks.
    /// </summary>
    /// <typeparam name="TBlock">The type of the block</typeparam>
    public abstract class CameraBlockViewModel<TBlock> : BlockViewModel<TBlock>
        where TBlock : class, IBlock
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CameraBlockViewModel{TBlock}" /> class.
        /// </summary>
        /// <param name="model">The model.</param>
        protected CameraBlockViewModel(TBlock model)
            : base(model)
        {
        }

        /// <Inheritdoc />
        public override System.Windows.Media.ImageSource Icon => AssemblyResourceLoader.GetImage("images/CameraBlock_32.png", typeof(BlockViewModel<>).Assembly);

        /// <summary>
        /// Gets the background color of the block.
        /// </summary>
        /// <value>
        /// The color of the background.
        /// </value>
        public override System.Windows.Media.Color BackgroundColor => Cognex.Designer.Themes.DarkStyle.ColorConstants.CameraBlockColoredBackgroundColor;
    }
}
