using System;

namespace Cognex.Telvaren.PlugIn
{
  public abstract class TelvarenPlugInSettingsBase : ICloneable
  {
    /// <summary>
    /// One bit per action index; a set bit hides the action, so the default of 0 shows every
    /// action.
    /// </summary>
    private int _hideActionFlags;
    protected abstract object Clone();

    public TelvarenPlugInSettingsBase() { }
    public TelvarenPlugInSettingsBase(TelvarenPlugInSettingsBase other)
    {
      _hideActionFlags = other._hideActionFlags;
    }

    public int HideActionFlags
    {
      get { return _hideActionFlags; }
      set { _hideActionFlags = value; }
    }

    public bool GetShowFlag(int index)
    {
      return (GetMask(index) & _hideActionFlags) == 0;
    }

    public void SetShowFlag(int index, bool show)
    {
      int mask = GetMask(index);
      if (mask == 0) return;
      if (show) // negative logic: 0 means "show me"
        _hideActionFlags &= ~mask;
      else
        _hideActionFlags |= mask;
    }

    /// <summary>
    /// Negative indexes and indexes above 31 give mask 0 and stay shown. Index 31 gives the sign
    /// bit.
    /// </summary>
    private int GetMask(int index)
    {
      try
      {
        return index < 0 || index > 31 ? 0 : 1 << index;
      }
      catch { return 0; } //ignore illegal values and just make them always visible
    }


    #region ICloneable Members

    /// <summary>
    /// Routes ICloneable to the abstract Clone that each settings type supplies.
    /// </summary>
    object ICloneable.Clone()
    {
      return this.Clone();
    }

    #endregion
  }
}
