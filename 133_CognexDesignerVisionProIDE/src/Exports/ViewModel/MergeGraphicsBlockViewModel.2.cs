/*
 * Exports a shared tool block view model for MergeGraphicsBlock. The parameterless constructor
 * passes a null model so composition can create it. It overrides the icon with an embedded PNG.
 */
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel;
using Cognex.Designer.VisionPro.Internal.Blocks.GraphicsConsolidation;
using System.Composition;
using System.Reflection;
using System.Windows.Media;

namespace Cognex.Designer.VisionPro.IDE.Exports.ViewModel
{
    [Shared]
    [ExportAsBlockViewModel(typeof(IBlockViewModel), typeof(MergeGraphicsBlockViewModel), typeof(MergeGraphicsBlock))]
    public class MergeGraphicsBlockViewModel : ToolBlockViewModel<MergeGraphicsBlock>
    {
        public MergeGraphicsBlockViewModel() : this(null)
        {
        }

        public MergeGraphicsBlockViewModel(MergeGraphicsBlock model) : base(model)
        {
        }

        public override ImageSource Icon
        {
            get
            {
                // The resource is looked up in the assembly that defines the generic
                // ToolBlockViewModel, not in this class's assembly, so the PNG must be embedded
                // there under exactly this name. The loader is called on every read of the
                // property.
                Assembly assembly = typeof(ToolBlockViewModel<MergeGraphicsBlock>).Assembly;
                return AssemblyResourceLoader.GetImage("Cognex.Designer.VisionPro.Resources.BlockIcons.MergeGraphicsBlockIcon.png", assembly);
            }
        }
    }
}
