/*
 * Base view model that gives every data manipulation block one shared icon and background color,
 * for any model type that is a class implementing IBlock.
 */
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.UI.Utils;
using System.Windows.Media;

namespace Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel
{
    public abstract class DataManipulationBlockViewModel<TBlock> : BlockViewModel<TBlock> where TBlock : class, IBlock
    {
        protected DataManipulationBlockViewModel(TBlock model) : base(model) { }

        /// <summary>
        /// The image path is resolved against the assembly defining BlockViewModel&lt;&gt;, so the
        /// resource must live there even for subclasses declared elsewhere.
        /// </summary>
        public override ImageSource Icon => AssemblyResourceLoader.GetImage("/Cognex.Designer.Sequences.IDE;component/Images/Sequences/sequences-data-manipulation-block.png", typeof(BlockViewModel<>).Assembly);
        public override Color BackgroundColor => (Color)ColorConverter.ConvertFromString("#D6C472");
    }
}
