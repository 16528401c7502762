/*
 * Base view model that gives every communication block one shared icon and background color, for
 * any model type that is a class implementing IBlock.
 */
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.UI.Utils;
using System.Windows.Media;

namespace Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel
{
    public abstract class CommunicationBlockViewModel<TBlock> : BlockViewModel<TBlock> where TBlock : class, IBlock
    {
        protected CommunicationBlockViewModel(TBlock model) : base(model) { }

        public override ImageSource Icon => AssemblyResourceLoader.GetImage("/Cognex.Designer.Sequences.IDE;component/Images/Sequences/sequences-communication-block.png", typeof(BlockViewModel<>).Assembly);
        /// <summary>
        /// A six-digit hex string converts to a fully opaque color; the cast is needed because
        /// ConvertFromString returns object.
        /// </summary>
        public override Color BackgroundColor => (Color)ColorConverter.ConvertFromString("#90B485");
    }
}
