/*
 * Fills a WinForms ImageList with the job command bitmaps from IconResources, using resources
 * whose names end in _32 when large is true and in _16 otherwise. The static LoadIcons_Job reads
 * no instance state of the partial ExplorerImageList component. It passes each bitmap, together
 * with the caller's list, to SafeNativeMethods.AddBitmapToImageList. Both branches make 64 calls
 * in one fixed order, grouped as Home (30), Acquire (4) and Display (30). Each command takes two
 * consecutive calls: its Disabled bitmap first, then its normal bitmap. That shared order is what
 * keeps a position in a large list matching the same position in a small one.
 */
using System.Windows.Forms;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Design;
using Cognex.Explorer.Win32;


namespace Cognex.Explorer
{
    public partial class ExplorerImageList : Component, IExtenderProvider
    {
        /// <summary>
        /// Adds icons to the image list.
        /// </summary>
        public static void LoadIcons_Job(ImageList list, bool large)
        {
            // The flag only chooses the resource size, and each branch issues the same 32
            // Disabled/normal pairs in the same order. An icon added, removed or moved in one
            // branch must be mirrored at the same spot in the other, or every later position in
            // one size drifts from the other. The list is passed through without a null check.
            if (large)
            {
                // Home
                SafeNativeMethods.AddBitmapToImageList(IconResources.job_FormatCellDisabled_32, list);
                // This is call 2, the normal partner of the Disabled bitmap just before it. From
                // here on, every odd-numbered call is a Disabled bitmap and the following
                // even-numbered call is the same command's normal bitmap.
                SafeNativeMethods.AddBitmapToImageList(IconResources.job_FormatCell_32, list);
                // Calls 3 to 8 are the center, left and right alignment pairs, in that order.
                SafeNativeMethods.AddBitmapToImageList(IconResources.job_CenterAlignDisabled_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.job_CenterAlign_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.job_LeftAlignDisabled_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.job_LeftAlign_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.job_RightAlignDisabled_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.job_RightAlign_32, list);
                // Calls 9 to 12 hold the foreground color pair and then the background pair.
                SafeNativeMethods.AddBitmapToImageList(IconResources.job_ForegroundColorDisabled_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.job_ForegroundColor_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.job_BackgroundDisabled_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.job_Background_32, list);
                // The font size pairs take calls 13 to 16, with increase before decrease. The
                // decimal pairs at calls 23 to 26 run the other way, decrease before increase, so
                // the two groups cannot share one offset rule.
                SafeNativeMethods.AddBitmapToImageList(IconResources.job_IncreaseFontDisabled_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.job_IncreaseFont_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.job_DecreaseFontDisabled_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.job_DecreaseFont_32, list);
                // Bold, italic and underline take calls 17 to 22.
                SafeNativeMethods.AddBitmapToImageList(IconResources.job_BoldDisabled_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.job_Bold_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.job_ItalicDisabled_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.job_Italic_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.job_UnderlineDisabled_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.job_Underline_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.job_DecreaseDecimalDisabled_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.job_DecreaseDecimal_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.job_IncreaseDecimalDisabled_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.job_IncreaseDecimal_32, list);
                // Calls 27 to 30 finish Home. Its 15 pairs span 30 calls, so Acquire begins at
                // call 31.
                SafeNativeMethods.AddBitmapToImageList(IconResources.job_FormatColumnWidthDisabled_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.job_FormatColumnWidth_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.job_FormatRowHeightDisabled_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.job_FormatRowHeight_32, list);

                // Acquire
                SafeNativeMethods.AddBitmapToImageList(IconResources.job_xCameraTakeVideoDisabled_32, list);
                // Acquire holds only two pairs, calls 31 to 34, with video before picture. Display
                // therefore starts at call 35.
                SafeNativeMethods.AddBitmapToImageList(IconResources.job_xCameraTakeVideo_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.job_xCameraTakePictureDisabled_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.job_xCameraTakePicture_32, list);

                // Display
                SafeNativeMethods.AddBitmapToImageList(IconResources.job_IncreaseGridOpacityDisabled_32, list);
                // Display runs from call 35 to call 64, the last call of the branch, so its 15
                // pairs make up the second half of the sequence.
                SafeNativeMethods.AddBitmapToImageList(IconResources.job_IncreaseGridOpacity_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.job_DecreaseGridOpacityDisabled_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.job_DecreaseGridOpacity_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.job_xTargetDisabled_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.job_xTarget_32, list);
                // Six zoom pairs follow one another at calls 41 to 52: 1:1, out, in, fill, fit,
                // max.
                SafeNativeMethods.AddBitmapToImageList(IconResources.job_Zoom1To1Disabled_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.job_Zoom1To1_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.job_ZoomOutDisabled_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.job_ZoomOut_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.job_ZoomInDisabled_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.job_ZoomIn_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.job_ZoomToFillDisabled_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.job_ZoomToFill_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.job_ZoomToFitDisabled_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.job_ZoomToFit_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.job_ZoomToMaxDisabled_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.job_ZoomToMax_32, list);
                // Calls 53 to 62 are the pencil, eye dropper, paste format, hold and pointer
                // pairs.
                SafeNativeMethods.AddBitmapToImageList(IconResources.job_ThinPencilDisabled_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.job_ThinPencil_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.job_EyeDropperDisabled_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.job_EyeDropper_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.job_xPasteFormatDisabled_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.job_xPasteFormat_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.job_xHoldDisabled_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.job_xHold_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.job_PointerDisabled_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.job_Pointer_32, list);
                // Calls 63 and 64 close the large branch. Any pair appended after them needs a
                // matching pair at the end of the small branch.
                SafeNativeMethods.AddBitmapToImageList(IconResources.job_ShowImageSaturationDisabled_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.job_ShowImageSaturation_32, list);
            }
            else
            {
                // Home
                SafeNativeMethods.AddBitmapToImageList(IconResources.job_FormatCellDisabled_16, list);
                // The small branch repeats the large sequence with resources ending in _16. Call 2
                // is again FormatCell's normal bitmap, so lists of either size filled here give
                // every command the same position.
                SafeNativeMethods.AddBitmapToImageList(IconResources.job_FormatCell_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.job_CenterAlignDisabled_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.job_CenterAlign_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.job_LeftAlignDisabled_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.job_LeftAlign_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.job_RightAlignDisabled_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.job_RightAlign_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.job_ForegroundColorDisabled_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.job_ForegroundColor_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.job_BackgroundDisabled_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.job_Background_16, list);
                // The same order rule applies here: increase font at calls 13 and 14, decrease at
                // 15 and 16, matching the large branch.
                SafeNativeMethods.AddBitmapToImageList(IconResources.job_IncreaseFontDisabled_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.job_IncreaseFont_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.job_DecreaseFontDisabled_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.job_DecreaseFont_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.job_BoldDisabled_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.job_Bold_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.job_ItalicDisabled_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.job_Italic_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.job_UnderlineDisabled_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.job_Underline_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.job_DecreaseDecimalDisabled_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.job_DecreaseDecimal_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.job_IncreaseDecimalDisabled_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.job_IncreaseDecimal_16, list);
                // Calls 27 to 30, as in the large branch, so the small Home group also ends at
                // call 30.
                SafeNativeMethods.AddBitmapToImageList(IconResources.job_FormatColumnWidthDisabled_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.job_FormatColumnWidth_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.job_FormatRowHeightDisabled_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.job_FormatRowHeight_16, list);

                // Acquire
                SafeNativeMethods.AddBitmapToImageList(IconResources.job_xCameraTakeVideoDisabled_16, list);
                // Acquire again spans calls 31 to 34. Dropping one of these pairs would shift
                // every Display entry by two in this size only.
                SafeNativeMethods.AddBitmapToImageList(IconResources.job_xCameraTakeVideo_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.job_xCameraTakePictureDisabled_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.job_xCameraTakePicture_16, list);

                // Display
                SafeNativeMethods.AddBitmapToImageList(IconResources.job_IncreaseGridOpacityDisabled_16, list);
                // Display again starts at call 35. Its entries line up with the 32-pixel Display
                // entries only while both Home and Acquire keep equal counts in both branches.
                SafeNativeMethods.AddBitmapToImageList(IconResources.job_IncreaseGridOpacity_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.job_DecreaseGridOpacityDisabled_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.job_DecreaseGridOpacity_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.job_xTargetDisabled_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.job_xTarget_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.job_Zoom1To1Disabled_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.job_Zoom1To1_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.job_ZoomOutDisabled_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.job_ZoomOut_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.job_ZoomInDisabled_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.job_ZoomIn_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.job_ZoomToFillDisabled_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.job_ZoomToFill_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.job_ZoomToFitDisabled_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.job_ZoomToFit_16, list);
                // The last zoom pair sits at calls 51 and 52, matching the large branch.
                SafeNativeMethods.AddBitmapToImageList(IconResources.job_ZoomToMaxDisabled_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.job_ZoomToMax_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.job_ThinPencilDisabled_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.job_ThinPencil_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.job_EyeDropperDisabled_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.job_EyeDropper_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.job_xPasteFormatDisabled_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.job_xPasteFormat_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.job_xHoldDisabled_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.job_xHold_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.job_PointerDisabled_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.job_Pointer_16, list);
                // Calls 63 and 64 end the small branch too, giving 64 calls in each size.
                SafeNativeMethods.AddBitmapToImageList(IconResources.job_ShowImageSaturationDisabled_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.job_ShowImageSaturation_16, list);
          }
      }
    }
  }
