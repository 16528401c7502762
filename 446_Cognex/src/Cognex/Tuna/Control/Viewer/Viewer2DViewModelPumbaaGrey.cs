/*
 * Grey 2D viewer view model whose single constructor fixes the pixel depth at 8 bits per pixel and
 * hands the dispatcher to the base class.
 */
using Cognex.Tako.Images;
using Cognex.Tako.ImageTypes;
using Cognex.Tako.Controls;
using Cognex.Tako.Common.Helpers;

namespace Cognex.Tuna.Control.Viewer
{
    public class Viewer2DViewModelPumbaaGrey : Viewer2DViewModelGrey
    {
        #region Constructors

        public Viewer2DViewModelPumbaaGrey(System.Windows.Threading.Dispatcher dispatcher)
            : base(NBitsPerPixel.bpp8, dispatcher)
        {
        }

        #endregion

    }
}
