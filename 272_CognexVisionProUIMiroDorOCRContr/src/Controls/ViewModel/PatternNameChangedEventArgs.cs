/*
 * Carries the previous and the new name of a pattern when PatternViewModel reports a rename
 * through PatternNameChanged.
 */
using System;

namespace Cognex.VisionProUI.MiroDor.OCR.Controls.Controls.ViewModel
{
    public class PatternNameChangedEventArgs : EventArgs
    {
        public string OldName
        { get; }
        public string NewName
        { get; }
        public PatternNameChangedEventArgs(string oldName, string newName)
        {
            OldName = oldName;
            NewName = newName;
        }
    }
}
