/*
 * Picks the image for the currently displayed sheet out of the active result set, rerunning Update
 * on Validate after either input changes. With no result set the image is null.
 */
using Cognex.InSight;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// Holds the currently displayed image.
    /// </summary>
    internal sealed class DisplayImage : DynamicValueComputed
    {
        private readonly DisplayActiveResultSet mActiveResultSet;
        private readonly DisplaySheetIndex mSheetIndex;

        private SolmetorImage mValue;

        public DisplayImage(DisplayActiveResultSet activeResultSet, DisplaySheetIndex sheetIndex)
            : base(activeResultSet, sheetIndex)
        {
            mActiveResultSet = activeResultSet;
            mSheetIndex = sheetIndex;
        }

        /// <summary>
        /// The displayed image depending on the current sheet.
        /// </summary>
        public SolmetorImage Value
        {
            get
            {
                Validate();
                return mValue;
            }
        }

        /// <summary>
        /// Updates the value of this variable.
        /// </summary>
        protected override void Update()
        {
            SolmetorImage newValue = null;
            if(mActiveResultSet.Value!=null)
                newValue = mActiveResultSet.Value.GetImage(mSheetIndex.Value);
            // Changed is raised only when the != comparison finds a different image, so updates
            // that yield the same image stay silent.
            if (mValue != newValue)
            {
                mValue = newValue;
                OnChanged();
            }
        }
    }
}
