/*
 * Declares asynchronous login and logout for a controller, both reporting progress and honouring
 * cancellation; Login also takes a required user class and credentials, and implementers are
 * disposable.
 */
using System;
using System.Net;
using System.Threading;
using System.Threading.Tasks;

namespace Cognex.Launcher.Sdk.InSightController {
    public interface ILoginServiceForInSightController: IDisposable {
        Task<InSightController> Login(InSightController controller, InSightController.UserClass requiredUserClass, NetworkCredential userCredentials, IProgress<InSightController> progress, CancellationToken cancel);

        Task<InSightController> Logout(InSightController controller, IProgress<InSightController> progress, CancellationToken cancel);
    }
}
