/*
 * Base view model that gives every camera-style block the same icon and background color, for any
 * model type that is a class implementing IBlock.
 */
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.UI.Utils;
using System.Windows.Media;

namespace Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel
{
    public abstract class CameraBlockViewModel<TBlock> : BlockViewModel<TBlock> where TBlock : class, IBlock
    {
        protected CameraBlockViewModel(TBlock model) : base(model) { }

        /// <summary>
        /// The pack path is resolved against the assembly that defines BlockViewModel&lt;&gt;, not
        /// the subclass's assembly, and the image is requested again on each read.
        /// </summary>
        public override ImageSource Icon => AssemblyResourceLoader.GetImage("/Cognex.Designer.Sequences.IDE;component/Images/Sequences/sequences-camera.png", typeof(BlockViewModel<>).Assembly);
        public override Color BackgroundColor => (Color)ColorConverter.ConvertFromString("#4682B4");
    }
}
