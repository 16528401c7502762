/*
 * Lets a presenter fill a diagnostics view with OCR values: angle and skew, pitch and gap ranges,
 * and minimum and maximum size, width, height, contrast and mainline distance for accepted and
 * rejected characters and fragments. Every value is write-only, and InvokeRequired with
 * BeginInvoke let a caller on another thread marshal the update onto the view's UI thread.
 */
namespace Cognex.InSight.Controls.Display.Internal.OcrMax
{
    using System;

    public interface IOcrMaxDiagnosticView
    {
        bool InvokeRequired { get; }

        IAsyncResult BeginInvoke(Delegate method);

        void ClearAll();

        float Angle { set; }

        float Skew { set; }

        int MinimumPitch { set; }

        int MaximumPitch { set; }

        int MinimumIntercharacterGap { set; }

        int MaximumIntercharacterGap { set; }

        int MinimumIntracharacterGap { set; }

        int MaximumIntracharacterGap { set; }

        int MinimumAcceptedCharacterSize { set; }

        int MaximumAcceptedCharacterSize { set; }

        int MinimumAcceptedCharacterWidth { set; }

        int MaximumAcceptedCharacterWidth { set; }

        int MinimumAcceptedCharacterHeight { set; }

        int MaximumAcceptedCharacterHeight { set; }

        int MinimumRejectedCharacterSize { set; }

        int MaximumRejectedCharacterSize { set; }

        int MinimumRejectedCharacterWidth { set; }

        int MaximumRejectedCharacterWidth { set; }

        int MinimumRejectedCharacterHeight { set; }

        int MaximumRejectedCharacterHeight { set; }

        int MinimumAcceptedFragmentSize { set; }

        int MaximumAcceptedFragmentSize { set; }

        float MinimumAcceptedFragmentContrast { set; }

        float MaximumAcceptedFragmentContrast { set; }

        /// <summary>
        /// Distance to mainline has only a maximum, unlike the size and contrast ranges, which come
        /// in minimum and maximum pairs.
        /// </summary>
        float MaximumAcceptedDistanceToMainline { set; }

        int MinimumRejectedFragmentSize { set; }

        int MaximumRejectedFragmentSize { set; }

        float MinimumRejectedFragmentContrast { set; }

        float MaximumRejectedFragmentContrast { set; }

        float MaximumRejectedDistanceToMainline { set; }
    }
}
