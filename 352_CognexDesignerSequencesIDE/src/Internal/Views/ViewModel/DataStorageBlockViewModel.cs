/*
 * Base view model that gives every data storage block one shared icon and background color, for
 * any model type that is a class implementing IBlock.
 */
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.UI.Utils;
using System.Windows.Media;

namespace Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel
{
    public abstract class DataStorageBlockViewModel<TBlock> : BlockViewModel<TBlock> where TBlock : class, IBlock
    {
        protected DataStorageBlockViewModel(TBlock model) : base(model) { }

        public override ImageSource Icon => AssemblyResourceLoader.GetImage("/Cognex.Designer.Sequences.IDE;component/Images/Sequences/sequences-data-storage.png", typeof(BlockViewModel<>).Assembly);
        /// <summary>
        /// Recomputed on each read by parsing the hex string; the cast is needed because
        /// ConvertFromString returns object.
        /// </summary>
        public override Color BackgroundColor => (Color)ColorConverter.ConvertFromString("#3CB371");
    }
}
