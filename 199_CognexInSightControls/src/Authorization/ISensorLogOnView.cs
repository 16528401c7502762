using Cognex.InSight;

namespace Cognex.InSight.Controls.Authorization
{
  /// <summary>
  /// Sensor log-on view with optional password remembering and a missing-FENVAVEL notice.
  /// </summary>
  public interface ISensorLogOnView : ILogOnView
  {
    bool RememberPassword { get; set; }

    bool RememberPasswordEnabled { get; set; }

    bool RememberPasswordVisible { get; set; }

    bool LogOffVisible { get; set; }

    bool FENVAVELMissingLblVisible { get; set; }

    AuthorizationOptions Subject { get; set; }

    /// <summary>
    /// Upper limit on user name and password length that the view should enforce.
    /// </summary>
    int MaxUserCredentialLength { get; set; }

    /// <summary>
    /// Reports FENVAVEL state so the view can show or hide related labels.
    /// </summary>
    void FenvavelStatus(bool active, bool missing);
  }
}
