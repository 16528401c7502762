using System.Windows.Media;
using Cognex.Designer.Sequences.Internal;

namespace Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel
{
    /// <summary>
    /// Represents the base view-model for tools
    /// </summary>
    /// <typeparam name="TBlock">the type of the Blocks.Tool block</typeparam>
    public abstract class ToolBlockViewModel<TBlock> : BlockViewModel<TBlock> where TBlock : class, IBlock
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ToolBlockViewModel&lt;TBlock&gt;"/> class
        /// </summary>
        /// <param name="model">the Blocks.Tool block to which this view model is bound to</param>
        protected ToolBlockViewModel(TBlock model)
            : base(model)
        {
        }

        /// <summary>
        /// Gets the icon to use for this view model when it is displayed
        /// </summary>
        public override ImageSource Icon
        {
            // The image is loaded from the assembly that defines BlockViewModel<TBlock>, not from
            // the assembly of the derived tool class.
            get { return Cognex.Designer.IDE.Internal.AssemblyResourceLoader.GetImage("Icons/BlockImage16.png", typeof(BlockViewModel<TBlock>).Assembly); }
        }

        /// <summary>
        /// Gets the background color
        /// </summary>
        public override Color BackgroundColor
        {
            // The string is parsed on every read; all tools share this color unless a subclass
            // overrides it.
            get { return (Color)ColorConverter.ConvertFromString("#9da3c2"); }
        }
    }
}
