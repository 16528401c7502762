using System;

namespace Cognex.Explorer.InSight.Internal
{
    /// <summary>
    /// Marks an emulator mode with text appended to its display name (see EmulatorModeEditControl.GetDisplayText).
    /// </summary>
    public class EmulatorAppendDisplayAttribute : Attribute
    {
        public EmulatorAppendDisplayAttribute(string text)
        {
            Text = text;
        }

        public string Text { get; }
    }
}
