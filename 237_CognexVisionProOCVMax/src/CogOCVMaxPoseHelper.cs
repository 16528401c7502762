/*
 * Keeps the inputs for an OCVMax paragraph pose and turns them into an interactive graphic whose
 * starting corners it caches. The font, render parameters, text and initial pose are stored in
 * fields, and each change raises a Changed event whose bits name what changed. Callers first set
 * the font and text, then call InitialPoseEstimate to fit the text into an image, then
 * FinalPosePrepare or FinalPosePrepareRectangleAffine to build the graphic and record its corner
 * points. A single flag, finalPosePrepared, records whether those cached corners still match the
 * inputs. Every setter and every Changed handler on the owned font, render parameters and pose
 * clears that flag, so the prepare step must run again after any input changes.
 */
using System;
using System.Collections;
using System.Runtime.Serialization;

using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro.Implementation.Resources;
using Cognex.VisionPro.OCVMax.Resources;

namespace Cognex.VisionPro.OCVMax
{
    /// <summary>
    /// Changed-event bits are single powers of two, so several can be ORed into one notification,
    /// such as SfText | SfFinalPosePrepared.
    /// </summary>
    [Serializable]
    [CogDocSummary("This class provides help in defining a pose for a text paragraph. The general usage model assumes that you have: a) An image depicting the actual text in question, b) A font object, and c) The text (one or more strings), and from these you wish to determine a pose at which the CogOCVMax operator or tool might process the image. There are five basic steps. First, set up the CogOCVMaxPoseHelper object by setting the Font and Text properties (and optionally modifying the FontRenderParams property). Second, call the InitialPoseEstimate() method to get a first guess at what the desired pose might be. Third, call the FinalPosePrepare() method to create a CogCompositeShape graphic using the estimated initial pose. Fourth, add the graphic to the interactive display and allow the user to dynamically adjust the position, rotation, size, scale, or skew of this graphic so as to superimpose the graphic on the corresponding text in the image. Fifth, call the FinalPoseComplete() method with the (user modified) CogCompositeShape graphic. This final step will yield a CogTransform2DLinear that describes the user specified pose.")]
    public class CogOCVMaxPoseHelper : CogSerializableChangedEventBase, IDeserializationCallback
    {
        /// <summary>
        /// Has the same value as SfFont, and nothing in this class reads it.
        /// </summary>
        private const long Sf0 = 1L;

        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Font may have changed.")]
        public const long SfFont = 1L;

        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by FontRenderParams may have changed.")]
        public const long SfFontRenderParams = 2L;

        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Text may have changed.")]
        public const long SfText = 4L;

        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by InitialPose may have changed.")]
        public const long SfInitialPose = 8L;

        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by FinalPosePrepared may have changed.")]
        public const long SfFinalPosePrepared = 16L;

