using System;


namespace Cognex.Telvaren.PlugIn
{
    /// <summary>
    /// To be used by PlugIn settings class instances
    /// that are composed of TelvarenPlugInAction objects. Implements
    /// a mechanism to turn actions on or off, etc.
    /// </summary>
    public abstract class TelvarenPlugInSettingsBase : ICloneable
    {
        #region Action visibility

        private int _hideActionFlags;

        public TelvarenPlugInSettingsBase()
        {
        }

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
            // Bits record hidden actions, so a zero field means all shown; an index without a mask
            // is reported as shown.
            return (GetMask(index) & (int)_hideActionFlags) == 0;
        }

        public void SetShowFlag(int index, bool show)
        {
            int mask = GetMask(index);
            // Negative indices give a zero mask and are ignored.
            if (mask != 0)
            {
                if (show)
                {
                    _hideActionFlags &= (int)~mask;
                }
                else
                {
                    _hideActionFlags |= (int)mask;
                }
            }
        }

        private int GetMask(int index)
        {
            try
            {
                // Indices 0 to 31 map to one bit each; higher indices give no mask and stay
                // shown instead of sharing a lower action's bit.
                return index < 0 || index > 31 ? 0 : (1 << index);
            }
            catch
            {
                return 0;
            }
        }

        #endregion

        #region ICloneable Members

        protected abstract object Clone();

        object ICloneable.Clone()
        {
            return Clone();
        }

        #endregion
    }
}
