using System;
using System.Runtime.Serialization;
using Cognex.Designer.Core.ObjectModel;

namespace Cognex.Designer.VisionPro.IDE.Internal
{
    /// <summary>
    /// The environment setting that turns telemetry on or off (kept by the editor's environment settings under
    /// <see cref="Key"/>). No part held it: written from its callers, the telemetry service and the settings view model,
    /// after the other environment settings (the task editor's).
    /// </summary>
    [DataContract(Name = "TelemetrySettings")]
    public class TelemetrySettings : NotifyObject
    {
        // value not in the sources
        public const string Key = "Telemetry";

        private bool isTelemetryEnabled;

        /// <summary>Raised when <see cref="IsTelemetryEnabled"/> changes.</summary>
        public event EventHandler TelemetrySettingsChanged;

        [DataMember]
        public bool IsTelemetryEnabled
        {
            get { return this.isTelemetryEnabled; }
            set
            {
                if (this.SetBackingField(ref this.isTelemetryEnabled, value))
                {
                    this.TelemetrySettingsChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }
    }
}
