// Written from its caller (no part held it): the view model of PolygonEditControl, on the model of the other
// shape edits' view models (RectangleEditViewModel, CircularAnnulusSectionEditViewModel).
using System.Windows.Threading;
using MivaNix;

namespace Cognex.VisionProUI.Controls.Internal.ViewModels
{
    /// <summary>
    /// Edits a Polygon; its subject's changes are handled on the given dispatcher (the control's).
    /// </summary>
    public class PolygonEditViewModel : ShapeEditBaseViewModelViewModel<Polygon>
    {
        public PolygonEditViewModel(Dispatcher dispatcher)
        {
            CurrentDispatcher = dispatcher;
        }

        protected override void OnFitInImage()
        {
            const double resizeValue = 0.5;
            Subject?.FitToImage(Image, resizeValue, resizeValue);
        }
    }
}
