/*
 * Wraps an optional segment mode for an event; the value may be null and is fixed once the
 * constructor sets it.
 */
using System;

namespace Cognex.InSight.Controls.Display.Internal
{
    public class OmniFontTrainSegmentModeEventArgs : EventArgs
    {
        private readonly OmniFontTrainSegmentMode? mSelectedMode;

        public OmniFontTrainSegmentMode? SelectedMode
        {
            get { return mSelectedMode; }
        }

        public OmniFontTrainSegmentModeEventArgs(OmniFontTrainSegmentMode? mode)
        {
            mSelectedMode = mode;
        }
    }
}
