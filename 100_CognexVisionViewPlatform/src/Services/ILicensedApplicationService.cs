using System;
using System.ComponentModel;

namespace Cognex.VisionView.Platform.Services
{
    public delegate void DemoSessionTimeChanged(ILicensedApplicationService sender);
    public delegate void LicenseStateChanged(ILicensedApplicationService sender);

    /// <summary>
    /// Reports demo and full-license state and raises events when either changes.
    /// </summary>
    public interface ILicensedApplicationService : INotifyPropertyChanged
    {
        /// <summary>
        /// Demo State indicates we're running in demo mode.
        /// </summary>
        bool IsDemo{ get; }

        /// <summary>
        /// Licensed state indicates the application has been activated
        /// using a full license.
        /// </summary>
        bool IsLicensed { get; }

        /// <summary>
        /// Check this before calling ActivateDemoSession.
        /// </summary>
        bool IsDemoActivationSupported();

        /// <summary>
        /// Indicates the demo sessions left in the current
        /// demo period.
        /// </summary>
        int DemoSessionsLeft { get; }

        /// <summary>
        /// Indicates the demo sessions left in the current
        /// demonstration period.
        /// </summary>
        TimeSpan DemoSessionTimeLeft { get; }

        /// <summary>
        /// Raised with the service as sender, so handlers read DemoSessionTimeLeft from it.
        /// </summary>
        event DemoSessionTimeChanged OnDemoSessionTimeChanged;
        event LicenseStateChanged OnLicenseStateChanged;

        /// <summary>
        /// Activates the demo session for the current DemoDuration.
        /// </summary>
        void ActivateDemoSession();
        /// <summary>
        /// Ends the current demo session; it is the pair of ActivateDemoSession.
        /// </summary>
        void DeactivateDemoSession();
        
        /// <summary>
        /// Activates the current application using the provided key.
        /// </summary>
        /// <param name="key">The string which holds the license key</param>
        /// <returns>Empty string on success, error message upon failure.</returns>
        string Activate(System.String key);
    }
}
