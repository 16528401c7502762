/*
 * Adapts the system object to the edit-screen service. Showing the screen asks the system to run
 * its configuration editor in the screen container. The container property reads and writes
 * straight through the system's own container provider, so both always share one value.
 */
using Cognex.Telvaren.UserInterface;

namespace Cognex.Telvaren.InSight {
    class TelvarenInSightEditCustomViewProvider: ITelvarenEditCustomViewScreenService, ITelvarenScreenContainerProvider {
        readonly TelvarenInSightSystem _inSight;

        public TelvarenInSightEditCustomViewProvider(TelvarenInSightSystem inSight) {
            _inSight = inSight;
        }

        public void ShowScreen(TelvarenScreenClosedHandler onClosed) {
            _inSight.InternalEditConfiguration(ScreenContainer, onClosed);
        }

        public ITelvarenScreenContainer ScreenContainer {
            get {
                return ((ITelvarenScreenContainerProvider)_inSight).ScreenContainer;
            }
            set {
                ((ITelvarenScreenContainerProvider)_inSight).ScreenContainer = value;
            }
        }
    }
}
