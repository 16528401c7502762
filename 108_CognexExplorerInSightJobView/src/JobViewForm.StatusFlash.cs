/*
 * Defines an immutable holder that pairs a status message with a flag marking whether a flash has
 * finished; both values are set once in the constructor and only read afterward.
 */
using Cognex.InSight.Controls.UI;

namespace Cognex.Explorer.InSight.JobView {
  /// <summary>
  ///   Job view form.
  /// </summary>
  public partial class JobViewForm {

    #region Protected, Private Methods --------------------------------------------------
    #endregion Protected, Private Methods -----------------------------------------------
  }

  #region Internal Classes ------------------------------------------------------------

  internal class StatusFlashState {
    private readonly bool mFlashFinished;
    private readonly string mMessage;

    /// <summary>
    /// Stores message as given, so a null or empty message passes through unchanged to Message.
    /// </summary>
    public StatusFlashState(string message, bool flashFinished) {
      mFlashFinished = flashFinished;
      mMessage = message;
    }

    public bool FlashFinished {
      get { return mFlashFinished; }
    }

    public string Message {
      get { return mMessage; }
    }
  }

  #endregion Internal Classes ---------------------------------------------------
}
