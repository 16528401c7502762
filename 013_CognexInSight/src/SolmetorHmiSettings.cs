namespace Cognex.InSight
{
  using System;
  using System.Linq;
  using System.Runtime.InteropServices;

  using Newtonsoft.Json;

  using Cognex.InSight.Extensions;
  using Cognex.InSight.Sensor;

  /// <summary>
  /// Represents a container to house human machine interface (HMI) settings for a vision system.
  /// </summary>
  [Guid("9BB3A59B-0BF2-4A81-A4D3-616D3D319685")]
  public class SolmetorHmiSettings : IEquatable<SolmetorHmiSettings>
  {
    #region Construction

    /// <summary>
    /// Initializes a new instance of the class.
    /// </summary>
    public SolmetorHmiSettings()
    {
      // The defaults here apply only when a value is not set later, for example by
      // deserialization.
      ImageResolution = SolmetorImageResolution.Half;

      // The secure port defaults to 8443. PortNumber has no default here and starts at 0.
      SecurePortNumber = 8443;
    }

    #endregion

    #region Methods

    /// <summary>
    /// Clone (shallow) this instance.
    /// </summary>
    ///
    /// <returns>
    /// The cloned object.
    /// </returns>
    public SolmetorHmiSettings Clone()
    {
      // A shallow copy; all current properties are value types or immutable strings, so the clone
      // is effectively independent.
      return MemberwiseClone() as SolmetorHmiSettings;
    }

    /// <summary>
    /// Indicates whether the current object is equal to another object of the same type.
    /// </summary>
    /// <param name="other">The <see cref="SolmetorHmiSettings"/> to compare with this instance.</param>
    /// <returns>True if equal, otherwise false</returns>
    public bool Equals(SolmetorHmiSettings other)
    {
      // Only null is handled here; a derived type is compared on the properties of this instance's
      // runtime type.
      if (other == null)
      {
        return false;
      }

      // Compares every public property except those marked JsonIgnore, which are the fixed min/max
      // limits. Private JSON properties such as UseTls are not public, so they are not compared
      // either.
      foreach (var p in GetType().GetProperties().Where(p => !p.HasAttribute<JsonIgnoreAttribute>()))
      {
        var value1 = p.GetValue(this, null);
        var value2 = p.GetValue(other, null);
        // Boxed values go through object.Equals, so ints, bools and enums are compared by value,
        // not by reference.
        if (!Equals(value1, value2))
        {
          return false;
        }
      }

      return true;
    }
    #endregion

    #region Properties

    /// <summary>
    /// Gets or sets a value that indicates if the <see cref="Library.SolmetorInSight"/>'s page is focusable.
    /// </summary>
    [JsonProperty("allowFocus")]
    public bool AllowFocus { get; set; }

    /// <summary>
    /// Gets or sets a value that indicates if the Local Storage menu item is enabled for insight-HMI.
    /// </summary>
    [JsonProperty("allowLocalStorage")]
    public bool AllowLocalStorage { get; set; }

    /// <summary>
    /// Gets or sets a value that indicates if the load job functionality is enabled.
    /// </summary>
    [JsonProperty("allowJobLoad")]
    public bool AllowJobLoad { get; set; }

    /// <summary>
    /// Gets or sets a value that indicates if the save job functionality is enabled.
    /// </summary>
    [JsonProperty("allowJobSave")]
    public bool AllowJobSave { get; set; }

    /// <summary>
    /// Gets or sets a value that indicates if the image adjustment functionality is enabled.
    /// </summary>
    [JsonProperty("allowAdjustImage")]
    public bool AllowAdjustImage { get; set; }

    /// <summary>
    /// Gets or sets a value that indicates if change online method functionality is enabled
    /// in the insight-HMI.
    /// </summary>
    [JsonProperty("allowSoftOnline")]
    public bool AllowSoftOnline { get; set; }

    /// <summary>
    /// Gets or sets a value that indicates if switching results or controls view functionality is enabled
    /// in the insight-HMI.
    /// </summary>
    [JsonProperty("allowSwitchView")]
    public bool AllowSwitchView { get; set; }

    /// <summary>
    /// Gets or sets a value that indicates if manual trigger functionality is enabled
    /// in the insight-HMI.
    /// </summary>
    [JsonProperty("allowTrigger")]
    public bool AllowTrigger { get; set; }

    /// <summary>
    /// Gets or sets a value that indicates if HttpImages for the insight-HMI are enabled.
    /// </summary>
    [JsonProperty("enableHttpImages")]
    public bool EnableHttpImages { get; set; }

    /// <summary>
    /// Gets or sets the default selected color scheme for insight-HMI.
    /// </summary>
    [JsonProperty("defaultColorScheme")]
    public string DefaultColorScheme { get; set; }

    /// <summary>
    /// Gets the minimum inactivity timeout.
    /// </summary>
    [JsonIgnore]
    public int MinimumInactivityTimeout { get { return 0; } }

    /// <summary>
    /// Gets the maximum inactivity timeout.
    /// </summary>
    [JsonIgnore]
    public int MaximumInactivityTimeout { get { return 60; } }

    /// <summary>
    /// Gets or sets the specific time in minutes of inactivity before logging out of the insight-HMI.
    /// </summary>
    [JsonProperty("inactivityTimeout")]
    public int InactivityTimeout { get; set; }

    /// <summary>
    /// Gets the minimum port number value.
    /// </summary>
    [JsonIgnore]
    public int MinimumPortNumber { get { return 1; } }

    /// <summary>
    /// Gets the maximum port number value.
    /// </summary>
    [JsonIgnore]
    public int MaximumPortNumber { get { return 65535; } }

    /// <summary>
    /// Gets or sets the port number.
    /// </summary>
    [JsonProperty("port")]
    public int PortNumber { get; set; }

    /// <summary>
    /// Gets or sets the port number for https.
    /// </summary>
    [JsonProperty("securePort")]
    public int SecurePortNumber { get; set; }

    /// <summary>
    /// Gets or sets a value that indicates if the HMI server is to be enabled.
    /// </summary>
    [JsonProperty("serverEnabled")]
    public bool ServerEnabled { get; set; }

    /// <summary>
    /// Gets or sets the insight-HMI image resolution.
    /// </summary>
    [JsonProperty("imageResolution")]
    public SolmetorImageResolution ImageResolution { get; set; }

    /// <summary>
    /// Gets or sets a value that indicates if a filmstrip is allowed for insight-HMI.
    /// </summary>
    [JsonProperty("allowFilmstrip")]
    public bool AllowFilmstrip { get; set; }

    /// <summary>
    /// Gets or sets a value that indicates if the user can save the filmstrip image list.
    /// </summary>
    [JsonProperty("allowFilmstripSaveImage")]
    public bool AllowFilmstripSaveImage { get; set; }

    /// <summary>
    /// Gets or sets a value that indicates how infrastructure cues should indicate results.
    /// </summary>
    [JsonProperty("statusStyle")]
    public SolmetorStatusLevelStyle LedStyle { get; set; }

    #endregion

    #region Private Properties

    /// <summary>
    /// Gets or sets a value that indicates if the display of processed images is enabled for
    /// insight-HMI.
    /// </summary>
    [JsonProperty("allowProcessedImages")]
    private bool AllowProcessedImages { get; set; }

    /// <summary>
    /// Gets or sets the path to the custom HMI server XML configuration file.
    /// </summary>
    [JsonProperty("serverConfigFile")]
    private string ServerConfigFile { get; set; }

    /// <summary>
    /// Gets or sets a value that indicates if encryption is used for the HMI server.
    /// </summary>
    [JsonProperty("useTLS")]
    private bool UseTls { get; set; }

    #endregion
  }
}
