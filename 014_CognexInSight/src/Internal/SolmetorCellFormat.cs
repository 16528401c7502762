using System;
using System.Drawing;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Cognex.InSight.Internal
{
    /// <summary>
    /// This class encapsulates a style.  It has the font, colors and alignment.
    /// </summary>
    [Serializable, ComVisible(false)]
    public sealed class SolmetorCellFormat : ISolmetorTagData, ICloneable
    {
        // -------------------------------------------------------------------
        //  Constructors
        // -------------------------------------------------------------------

        /// <summary>
        /// Constructor taking only a SolmetorCellRange.
        /// </summary>
        /// <param name="cellRange"></param>
        public SolmetorCellFormat(SolmetorCellRange cellRange)
        {
            mCellRange = cellRange;
        }
        
        /// <summary>
        /// Copies every field, including the runtime fonts that are not serialized. The picture is
        /// shared, not copied, so this is a shallow copy.
        /// </summary>
        public SolmetorCellFormat(SolmetorCellFormat other)
        {
            this.mBackColor = other.mBackColor;
            this.mCellRange = other.mCellRange;
            this.mDecimalPlaces = other.mDecimalPlaces;
            this.mLineWidth = other.mLineWidth;
            this.mDefaultScaledFont = other.mDefaultScaledFont;
            this.mDefaultUnscaledFont = other.mDefaultUnscaledFont;
            this.mFontName = other.mFontName;
            this.mFontSize = other.mFontSize;
            this.mFontStyle = other.FontStyle;
            this.mForeColor = other.mForeColor;
            this.mHorizontalAlignment = other.mHorizontalAlignment;
            this.mVerticalAlignment = other.mVerticalAlignment;
            this.mLocked = other.mLocked;
            this.mScaledFont = other.mScaledFont;
            this.mUnscaledFont = other.mUnscaledFont;
            this.mPictureScale = other.mPictureScale;
            this.mPicture = other.mPicture;
            this.mPictureData = other.mPictureData;
            this.mPictureLinked = other.mPictureLinked;
            this.mPictureUri = other.mPictureUri;
            this.mTextScaleMode = other.mTextScaleMode;
        }

        public override bool Equals(object obj)
        {
            if (!(obj is SolmetorCellFormat)) return false;
            SolmetorCellFormat other = (SolmetorCellFormat)obj;
            // Compares each style field, the cell range and the fonts. Fonts and the cell range
            // compare with ==, and the picture compares through SolmetorPicture.Equals.
            return (this.mBackColor == other.mBackColor) &&
                (this.mCellRange == other.mCellRange) &&
                (this.mDecimalPlaces == other.mDecimalPlaces) &&
                (this.mLineWidth == other.mLineWidth) &&
                (this.mDefaultScaledFont == other.mDefaultScaledFont) &&
                (this.mDefaultUnscaledFont == other.mDefaultUnscaledFont) &&
                (this.mFontName == other.mFontName) &&
                (this.mFontSize == other.mFontSize) &&
                (this.FontStyle == other.FontStyle) &&
                (this.mForeColor == other.mForeColor) &&
                (this.mHorizontalAlignment == other.mHorizontalAlignment) &&
                (this.mVerticalAlignment == other.mVerticalAlignment) &&
                (this.mLocked == other.mLocked) &&
                (this.mScaledFont == other.mScaledFont) &&
                (this.mUnscaledFont == other.mUnscaledFont) &&
                (SolmetorPicture.Equals(this.mPicture, other.mPicture)) &&
                (this.PictureUri == other.PictureUri) &&
                (this.mPictureScale == other.mPictureScale) &&
                (this.mTextScaleMode == other.mTextScaleMode);
        }

        public override int GetHashCode()
        {
            // Hashes only the cell range. Formats that are equal always share a range, so this
            // stays consistent with Equals.
            return (this.mCellRange.GetHashCode());
        }

        /// <summary>
        /// Constructor that can read the FMT tag data.
        /// </summary>
        /// <param name="cellRange"></param>
        /// <param name="reader"></param>
        public SolmetorCellFormat(SolmetorCellRange cellRange, SolmetorTagReader reader) : this(cellRange)
        {
            // Holds embedded picture bytes until every tag is read, because the URI tag may come
            // after the data tag.
            byte[] data = null;
            string tag;
            object value;
            int numTags = 0;
            while ((tag = reader.Next(out value)) != null)
            {
                ++numTags;
                switch (tag)
                {
                    case FontNameTag:
                        {
                            string strval = (string)value;
                            // Reuses one shared string for each font name seen, so many cells with
                            // the same font hold one instance. The static list is never cleared
                            // and has no lock.
                            string s = __fontNames.Find(delegate(string f) { return string.Equals(strval, f); });
                            if (s == null)
                            {
                                __fontNames.Add(strval);
                                s = strval;
                            }
                            FontName = s;
                        }
                        break;

                    case FontStyleTag:
                        // Each cast assumes the reader returned a value of exactly this type; if
                        // it did not, the cast throws and the whole format fails to load.
                        FontStyle = (FontStyle)value;
                        break;

                    case FontSizeTag:
                        FontSize = (float)value;
                        break;

                    case ForeColorTag:
                        ForeColor = (Color)value;
                        break;

                    case BackColorTag:
                        BackColor = (Color)value;
                        break;

                    // The older tag stored a Windows Forms HorizontalAlignment; it is mapped to
                    // the StringAlignment that the newer tag stores directly.
                    case HorizontalAlignmentTagOld:
                        switch ((HorizontalAlignment)value)
                        {
                            case System.Windows.Forms.HorizontalAlignment.Left:
                                HorizontalAlignment = StringAlignment.Near;
                                break;
                            case System.Windows.Forms.HorizontalAlignment.Center:
                                HorizontalAlignment = StringAlignment.Center;
                                break;
                            case System.Windows.Forms.HorizontalAlignment.Right:
                                HorizontalAlignment = StringAlignment.Far;
                                break;
                        }
                        break;

                    case HorizontalAlignmentTag:
                        HorizontalAlignment = (StringAlignment)value;
                        break;

                    case VerticalAlignmentTag:
                        VerticalAlignment = (StringAlignment)value;
                        break;

                    case DecimalPlacesTag:
                        DecimalPlaces = (int)value;
                        break;

                    case LineWidthTag:
                        LineWidth = (int)value;
                        break;

                    // The tag carries no value, and its presence alone means locked; Write emits
                    // it with WriteEmpty only when locked.
                    case LockedTag:
                        Locked = true;
                        break;

                        // Picture handling
                    case ImageTag:
                        // SetPicture clears mPictureLinked, so a later PictureLinkedTag in the
                        // stream still wins.
                        SetPicture(value);
                        break;

                    case PictureScaleTag:
                        mPictureScale = (float)value;
                        break;

                    case PictureUriTag:
                        mPictureUri = value as string;
                        break;

                    case PictureDataTag:
                        data = value as byte[];
                        break;

                    case PictureLinkedTag:
                        mPictureLinked = true;
                        break;

                    case TextScaleModeTag:
                        mTextScaleMode = (SolmetorCellFormat.TextScaleModeType)value;
                        break;
                }
            }

            // The picture is resolved only after all tags are read, so the URI, data and linked
            // flags are all known. A load failure leaves mPicture null, so DrawPicture draws the
            // red X for the URI, and any embedded bytes are kept so they are written again.
            if (mPictureUri != null)
            {
                try
                {
                    mPicture = SolmetorPicture.Get(mPictureUri, data);
                }
                catch
                {
                    mPictureData = data;
                }
            }
        }
                
        // -------------------------------------------------------------------
        //  ISolmetorTagData implementation
        // -------------------------------------------------------------------

        #region ISolmetorTagData Members

        bool ISolmetorTagData.ShouldWrite
        {
            // Only formats that differ from every default are persisted.
            get { return !IsDefault; }
        }

        /// <summary>
        /// Each tag is written only when its value differs from the constructor default, so a
        /// reader that starts from those defaults rebuilds the same state.
        /// </summary>
        void ISolmetorTagData.Write(SolmetorTagWriter writer)
        {
            // Don't write out default values.  
            if (mFontName != null)
                writer.Write(FontNameTag, FontName);

            if (mFontStyle != FontStyle.Regular)
                writer.Write(FontStyleTag, (int)FontStyle);

            // FontSize is never 0 after the setter, so this test always writes the size, even when
            // it is the default of 9.
            if (FontSize != 0.0f)
                writer.Write(FontSizeTag, FontSize);

            Color foreColor = ForeColor;
            if (!foreColor.IsEmpty)
                writer.Write(ForeColorTag, ForeColor);

            if (!BackColor.IsEmpty)
                writer.Write(BackColorTag, BackColor);

            if (HorizontalAlignment != StringAlignmentUnspecified)
                writer.Write(HorizontalAlignmentTag, (int)HorizontalAlignment);

            if (VerticalAlignment != StringAlignmentUnspecified)
                writer.Write(VerticalAlignmentTag, (int)VerticalAlignment);

            // The default of 3 decimals must match the field initializer and IsDefault, or a round
            // trip changes the value.
            if (DecimalPlaces != 3)
                writer.Write(DecimalPlacesTag, DecimalPlaces);

            if (LineWidth != 1)
                writer.Write(LineWidthTag, LineWidth);

            if (Locked)
                writer.WriteEmpty(LockedTag);

            if (mPictureUri != null)
                writer.Write(PictureUriTag, mPictureUri);

            if (mPictureLinked)
                writer.WriteEmpty(PictureLinkedTag);

            // A linked picture stores only its URI. The bytes are embedded only for a picture that
            // is not linked.
            if (mPicture != null && !mPictureLinked)
                writer.Write(PictureDataTag, mPicture.Data);
            else if (mPictureData != null && !mPictureLinked)
                writer.Write(PictureDataTag, mPictureData);

            if (mPictureScale != 1.0f)
                writer.Write(PictureScaleTag, mPictureScale);

            if (mTextScaleMode != TextScaleModeType.Default)
                writer.Write(TextScaleModeTag, (int)mTextScaleMode);
        }

        #endregion
        
        // -------------------------------------------------------------------
        //  Tags
        // -------------------------------------------------------------------

        private const string TagKey = "FMT";
        private const string FontNameTag = "FNM";
        private const string FontStyleTag = "FST";
        private const string FontSizeTag = "FSZ";
        private const string ForeColorTag = "FG";
        private const string BackColorTag = "BG";
        private const string DecimalPlacesTag = "DP";
        private const string LineWidthTag = "LW";
        private const string LockedTag = "LOC";
        private const string HorizontalAlignmentTagOld = "HAL";
        private const string HorizontalAlignmentTag = "HA";
        private const string VerticalAlignmentTag = "VA";

        // Picture data
        private const string ImageTag = "IMG";
        private const string PictureScaleTag = "PS";
        private const string PictureUriTag = "PU";
        private const string PictureLinkedTag = "PL";
        private const string PictureDataTag = "PD";
        
        private const string TextScaleModeTag = "TSM";

        // -------------------------------------------------------------------
        //  FromTag / ToTag static helpers
        // -------------------------------------------------------------------

        /// <summary>
        /// Consult the given tag to see if it's got format data and return that.
        /// </summary>
        /// <param name="tag"></param>
        /// <returns>A cell format, or null if one is not found.</returns>
        public static SolmetorCellFormat FromTag(SolmetorCellTag tag)
        {
            if (tag == null)
                return null;

            // The slot holds either a raw SolmetorTagReader straight from parsing or an already-built
            // SolmetorCellFormat.
            object tagValue = tag[TagKey];
            if (tagValue == null) 
                return null;

            if (tagValue is SolmetorCellFormat) 
                return (SolmetorCellFormat)tagValue;

            if (tagValue is SolmetorTagReader)
            {
                // We need to promote this to a SolmetorCellFormat so the normal accessor logic works.
                SolmetorCellFormat cellFormat = new SolmetorCellFormat(tag.CellRange, (SolmetorTagReader)tagValue);
                // Replaces the reader in the tag with the parsed format, so later calls return the
                // same instance and any edits to it are kept.
                tag[TagKey] = cellFormat;
                return cellFormat;
            }

            // Any other value type in the slot is treated as having no format.
            return null;
        }

        /// <summary>
        /// Scans the tags looking for cell formats, creating a list of the ones found.
        /// </summary>
        /// <param name="tags"></param>
        /// <returns></returns>
        public static System.Collections.ArrayList FromTags(SolmetorCellTagCollection tags)
        {
            ArrayList formats = new ArrayList();
            
            if (tags != null)
            {
                foreach (SolmetorCellTag tag in tags)
                {
                    SolmetorCellFormat format = FromTag(tag);
                    if (format != null)
                        formats.Add(format);
                }
            }

            return formats;
        }

        /// <summary>
        /// Sets the TagKey in the given tag to the format.
        /// </summary>
        /// <param name="tag"></param>
        /// <param name="format"></param>
        public static void ToTag(SolmetorCellTag tag, SolmetorCellFormat format)
        {
            tag[TagKey] = format;
        }

        // -------------------------------------------------------------------
        //  Constants
        // -------------------------------------------------------------------

        public const string DEFAULT_FONT_NAME = "Arial";
        public const FontStyle DEFAULT_FONT_STYLE = FontStyle.Regular;
        public const int DEFAULT_FONT_SIZE = 9;
        /// <summary>
        /// -1 lies outside StringAlignment's defined values and marks an alignment that was never
        /// set, so it is neither written nor applied.
        /// </summary>
        public const StringAlignment StringAlignmentUnspecified = (StringAlignment)(-1);

        // -------------------------------------------------------------------
        //  Fields
        // -------------------------------------------------------------------

        private SolmetorCellRange mCellRange;

        // A descriptor for the type face used for this cell.
        private string mFontName = DEFAULT_FONT_NAME;
        private float mFontSize = DEFAULT_FONT_SIZE;
        private FontStyle mFontStyle;

        // A color descriptor for the foreground. 
        // Color.Empty indicates black.
        private Color mForeColor = Color.Empty;

        // A color descriptor for the background.  This can be anything.  If
        // Color.Empty, then the background is transparent.
        private Color mBackColor = Color.Empty;

        private int mDecimalPlaces = 3;
        private int mLineWidth = 1;
        private StringAlignment mHorizontalAlignment = StringAlignmentUnspecified;
        private StringAlignment mVerticalAlignment = StringAlignmentUnspecified;

        private bool mLocked;
        private SolmetorPicture mPicture;
        private bool mPictureLinked;
        private float mPictureScale = 1.0f;
        private SolmetorCellFormat.TextScaleModeType mTextScaleMode;

        /// <summary>
        /// Upper limit for LineWidth. Values are clamped to the range 1..5.
        /// </summary>
        private const int MAX_LINE_WIDTH = 5;

        // -------------------------------------------------------------------
        //  Properties
        // -------------------------------------------------------------------

        /// <summary>
        /// Returns true if this is using the static default settings.
        /// </summary>
        public bool IsDefault
        {
            get
            {
                // Leaves out mPictureLinked and the picture bytes: a format with no URI counts as
                // default even if those are set.
                return 
                    IsDefaultFont &&
                    (HorizontalAlignment == StringAlignmentUnspecified) && 
                    (VerticalAlignment == StringAlignmentUnspecified) &&
                    (DecimalPlaces == 3) &&
                    (LineWidth == 1) &&
                    (!Locked) &&
                    (mPictureUri == null) &&
                    (PictureScale == 1.0f) &&
                    (TextScaleMode == TextScaleModeType.Default);
            }
        }

        /// <summary>
        /// Returns true if this is using the static default settings for the font.
        /// </summary>
        public bool IsDefaultFont
        {
            get
            {
                // The font counts as default only when it is Arial, Regular, size 9, and both
                // colours are Color.Empty.
                return (mFontName == DEFAULT_FONT_NAME) && (mFontStyle == DEFAULT_FONT_STYLE) &&
                       (FontSize == DEFAULT_FONT_SIZE) && ForeColor.IsEmpty && BackColor.IsEmpty;
            }
        }

        /// <summary>
        /// Gets or sets the cell range this format is associated with.
        /// </summary>
        public SolmetorCellRange CellRange
        {
            get { return mCellRange; }
            set { mCellRange = value; }
        }

        /// <summary>
        /// Gets or sets the name of the font.
        /// </summary>
        public string FontName
        {
            get { return mFontName; }
            set
            {
                // A null name falls back to Arial, so mFontName is never null after this setter.
                if (value == null)
                    value = DEFAULT_FONT_NAME;

                mFontName = value;
            }
        }

        /// <summary>
        /// Gets or sets the size of the font.
        /// </summary>
        public float FontSize
        {
            get { return this.mFontSize; }
            set
            {
                // If size is zero, we have to use the default.
                if (value == 0.0f)
                    value = DEFAULT_FONT_SIZE;

                this.mFontSize = value;
            }
        }

        /// <summary>
        /// Gets or sets whether or not the font is bold.
        /// </summary>
        public bool Bold
        {
            get
            {
                return ((this.FontStyle & FontStyle.Bold) == FontStyle.Bold);
            }
            set
            {
                if (value == true)
                    FontStyle |= FontStyle.Bold;
                else
                    FontStyle &= ~FontStyle.Bold;
            }
        }

        /// <summary>
        /// Gets or sets whether or not the font is italicized.
        /// </summary>
        public bool Italic
        {
            get
            {
                return ((FontStyle & FontStyle.Italic) == FontStyle.Italic);
            }
            set
            {
                if (value == true)
                    FontStyle |= FontStyle.Italic;
                else
                    FontStyle &= ~FontStyle.Italic;
            }
        }

        /// <summary>
        /// Gets or sets the font style.
        /// </summary>
        public FontStyle FontStyle
        {
            get { return mFontStyle; }
            set { mFontStyle = value; }
        }

        /// <summary>
        /// Gets or sets the foreground (or text) color.
        /// </summary>
        public Color ForeColor
        {
            get { return mForeColor; }
            set { mForeColor = value; }
        }

        /// <summary>
        /// Gets or sets the background color.
        /// </summary>
        public Color BackColor
        {
            get { return mBackColor; }
            set { mBackColor = value; }
        }

        /// <summary>
        /// Gets or sets the horizontal alignment of the text in the cell.
        /// </summary>
        public StringAlignment HorizontalAlignment
        {
            get { return mHorizontalAlignment; }
            set { mHorizontalAlignment = value; }
        }

        /// <summary>
        /// Gets or sets the vertical alignment of the text in the cell.
        /// </summary>
        public StringAlignment VerticalAlignment
        {
            get { return mVerticalAlignment; }
            set { mVerticalAlignment = value; }
        }

        public SolmetorCellFormat.TextScaleModeType TextScaleMode
        {
            get { return this.mTextScaleMode; }
            set { mTextScaleMode = value; }
        }

        /// <summary>
        /// If defaultValue has horizontal or vertical left-center-right or 
        /// top-center-bottom alginment flags, those are replaced by the 
        /// horizontal and vertical alignment of this format.
        /// </summary>
        /// <param name="defaultValue">Values to use for text format.</param>
        /// <returns>"defaultValue" with overridden alignment values.</returns>
        public SolmetorTextFormat GetTextFormat(SolmetorTextFormat defaultValue)
        {
            // Alignment is set by clearing the competing flags and setting one. Near clears both,
            // because left or top is the absence of those flags. Unspecified leaves defaultValue
            // untouched.
            SolmetorTextFormat textFormat = defaultValue;

            switch (HorizontalAlignment)
            {
                case StringAlignment.Near:
                    textFormat &= ~(SolmetorTextFormat.Center | SolmetorTextFormat.Right);
                    break;
                case StringAlignment.Center:
                    textFormat = (textFormat & ~SolmetorTextFormat.Right) | SolmetorTextFormat.Center;
                    break;
                case StringAlignment.Far:
                    textFormat = (textFormat & ~SolmetorTextFormat.Center) | SolmetorTextFormat.Right;
                    break;
            }
            switch (VerticalAlignment)
            {
                case StringAlignment.Near:
                    textFormat &= ~(SolmetorTextFormat.VCenter | SolmetorTextFormat.Bottom);
                    break;
                case StringAlignment.Center:
                    textFormat = (textFormat & ~SolmetorTextFormat.Bottom) | SolmetorTextFormat.VCenter;
                    break;
                case StringAlignment.Far:
                    textFormat = (textFormat & ~SolmetorTextFormat.VCenter) | SolmetorTextFormat.Bottom;
                    break;
            }

            return textFormat;
        }

        public object Picture
        {
            get { return (mPicture != null) ? mPicture.Picture : null; }
        }

        public Rectangle DrawPicture(Graphics gr, Rectangle bounds, float scale)
        {
            // The picture is drawn at the format's own scale multiplied by the view scale, for
            // example 0.5 * 2.0 = 1.0.
            if (mPicture != null)
                return mPicture.Draw(gr, bounds, mPictureScale * scale);

            if (mPictureUri != null)
            {
                // If there is no picture, but there is a Uri, mark a blank cell with an X.
                gr.DrawLine(Pens.Red, bounds.Left, bounds.Top, bounds.Right, bounds.Bottom);
                gr.DrawLine(Pens.Red, bounds.Right, bounds.Top, bounds.Left, bounds.Bottom);
                return bounds;
            }

            return Rectangle.Empty;
        }

        public void LoadPicture(string uri, bool link)
        {
            // Get is called before the fields are set, so if it throws, the previous picture state
            // is kept.
            if (uri == null) 
            {
                throw new System.ArgumentNullException("uri");
            }
            
            mPicture = SolmetorPicture.Get(uri, null); // keep uri for reference

            mPictureUri = uri;
            mPictureLinked = link;
        }

        public Size GetPictureSize(float scale)
        {
            return (mPicture != null) ? mPicture.GetPictureSize(scale * mPictureScale) : Size.Empty;
        }

        public void SetPicture(object picture)
        {
            if (picture == null)
            {
                mPicture = null;
                mPictureUri = null;
            }
            else
            {
                // The URI is taken from the picture itself. Assigning a picture object always
                // leaves it embedded, not linked.
                mPicture = SolmetorPicture.Get(picture);
                mPictureUri = mPicture.Uri;
            }

            mPictureData = null;
            mPictureLinked = false;
        }

        public string PictureUri
        {
            get { return mPictureUri; }
        }

        public string PictureFileName
        {
            get { return (mPictureUri != null) ? Path.GetFileName(mPictureUri) : null; }
        }

        public bool PictureLinked
        {
            get { return mPictureLinked; }
        }

        public int PictureDataLength
        {
            // Reports 0 for a linked picture, matching Write, which stores no bytes for one.
            get { return (mPicture != null && !mPictureLinked) ? mPicture.Data.Length : 0; }
        }

        public Size UnscaledPictureSize
        {
            get { return (mPicture != null) ? mPicture.Size : Size.Empty; }
        }

        public float PictureScale
        {
            get { return mPictureScale; }
            set { mPictureScale = value; }
        }

        public bool Locked
        {
            get { return mLocked; }
            set { mLocked = value; }
        }

        public int DecimalPlaces
        {
            get { return mDecimalPlaces; }
            set
            {
                // Can't be less than zero, or more than six.
                mDecimalPlaces = Math.Min(Math.Max(value, 0), 6);
                mNumericFormatString = null;
            }
        }

        /// <summary>
        /// Gets or sets the line width of the border around the cell.
        /// </summary>
        public int LineWidth
        {
            get { return mLineWidth; }
            set
            {
                // Cannot be less than one, or more than max.
                mLineWidth = Math.Min(Math.Max(value, 1), MAX_LINE_WIDTH);
            }
        }

        public string NumericFormatString
        {
            get 
            {
                // Built lazily and cached; for example, 2 decimals gives "f2". The invariant
                // culture keeps the digit from being localized.
                if (mNumericFormatString == null)
                    mNumericFormatString = "f" + DecimalPlaces.ToString(System.Globalization.CultureInfo.InvariantCulture);

                return mNumericFormatString;
            }
        }

        public SolmetorFont ScaledFont
        {
            get { return mScaledFont; }
        }

        public SolmetorFont UnscaledFont
        {
            get { return mUnscaledFont; }
        }

        public void SetDefaultFonts(SolmetorFont unscaledFont, SolmetorFont scaledFont)
        {
            mDefaultUnscaledFont = unscaledFont;
            mDefaultScaledFont = scaledFont;
            // FontName and FontSize are never null or 0 after their setters, so this branch only
            // runs for state set another way. Normally a custom font is always built.
            if (!Bold && (FontName == null) && (FontSize == 0) && (!Italic))
            {
                mUnscaledFont = mDefaultUnscaledFont;
                mScaledFont = mDefaultScaledFont;
            }
            else
            {
                // Starts from the format's own style, so every flag it holds is applied.
                FontStyle fs = FontStyle;
                if (Bold)
                    fs |= FontStyle.Bold;
                if (Italic)
                    fs |= FontStyle.Italic;
                try
                {
                    string defaultFontName = mDefaultUnscaledFont.TextFont.Name;
                    mUnscaledFont = new SolmetorFont(new Font(FontName != null ? FontName : defaultFontName,
                                                         FontSize != 0.0f ? FontSize : mDefaultUnscaledFont.TextFont.Size, fs));
                }
                catch (Exception)
                {
                    // we ran into some issue getting the font requested so just use the default for now
                    mUnscaledFont = mDefaultUnscaledFont;
                    mScaledFont = mDefaultScaledFont;
                    return;
                }

                // Keeps the default fonts' scale ratio. For example, a 12pt font with defaults of
                // 9 scaled and 18 unscaled gives 12 * 18 / 9 = 24.
                float scaledFontSize = mUnscaledFont.TextFont.Size * mDefaultScaledFont.TextFont.Size / mDefaultUnscaledFont.TextFont.Size;
                Font scaledTextFont = new Font(mUnscaledFont.TextFont.Name, scaledFontSize, mUnscaledFont.TextFont.Style);
                mScaledFont = new SolmetorFont(scaledTextFont);
            }
        }

        private string mPictureUri;
        [NonSerialized]
        private byte[] mPictureData;
        private string mNumericFormatString;
        /// <summary>
        /// The runtime fonts are not serialized, so SetDefaultFonts must be called again after
        /// deserializing.
        /// </summary>
        [NonSerialized]
        private SolmetorFont mDefaultUnscaledFont = null;
        [NonSerialized]
        private SolmetorFont mDefaultScaledFont = null;
        [NonSerialized]
        private SolmetorFont mUnscaledFont = null;
        [NonSerialized]
        private SolmetorFont mScaledFont = null;

        object ICloneable.Clone()
        {
            return new SolmetorCellFormat(this);
        }

        /// <summary>
        /// Interned font names shared by all instances, with no lock; concurrent loading could race
        /// on Add.
        /// </summary>
        static readonly List<string> __fontNames = new List<string>(1);

        [ComVisible(false)]
        public enum TextScaleModeType : int
        {
            Default,
            Proportional,
            ShrinkOnly,
            Fixed
        }
    }
}
