using Newtonsoft.Json;
using System;

namespace Cognex.Launcher.Sdk.InSightController
{
    /// <summary>
    /// Used to set the initial Profinet mode.
    /// </summary>
    public class ProfinetSettings : ICloneable
    {
        /// <summary>
        /// Gets or sets whether to use a station name.
        /// </summary>
        [JsonProperty(PropertyName = "UseStationName", NullValueHandling = NullValueHandling.Ignore)]
        public bool UseStationName { get; set; }

        /// <summary>
        /// Gets or sets Profinet's station name.
        /// </summary>
        [JsonProperty(PropertyName = "StationName", NullValueHandling = NullValueHandling.Ignore)]
        public string StationName { get; set; }

        /// <summary>
        /// Gets or sets whether to reset / ignore assigned Profinet IP address.
        /// </summary>
        [JsonProperty(PropertyName = "ZeroIp", NullValueHandling = NullValueHandling.Ignore)]
        public bool ZeroIp { get; set; }

        /// <summary>
        /// Copies this instance.
        /// </summary>
        /// <returns></returns>
        public ProfinetSettings Copy()
        {
            // MemberwiseClone copies every field. The bools are copied by value, and StationName
            // shares an immutable string, so changes to the copy do not reach this instance. A
            // reference-typed field added later would be shared, not copied.
            return this.MemberwiseClone() as ProfinetSettings;
        }

        /// <summary>
        /// Creates a {ProfinetSettings} that is a deep copy of the current instance. If passed back to the InSightController and started changes to the passed ProfinetSettings will have no effect.
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            // This satisfies ICloneable by returning the typed copy boxed as object.
            return this.Copy();
        }

        /// <summary>
        /// Returns a string that represents the current settings.
        /// </summary>
        public override string ToString()
        {
            // The format receives only UseStationName and StationName, so ZeroIp never shows in
            // this text.
            return String.Format(Sdk.Properties.Resources.ProfiNetSettingsToStringFormat, this.UseStationName, this.StationName);
        }
    }
}
