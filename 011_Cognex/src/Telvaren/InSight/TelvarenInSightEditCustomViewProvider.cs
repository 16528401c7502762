/*
 * Fronts an In-Sight system for the edit-custom-view screen service by forwarding everything to
 * that system. Showing the screen hands the system's own screen container and the close callback
 * to its configuration editor. The container property reads and writes that same container on the
 * system.
 */
using Cognex.Telvaren.Exceptions;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.View;
using Cognex.Telvaren.View.Implementation;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.Imaging.Implementation;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Common;
using Cognex.Telvaren.UserInterface;

namespace Cognex.Telvaren.InSight
{
    // handles ITelvarenEditCustomViewScreenService requests
    class TelvarenInSightEditCustomViewProvider : ITelvarenEditCustomViewScreenService, ITelvarenScreenContainerProvider
    {
        readonly TelvarenInSightSystem _inSight;

        public TelvarenInSightEditCustomViewProvider(TelvarenInSightSystem inSight)
        {
            _inSight = inSight;
        }

        // from ITelvarenEditCustomViewScreenService
        public void ShowScreen(TelvarenScreenClosedHandler onClosed)
        {
            // The container is read at call time, so a value assigned through this provider's
            // ScreenContainer setter beforehand is the one the editor receives.
            _inSight.InternalEditConfiguration(((ITelvarenScreenContainerProvider)_inSight).ScreenContainer, onClosed);
        }

        // from ITelvarenScreenContainerProvider
        public ITelvarenScreenContainer ScreenContainer
        {
            get { return ((ITelvarenScreenContainerProvider)_inSight).ScreenContainer; }
            // Writes go straight to the system, so this provider keeps no container of its own.
            set { ((ITelvarenScreenContainerProvider)_inSight).ScreenContainer = value; }
        }
    }
}