        [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by FinalPoseData may have changed.")]
        public const long SfFinalPoseData = 32L;

        /// <summary>
        /// This is the first bit value that is free after the six public flags, so a derived class
        /// can add its own flags starting from it without overlapping them.
        /// </summary>
        protected const long SfNextSf = 64L;

        /// <summary>
        /// Stays null until the Font setter runs or a copied source has a font; the three
        /// prepare/estimate methods throw while it is null or not imported.
        /// </summary>
        private CogOCVMaxFont font;
        /// <summary>
        /// Neither constructor leaves this null, and the setter rejects null, so FontRenderParams
        /// can unsubscribe from the old value without a null check.
        /// </summary>
        private CogOCVMaxFontRenderParams fontRenderParams;
        /// <summary>
        /// Holds the caller's list reference directly; a count above one selects the multi-line
        /// (string[]) path in the estimate and prepare methods, and a count of one or less selects
        /// the single-line (int[]) path.
        /// </summary>
        private ArrayList text;
        /// <summary>
        /// Is never null after construction; the prepare methods take its linear part and
        /// translation separately to place the graphic.
        /// </summary>
        private CogTransform2DLinear initialPose;
        /// <summary>
        /// True only between a successful prepare call and the next change to any input; the
        /// setters and the three Changed handlers below reset it.
        /// </summary>
        private bool finalPosePrepared;
        /// <summary>
        /// The four cached corner points, in order: bounds origin (P0), corner along X (P1),
        /// opposite corner (P2) and corner along Y (P3); both prepare methods write all eight
        /// values in that order.
        /// </summary>
        private double point0X;
        private double point0Y;
        private double point1X;
        private double point1Y;
        private double point2X;
        private double point2Y;
        private double point3X;
        private double point3Y;

        /// <summary>
        /// Is not serialized, so it reads false after deserialization, which lets OnDeserialization
        /// attach the event handlers exactly once.
        /// </summary>
        [NonSerialized]
        private bool mDeserialized;

        /// <summary>
        /// Passes serialization data to the base class; event handlers are re-attached later in
        /// OnDeserialization rather than here.
        /// </summary>
        protected CogOCVMaxPoseHelper(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
        }

        /// <summary>
        /// Copy constructor: builds new font, render-parameter and pose objects from the source's
        /// values and subscribes to their Changed events, so editing the copy never touches the
        /// source.
        /// </summary>
        public CogOCVMaxPoseHelper(CogOCVMaxPoseHelper pOther)
        {
            font = null;
            fontRenderParams = null;
            text = null;
            initialPose = null;
            finalPosePrepared = false;
            point0X = 0d;
            point0Y = 0d;
            point1X = 0d;
            point1Y = 0d;
            point2X = 0d;
            point2Y = 0d;
            point3X = 0d;
            point3Y = 0d;
            mDeserialized = false;

            // The fields are reset first, so they hold defined values even when a null source or a
            // corrupted source throws partway through.
            if (pOther == null)
            {
                throw new ArgumentNullException("pOther");
            }

            // The deserialization guard is copied as well, so OnDeserialization on the copy
            // behaves as it would on the source.
            mDeserialized = pOther.mDeserialized;

            // A null font is allowed, because a fresh helper has none; in that case the copy also
            // has none and no handler is attached.
            if (pOther.font != null)
            {
                font = new CogOCVMaxFont(pOther.font);
                font.Changed += OnFontChanged;
            }

            // Render parameters and initial pose are never null on a valid helper, so a source
            // missing either is reported as corrupted instead of being copied as null.
            if (pOther.fontRenderParams == null)
            {
                throw new InvalidOperationException(CogLocalizer.GetString(typeof(CogOCVMaxResourceKeys), CogOCVMaxResourceKeys.RkInputCogOCVMaxPoseHelperCorrupted));
            }

            fontRenderParams = new CogOCVMaxFontRenderParams(pOther.fontRenderParams);
            fontRenderParams.Changed += OnFontRenderParamsChanged;

            // Text is taken through Module1.ayd rather than by sharing the source's list
            // reference.
            text = global::Module1.ayd(pOther.text);

            // Any exception here leaves the new object half-built: font and render parameters are
            // already copied and subscribed.
            if (pOther.initialPose == null)
            {
                throw new InvalidOperationException(CogLocalizer.GetString(typeof(CogOCVMaxResourceKeys), CogOCVMaxResourceKeys.RkInputCogOCVMaxPoseHelperCorrupted));
            }

            initialPose = new CogTransform2DLinear(pOther.initialPose);
            initialPose.Changed += OnInitialPoseChanged;

            // The prepared flag and the corner points are copied unchanged, so a copy of a
            // prepared helper is itself prepared with the same corners.
            finalPosePrepared = pOther.finalPosePrepared;
            point0X = pOther.point0X;
            point0Y = pOther.point0Y;
            point1X = pOther.point1X;
            point1Y = pOther.point1Y;
            point2X = pOther.point2X;
            point2Y = pOther.point2Y;
            point3X = pOther.point3X;
            point3Y = pOther.point3Y;
        }

        /// <summary>
        /// Creates render parameters and an identity pose so that both stay non-null; font and text
        /// stay null until they are set.
        /// </summary>
        public CogOCVMaxPoseHelper()
        {
            font = null;
            fontRenderParams = null;
            text = null;
            initialPose = null;
            finalPosePrepared = false;
            point0X = 0d;
            point0Y = 0d;
            point1X = 0d;
            point1Y = 0d;
            point2X = 0d;
            point2Y = 0d;
            point3X = 0d;
            point3Y = 0d;
            mDeserialized = false;

            // Subscribing lets in-place edits to these parameters clear finalPosePrepared through
            // OnFontRenderParamsChanged.
            fontRenderParams = new CogOCVMaxFontRenderParams();
            fontRenderParams.Changed += OnFontRenderParamsChanged;

            // Subscribing here is what lets a caller who edits the pose object in place invalidate
            // the prepared data.
            initialPose = new CogTransform2DLinear();
            initialPose.Changed += OnInitialPoseChanged;
        }

        [CogDocValue("This read/write property may not be NULL.")]
        [CogDocSummary("Get or set the font used to compute the desired pose.")]
        [CogDocException("T:System.ArgumentNullException", "If you attempt to set this to NULL.")]
        [CogDocEvent("E:Cognex.VisionPro.ICogChangedEvent.Changed", "Fires when this property changes.")]
        public CogOCVMaxFont Font
        {
            get
            {
                return font;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("Font");
                }

                // Assigning the same instance is a no-op and raises no event; a different
                // instance, even an equal one, counts as a change.
                if (!ReferenceEquals(value, font))
                {
                    // The old font can be null only before the first assignment, hence the check
                    // before unsubscribing.
                    if (font != null)
                    {
                        font.Changed -= OnFontChanged;
                    }

                    font = value;
                    font.Changed += OnFontChanged;

                    // One event carries both bits when a prepared state is invalidated; for
                    // example, setting a new font while prepared raises a single Changed with
                    // SfFont | SfFinalPosePrepared (value 17).
                    long changedFlags = SfFont;
                    if (finalPosePrepared)
                    {
                        finalPosePrepared = false;
                        changedFlags = SfFont | SfFinalPosePrepared;
                    }

                    OnChanged(changedFlags);
                }
            }
        }

        [CogDocValue("This read/write property may not be NULL.")]
        [CogDocEvent("E:Cognex.VisionPro.ICogChangedEvent.Changed", "Fires when this property changes.")]
        [CogDocException("T:System.ArgumentNullException", "If you attempt to set this to NULL.")]
        [CogDocSummary("Get or set the CogOCVMaxFontRenderParams used to compute the desired pose.")]
        public CogOCVMaxFontRenderParams FontRenderParams
        {
            get
            {
                return fontRenderParams;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("FontRenderParams");
                }

                // Same rule as Font: only a different instance raises an event; because the stored
                // value is never null, the old handler is removed unconditionally.
                if (!ReferenceEquals(value, fontRenderParams))
                {
                    fontRenderParams.Changed -= OnFontRenderParamsChanged;
                    fontRenderParams = value;
                    fontRenderParams.Changed += OnFontRenderParamsChanged;

                    // While prepared, the notification has the value 2 | 16 = 18; otherwise it is
                    // 2.
                    long changedFlags = SfFontRenderParams;
                    if (finalPosePrepared)
                    {
                        finalPosePrepared = false;
                        changedFlags = SfFontRenderParams | SfFinalPosePrepared;
                    }

                    OnChanged(changedFlags);
                }
            }
        }

