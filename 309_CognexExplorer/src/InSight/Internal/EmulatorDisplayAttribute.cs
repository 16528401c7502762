using System;

namespace Cognex.Explorer.InSight.Internal
{
    /// <summary>
    /// Marks an emulator mode with the name it is shown by, in place of the one built from its type (see EmulatorModeEditControl.GetDisplayText).
    /// </summary>
    public class EmulatorDisplayAttribute : Attribute
    {
        public EmulatorDisplayAttribute(string text)
        {
            Text = text;
        }

        public string Text { get; }
    }
}
