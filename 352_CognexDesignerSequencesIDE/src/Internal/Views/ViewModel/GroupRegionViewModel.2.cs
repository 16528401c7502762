/*
 * Provides the view model for group regions, exported with the group region type so composition
 * supplies it, with a fixed light-blue border.
 */
using System.Composition;
using System.Windows.Media;
using Cognex.Designer.Sequences.Internal.Regions;
using Cognex.Designer.Themes.DarkStyle;

namespace Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel
{
    [ExportAsBlockViewModel(typeof(IBlockViewModel),
                            typeof(GroupRegionViewModel),
                            typeof(GroupRegion))]
    [Shared]
    public class GroupRegionViewModel : RegionViewModel<GroupRegion>
    {
        /// <summary>
        /// Parameterless form for the composition container; it passes a null model to the base.
        /// </summary>
        public GroupRegionViewModel()
            : this(null)
        {
        }

        public GroupRegionViewModel(GroupRegion model)
            : base(model)
        {
        }

        /// <summary>
        /// The cast requires the theme brush to be a SolidColorBrush, otherwise it throws
        /// InvalidCastException.
        /// </summary>
        public override Color BorderColor => ((SolidColorBrush) ColorConstants.SimpleLightBlue).Color;
    }
}
