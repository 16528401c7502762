/*
 * Computes whether the image is drawn. The show-image flag must be on and dialog mode off. While
 * the custom view is shown on a known sheet, that sheet's CustomViewDisplayImage must also be set.
 * Unlike DisplayShowGraphicsNow, it has no state-stack override and ignores live acquisition, and
 * it raises OnChanged only when the result flips.
 */
using Cognex.InSight.Internal;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// Gets a value indicating whether the image is to be drawn.
    /// </summary>
    internal sealed class DisplayShowImageNow : DynamicValueComputed
    {
        private readonly DisplayShowImage mShowImage;
        private readonly DisplayDialogRange mDialogRange;
        private readonly DisplayShowCustomViewNow mShowCustomViewNow;
        private readonly DisplaySheetInfo mSheetInfo;
        private bool mValue;

        public DisplayShowImageNow(DisplayShowImage showImage, DisplayDialogRange dialogRange, DisplayShowCustomViewNow showCustomViewNow, DisplaySheetInfo sheetInfo) :
            base(new DynamicValue[] { showImage, dialogRange, showCustomViewNow, sheetInfo })
        {
            mShowImage = showImage;
            mDialogRange = dialogRange;
            mShowCustomViewNow = showCustomViewNow;
            mSheetInfo = sheetInfo;
        }

        public bool Value
        {
            get
            {
                Validate();
                return mValue;
            }
        }

        protected override void Update()
        {
            bool showImageNow = mShowImage.Value && !mDialogRange.IsDialogMode;
            ISolmetorSheet sheet = mSheetInfo.Value;
            // A null sheet leaves the result to the flag and dialog mode alone.
            if (mShowCustomViewNow.Value && sheet != null)
            {
                showImageNow = showImageNow && sheet.CustomViewDisplayImage;
            }
            if (mValue != showImageNow)
            {
                mValue = showImageNow;
                OnChanged();
            }
        }
    }
}
