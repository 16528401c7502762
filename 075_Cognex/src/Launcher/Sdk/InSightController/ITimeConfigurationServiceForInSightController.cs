/*
 * Declares reading and setting of controller time settings, extending the login contract. Reading
 * takes no credentials while setting does; both report progress as InSightController values and
 * return a sequence of tasks.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading;
using System.Threading.Tasks;

namespace Cognex.Launcher.Sdk.InSightController {
    public interface ITimeConfigurationServiceForInSightController: ILoginServiceForInSightController {
        IEnumerable<Task<InSightControllerTimeSettings>> ReadTimeConfiguration(IEnumerable<InSightControllerTimeSettings> controllers, IProgress<InSightController> progress, CancellationToken cancel);

        IEnumerable<Task<InSightControllerTimeSettings>> SetTimeConfiguration(IEnumerable<InSightControllerTimeSettings> controllers, NetworkCredential userCredentials, IProgress<InSightController> progress, CancellationToken cancel);
    }
}
