/*
 * Holds the formatting of a cell range (font, colors, alignments, decimal places, line width,
 * lock, picture and text scale mode) and converts it to and from tagged data. FromTag finds the
 * entry under the FMT key of a SolmetorCellTag; when that entry is still raw reader data it parses
 * it once and puts the parsed format back in its place. The reader constructor reads the fields,
 * and ISolmetorTagData.Write writes back only the fields that differ from their defaults;
 * ShouldWrite skips a format that is entirely default. Picture state is spread over mPicture,
 * mPictureUri, mPictureData and mPictureLinked, which the picture methods change together.
 * ScaledFont and UnscaledFont stay null until SetDefaultFonts has run.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Cognex.InSight.Cell;

namespace Cognex.InSight.Internal
{
    /// <summary>
    /// Formatting attributes of a range of spreadsheet cells.
    /// </summary>
    [Serializable]
    [System.Runtime.InteropServices.ComVisible(false)]
    public sealed class SolmetorCellFormat : ISolmetorTagData, ICloneable
    {
        /// <summary>
        /// A process-wide list of font names read from tags. When a name equal to a stored one is
        /// read again, the stored string instance is reused. This class only adds to the list and
        /// never removes from it.
        /// </summary>
        private static readonly List<string> __fontNames = new List<string>(1);

        /// <summary>
        /// The key under which a format sits in a SolmetorCellTag, either as raw reader data or as
        /// a parsed SolmetorCellFormat.
        /// </summary>
        private const string TagKey = "FMT";
        /// <summary>
        /// Field keys shared by the reader constructor and Write. A field survives a round trip
        /// only if both use the same key for it.
        /// </summary>
        private const string FontNameTag = "FNM";
        private const string FontStyleTag = "FST";
        private const string FontSizeTag = "FSZ";
        private const string ForeColorTag = "FG";
        private const string BackColorTag = "BG";
        private const string DecimalPlacesTag = "DP";
        private const string LineWidthTag = "LW";
        private const string LockedTag = "LOC";
        /// <summary>
        /// This key is only read. Write always emits the alignment under HorizontalAlignmentTag
        /// instead.
        /// </summary>
        private const string HorizontalAlignmentTagOld = "HAL"; // Old MFC HorAlignment compatible format
        private const string HorizontalAlignmentTag = "HA";
        private const string VerticalAlignmentTag = "VA";
        private const string ImageTag = "IMG";
        private const string PictureScaleTag = "PS";
        private const string PictureUriTag = "PU";
        private const string PictureLinkedTag = "PL";
        private const string PictureDataTag = "PD";
        private const string TextScaleModeTag = "TSM";

        /// <summary>
        /// A new format starts with these values. IsDefaultFont checks against them, and IsDefault
        /// also expects 3 decimal places and line width 1.
        /// </summary>
        public const string DEFAULT_FONT_NAME = "Arial";
        public const FontStyle DEFAULT_FONT_STYLE = FontStyle.Regular;
        public const int DEFAULT_FONT_SIZE = 9;
        private SolmetorCellRange mCellRange = SolmetorCellRange.Invalid;
        
        private string mFontName = "Arial";
        private float mFontSize = DEFAULT_FONT_SIZE;
        private FontStyle mFontStyle = System.Drawing.FontStyle.Regular;
        private Color mForeColor = Color.Empty;
        private Color mBackColor = Color.Empty;
        private int mDecimalPlaces = 3;
        private int mLineWidth = 1;
        private bool mLocked = false;
        /// <summary>
        /// The value -1 is outside the named StringAlignment values and marks an alignment that was
        /// never set. Write skips it, and GetTextFormat leaves that axis of defaultValue as it is.
        /// </summary>
        public const StringAlignment StringAlignmentUnspecified = (StringAlignment)(-1);
        private StringAlignment mHorizontalAlignment = StringAlignmentUnspecified;
        private StringAlignment mVerticalAlignment = StringAlignmentUnspecified;
        private SolmetorPicture mPicture = null;
        /// <summary>
        /// When true, Write emits only the URI and the PL marker and embeds no picture bytes.
        /// </summary>
        private bool mPictureLinked = false;
        private string mPictureUri = null;
        /// <summary>
        /// Holds embedded bytes only after loading from the URI failed, so that Write can emit them
        /// again. SetPicture clears it.
        /// </summary>
        [NonSerialized]
        private byte[] mPictureData = null;
        /// <summary>
        /// This scale is multiplied with the caller's scale in DrawPicture and GetPictureSize.
        /// </summary>
        private float mPictureScale = 1f;
        /// <summary>
        /// A cache for NumericFormatString. The DecimalPlaces setter resets it to null so that it
        /// is rebuilt.
        /// </summary>
        private string mNumericFormatString = null;
        /// <summary>
        /// The font fields are not serialized, so after deserialization they are null until
        /// SetDefaultFonts runs again.
        /// </summary>
        [NonSerialized]
        private SolmetorFont mDefaultUnscaledFont = null;
        [NonSerialized]
        private SolmetorFont mDefaultScaledFont = null;
        [NonSerialized]
        private SolmetorFont mUnscaledFont = null;
        [NonSerialized]
        private SolmetorFont mScaledFont = null;

        /// <summary>
        /// Stored, read and written as its int value. Write leaves out only Default.
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(false)]
        public enum TextScaleModeType
        {
            Default = 0,
            Proportional = 1,
            ShrinkOnly = 2,
            Fixed = 3, Double = 4, Step2DotOv = 5,
        };

        private TextScaleModeType mTextScaleMode = TextScaleModeType.Default;

        /// <summary>
        /// Returns null for a null tag, for a missing entry and for an entry of any other type. A
        /// SolmetorTagReader entry is parsed and then replaced in the tag by the parsed format, so
        /// later calls return that same object instead of reading the data again.
        /// </summary>
        public static SolmetorCellFormat FromTag(SolmetorCellTag tag)
        {
            if (tag == null)
            {
                return null;
            }
            object obj = tag[TagKey];
            if (obj == null)
            {
                return null;
            }
            if (obj is SolmetorCellFormat)
            {
                return (SolmetorCellFormat)obj;
            }
            if (obj is SolmetorTagReader)
            {
                SolmetorCellFormat format = new SolmetorCellFormat(tag.CellRange, (SolmetorTagReader)obj);
                tag[TagKey] = format;
                return format;
            }
            return null;
        }

        /// <summary>
        /// Tags that have no usable format are skipped, so the list can be shorter than the
        /// collection. A null collection gives an empty list.
        /// </summary>
        public static ArrayList FromTags(SolmetorCellTagCollection tags)
        {
            ArrayList formats = new ArrayList();
            if (tags != null)
            {
                foreach (SolmetorCellTag tag in tags)
                {
                    SolmetorCellFormat format = SolmetorCellFormat.FromTag(tag);
                    if (format != null)
                    {
                        formats.Add(format);
                    }
                }
            }
            return formats;
        }

        /// <summary>
        /// Stores the format under the key that FromTag reads.
        /// </summary>
        public static void ToTag(SolmetorCellTag tag, SolmetorCellFormat format)
        {
            tag[TagKey] = format;
        }

        /// <summary>
        /// All other fields keep their initial values, so a format built this way reports IsDefault
        /// as true.
        /// </summary>
        public SolmetorCellFormat(SolmetorCellRange cellRange)
        {
            mCellRange = cellRange;
        }

        /// <summary>
        /// A shallow copy: the picture, the byte array and the font objects are shared with other.
        /// mNumericFormatString is left null and is rebuilt from DecimalPlaces on first use.
        /// </summary>
        public SolmetorCellFormat(SolmetorCellFormat other)
        {
            mBackColor = other.mBackColor;
            mCellRange = other.mCellRange;
            mDecimalPlaces = other.mDecimalPlaces;
            mLineWidth = other.mLineWidth;
            mDefaultScaledFont = other.mDefaultScaledFont;
            mDefaultUnscaledFont = other.mDefaultUnscaledFont;
            mFontName = other.mFontName;
            mFontSize = other.mFontSize;
            mFontStyle = other.FontStyle;
            mForeColor = other.mForeColor;
            mHorizontalAlignment = other.mHorizontalAlignment;
            mVerticalAlignment = other.mVerticalAlignment;
            mLocked = other.mLocked;
            mScaledFont = other.mScaledFont;
            mUnscaledFont = other.mUnscaledFont;
            mPictureScale = other.mPictureScale;
            mPicture = other.mPicture;
            mPictureData = other.mPictureData;
            mPictureLinked = other.mPictureLinked;
            mPictureUri = other.mPictureUri;
            mTextScaleMode = other.mTextScaleMode;
        }

        /// <summary>
        /// The cell range is part of the comparison, so the same formatting on two ranges is not
        /// equal. Fonts are compared by reference, so fonts that are equal but were built
        /// separately count as different. Pictures are compared through SolmetorPicture.Equals.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!(obj is SolmetorCellFormat))
            {
                return false;
            }
            SolmetorCellFormat other = (SolmetorCellFormat)obj;
            return (this.mBackColor == other.mBackColor
                && this.mCellRange == other.mCellRange
                && this.mDecimalPlaces == other.mDecimalPlaces
                && this.mLineWidth == other.mLineWidth
                && object.ReferenceEquals(this.mDefaultScaledFont, other.mDefaultScaledFont)
                && object.ReferenceEquals(this.mDefaultUnscaledFont, other.mDefaultUnscaledFont)
                && this.mFontName == other.mFontName
                && this.mFontSize == other.mFontSize
                && this.mFontStyle == other.FontStyle
                && this.mForeColor == other.mForeColor
                && this.mHorizontalAlignment == other.mHorizontalAlignment
                && this.mVerticalAlignment == other.mVerticalAlignment
                && this.mLocked == other.mLocked
                && object.ReferenceEquals(this.mScaledFont, other.mScaledFont)
                && object.ReferenceEquals(this.mUnscaledFont, other.mUnscaledFont)
                && SolmetorPicture.Equals(this.mPicture, other.mPicture)
                && this.PictureUri == other.PictureUri
                && this.mPictureScale == other.mPictureScale
                && this.mTextScaleMode == other.mTextScaleMode
                );
        }

        /// <summary>
        /// Uses only the cell range, which Equals also compares, so equal formats have equal
        /// hashes. Changing CellRange while the format is a key in a hashed collection changes its
        /// hash.
        /// </summary>
        public override int GetHashCode()
        {
            return mCellRange.GetHashCode();
        }

        /// <summary>
        /// Creates a format object from SOLMETOR operator tag data.
        /// </summary>
        /// <param name="cellRange">Range of cells this format applies to.</param>
        /// <param name="reader">SOLMETOR operator tag reader.</param>
        public SolmetorCellFormat(SolmetorCellRange cellRange, SolmetorTagReader reader)
            : this(cellRange)
        {
            // The embedded bytes are held locally until the loop ends, because whether a URI is
            // present is only known after every field has been read.
            byte[] pictureData = null;
            string tag;
            object value;
            int tagCount = 0;
            // Reads until Next returns null. Unknown tags are counted but otherwise ignored, and a
            // repeated tag overwrites the value of an earlier one.
            while ((tag = reader.Next(out value)) != null)
            {
                ++tagCount;
                switch (tag)
                {
                    case FontNameTag:
                        string strVal = (string)value;
                        // Reuses an equal name already in the shared list. For example, a second
                        // range that reads Arial gets the string stored for the first one. A null
                        // value is added to the list too, and FontName then turns it into Arial.
                        string tagFontName = __fontNames.Find(
                            delegate (string s)
                            {
                                return string.Equals(strVal, s);
                            }
                            );

                        if (tagFontName == null)
                        {
                            __fontNames.Add(strVal);
                            tagFontName = strVal;
                        }

                        this.FontName = tagFontName;
                        break;
                    case FontStyleTag:
                        this.FontStyle = (FontStyle)value;
                        break;
                    case FontSizeTag:
                        // The FontSize setter turns 0 into 9, so a zero size in the data reads as
                        // the default size.
                        this.FontSize = (float)value;
                        break;
                    case ForeColorTag:
                        this.ForeColor = (Color)value;
                        break;
                    case BackColorTag:
                        this.BackColor = (Color)value;
                        break;
                    case HorizontalAlignmentTagOld:
                        // Maps the old left, center and right values to Near, Center and Far. Any
                        // other value leaves HorizontalAlignment unchanged.
                        HorizontalAlignment oldValue = (HorizontalAlignment)value;
                        switch (oldValue)
                        {
                            case System.Windows.Forms.HorizontalAlignment.Left:
                                this.HorizontalAlignment = StringAlignment.Near;
                                break;
                            case System.Windows.Forms.HorizontalAlignment.Center:
                                this.HorizontalAlignment = StringAlignment.Center;
                                break;
                            case System.Windows.Forms.HorizontalAlignment.Right:
                                this.HorizontalAlignment = StringAlignment.Far;
                                break;
                        }
                        break;
                    case HorizontalAlignmentTag:
                        this.HorizontalAlignment = (StringAlignment)value;
                        break;
                    case VerticalAlignmentTag:
                        this.VerticalAlignment = (StringAlignment)value;
                        break;
                    case DecimalPlacesTag:
                        // Out-of-range values are clamped by the setters: DecimalPlaces to 0..6
                        // and LineWidth to 1..5.
                        this.DecimalPlaces = (int)value;
                        break;
                    case LineWidthTag:
                        this.LineWidth = (int)value;
                        break;
                    case LockedTag:
                        // The presence of the tag alone sets the lock; its value is ignored.
                        // PictureLinkedTag below works the same way.
                        this.Locked = true;
                        break;
                    case ImageTag: // obsolete, old name for PictureDataTag
                        // SetPicture resets mPictureLinked and replaces mPictureUri, so the result
                        // depends on whether this tag comes before or after the PU and PL tags.
                        SetPicture(value);
                        break;
                    case PictureScaleTag:
                        this.mPictureScale = (float)value;
                        break;
                    case PictureUriTag:
                        // Using "as" gives null for a value that is not a string, and then no
                        // picture is loaded.
                        this.mPictureUri = value as string;
                        break;
                    case PictureDataTag:
                        pictureData = value as byte[];
                        break;
                    case PictureLinkedTag:
                        this.mPictureLinked = true;
                        break;
                    case TextScaleModeTag:
                        this.mTextScaleMode = (TextScaleModeType)value;
                        break;
                }
            }
            // Tracing only reports the field count and the byte count; it changes no state.
            if (SolmetorTag.TraceSwitch.TraceInfo)
            {
                System.Diagnostics.Trace.WriteLine("SolmetorCellFormat(" + cellRange.ToString() + ", " + tagCount + " tagged fields)");
                if (pictureData != null)
                {
                    System.Diagnostics.Trace.WriteLine("  Picture data bytes: " + pictureData.Length);
                }
            }

            // A picture is only loaded when a URI was read. If loading throws, mPicture stays null
            // while the URI is kept, so the picture is drawn as a red cross, and any embedded bytes
            // are kept so they are written again.
            if (mPictureUri != null)
            {
                // SolmetorPicture.Get receives both the URI and the embedded bytes; the bytes are
                // null when no PD tag was read.
                try
                {
                    mPicture = SolmetorPicture.Get(mPictureUri, pictureData);
                }
                catch
                {
                    // Ignore unavailable referenced file
                    mPictureData = pictureData;
                }
            }
        }

        /// <summary>
        /// A format that is entirely default is skipped as a whole, so reading it back gives a new
        /// default format.
        /// </summary>
        bool ISolmetorTagData.ShouldWrite
        {
            get
            {
                return !this.IsDefault;
            }
        }
        /// <summary>
        /// Emits only the values that differ from their defaults. FontName and FontSize are written
        /// every time, because their setters never store null or 0 and every format starts with
        /// Arial and 9.
        /// </summary>
        void ISolmetorTagData.Write(SolmetorTagWriter writer)
        {
            if (this.mFontName != null)
            {
                writer.Write(FontNameTag, this.FontName);
            }
            // Enum values are written as ints, and the reader constructor casts them back.
            if (this.mFontStyle != System.Drawing.FontStyle.Regular)
            {
                writer.Write(FontStyleTag, (int)this.FontStyle);
            }
            if (this.FontSize != 0)
            {
                writer.Write(FontSizeTag, this.FontSize);
            }
            if (this.ForeColor != Color.Empty)
            {
                writer.Write(ForeColorTag, this.ForeColor);
            }
            if (this.BackColor != Color.Empty)
            {
                writer.Write(BackColorTag, this.BackColor);
            }
            if (this.HorizontalAlignment != StringAlignmentUnspecified)
            {
                writer.Write(HorizontalAlignmentTag, (int)this.HorizontalAlignment);
            }
            if (this.VerticalAlignment != StringAlignmentUnspecified)
            {
                writer.Write(VerticalAlignmentTag, (int)this.VerticalAlignment);
            }
            // The literal 3 must stay equal to the initial mDecimalPlaces, or IsDefault and Write
            // will disagree about what is default.
            if (this.DecimalPlaces != 3)
            {
                writer.Write(DecimalPlacesTag, this.DecimalPlaces);
            }
            if (this.LineWidth != 1)
            {
                writer.Write(LineWidthTag, this.LineWidth);
            }
            if (this.Locked)
            {
                writer.WriteEmpty(LockedTag);
            }
            // The URI and the link flag are written independently of each other, so a linked
            // picture keeps its URI in the data.
            if (this.mPictureUri != null)
            {
                writer.Write(PictureUriTag, this.mPictureUri);
            }
            if (this.mPictureLinked)
            {
                writer.WriteEmpty(PictureLinkedTag);
            }
            // Bytes are embedded only for unlinked pictures. They come from the loaded picture
            // when there is one, and otherwise from the bytes kept after a failed load.
            if (this.mPicture != null && !this.mPictureLinked)
            {
                writer.Write(PictureDataTag, this.mPicture.Data);
            }
            else if (this.mPictureData != null && !this.mPictureLinked)
            {
                writer.Write(PictureDataTag, this.mPictureData);
            }
            if (this.mPictureScale != 1f)
            {
                writer.Write(PictureScaleTag, this.mPictureScale);
            }
            if (this.mTextScaleMode != TextScaleModeType.Default)
            {
                writer.Write(TextScaleModeTag, (int)this.mTextScaleMode);
            }
        }

        public bool IsDefault
        {
            get
            {
                // Must cover the same fields that Write treats as optional. It checks mPictureUri
                // rather than mPicture, so a picture that failed to load but still has a URI
                // counts as non-default.
                return (this.IsDefaultFont
                    && this.HorizontalAlignment == StringAlignmentUnspecified
                    && this.VerticalAlignment == StringAlignmentUnspecified
                    && this.DecimalPlaces == 3
                    && this.LineWidth == 1
                    && !this.Locked
                    && this.mPictureUri == null
                    && this.PictureScale == 1
                    && this.TextScaleMode == TextScaleModeType.Default);
            }
        }

        public bool IsDefaultFont
        {
            get
            {
                // The name comparison is ordinal and case-sensitive, so a name that differs from
                // Arial only in case is not default.
                return mFontName == SolmetorCellFormat.DEFAULT_FONT_NAME
                    && this.mFontStyle == FontStyle.Regular
                    && this.FontSize == 9
                    && this.ForeColor.IsEmpty
                    && this.BackColor.IsEmpty;
            }
        }

        public SolmetorCellRange CellRange
        {
            get
            {
                return mCellRange;
            }
            set
            {
                mCellRange = value;
            }
        }

        public string FontName
        {
            get
            {
                return mFontName;
            }
            set
            {
                // Null is replaced by Arial, so the getter never returns null.
                mFontName = value ?? DEFAULT_FONT_NAME;
            }
        }

        public float FontSize
        {
            get
            {
                return this.mFontSize;
            }
            set
            {
                // Negative sizes are stored as given; only 0 is mapped to the default.
                if (value == 0)
                {
                    value = DEFAULT_FONT_SIZE;
                }
                mFontSize = value;
            }
        }

        public bool Bold
        {
            get
            {
                // Tests and sets only the Bold bit and leaves the other style bits alone; Italic
                // below works the same way.
                return (this.FontStyle & FontStyle.Bold) == FontStyle.Bold;
            }
            set
            {
                if (value)
                {
                    this.FontStyle |= FontStyle.Bold;
                }
                else
                {
                    this.FontStyle &= ~FontStyle.Bold;
                }
            }
        }

        public bool Italic
        {
            get
            {
                return (this.FontStyle & FontStyle.Italic) == FontStyle.Italic;
            }
            set
            {
                if (value)
                {
                    this.FontStyle |= FontStyle.Italic;
                }
                else
                {
                    this.FontStyle &= ~FontStyle.Italic;
                }
            }
        }

        public FontStyle FontStyle
        {
            get
            {
                return this.mFontStyle;
            }
            set
            {
                this.mFontStyle = value;
            }
        }

        public Color ForeColor
        {
            get
            {
                return this.mForeColor;
            }
            set
            {
                this.mForeColor = value;
            }
        }

        public Color BackColor
        {
            get
            {
                return this.mBackColor;
            }
            set
            {
                this.mBackColor = value;
            }
        }

        public StringAlignment HorizontalAlignment
        {
            get
            {
                return this.mHorizontalAlignment;
            }
            set
            {
                this.mHorizontalAlignment = value;
            }
        }

        public StringAlignment VerticalAlignment
        {
            get
            {
                return this.mVerticalAlignment;
            }
            set
            {
                this.mVerticalAlignment = value;
            }
        }

        public TextScaleModeType TextScaleMode
        {
            get
            {
                return this.mTextScaleMode;
            }
            set
            {
                this.mTextScaleMode = value;
            }
        }

        /// <summary>
        /// &amp; binds tighter than |, so each case first clears the other flags of its axis from
        /// defaultValue and then adds one flag. For example, vertical Center on a value with Bottom
        /// set clears Top and Bottom and adds VCenter. An unspecified alignment keeps
        /// defaultValue's bits for that axis.
        /// </summary>
        public SolmetorTextFormat GetTextFormat(SolmetorTextFormat defaultValue)
        {
            SolmetorTextFormat textFormat = defaultValue;
            switch (this.HorizontalAlignment)
            {
                case StringAlignment.Near:
                    textFormat = textFormat & ~(SolmetorTextFormat.Center | SolmetorTextFormat.Right) | SolmetorTextFormat.Top;
                    break;
                case StringAlignment.Center:
                    textFormat = textFormat & ~SolmetorTextFormat.Right | SolmetorTextFormat.Center;
                    break;
                case StringAlignment.Far:
                    textFormat = textFormat & ~SolmetorTextFormat.Center | SolmetorTextFormat.Right;
                    break;
            }
            switch (this.VerticalAlignment)
            {
                case StringAlignment.Near:
                    textFormat = textFormat & ~(SolmetorTextFormat.VCenter | SolmetorTextFormat.Bottom) | SolmetorTextFormat.Top;
                    break;
                case StringAlignment.Center:
                    textFormat = textFormat & ~(SolmetorTextFormat.Top | SolmetorTextFormat.Bottom) | SolmetorTextFormat.VCenter;
                    break;
                case StringAlignment.Far:
                    textFormat = textFormat & ~(SolmetorTextFormat.Top | SolmetorTextFormat.VCenter) | SolmetorTextFormat.Bottom;
                    break;
            }
            return textFormat;
        }

        /// <summary>
        /// Returns the underlying picture object, or null when nothing is loaded, including after a
        /// failed load from a URI.
        /// </summary>
        public object Picture
        {
            get
            {
                if (this.mPicture == null)
                {
                    return null;
                }
                return mPicture.Picture;
            }
        }

        /// <summary>
        /// The format's scale is multiplied by the caller's scale, so a format scale of 0.5 with a
        /// caller scale of 2 draws at 1.0. When only a URI is set, a red cross is drawn over bounds
        /// and bounds is returned. When there is neither a picture nor a URI, nothing is drawn and
        /// Rectangle.Empty is returned.
        /// </summary>
        public Rectangle DrawPicture(Graphics gr, Rectangle bounds, float scale)
        {
            if (mPicture != null)
            {
                return mPicture.Draw(gr, bounds, mPictureScale * scale);
            }
            if (mPictureUri != null)
            { // Draw something indicating a link to an unavailable file
                gr.DrawLine(Pens.Red, bounds.Left, bounds.Top, bounds.Right, bounds.Bottom);
                gr.DrawLine(Pens.Red, bounds.Right, bounds.Top, bounds.Left, bounds.Bottom);
                return bounds;
            }
            return Rectangle.Empty;
        }

        /// <summary>
        /// The picture is loaded before any field changes, so if SolmetorPicture.Get throws, the format
        /// is left as it was.
        /// </summary>
        public void LoadPicture(string uri, bool link)
        {
            // With link set to true, Write later emits only the URI and the PL marker and embeds
            // no bytes.
            if (uri == null)
            {
                throw new ArgumentNullException("uri");
            }
            this.mPicture = SolmetorPicture.Get(uri, null);
            this.mPictureUri = uri;
            mPictureLinked = link;
        }

        /// <summary>
        /// Returns Size.Empty when no picture is loaded, even when a URI is set.
        /// </summary>
        public Size GetPictureSize(float scale)
        {
            if (this.mPicture == null)
            {
                return Size.Empty;
            }
            return mPicture.GetPictureSize(scale * mPictureScale);
        }

        /// <summary>
        /// Null removes both the picture and its URI. Any other value is wrapped as a picture and
        /// takes that picture's URI. In both cases the kept bytes and the link flag are cleared, so
        /// a new picture is embedded when it is written.
        /// </summary>
        public void SetPicture(object picture)
        {
            if (picture == null)
            {
                this.mPicture = null;
                this.mPictureUri = null;
            }
            else
            {
                this.mPicture = SolmetorPicture.Get(picture);
                this.mPictureUri = mPicture.Uri; // Set the URI for the new in-memory image.
            }
            this.mPictureData = null;
            this.mPictureLinked = false;
        }

        public string PictureUri
        {
            get
            {
                return this.mPictureUri;
            }
        }

        public string PictureFileName
        {
            get
            {
                if (this.mPictureUri == null)
                {
                    return null;
                }
                // Keeps only the last path segment, so images\logo.bmp gives logo.bmp.
                return Path.GetFileName(mPictureUri);
            }
        }

        public bool PictureLinked
        {
            get
            {
                return this.mPictureLinked;
            }
        }

        /// <summary>
        /// The number of bytes Write would embed from the loaded picture. It is 0 for a linked
        /// picture or when no picture is loaded, even when bytes were kept after a failed load.
        /// </summary>
        public int PictureDataLength
        {
            get
            {
                if (this.mPicture != null && !this.mPictureLinked)
                {
                    return this.mPicture.Data.Length;
                }
                return 0;
            }
        }

        public Size UnscaledPictureSize
        {
            get
            {
                if (this.mPicture == null)
                {
                    return Size.Empty;
                }
                return mPicture.Size;
            }
        }

        /// <summary>
        /// Not validated. Any value other than 1 is written out and makes the format non-default.
        /// </summary>
        public float PictureScale
        {
            get
            {
                return mPictureScale;
            }
            set
            {
                mPictureScale = value;
            }
        }

        public bool Locked
        {
            get
            {
                return mLocked;
            }
            set
            {
                mLocked = value;
            }
        }

        public int DecimalPlaces
        {
            get
            {
                return mDecimalPlaces;
            }
            set
            {
                // Clamped to 0..6, so 9 becomes 6 and -2 becomes 0. The cached format string is
                // dropped so that it matches the new value.
                this.mDecimalPlaces = Math.Min(Math.Max(value, 0), 6);
                this.mNumericFormatString = null;
            }
        }

        public int LineWidth
        {
            get
            {
                return this.mLineWidth;
            }
            set
            {
                // Clamped to 1..5, so 0 becomes 1 and 8 becomes 5.
                this.mLineWidth = Math.Min(Math.Max(value, 1), 5);
            }
        }

        public string NumericFormatString
        {
            get
            {
                if (this.mNumericFormatString == null)
                {
                    // Builds a fixed-point .NET format specifier, so 2 decimal places give "f2".
                    // The invariant culture keeps the digit ASCII.
                    this.mNumericFormatString = "f" + DecimalPlaces.ToString(CultureInfo.InvariantCulture);
                }
                return this.mNumericFormatString;
            }
        }

        /// <summary>
        /// Both font getters return null until SetDefaultFonts has run.
        /// </summary>
        public SolmetorFont ScaledFont
        {
            get
            {
                return this.mScaledFont;
            }
        }

        public SolmetorFont UnscaledFont
        {
            get
            {
                return this.mUnscaledFont;
            }
        }

        /// <summary>
        /// Builds this format's unscaled font from its name, size and style, then derives a scaled
        /// font that keeps the same proportion the default fonts have to each other. If building
        /// the font throws, both fonts fall back to the defaults.
        /// </summary>
        public void SetDefaultFonts(SolmetorFont unscaledFont, SolmetorFont scaledFont)
        {
            this.mDefaultUnscaledFont = unscaledFont;
            this.mDefaultScaledFont = scaledFont;
            if (!this.Bold && this.FontName == null && this.FontSize == 0 && !this.Italic)
            {
                this.mUnscaledFont = this.mDefaultUnscaledFont;
                this.mScaledFont = this.mDefaultScaledFont;
                return;
            }

            // Starts from the default font's style and adds only the Bold and Italic bits of this
            // format. Other style bits of this format are not applied, and a default font that is
            // bold stays bold.
            FontStyle tagFontStyle = this.mDefaultUnscaledFont.TextFont.Style;
            if (this.Bold)
            {
                tagFontStyle |= FontStyle.Bold;
            }
            if (this.Italic)
            {
                tagFontStyle |= FontStyle.Italic;
            }

            try
            {
                string defaultFontFamilyName = this.mDefaultUnscaledFont.TextFont.FontFamily.Name;
                this.mUnscaledFont = new SolmetorFont(new Font(
                    this.FontName != null ? this.FontName : defaultFontFamilyName,
                    this.FontSize != 0 ? this.FontSize : this.mDefaultUnscaledFont.TextFont.Size,
                    tagFontStyle
                    ));
            }
            catch (System.Exception)
            {
                this.mUnscaledFont = this.mDefaultUnscaledFont;
                this.mScaledFont = this.mDefaultScaledFont;
                return;
            }
            // The size is the unscaled size times the default scaled size over the default
            // unscaled size. For example, 12 with defaults of 9 and 18 gives 12 * 18 / 9 = 24.
            float scaledFontSize = this.mUnscaledFont.TextFont.Size * this.mDefaultScaledFont.TextFont.Size / this.mDefaultUnscaledFont.TextFont.Size;
            // Keeps the family, style, unit and character set of the unscaled font and changes
            // only the size.
            Font tagScaledFont = new Font(
                this.mUnscaledFont.TextFont.FontFamily,
                scaledFontSize,
                this.mUnscaledFont.TextFont.Style,
                this.mUnscaledFont.TextFont.Unit,
                this.mUnscaledFont.TextFont.GdiCharSet
                );
            this.mScaledFont = new SolmetorFont(tagScaledFont);
        }

        /// <summary>
        /// Goes through the copy constructor, so the clone shares the picture, byte and font
        /// objects with this format.
        /// </summary>
        object ICloneable.Clone()
        {
            return new SolmetorCellFormat(this);
        }
    }
}
