/*
 * Describes a cell formatting dialog covering font, colors, alignment, decimal places, line width,
 * lock state, picture, licensing password and text scale. Most members are write-only, so a
 * presenter pushes item lists, selections and preview values in. It reads back only the font
 * texts, the color indexes, the picture fields and the password fields.
 */
using System.Windows.Forms;
using System.Drawing;

using Cognex.InSight;
using Cognex.InSight.Internal;
using Cognex.InSight.Controls.Internal;

namespace Cognex.InSight.Controls.Display.Internal
{
    internal interface IFormatCellsView
    {
        int CurrentTab
        {
            set;
        }

        /// <summary>
        /// Font, style and size each have an editable text, a write-only item list and a write-only
        /// selected index. Only the typed text can be read back, not the list position.
        /// </summary>
        string FontText
        {
            get; set;
        }

        string[] FontItems
        {
            set;
        }

        int FontSelectedIndex
        {
            set;
        }

        string FontStyleText
        {
            get; set;
        }

        string[] FontStyleItems
        {
            set;
        }

        int FontStyleSelectedIndex
        {
            set;
        }

        string FontSizeText
        {
            get; set;
        }

        string[] FontSizeItems
        {
            set;
        }

        int FontSizeSelectedIndex
        {
            set;
        }

        string[] ForeColorItems
        {
            set;
        }

        /// <summary>
        /// Unlike the font choices, the color choices can be read as indexes into ForeColorItems
        /// and BackColorItems.
        /// </summary>
        int ForeColorSelectedIndex
        {
            get; set;
        }

        string[] BackColorItems
        {
            set;
        }

        int BackColorSelectedIndex
        {
            get; set;
        }

        bool DefaultFontChecked
        {
            set;
        }

        /// <summary>
        /// The preview font and colors are write-only, so the sample text shows only what the
        /// presenter sets.
        /// </summary>
        Font PreviewFont
        {
            set;
        }

        Color PreviewForeColor
        {
            set;
        }

        Color PreviewBackColor
        {
            set;
        }

        int HorizontalAlignmentSelectedIndex
        {
            set;
        }

        int VerticalAlignmentSelectedIndex
        {
            set;
        }

        int DecimalPlaces
        {
            set;
        }

        /// <summary>
        /// Each numeric field has a write-only value and a Leave method that the presenter can
        /// call.
        /// </summary>
        void DecimalPlacesLeave();

        int LineWidth
        {
            set;
        }

        void LineWidthLeave();

        /// <summary>
        /// LockedCheckState is a WinForms CheckState, so besides Checked and Unchecked it can hold
        /// Indeterminate. LockedThreeState is set next to it.
        /// </summary>
        CheckState LockedCheckState
        {
            set;
        }

        bool LockedThreeState
        {
            set;
        }

        /// <summary>
        /// Message boxes go through the Solmetor dialog, button and icon types, and the result
        /// comes back as SolmetorDialogResult.
        /// </summary>
        SolmetorDialogResult ShowMessageBox(string text, string caption, SolmetorMessageBoxButtons buttons, SolmetorMessageBoxIcons icons);

        /// <summary>
        /// The three focus methods move input focus to the font, style and size fields.
        /// </summary>
        void FontFocus();
        void FontStyleFocus();
        void FontSizeFocus();

        //picture stuff
        string PictureUri
        {
            get; set;
        }

        /// <summary>
        /// The picture URI has read-write read-only and edited flags beside it. The scaled size and
        /// size are passed as strings.
        /// </summary>
        bool PictureUriReadOnly
        {
            get; set;
        }

        string PictureScaledSize
        {
            get; set;
        }

        string PictureSize
        {
            get; set;
        }

        bool PictureUriEdited
        {
            get; set;
        }

        bool PictureDeleteEnabled
        {
            get; set;
        }

        bool PictureCreateEnabled
        {
            get; set;
        }

        /// <summary>
        /// Picture is typed as object, which leaves the image type open to the implementation.
        /// </summary>
        object Picture
        {
            get; set;
        }

        /// <summary>
        /// PictureScale is a float with its own enabled flag.
        /// </summary>
        float PictureScale
        {
            get; set;
        }

        bool PictureScaleEnabled
        {
            get; set;
        }

        /// <summary>
        /// ApplyFormats receives a SolmetorCellTagCollection and a password string.
        /// </summary>
        void ApplyFormats(SolmetorCellTagCollection tags, string password);

        //  Licensing password stuff
        string LicensingPassword
        {
            get; set;
        }

        /// <summary>
        /// The licensing password and its verify copy each have a value, an enabled flag and a
        /// write-only error text.
        /// </summary>
        bool LicensingPasswordEnabled
        {
            get; set;
        }

        string LicensingPasswordErrorInfo
        {
            set;
        }

        void VerifyLicensingPasswordFocus();

        string VerifyLicensingPassword
        {
            get; set;
        }

        string VerifyLicensingPasswordErrorInfo
        {
            set;
        }

        bool VerifyLicensingPasswordEnabled
        {
            get; set;
        }

        /// <summary>
        /// TextScaleMode is a write-only int rather than an enum.
        /// </summary>
        int TextScaleMode
        {
            set;
        }
    }
}
