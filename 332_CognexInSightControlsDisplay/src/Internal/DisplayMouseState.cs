namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// Keeps track of the current mouse state when the display control is in Editing Graphics mode.
    /// </summary>
    internal sealed class DisplayMouseState : DynamicValue
    {
        public MouseStates Value
        {
            get { return mValue; }
            set
            {
                // Changed fires only on a real change of value.
                if (mValue != value)
                {
                    mValue = value;
                    OnChanged();
                }
            }
        }

        private MouseStates mValue;
    }
}
