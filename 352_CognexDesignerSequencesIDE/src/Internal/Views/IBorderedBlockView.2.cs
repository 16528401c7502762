/*
 * Block view reporting its top and bottom border limits and projecting points onto its input or
 * output side, relative to an ancestor visual.
 */
using System.Windows;
using System.Windows.Media;
using Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel;

namespace Cognex.Designer.Sequences.IDE.Internal.Views
{
    public interface IBorderedBlockView : IBlockView
    {
        double GetTopBorderLimit(Visual ancestor);

        double GetBottomBorderLimit(Visual ancestor);
        
       Point GetProjectedBorderPoint(Visual ancestor, Point point, bool onInputSide);
    }
}
