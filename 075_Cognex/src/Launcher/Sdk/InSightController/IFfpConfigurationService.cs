/*
 * Declares how FFP settings are read, validated and set on controllers, and extends the login
 * contract so every implementer also offers Login and Logout. Read and validate take only
 * settings, progress and cancellation, while setting also needs network credentials. Each call
 * returns a sequence of tasks yielding settings objects.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading;
using System.Threading.Tasks;

namespace Cognex.Launcher.Sdk.InSightController {
    public interface IFfpConfigurationService: ILoginServiceForInSightController {
        IEnumerable<Task<InSightControllerFfpSettings>> ReadFfpState(IEnumerable<InSightControllerFfpSettings> controllers, IProgress<InSightController> progress, CancellationToken cancel);

        IEnumerable<Task<InSightControllerFfpSettings>> ValidateFfpState(IEnumerable<InSightControllerFfpSettings> controllers, IProgress<InSightController> progress, CancellationToken cancel);

        IEnumerable<Task<InSightControllerFfpSettings>> SetFfpState(IEnumerable<InSightControllerFfpSettings> controllers, NetworkCredential userCredentials, IProgress<InSightController> progress, CancellationToken cancel);
    }
}
