/*
 * Declares getting, validating and setting controller user settings on top of the login contract.
 * Only SetUserConfiguration takes credentials. Each call accepts a sequence of settings objects
 * and returns a sequence of tasks yielding settings objects of that same type.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading;
using System.Threading.Tasks;

namespace Cognex.Launcher.Sdk.InSightController {
    public interface IUserConfigurationServiceForInSightController: ILoginServiceForInSightController {
        IEnumerable<Task<InSightControllerUserSettings>> GetUserConfiguration(IEnumerable<InSightControllerUserSettings> controllers, IProgress<InSightController> progress, CancellationToken cancel);

        IEnumerable<Task<InSightControllerUserSettings>> ValidateUserConfiguration(IEnumerable<InSightControllerUserSettings> controllers, IProgress<InSightController> progress, CancellationToken cancel);

        IEnumerable<Task<InSightControllerUserSettings>> SetUserConfiguration(IEnumerable<InSightControllerUserSettings> controllers, NetworkCredential userCredentials, IProgress<InSightController> progress, CancellationToken cancel);
    }
}