        [CogDocException("T:System.ArgumentOutOfRangeException", "If the number of lines represented by the input argument is less than one.")]
        [CogDocException("T:System.ArgumentNullException", "If you attempt to set this to NULL.")]
        [CogDocException("T:System.ArgumentOutOfRangeException", "If there is not at least one Int32 (character) entry.")]
        [CogDocSummary("Get or set the actual text used to compute the desired pose. Note that this text is represented as an ArrayList of ArrayList(s) of Int32. The outer array list holds one or more entries, each of which corresponds to a line of text within a single paragraph. Each such entry is itself an ArrayList. Every inner ArrayList holds zero or more Int32s. Each Int32 entry is the key value of a character. While a single line may have zero entries (that is, be empty), there must be at least one character in the paragraph. Note that there are several SetText methods that serve the same function as this setter but accept more convenient representations of the desired text (e.g. an array of strings, a single string, or an array of Int32s).")]
        [CogDocException("T:System.ArgumentException", "If there is an unspecified structural problem with this argument.")]
        [CogDocValue("This read/write property must be an ArrayList of one or more ArrayList(s) of Int32s. There must be at least one Int32 entry.")]
        [CogDocEvent("E:Cognex.VisionPro.ICogChangedEvent.Changed", "Fires when this property changes.")]
        public ArrayList Text
        {
            // Returns the stored list itself: changing it in place raises no Changed event and
            // leaves FinalPosePrepared set, so assign a new list to invalidate.
            get
            {
                return text;
            }
            set
            {
                // Module1.ayg runs on the incoming value before the comparison, so its checks
                // apply even when the value would turn out to be unchanged.
                global::Module1.ayg(value);
                // The text is replaced and the event raised only when Module1.ayc returns false
                // for the new and current lists.
                if (!global::Module1.ayc(value, text))
                {
                    // The caller's list object is stored as it is, so later edits to that list by
                    // the caller change the helper's text directly.
                    text = value;

                    long changedFlags = SfText;
                    if (finalPosePrepared)
                    {
                        finalPosePrepared = false;
                        changedFlags = SfText | SfFinalPosePrepared;
                    }

                    OnChanged(changedFlags);
                }
            }
        }

