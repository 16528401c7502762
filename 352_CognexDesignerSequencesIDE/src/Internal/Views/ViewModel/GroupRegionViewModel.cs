/*
 * Registers the view model for GroupRegion models; [Shared] makes the composition container reuse
 * one instance.
 */
using Cognex.Designer.Sequences.Internal.Regions;
using System.Composition;
using System.Windows.Media;

namespace Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel
{
    [Shared, ExportAsBlockViewModel(typeof(IBlockViewModel), typeof(GroupRegionViewModel), typeof(GroupRegion))]
    public class GroupRegionViewModel : RegionViewModel<GroupRegion>
    {
        /// <summary>
        /// Used by the container; the model is then null.
        /// </summary>
        public GroupRegionViewModel() : this(null) { }

        public GroupRegionViewModel(GroupRegion model) : base(model) { }

        /// <summary>
        /// A fixed named color, the same for every group region.
        /// </summary>
        public override Color BorderColor => Colors.LightBlue;
    }
}
