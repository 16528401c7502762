/*
 * Declares reading and writing of controller state on top of the login contract. All three calls
 * take credentials, progress and cancellation, and return a sequence of tasks yielding state
 * objects.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading;
using System.Threading.Tasks;

namespace Cognex.Launcher.Sdk.InSightController {
    public interface IStateServiceForInSightController: ILoginServiceForInSightController {
        /// <summary>
        /// Callers that omit fullRead pass false.
        /// </summary>
        IEnumerable<Task<InSightControllerState>> ReadState(IEnumerable<InSightControllerState> controllers, NetworkCredential userCredentials, IProgress<InSightController> progress, CancellationToken cancel, bool fullRead = false);

        IEnumerable<Task<InSightControllerState>> PutStartupState(IEnumerable<InSightControllerState> controllers, NetworkCredential userCredentials, IProgress<InSightController> progress, CancellationToken cancel);

        /// <summary>
        /// Unlike the startup call, this one takes the target DeviceModel.State value to apply.
        /// </summary>
        IEnumerable<Task<InSightControllerState>> PutState(IEnumerable<InSightControllerState> controllers, DeviceModel.State state, NetworkCredential userCredentials, IProgress<InSightController> progress, CancellationToken cancel);
    }
}
