/*
 * Event data holding one read-only flag, set at construction, that tells a selected-item handler
 * whether the user made the selection.
 */
#nullable enable
using System;

namespace Cognex.VisionPro.ImageFile
{
    internal class CogSelectedItemEventArgs : EventArgs
    {
        readonly bool mSelectedByUser;

        public CogSelectedItemEventArgs(bool selectedByUser)
            => mSelectedByUser = selectedByUser;

        public bool SelectedByUser => mSelectedByUser;
    }

    internal delegate void CogSelectedItemEventHandler(object sender, CogSelectedItemEventArgs e);
}
