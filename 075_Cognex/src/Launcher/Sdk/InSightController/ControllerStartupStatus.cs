using Cognex.Launcher.Sdk.Internal;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Net;
using System.Threading;
namespace Cognex.Launcher.Sdk.InSightController
{
    /// <summary>
    /// Every code has the high bit set, so the values need an unsigned base type.
    /// </summary>
    public enum InSightControllerStartupSettingsValidationErrors : uint
    {
        /// <summary>
        /// Error is generic
        /// </summary>
        GeneralError = 0x80000000,
        /// <summary>
        /// Server is not accessible from InSight
        /// </summary>
        ServerUnreachable = 0x80000A35,
        /// <summary>
        /// Project not accessible from InSight
        /// </summary>
        NotAValidRemoteProject = 0x80000A23,
        /// <summary>
        /// Project not accessible from InSight
        /// </summary>
        NotAValidLocalProject = 0x800000E2,
        /// <summary>
        /// Credentials are invalid
        /// </summary>
        InvalidUserCredentials = 0x800022C1,
        /// <summary>
        /// Connection timedout
        /// </summary>
        NetworkTimeout = 0x80000A32,
        /// <summary>
        /// Has no summary; the value lies in the same 0x8000xxxx range as the other codes.
        /// </summary>
        InvalidParameter = 0x80000002,
        /// <summary>
        /// API version not supported by controller
        /// </summary>
        ApiNotSupported = 0x80000004,
        /// <summary>
        /// Configuration is invalid
        /// </summary>
        InvalidConfiguration = 0x800022A5,
        /// <summary>
        /// Protocol is not supported
        /// </summary>
        ProtocolNotSupported = 0x80002165,
        /// <summary>
        /// The controller gave a code that is none of these (value chosen, no source)
        /// </summary>
        Unknown = 0
    }
    
    /// <summary>
    /// Read, validate and put each take credentials and return one task per controller, reporting
    /// progress per controller.
    /// </summary>
    public interface IStartupStateServiceForInSightController : ILoginServiceForInSightController, IDisposable
    {
        IEnumerable<Task<InSightControllerStartupState>> ReadStartupState(
          IEnumerable<InSightControllerStartupState> controllers, NetworkCredential userCredentials,
          IProgress<InSightController> progress,
          CancellationToken cancel);
    
        IEnumerable<Task<InSightControllerStartupState>> ValidateStartupState(
          IEnumerable<InSightControllerStartupState> controllers, NetworkCredential userCredentials,
          IProgress<InSightController> progress,
          CancellationToken cancel);
    
        IEnumerable<Task<InSightControllerStartupState>> PutStartupState(
          IEnumerable<InSightControllerStartupState> controllers, NetworkCredential userCredentials,
          IProgress<InSightController> progress,
          CancellationToken cancel);
    }
}
