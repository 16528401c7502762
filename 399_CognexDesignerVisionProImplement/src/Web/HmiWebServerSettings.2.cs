/*
 * Holds the project-level settings for the web HMI server. These cover the on/off switch, the HTTP
 * and HTTPS ports, the certificate password, gateway logging, a user root directory and an
 * X-Frame-Options value. Every property is a data member, and each setter raises PropertyChanged
 * through OnPropertyChanged only when the new value differs from the stored one. The constructor
 * seeds ports 80 and 443, an empty root directory, disabled gateway logs and SAMEORIGIN, and
 * leaves Enabled and EnableHttps false and the password null.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using Cognex.Designer.Core.Internal;

namespace Cognex.Designer.VisionPro.Implementation.Web
{
  [DataContract(Name = "HmiWebServerSettings")]
  public class HmiWebServerSettings : IProjectSetting, INotifyPropertyChanged
  {
    /// <summary>
    /// Name returns the same text as its own literal, so changing this constant alone leaves Name
    /// unchanged.
    /// </summary>
    public const string Key = "Web HMI";
    private string certificatePassword;
    private bool enabled;
    private bool enableGatewayLogs;
    private bool enableHttps;
    private int httpPort;
    private int httpsPort;
    private string userRootDirectory;
    private string xFrameOptions;

    public event PropertyChangedEventHandler PropertyChanged;

    public HmiWebServerSettings()
    {
      // The defaults go through the setters, so each one raises PropertyChanged, but no handler
      // can be attached yet during construction.
      this.HttpPort = 80;
      this.HttpsPort = 443;
      this.UserRootDirectory = string.Empty;
      this.EnableGatewayLogs = false;
      this.XFrameOptions = "SAMEORIGIN";
    }

    [DataMember]
    public string CertificatePassword
    {
      get => this.certificatePassword;
      set
      {
        // String == compares contents, so assigning an equal string, or null over null, raises no
        // event.
        if (value == this.certificatePassword)
          return;
        this.certificatePassword = value;
        this.OnPropertyChanged(nameof (CertificatePassword));
      }
    }

    [DataMember]
    public bool Enabled
    {
      get => this.enabled;
      set
      {
        if (this.enabled == value)
          return;
        this.enabled = value;
        this.OnPropertyChanged(nameof (Enabled));
      }
    }

    [DataMember]
    public bool EnableGatewayLogs
    {
      get => this.enableGatewayLogs;
      set
      {
        if (this.enableGatewayLogs == value)
          return;
        this.enableGatewayLogs = value;
        this.OnPropertyChanged(nameof (EnableGatewayLogs));
      }
    }

    [DataMember]
    public bool EnableHttps
    {
      get => this.enableHttps;
      set
      {
        if (this.enableHttps == value)
          return;
        this.enableHttps = value;
        this.OnPropertyChanged(nameof (EnableHttps));
      }
    }

    [DataMember]
    public int HttpPort
    {
      get => this.httpPort;
      set
      {
        if (this.httpPort == value)
          return;
        this.httpPort = value;
        this.OnPropertyChanged(nameof (HttpPort));
      }
    }

    [DataMember]
    public int HttpsPort
    {
      get => this.httpsPort;
      set
      {
        if (this.httpsPort == value)
          return;
        this.httpsPort = value;
        this.OnPropertyChanged(nameof (HttpsPort));
      }
    }

    [DataMember]
    public string UserRootDirectory
    {
      get => this.userRootDirectory;
      set
      {
        // The double negation is a plain equality test, so the field is replaced and the event
        // raised only when the text actually changes.
        if (!(this.userRootDirectory != value))
          return;
        this.userRootDirectory = value;
        this.OnPropertyChanged(nameof (UserRootDirectory));
      }
    }

    [DataMember]
    public string XFrameOptions
    {
      get => this.xFrameOptions;
      set
      {
        if (!(this.xFrameOptions != value))
          return;
        this.xFrameOptions = value;
        this.OnPropertyChanged(nameof (XFrameOptions));
      }
    }

    /// <summary>
    /// The setters pass the name explicitly with nameof, and CallerMemberName only fills it in when
    /// a caller omits the argument.
    /// </summary>
    protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
    {
      // The delegate is copied to a local first, so a handler removed on another thread between
      // the null check and the call cannot cause a null reference.
      PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
      if (propertyChanged == null)
        return;
      propertyChanged((object) this, new PropertyChangedEventArgs(propertyName));
    }

    public string Name => "Web HMI";

    public string RequiredFeature => "VPROWEBHMI";
  }
}
