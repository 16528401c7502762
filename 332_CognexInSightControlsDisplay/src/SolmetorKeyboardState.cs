namespace Cognex.InSight.Controls.Display
{
  /// <summary>
  /// Structure <c>SolmetorKeyboardState</c> contains a snapshot of the state of meta-keys on the keyboard.
  /// </summary>
  public struct SolmetorKeyboardState {
    /// <summary>
    /// A plain value snapshot; setters change only this copy, not the keyboard.
    /// </summary>
    private bool mShift;
    private bool mControl;
    private bool mAlt;

    /// <summary>
    /// Indicates if the Shift key was down.
    /// </summary>
    public bool Shift {
      get { return mShift; }
      set { mShift = value; }
    }

    /// <summary>
    /// Indicates if the Alt key was down.
    /// </summary>
    public bool Alt {
      get { return mAlt; }
      set { mAlt = value; }
    }

    /// <summary>
    /// Indicates if the Control key was down.
    /// </summary>
    public bool Control {
      get { return mControl; }
      set { mControl = value; }
    }
  }
}
