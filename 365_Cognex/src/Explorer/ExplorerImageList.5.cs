/*
 * Static loaders fill a Windows Forms ImageList with bitmap resources by passing each one, in a
 * fixed order, to SafeNativeMethods.AddBitmapToImageList. LoadIcons_VisonTools and
 * LoadIcons_Controls each take a bool that picks between the _32 and _16 resource sets. Within
 * each set they add icons in pairs, the Disabled variant before the normal one. LoadIcon forwards
 * one caller-supplied bitmap through the same helper. These methods keep no state of their own;
 * everything goes into the list the caller passes, so the order in which a caller runs the loaders
 * decides the order of all additions to that list.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

using Cognex.Explorer.Win32;

namespace Cognex.Explorer
{
    public partial class ExplorerImageList : Component, IExtenderProvider
    {
        /// <summary>
        /// Makes 44 calls in whichever branch runs, forming 22 Disabled/normal pairs. The list is
        /// neither cleared nor checked for earlier content, so calling this twice on one list
        /// repeats all 44 additions. Any code that finds an image by its position must follow this
        /// exact order. Pair n is made of calls 2n-1 and 2n: Tools is the 12th pair, so its
        /// Disabled bitmap is the 23rd call and its normal bitmap the 24th.
        /// </summary>
        public static void LoadIcons_VisonTools(ImageList list, bool large)
        {
            // true selects the _32 resources and false the _16 ones. Both branches name the same
            // icons in the same order, so a call position worked out for one size also holds for
            // the other. Adding, removing or moving an icon in one branch without doing the same
            // in the other would make the two sizes disagree at every later position.
            if (large)
            {
                //add the disabled version of the icon first.

                SafeNativeMethods.AddBitmapToImageList(IconResources.visiontools_xBlobDisabled_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.visiontools_xBlob_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.visiontools_xPlusDisabled_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.visiontools_xPlus_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.visiontools_xballDisabled_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.visiontools_xball_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.visiontools_xZoomPlusDisabled_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.visiontools_xZoomPlus_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.visiontools_xNumbersDisabled_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.visiontools_xNumbers_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.visiontools_xGraphDisabled_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.visiontools_xGraph_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.visiontools_xwidenDisabled_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.visiontools_xwiden_32, list);
                // Barcode, 2DBarcode and Barcode2 are three separate pairs, the 8th, 9th and 10th.
                // They take calls 15 to 20 in that order, so they must not be merged or reordered
                // without shifting every later position.
                SafeNativeMethods.AddBitmapToImageList(IconResources.visiontools_xBarcodeDisabled_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.visiontools_xBarcode_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.visiontools_x2DBarcodeDisabled_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.visiontools_x2DBarcode_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.visiontools_xBarcode2Disabled_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.visiontools_xBarcode2_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.visiontools_xQtCodeDisabled_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.visiontools_xQtCode_32, list);
                // 12th pair, calls 23 and 24, the halfway point of the 22 pairs.
                SafeNativeMethods.AddBitmapToImageList(IconResources.visiontools_xToolsDisabled_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.visiontools_xTools_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.visiontools_xMeasureDisabled_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.visiontools_xMeasure_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.visiontools_xDrawDisabled_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.visiontools_xDraw_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.visiontools_xFormulaDisabled_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.visiontools_xFormula_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.visiontools_xTextDisabled_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.visiontools_xText_32, list);
                // WidenGraph is its own pair, the 17th (calls 33 and 34), apart from the widen
                // pair, which is the 7th (calls 13 and 14).
                SafeNativeMethods.AddBitmapToImageList(IconResources.visiontools_xWidenGraphDisabled_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.visiontools_xWidenGraph_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.visiontools_xRotateDisabled_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.visiontools_xRotate_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.visiontools_xTimeDisabled_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.visiontools_xTime_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.visiontools_xChartDisabled_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.visiontools_xChart_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.visiontools_xFunctionDisabled_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.visiontools_xFunction_32, list);
                // 22nd and last pair of the large set, calls 43 and 44. An icon added after it
                // would take calls 45 and 46 and would need a matching pair at the end of the _16
                // branch.
                SafeNativeMethods.AddBitmapToImageList(IconResources.visiontools_xBoxDisabled_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.visiontools_xBox_32, list);
            }
            else
            {
                //add the disabled version of the icon first.

                SafeNativeMethods.AddBitmapToImageList(IconResources.visiontools_xBlobDisabled_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.visiontools_xBlob_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.visiontools_xPlusDisabled_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.visiontools_xPlus_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.visiontools_xballDisabled_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.visiontools_xball_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.visiontools_xZoomPlusDisabled_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.visiontools_xZoomPlus_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.visiontools_xNumbersDisabled_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.visiontools_xNumbers_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.visiontools_xGraphDisabled_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.visiontools_xGraph_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.visiontools_xwidenDisabled_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.visiontools_xwiden_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.visiontools_xBarcodeDisabled_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.visiontools_xBarcode_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.visiontools_x2DBarcodeDisabled_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.visiontools_x2DBarcode_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.visiontools_xBarcode2Disabled_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.visiontools_xBarcode2_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.visiontools_xQtCodeDisabled_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.visiontools_xQtCode_16, list);
                // The Tools pair is again at calls 23 and 24, the same positions as in the large
                // branch, so the two sizes line up.
                SafeNativeMethods.AddBitmapToImageList(IconResources.visiontools_xToolsDisabled_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.visiontools_xTools_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.visiontools_xMeasureDisabled_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.visiontools_xMeasure_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.visiontools_xDrawDisabled_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.visiontools_xDraw_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.visiontools_xFormulaDisabled_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.visiontools_xFormula_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.visiontools_xTextDisabled_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.visiontools_xText_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.visiontools_xWidenGraphDisabled_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.visiontools_xWidenGraph_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.visiontools_xRotateDisabled_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.visiontools_xRotate_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.visiontools_xTimeDisabled_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.visiontools_xTime_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.visiontools_xChartDisabled_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.visiontools_xChart_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.visiontools_xFunctionDisabled_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.visiontools_xFunction_16, list);
                // Last pair of the _16 set, calls 43 and 44, the same as the _32 Box pair.
                SafeNativeMethods.AddBitmapToImageList(IconResources.visiontools_xBoxDisabled_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.visiontools_xBox_16, list);
            }
        }

        /// <summary>
        /// Same layout as LoadIcons_VisonTools but with controls_ resources. It makes 30 pairs, 60
        /// calls per branch, through the parameter imageList. The list is neither cleared nor
        /// checked here either. If a caller runs both loaders on one list, the order of those two
        /// calls decides which block of additions comes first.
        /// </summary>
        public static void LoadIcons_Controls(ImageList imageList, bool large)
        {
            // true selects the _32 controls_ resources and false the _16 ones. Both branches list
            // the same 30 names in the same order, so a change to one branch needs the same change
            // in the other.
            if (large)
            {
                // Pad is pair 1, calls 1 and 2. Disabled again comes first, so odd calls are
                // Disabled images and even calls their normal partners, counted from the start of
                // this method.
                SafeNativeMethods.AddBitmapToImageList(IconResources.controls_xPadDisabled_32, imageList);
                SafeNativeMethods.AddBitmapToImageList(IconResources.controls_xPad_32, imageList);
                SafeNativeMethods.AddBitmapToImageList(IconResources.controls_xButtonDisabled_32, imageList);
                SafeNativeMethods.AddBitmapToImageList(IconResources.controls_xButton_32, imageList);
                SafeNativeMethods.AddBitmapToImageList(IconResources.controls_xCheckboxDisabled_32, imageList);
                SafeNativeMethods.AddBitmapToImageList(IconResources.controls_xCheckbox_32, imageList);
                SafeNativeMethods.AddBitmapToImageList(IconResources.controls_xDialogDisabled_32, imageList);
                SafeNativeMethods.AddBitmapToImageList(IconResources.controls_xDialog_32, imageList);
                // Scroll is pair 5 (calls 9 and 10). It is separate from ScrollHorizontally and
                // ScrollHorizontallyDot further down.
                SafeNativeMethods.AddBitmapToImageList(IconResources.controls_xScrollDisabled_32, imageList);
                SafeNativeMethods.AddBitmapToImageList(IconResources.controls_xScroll_32, imageList);
                SafeNativeMethods.AddBitmapToImageList(IconResources.controls_xWindowsDisabled_32, imageList);
                SafeNativeMethods.AddBitmapToImageList(IconResources.controls_xWindows_32, imageList);
                SafeNativeMethods.AddBitmapToImageList(IconResources.controls_xhelpDisabled_32, imageList);
                SafeNativeMethods.AddBitmapToImageList(IconResources.controls_xhelp_32, imageList);
                SafeNativeMethods.AddBitmapToImageList(IconResources.controls_xWizardDisabled_32, imageList);
                SafeNativeMethods.AddBitmapToImageList(IconResources.controls_xWizard_32, imageList);
                SafeNativeMethods.AddBitmapToImageList(IconResources.controls_xExitDisabled_32, imageList);
                SafeNativeMethods.AddBitmapToImageList(IconResources.controls_xExit_32, imageList);
                SafeNativeMethods.AddBitmapToImageList(IconResources.controls_xChangeCurveDisabled_32, imageList);
                SafeNativeMethods.AddBitmapToImageList(IconResources.controls_xChangeCurve_32, imageList);
                SafeNativeMethods.AddBitmapToImageList(IconResources.controls_xChangeRadiusDisabled_32, imageList);
                SafeNativeMethods.AddBitmapToImageList(IconResources.controls_xChangeRadius_32, imageList);
                SafeNativeMethods.AddBitmapToImageList(IconResources.controls_xChangeBendDisabled_32, imageList);
                SafeNativeMethods.AddBitmapToImageList(IconResources.controls_xChangeBend_32, imageList);
                // MoveCircle and MoveSquare are pairs 13 and 14, calls 25 to 28.
                SafeNativeMethods.AddBitmapToImageList(IconResources.controls_xMoveCircleDisabled_32, imageList);
                SafeNativeMethods.AddBitmapToImageList(IconResources.controls_xMoveCircle_32, imageList);
                SafeNativeMethods.AddBitmapToImageList(IconResources.controls_xMoveSquareDisabled_32, imageList);
                SafeNativeMethods.AddBitmapToImageList(IconResources.controls_xMoveSquare_32, imageList);
                // ScrollHorizontally is pair 15 (calls 29 and 30) and ScrollHorizontallyDot pair
                // 16 (calls 31 and 32).
                SafeNativeMethods.AddBitmapToImageList(IconResources.controls_xScrollHorizontallyDisabled_32, imageList);
                SafeNativeMethods.AddBitmapToImageList(IconResources.controls_xScrollHorizontally_32, imageList);
                SafeNativeMethods.AddBitmapToImageList(IconResources.controls_xScrollHorizontallyDotDisabled_32, imageList);
                SafeNativeMethods.AddBitmapToImageList(IconResources.controls_xScrollHorizontallyDot_32, imageList);
                // These Text and Graph bitmaps come from controls_ resources, not visiontools_
                // ones, and sit at different positions. Here Text is pair 17 (calls 33 and 34) and
                // Graph pair 18 (calls 35 and 36). In LoadIcons_VisonTools, Text is pair 16 and
                // Graph pair 6.
                SafeNativeMethods.AddBitmapToImageList(IconResources.controls_xTextDisabled_32, imageList);
                SafeNativeMethods.AddBitmapToImageList(IconResources.controls_xText_32, imageList);
                SafeNativeMethods.AddBitmapToImageList(IconResources.controls_xGraphDisabled_32, imageList);
                SafeNativeMethods.AddBitmapToImageList(IconResources.controls_xGraph_32, imageList);
                SafeNativeMethods.AddBitmapToImageList(IconResources.controls_xClipArtDisabled_32, imageList);
                SafeNativeMethods.AddBitmapToImageList(IconResources.controls_xClipArt_32, imageList);
                // The three PassFail pairs are 20, 21 and 22, covering calls 39 to 44.
                SafeNativeMethods.AddBitmapToImageList(IconResources.controls_xPassFailBallsDisabled_32, imageList);
                SafeNativeMethods.AddBitmapToImageList(IconResources.controls_xPassFailBalls_32, imageList);
                SafeNativeMethods.AddBitmapToImageList(IconResources.controls_xPassFailOrbDisabled_32, imageList);
                SafeNativeMethods.AddBitmapToImageList(IconResources.controls_xPassFailOrb_32, imageList);
                SafeNativeMethods.AddBitmapToImageList(IconResources.controls_xPassFailLineDisabled_32, imageList);
                SafeNativeMethods.AddBitmapToImageList(IconResources.controls_xPassFailLine_32, imageList);
                SafeNativeMethods.AddBitmapToImageList(IconResources.controls_xDrawCurveDisabled_32, imageList);
                SafeNativeMethods.AddBitmapToImageList(IconResources.controls_xDrawCurve_32, imageList);
                SafeNativeMethods.AddBitmapToImageList(IconResources.controls_xDrawCircleDisabled_32, imageList);
                SafeNativeMethods.AddBitmapToImageList(IconResources.controls_xDrawCircle_32, imageList);
                SafeNativeMethods.AddBitmapToImageList(IconResources.controls_xDrawOriginDisabled_32, imageList);
                SafeNativeMethods.AddBitmapToImageList(IconResources.controls_xDrawOrigin_32, imageList);
                SafeNativeMethods.AddBitmapToImageList(IconResources.controls_xDrawLineDisabled_32, imageList);
                SafeNativeMethods.AddBitmapToImageList(IconResources.controls_xDrawLine_32, imageList);
                // DrawShape is pair 27 (calls 53 and 54), separate from DrawShapes, which is the
                // last pair.
                SafeNativeMethods.AddBitmapToImageList(IconResources.controls_xDrawShapeDisabled_32, imageList);
                SafeNativeMethods.AddBitmapToImageList(IconResources.controls_xDrawShape_32, imageList);
                SafeNativeMethods.AddBitmapToImageList(IconResources.controls_xDrawSquareDisabled_32, imageList);
                SafeNativeMethods.AddBitmapToImageList(IconResources.controls_xDrawSquare_32, imageList);
                SafeNativeMethods.AddBitmapToImageList(IconResources.controls_xDrawTextDisabled_32, imageList);
                SafeNativeMethods.AddBitmapToImageList(IconResources.controls_xDrawText_32, imageList);
                // DrawShapes is pair 30, calls 59 and 60, and ends the large set.
                SafeNativeMethods.AddBitmapToImageList(IconResources.controls_xDrawShapesDisabled_32, imageList);
                SafeNativeMethods.AddBitmapToImageList(IconResources.controls_xDrawShapes_32, imageList);

            }
            else
            {
                // Small branch, call 1 of 60. It follows the same 30 names in the same order as
                // the _32 branch.
                SafeNativeMethods.AddBitmapToImageList(IconResources.controls_xPadDisabled_16, imageList);
                SafeNativeMethods.AddBitmapToImageList(IconResources.controls_xPad_16, imageList);
                SafeNativeMethods.AddBitmapToImageList(IconResources.controls_xButtonDisabled_16, imageList);
                SafeNativeMethods.AddBitmapToImageList(IconResources.controls_xButton_16, imageList);
                SafeNativeMethods.AddBitmapToImageList(IconResources.controls_xCheckboxDisabled_16, imageList);
                SafeNativeMethods.AddBitmapToImageList(IconResources.controls_xCheckbox_16, imageList);
                SafeNativeMethods.AddBitmapToImageList(IconResources.controls_xDialogDisabled_16, imageList);
                SafeNativeMethods.AddBitmapToImageList(IconResources.controls_xDialog_16, imageList);
                SafeNativeMethods.AddBitmapToImageList(IconResources.controls_xScrollDisabled_16, imageList);
                SafeNativeMethods.AddBitmapToImageList(IconResources.controls_xScroll_16, imageList);
                SafeNativeMethods.AddBitmapToImageList(IconResources.controls_xWindowsDisabled_16, imageList);
                SafeNativeMethods.AddBitmapToImageList(IconResources.controls_xWindows_16, imageList);
                SafeNativeMethods.AddBitmapToImageList(IconResources.controls_xhelpDisabled_16, imageList);
                SafeNativeMethods.AddBitmapToImageList(IconResources.controls_xhelp_16, imageList);
                SafeNativeMethods.AddBitmapToImageList(IconResources.controls_xWizardDisabled_16, imageList);
                SafeNativeMethods.AddBitmapToImageList(IconResources.controls_xWizard_16, imageList);
                SafeNativeMethods.AddBitmapToImageList(IconResources.controls_xExitDisabled_16, imageList);
                SafeNativeMethods.AddBitmapToImageList(IconResources.controls_xExit_16, imageList);
                SafeNativeMethods.AddBitmapToImageList(IconResources.controls_xChangeCurveDisabled_16, imageList);
                SafeNativeMethods.AddBitmapToImageList(IconResources.controls_xChangeCurve_16, imageList);
                SafeNativeMethods.AddBitmapToImageList(IconResources.controls_xChangeRadiusDisabled_16, imageList);
                SafeNativeMethods.AddBitmapToImageList(IconResources.controls_xChangeRadius_16, imageList);
                SafeNativeMethods.AddBitmapToImageList(IconResources.controls_xChangeBendDisabled_16, imageList);
                SafeNativeMethods.AddBitmapToImageList(IconResources.controls_xChangeBend_16, imageList);
                SafeNativeMethods.AddBitmapToImageList(IconResources.controls_xMoveCircleDisabled_16, imageList);
                SafeNativeMethods.AddBitmapToImageList(IconResources.controls_xMoveCircle_16, imageList);
                SafeNativeMethods.AddBitmapToImageList(IconResources.controls_xMoveSquareDisabled_16, imageList);
                SafeNativeMethods.AddBitmapToImageList(IconResources.controls_xMoveSquare_16, imageList);
                // Pair 15 here matches pair 15 of the large branch, calls 29 and 30.
                SafeNativeMethods.AddBitmapToImageList(IconResources.controls_xScrollHorizontallyDisabled_16, imageList);
                SafeNativeMethods.AddBitmapToImageList(IconResources.controls_xScrollHorizontally_16, imageList);
                SafeNativeMethods.AddBitmapToImageList(IconResources.controls_xScrollHorizontallyDotDisabled_16, imageList);
                SafeNativeMethods.AddBitmapToImageList(IconResources.controls_xScrollHorizontallyDot_16, imageList);
                SafeNativeMethods.AddBitmapToImageList(IconResources.controls_xTextDisabled_16, imageList);
                SafeNativeMethods.AddBitmapToImageList(IconResources.controls_xText_16, imageList);
                SafeNativeMethods.AddBitmapToImageList(IconResources.controls_xGraphDisabled_16, imageList);
                SafeNativeMethods.AddBitmapToImageList(IconResources.controls_xGraph_16, imageList);
                SafeNativeMethods.AddBitmapToImageList(IconResources.controls_xClipArtDisabled_16, imageList);
                SafeNativeMethods.AddBitmapToImageList(IconResources.controls_xClipArt_16, imageList);
                SafeNativeMethods.AddBitmapToImageList(IconResources.controls_xPassFailBallsDisabled_16, imageList);
                SafeNativeMethods.AddBitmapToImageList(IconResources.controls_xPassFailBalls_16, imageList);
                SafeNativeMethods.AddBitmapToImageList(IconResources.controls_xPassFailOrbDisabled_16, imageList);
                SafeNativeMethods.AddBitmapToImageList(IconResources.controls_xPassFailOrb_16, imageList);
                SafeNativeMethods.AddBitmapToImageList(IconResources.controls_xPassFailLineDisabled_16, imageList);
                SafeNativeMethods.AddBitmapToImageList(IconResources.controls_xPassFailLine_16, imageList);
                SafeNativeMethods.AddBitmapToImageList(IconResources.controls_xDrawCurveDisabled_16, imageList);
                SafeNativeMethods.AddBitmapToImageList(IconResources.controls_xDrawCurve_16, imageList);
                SafeNativeMethods.AddBitmapToImageList(IconResources.controls_xDrawCircleDisabled_16, imageList);
                SafeNativeMethods.AddBitmapToImageList(IconResources.controls_xDrawCircle_16, imageList);
                SafeNativeMethods.AddBitmapToImageList(IconResources.controls_xDrawOriginDisabled_16, imageList);
                SafeNativeMethods.AddBitmapToImageList(IconResources.controls_xDrawOrigin_16, imageList);
                SafeNativeMethods.AddBitmapToImageList(IconResources.controls_xDrawLineDisabled_16, imageList);
                SafeNativeMethods.AddBitmapToImageList(IconResources.controls_xDrawLine_16, imageList);
                SafeNativeMethods.AddBitmapToImageList(IconResources.controls_xDrawShapeDisabled_16, imageList);
                SafeNativeMethods.AddBitmapToImageList(IconResources.controls_xDrawShape_16, imageList);
                SafeNativeMethods.AddBitmapToImageList(IconResources.controls_xDrawSquareDisabled_16, imageList);
                SafeNativeMethods.AddBitmapToImageList(IconResources.controls_xDrawSquare_16, imageList);
                SafeNativeMethods.AddBitmapToImageList(IconResources.controls_xDrawTextDisabled_16, imageList);
                SafeNativeMethods.AddBitmapToImageList(IconResources.controls_xDrawText_16, imageList);
                // Pair 30, calls 59 and 60, ends the _16 set, the same as in the large branch.
                SafeNativeMethods.AddBitmapToImageList(IconResources.controls_xDrawShapesDisabled_16, imageList);
                SafeNativeMethods.AddBitmapToImageList(IconResources.controls_xDrawShapes_16, imageList);
            }
        }

        /// <summary>
        /// Adds exactly one bitmap supplied by the caller. Unlike the two bulk loaders, it has no
        /// size switch and adds no Disabled partner. A call made between paired loads therefore
        /// breaks the odd-Disabled, even-normal alternation for everything added after it on that
        /// list.
        /// </summary>
        public static void LoadIcon(ImageList imageList, Bitmap bitmap)
        {
            // Uses the same helper as the bulk loaders, so this single bitmap is handled in the
            // same way as the resource bitmaps.
            SafeNativeMethods.AddBitmapToImageList(bitmap, imageList);
        }
    }
}