        [CogDocException("T:System.ArgumentNullException", "If you attempt to set this to NULL.")]
        [CogDocSummary("Get or set the cached InitialPose. Note that in addition to setting this value directly, one might more typically set this property by calling the InitialPoseEstimate() method.")]
        [CogDocValue("This read/write property is of type CogTransform2DLinear and may never be NULL.")]
        [CogDocEvent("E:Cognex.VisionPro.ICogChangedEvent.Changed", "Fires when this property changes.")]
        public CogTransform2DLinear InitialPose
        {
            get
            {
                return initialPose;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("InitialPose");
                }

                // The prepared data is dropped even when the same pose instance is assigned again,
                // because assigning a pose is taken to mean the pose may have changed.
                long changedFlags = 0L;
                if (finalPosePrepared)
                {
                    finalPosePrepared = false;
                    changedFlags = SfFinalPosePrepared;
                }

                // The handler is moved only on a new instance; the flags build up so that one
                // event reports all changes, for example 8 | 16 = 24 when a new pose replaces a
                // prepared state.
                if (!ReferenceEquals(value, initialPose))
                {
                    initialPose.Changed -= OnInitialPoseChanged;
                    initialPose = value;
                    initialPose.Changed += OnInitialPoseChanged;
                    changedFlags |= SfInitialPose;
                }

                // Assigning the same instance while not prepared leaves the flags at zero, so no
                // event is raised.
                if (changedFlags != 0L)
                {
                    OnChanged(changedFlags);
                }
            }
        }

        [CogDocValue("This read only property is of type Boolean.")]
        [CogDocSummary("Get the validity of cached internal data describing the initial state of the graphical object that will be manipulated by the user to specify the final pose. This property is set to True by successfully calling FinalPosePrepare(). This property is set to False whenever Font is changed or modified, whenever FontRenderParams is changed or modified, whenever Text is changed, and whenever InitialPose is changed or modified. This property must be True before calling FinalPoseComplete().")]
        [CogDocEvent("E:Cognex.VisionPro.ICogChangedEvent.Changed", "Fires when this property changes.")]
        public bool FinalPosePrepared
        {
            get
            {
                return finalPosePrepared;
            }
        }

        [CogDocException("T:System.ArgumentOutOfRangeException", "If there is not at least one character represented.")]
        [CogDocSummary("Set the Text property using the supplied string. Note that this assumes that the character keys in the font correspond to Unicode code point values.")]
        [CogDocEvent("E:Cognex.VisionPro.ICogChangedEvent.Changed", "Fires when this method causes the Text property to change.")]
        [CogDocParam("srcText", "The text to be used in determining a pose. This array of integers is interpreted as a sequence of character keys and the corresponding text is interpreted as a single line within a single paragraph.")]
        [CogDocException("T:System.ArgumentNullException", "If you attempt to set Text to NULL.")]
        public void SetText(int[] srcText)
        {
            // All three SetText overloads follow the same steps: Module1.ayg on the raw input,
            // Module1.ayb to build the list form, then Module1.ayc against the current text to
            // decide whether to store it and notify.
            global::Module1.ayg(srcText);
            // Always builds a fresh list, so, unlike the Text setter, the helper never shares a
            // list with the caller.
            ArrayList newText = global::Module1.ayb(srcText);
            if (!global::Module1.ayc(newText, text))
            {
                text = newText;

                long changedFlags = SfText;
                if (finalPosePrepared)
                {
                    finalPosePrepared = false;
                    changedFlags = SfText | SfFinalPosePrepared;
                }

                OnChanged(changedFlags);
            }
        }

        [CogDocSummary("Set the Text property using the supplied string. Note that this assumes that the character keys in the font correspond to Unicode code point values.")]
        [CogDocException("T:System.ArgumentOutOfRangeException", "If there is not at least one character represented.")]
        [CogDocParam("srcText", "The text to be used in determining a pose. Must have at least one character.")]
        [CogDocException("T:System.ArgumentNullException", "If you attempt to set Text to NULL.")]
        [CogDocEvent("E:Cognex.VisionPro.ICogChangedEvent.Changed", "Fires when this method causes the Text property to change.")]
        public void SetText(string srcText)
        {
            // String overload: the same steps as the int[] overload, with Module1.ayg and
            // Module1.ayb working on the string.
            global::Module1.ayg(srcText);
            ArrayList newText = global::Module1.ayb(srcText);
            if (!global::Module1.ayc(newText, text))
            {
                text = newText;

                long changedFlags = SfText;
                if (finalPosePrepared)
                {
                    finalPosePrepared = false;
                    changedFlags = SfText | SfFinalPosePrepared;
                }

                OnChanged(changedFlags);
            }
        }

        [CogDocSummary("Set the Text property using the supplied array of strings. Here each array element corresponds to a line in the paragraph. Note that this assumes that the character keys in the font correspond to Unicode code point values.")]
        [CogDocException("T:System.ArgumentOutOfRangeException", "If there is not at least one character represented.")]
        [CogDocException("T:System.ArgumentOutOfRangeException", "If the number of lines represented by the input argument is less than one.")]
        [CogDocException("T:System.ArgumentNullException", "If you attempt to set Text to NULL.")]
        [CogDocEvent("E:Cognex.VisionPro.ICogChangedEvent.Changed", "Fires when this method causes the Text property to change.")]
        [CogDocParam("srcText", "The text to be used in determining a pose. Each array element is interpreted as a separate line within a single paragraph.")]
        public void SetText(string[] srcText)
        {
            // Line-array overload: the same steps as the other overloads, so whether it raises an
            // event also rests on Module1.ayc.
            global::Module1.ayg(srcText);
            ArrayList newText = global::Module1.ayb(srcText);
            if (!global::Module1.ayc(newText, text))
            {
                text = newText;

                long changedFlags = SfText;
                if (finalPosePrepared)
                {
                    finalPosePrepared = false;
                    changedFlags = SfText | SfFinalPosePrepared;
                }

                OnChanged(changedFlags);
            }
        }

        [CogDocSummary("Compute an initial estimate of the desired pose using the currently set Font, FontRenderParams, and Text. This estimated pose will size and position the current text to fit easily within the center of the supplied image. The computed pose will be cached internally as well as returned by this method.")]
        [CogDocException("T:System.ArgumentNullException", "If the supplied image argument is NULL.")]
        [CogDocException("T:System.InvalidOperationException", "If the Font property is currently NULL.")]
        [CogDocParam("pImage", "The image used to compute this pose. This should be the CogImage8Grey upon which you will display the interactive graphic created by FinalPosePrepare or FinalPosePrepareRectangleAffine.")]
        [CogDocException("T:System.InvalidOperationException", "If the Font has not (yet) been imported.")]
        [CogDocException("T:System.InvalidOperationException", "If the Text property has not yet been set.")]
        [CogDocReturns("A CogTransform2DLinear that will size and position the graphic created by either FinalPosePrepare or FinalPosePrepareRectangleAffine in the center of the supplied image.")]
        [CogDocEvent("E:Cognex.VisionPro.ICogChangedEvent.Changed", "Fires when this method changes the InitialPose and/or FinalPosePrepared properties.")]
        public CogTransform2DLinear InitialPoseEstimate(CogImage8Grey pImage)
        {
            // The checks run in order (image, font, import state, text), and all of them come
            // before any state changes, so a failed call leaves InitialPose and the prepared flag
            // as they were.
            if (pImage == null)
            {
                throw new ArgumentNullException("pImage");
            }

            CogOCVMaxFont currentFont = font;
            if (currentFont == null)
            {
                throw new InvalidOperationException(CogLocalizer.GetString(typeof(CogOCVMaxResourceKeys), CogOCVMaxResourceKeys.RkFontRefMayNoBeNULL));
            }

            if (!currentFont.Imported)
            {
                throw new InvalidOperationException(CogLocalizer.GetString(typeof(CogOCVMaxResourceKeys), CogOCVMaxResourceKeys.RkFontMustBeImported));
            }

            if (text == null)
            {
                throw new InvalidOperationException(CogLocalizer.GetString(typeof(CogOCVMaxResourceKeys), CogOCVMaxResourceKeys.RkTextRefMayNotBeNULL));
            }

            // Bounds are taken under an identity pose, so they are in font units; the scale
            // computed below converts them to pixels.
            CogRectangleAffine[] characterBounds;
            // More than one line goes through the string[] overload built by Module1.aye; a single
            // line goes through the int[] overload built by Module1.ayf.
            if (text.Count > 1)
            {
                string[] lines = global::Module1.aye(text);
                characterBounds = font.GetCharacterFullBounds(lines, new CogTransform2DLinear(), fontRenderParams);
            }
            else
            {
                int[] keys = global::Module1.ayf(text);
                characterBounds = font.GetCharacterFullBounds(keys, new CogTransform2DLinear(), fontRenderParams);
            }

            if (characterBounds == null)
            {
                throw new InvalidOperationException(CogLocalizer.GetString(typeof(CogOCVMaxResourceKeys), CogOCVMaxResourceKeys.RkCouldNotDetermineTextBounds));
            }

            // An empty bounds array means no character was rendered (for example, only empty
            // lines), which is reported against Text as out of range.
            int characterCount = characterBounds.Length;
            if (characterCount < 1)
            {
                throw new ArgumentOutOfRangeException("Text", CogLocalizer.GetString(typeof(CogOCVMaxResourceKeys), CogOCVMaxResourceKeys.RkTextMustHaveCharacter));
            }

            // The first character seeds all four extremes, and later characters only widen them,
            // so the zero starting values never leak into the result.
            double minimumX = 0d;
            double maximumX = 0d;
            double minimumY = 0d;
            double maximumY = 0d;
            for (int index = 0; index < characterCount; index++)
            {
                ICogShape characterShape = characterBounds[index];
                // Each character's possibly rotated bounds are reduced to an axis-aligned
                // enclosing rectangle before the union is taken.
                CogRectangle enclosing = characterShape.EnclosingRectangle(CogCopyShapeConstants.GeometryOnly);
                double left = enclosing.X;
                double top = enclosing.Y;
                double right = enclosing.Width + left;
                double bottom = enclosing.Height + top;

                if (index == 0)
                {
                    minimumX = left;
                    maximumX = right;
                    minimumY = top;
                    maximumY = bottom;
                }
                else
                {
                    if (left < minimumX)
                    {
                        minimumX = left;
                    }

                    if (right > maximumX)
                    {
                        maximumX = right;
                    }

                    if (top < minimumY)
                    {
                        minimumY = top;
                    }

                    if (bottom > maximumY)
                    {
                        maximumY = bottom;
                    }
                }
            }

            // Width and height of the union of all character rectangles; a zero size would give an
            // infinite scale below, so it is rejected.
            double textWidth = maximumX - minimumX;
            double textHeight = maximumY - minimumY;
            if (textWidth <= 0d)
            {
                throw new InvalidOperationException(string.Format(CogLocalizer.GetString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkInvalidArgGT_2), "TextWidth", 0d));
            }

            if (textHeight <= 0d)
            {
                throw new InvalidOperationException(string.Format(CogLocalizer.GetString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkInvalidArgGT_2), "TextHeight", 0d));
            }

            // Image size is taken in pixels; the pose built next is therefore expressed in pixel
            // space before it is composed with the image transform.
            double imageWidth = pImage.Width;
            double imageHeight = pImage.Height;
            // The text is scaled so that it fills 60% of the image along the axis that limits it;
            // for example, a 640x480 image and text 100 by 20 give scaleX = 3.84 and scaleY =
            // 14.4, so 3.84 is chosen.
            double scaleX = imageWidth * 0.6 / textWidth;
            double scaleY = imageHeight * 0.6 / textHeight;
            double scale = scaleX < scaleY ? scaleX : scaleY;

            // Uniform scale, aspect 1, and no rotation or skew; the translation is derived from
            // the scaled text size only. With the numbers above, X = (640 - 384) / 2 = 128 and Y =
            // (76.8 + 480) / 2 = 278.4, so the origin sits half a scaled text height below the
            // image centre.
            CogTransform2DLinear pixelPose = new CogTransform2DLinear();
            pixelPose.SetScalingAspectRotationSkewTranslation(scale, 1d, 0d, 0d, (imageWidth - scale * textWidth) * 0.5, (scale * textHeight + imageHeight) * 0.5);

            // Composing the image transform returned for "." from "#" with the pixel pose, then
            // linearising at (0,0), expresses the pose in the image's coordinate space as a
            // CogTransform2DLinear.
            ICogTransform2D selectedFromPixel = pImage.GetTransform(".", "#");
            CogTransform2DLinear newPose = selectedFromPixel.ComposeBase(pixelPose).LinearTransform(0d, 0d);

            // The cached pose is replaced by a new object rather than changed in place, so the
            // handler is moved from the old object to the new one.
            initialPose.Changed -= OnInitialPoseChanged;
            initialPose = newPose;
            initialPose.Changed += OnInitialPoseChanged;

            // A single event reports the new pose, plus the loss of prepared data if the helper
            // was prepared (8 | 16 = 24).
            long changedFlags = SfInitialPose;
            if (finalPosePrepared)
            {
                finalPosePrepared = false;
                changedFlags = SfInitialPose | SfFinalPosePrepared;
            }

            OnChanged(changedFlags);
            // The returned pose is the same object that is now cached, so a caller who edits it
            // fires OnInitialPoseChanged and clears FinalPosePrepared.
            return newPose;
        }

        [CogDocException("T:System.InvalidOperationException", "If the Font property is currently NULL.")]
        [CogDocEvent("E:Cognex.VisionPro.ICogChangedEvent.Changed", "Fires when this method changes the cached data describing the initial state of the interactive graphic and/or the FinalPosePrepared property.")]
        [CogDocException("T:System.InvalidOperationException", "If the outline shape cannot be extracted.")]
        [CogDocReturns("A CogCompositeShape the depicts the outline of the Text property, as rendered using the current Font and FontRenderParams properties. This graphic is sized and positioned in accordance with the InitialPose property.")]
        [CogDocException("T:System.InvalidOperationException", "If the Font has not (yet) been imported.")]
        [CogDocException("T:System.InvalidOperationException", "If the Text property has not yet been set.")]
        [CogDocSummary("Prepare to compute the final pose by creating an appropriate interactive graphic and caching certain data describing its initial state.")]
        public CogCompositeShape FinalPosePrepare()
        {
            // Same preconditions as InitialPoseEstimate, apart from the image argument; all of
            // them are checked before any cached state is written.
            CogOCVMaxFont currentFont = font;
            if (currentFont == null)
            {
                throw new InvalidOperationException(CogLocalizer.GetString(typeof(CogOCVMaxResourceKeys), CogOCVMaxResourceKeys.RkFontRefMayNoBeNULL));
            }

            if (!currentFont.Imported)
            {
                throw new InvalidOperationException(CogLocalizer.GetString(typeof(CogOCVMaxResourceKeys), CogOCVMaxResourceKeys.RkFontMustBeImported));
            }

            if (text == null)
            {
                throw new InvalidOperationException(CogLocalizer.GetString(typeof(CogOCVMaxResourceKeys), CogOCVMaxResourceKeys.RkTextRefMayNotBeNULL));
            }

            // The text is rendered with only the linear part (scale, rotation, skew) of
            // InitialPose; the translation is removed here and applied afterwards.
            CogTransform2DLinear renderPose = new CogTransform2DLinear(initialPose);
            renderPose.TranslationX = 0d;
            renderPose.TranslationY = 0d;

            // Chooses the multi-line or single-line overload by line count, in the same way as
            // InitialPoseEstimate.
            CogCompositeShape renderedShape;
            if (text.Count > 1)
            {
                string[] lines = global::Module1.aye(text);
                renderedShape = font.RenderCompositeShape(lines, renderPose, fontRenderParams);
            }
            else
            {
                int[] keys = global::Module1.ayf(text);
                renderedShape = font.RenderCompositeShape(keys, renderPose, fontRenderParams);
            }

            if (renderedShape == null)
            {
                throw new InvalidOperationException(CogLocalizer.GetString(typeof(CogOCVMaxResourceKeys), CogOCVMaxResourceKeys.RkCouldNotExtractTextBoundaryShape));
            }

            // Because a CogTransform2DLinear maps p to M·p + t, translating the shape that was
            // rendered with M by t places it exactly as InitialPose would.
            CogTransform2DLinear translation = new CogTransform2DLinear();
            translation.TranslationX = initialPose.TranslationX;
            translation.TranslationY = initialPose.TranslationY;

            // The shape is mapped with everything copied, so the returned composite is a new shape
            // separate from renderedShape.
            CogCompositeShape shape = renderedShape.MapLinear(translation, CogCopyShapeConstants.All);
            if (shape == null)
            {
                throw new InvalidOperationException(CogLocalizer.GetString(typeof(CogOCVMaxResourceKeys), CogOCVMaxResourceKeys.RkCouldNotExtractTextBoundaryShape));
            }

            // Enabling every degree of freedom lets the user move, rotate, scale and skew the
            // whole composite, as the five-step workflow requires.
            shape.Interactive = true;
            shape.Color = CogColorConstants.Cyan;
            shape.GraphicDOFEnable = CogCompositeShapeDOFConstants.All;

            // parentFromChild maps the shape's child coordinates to its parent; its inverse is
            // used later to place the origin marker in child coordinates.
            CogTransform2DLinear parentFromChild = global::Module1.awq(shape.ParentFromChildTransform);
            CogTransform2DLinear childFromParent = parentFromChild.Invert();

            // The rectangle from Module1.ayh supplies the four corners where the markers go; a
            // null result is reported in the same way as a failed render.
            CogRectangle bounds = global::Module1.ayh(shape);
            if (bounds == null)
            {
                throw new InvalidOperationException(CogLocalizer.GetString(typeof(CogOCVMaxResourceKeys), CogOCVMaxResourceKeys.RkCouldNotExtractTextBoundaryShape));
            }

            // The checks that can throw all come before this point, so a failure leaves the
            // previous corner points and prepared flag untouched.
            double boundsX = bounds.X;
            double boundsY = bounds.Y;
            double boundsWidth = bounds.Width;
            double boundsHeight = bounds.Height;
            CogGraphicChildren children = shape.Shapes;
            double mappedX;
            double mappedY;

            // Each corner marker is added as a child in "$" space at a bounds corner, and that
            // corner, mapped to parent coordinates, is cached in the matching point field.
            CogPointMarker marker = new CogPointMarker();
            marker.X = boundsX;
            marker.Y = boundsY;
            marker.SelectedSpaceName = "$";
            marker.GraphicType = CogPointMarkerGraphicTypeConstants.Circle;
            // One-screen-pixel circles keep the corner markers small whatever the zoom; the key
            // "P0" through "P3" names each child.
            marker.SizeInScreenPixels = 1;
            marker.LineWidthInScreenPixels = 1;
            children.Add(marker, "P0");
            // The cached value is the corner in parent coordinates, the frame that the composite's
            // ParentFromChildTransform maps into.
            parentFromChild.MapPoint(boundsX, boundsY, out mappedX, out mappedY);
            point0X = mappedX;
            point0Y = mappedY;

            // P1 is the corner along X: the bounds origin shifted by the width.
            marker = new CogPointMarker();
            marker.X = boundsWidth + boundsX;
            marker.Y = boundsY;
            marker.SelectedSpaceName = "$";
            marker.GraphicType = CogPointMarkerGraphicTypeConstants.Circle;
            marker.SizeInScreenPixels = 1;
            marker.LineWidthInScreenPixels = 1;
            children.Add(marker, "P1");
            parentFromChild.MapPoint(boundsWidth + boundsX, boundsY, out mappedX, out mappedY);
            point1X = mappedX;
            point1Y = mappedY;

            // P2 is the corner opposite P0: shifted by both width and height.
            marker = new CogPointMarker();
            marker.X = boundsWidth + boundsX;
            marker.Y = boundsHeight + boundsY;
            marker.SelectedSpaceName = "$";
            marker.GraphicType = CogPointMarkerGraphicTypeConstants.Circle;
            marker.SizeInScreenPixels = 1;
            marker.LineWidthInScreenPixels = 1;
            children.Add(marker, "P2");
            parentFromChild.MapPoint(boundsWidth + boundsX, boundsHeight + boundsY, out mappedX, out mappedY);
            point2X = mappedX;
            point2Y = mappedY;

            // P3 is the corner along Y: shifted by the height only; together the four corners run
            // around the bounds in order.
            marker = new CogPointMarker();
            marker.X = boundsX;
            marker.Y = boundsHeight + boundsY;
            marker.SelectedSpaceName = "$";
            marker.GraphicType = CogPointMarkerGraphicTypeConstants.Circle;
            marker.SizeInScreenPixels = 1;
            marker.LineWidthInScreenPixels = 1;
            children.Add(marker, "P3");
            parentFromChild.MapPoint(boundsX, boundsHeight + boundsY, out mappedX, out mappedY);
            point3X = mappedX;
            point3Y = mappedY;

            // The crosshair marks where the pose origin lies, so the user can see the text's
            // reference point.
            marker = new CogPointMarker();
            double poseOriginX;
            double poseOriginY;
            // The origin of the pose is (0,0) mapped through InitialPose; childFromParent then
            // converts it into the composite's child coordinates so the marker moves with the
            // shape.
            initialPose.MapPoint(0d, 0d, out poseOriginX, out poseOriginY);
            double originX;
            double originY;
            childFromParent.MapPoint(poseOriginX, poseOriginY, out originX, out originY);
            marker.X = originX;
            marker.Y = originY;
            marker.SelectedSpaceName = "$";
            marker.GraphicType = CogPointMarkerGraphicTypeConstants.Crosshair;
            children.Add(marker, "Origin");

            // SfFinalPoseData (32) is raised on every successful call because the corners are
            // always rewritten; SfFinalPosePrepared (16) is added only when the flag goes from
            // false to true.
            long changedFlags = SfFinalPoseData;
            if (!finalPosePrepared)
            {
                finalPosePrepared = true;
                changedFlags = SfFinalPoseData | SfFinalPosePrepared;
            }

            OnChanged(changedFlags);
            return shape;
        }

        [CogDocException("T:System.InvalidOperationException", "If the Font property is currently NULL.")]
        [CogDocException("T:System.InvalidOperationException", "If the Text property has not yet been set.")]
        [CogDocReturns("A CogRectangleAffine that depicts the bounds of the Text property, as rendered using the current Font and FontRenderParams properties. This graphic is sized and positioned in accordance with the InitialPose property.")]
        [CogDocEvent("E:Cognex.VisionPro.ICogChangedEvent.Changed", "Fires when this method changes the cached data describing the initial state of the interactive graphic and/or the FinalPosePrepared property.")]
        [CogDocException("T:System.InvalidOperationException", "If the text bounds cannot be extracted.")]
        [CogDocSummary("Prepare to compute the final pose by creating an interactive affine rectangle graphic and caching certain data describing its initial state.")]
        [CogDocException("T:System.InvalidOperationException", "If the Font has not (yet) been imported.")]
        public CogRectangleAffine FinalPosePrepareRectangleAffine()
        {
            // Same checks as FinalPosePrepare; this variant returns a single affine rectangle
            // instead of the rendered outline.
            CogOCVMaxFont currentFont = font;
            if (currentFont == null)
            {
                throw new InvalidOperationException(CogLocalizer.GetString(typeof(CogOCVMaxResourceKeys), CogOCVMaxResourceKeys.RkFontRefMayNoBeNULL));
            }

            if (!currentFont.Imported)
            {
                throw new InvalidOperationException(CogLocalizer.GetString(typeof(CogOCVMaxResourceKeys), CogOCVMaxResourceKeys.RkFontMustBeImported));
            }

            if (text == null)
            {
                throw new InvalidOperationException(CogLocalizer.GetString(typeof(CogOCVMaxResourceKeys), CogOCVMaxResourceKeys.RkTextRefMayNotBeNULL));
            }

            // Character bounds are computed under the linear part of the pose only, and the
            // translation is added after the union is formed.
            CogTransform2DLinear boundsPose = new CogTransform2DLinear(initialPose);
            boundsPose.TranslationX = 0d;
            boundsPose.TranslationY = 0d;

            CogRectangleAffine[] characterBounds;
            if (text.Count > 1)
            {
                string[] lines = global::Module1.aye(text);
                characterBounds = font.GetCharacterFullBounds(lines, boundsPose, fontRenderParams);
            }
            else
            {
                int[] keys = global::Module1.ayf(text);
                characterBounds = font.GetCharacterFullBounds(keys, boundsPose, fontRenderParams);
            }

            if (characterBounds == null)
            {
                throw new InvalidOperationException(CogLocalizer.GetString(typeof(CogOCVMaxResourceKeys), CogOCVMaxResourceKeys.RkCouldNotExtractTextBounds));
            }

            // Mapping each posed character box back through the inverse returns it to font units,
            // where an axis-aligned union gives a tight box even when the pose is rotated or
            // skewed.
            CogTransform2DLinear inversePose = boundsPose.Invert();
            // boundsFound takes the place of an index check: the first character seeds the
            // extremes, and it stays false only when the array is empty.
            bool boundsFound = false;
            double minimumX = 0d;
            double minimumY = 0d;
            double maximumX = 0d;
            double maximumY = 0d;
            int characterCount = characterBounds.Length;
            for (int index = 0; index < characterCount; index++)
            {
                // Each box is mapped back to unposed coordinates before its enclosing rectangle is
                // taken.
                ICogShape characterShape = characterBounds[index].MapLinear(inversePose, CogCopyShapeConstants.GeometryOnly);
                CogRectangle enclosing = characterShape.EnclosingRectangle(CogCopyShapeConstants.GeometryOnly);
                double left = enclosing.X;
                double top = enclosing.Y;
                double right = enclosing.Width + left;
                double bottom = enclosing.Height + top;

                if (boundsFound)
                {
                    if (left < minimumX)
                    {
                        minimumX = left;
                    }

                    if (top < minimumY)
                    {
                        minimumY = top;
                    }

                    if (right > maximumX)
                    {
                        maximumX = right;
                    }

                    if (bottom > maximumY)
                    {
                        maximumY = bottom;
                    }
                }
                else
                {
                    minimumX = left;
                    minimumY = top;
                    maximumX = right;
                    maximumY = bottom;
                    boundsFound = true;
                }
            }

            // No character boxes means there is no paragraph to frame, reported as an out-of-range
            // text argument.
            if (!boundsFound)
            {
                throw new ArgumentOutOfRangeException("text", CogLocalizer.GetString(typeof(CogOCVMaxResourceKeys), CogOCVMaxResourceKeys.RkTextArgMustHaveCharacter));
            }

            // The union box is built in font units and then mapped forward by the linear pose,
            // which turns it into a rotated or skewed CogRectangleAffine.
            CogRectangle textBounds = new CogRectangle();
            textBounds.SetXYWidthHeight(minimumX, minimumY, maximumX - minimumX, maximumY - minimumY);
            CogRectangleAffine posedBounds = textBounds.MapLinear(boundsPose, CogCopyShapeConstants.GeometryOnly);

            // Adding the translation last places the rectangle exactly as InitialPose would, as in
            // FinalPosePrepare.
            CogTransform2DLinear translation = new CogTransform2DLinear();
            translation.TranslationX = initialPose.TranslationX;
            translation.TranslationY = initialPose.TranslationY;

            // The rectangle gets all degrees of freedom so that every aspect of the pose can be
            // adjusted by dragging.
            CogRectangleAffine rectangle = posedBounds.MapLinear(translation, CogCopyShapeConstants.All);
            rectangle.Interactive = true;
            rectangle.Color = CogColorConstants.Cyan;
            rectangle.GraphicDOFEnable = CogRectangleAffineDOFConstants.All;

            // Corners are cached in the same order as the markers of FinalPosePrepare: origin, X
            // corner, opposite corner, Y corner; here they come straight from the rectangle, with
            // no parent/child mapping.
            point0X = rectangle.CornerOriginX;
            point0Y = rectangle.CornerOriginY;
            point1X = rectangle.CornerXX;
            point1Y = rectangle.CornerXY;
            point2X = rectangle.CornerOppositeX;
            point2Y = rectangle.CornerOppositeY;
            point3X = rectangle.CornerYX;
            point3Y = rectangle.CornerYY;

            // Notification follows the same rule as FinalPosePrepare: always 32, plus 16 when the
            // flag changes to true.
            long changedFlags = SfFinalPoseData;
            if (!finalPosePrepared)
            {
                finalPosePrepared = true;
                changedFlags = SfFinalPoseData | SfFinalPosePrepared;
            }

            OnChanged(changedFlags);
            return rectangle;
        }

        /// <summary>
        /// Serialization does not keep event subscriptions, so this callback restores the three
        /// handlers that keep FinalPosePrepared in step with in-place edits.
        /// </summary>
        public virtual void OnDeserialization(object sender)
        {
            // The guard stops a second callback from subscribing each handler twice, which would
            // raise duplicate notifications.
            if (!mDeserialized)
            {
                mDeserialized = true;
                // Font may be null after deserialization, as on a fresh helper, so only it is
                // checked before subscribing.
                if (font != null)
                {
                    font.Changed += OnFontChanged;
                }

                fontRenderParams.Changed += OnFontRenderParamsChanged;
                initialPose.Changed += OnInitialPoseChanged;
            }
        }

        /// <summary>
        /// Fires on in-place edits to the current font; it only drops the prepared data and does
        /// not raise SfFont itself, and it raises nothing when the helper is not prepared.
        /// </summary>
        private void OnFontChanged(object sender, CogChangedEventArgs evntArgs)
        {
            if (finalPosePrepared)
            {
                finalPosePrepared = false;
                OnChanged(SfFinalPosePrepared);
            }
        }

        /// <summary>
        /// Same as the font handler, for edits made directly to the render-parameter object.
        /// </summary>
        private void OnFontRenderParamsChanged(object sender, CogChangedEventArgs evntArgs)
        {
            if (finalPosePrepared)
            {
                finalPosePrepared = false;
                OnChanged(SfFinalPosePrepared);
            }
        }

        /// <summary>
        /// Same as the font handler, for edits made directly to the cached pose, including a pose
        /// returned by InitialPoseEstimate.
        /// </summary>
        private void OnInitialPoseChanged(object sender, CogChangedEventArgs evntArgs)
        {
            if (finalPosePrepared)
            {
                finalPosePrepared = false;
                OnChanged(SfFinalPosePrepared);
            }
        }
    }
}
