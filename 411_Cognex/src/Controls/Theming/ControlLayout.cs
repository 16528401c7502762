/*
 * Computes where a button's image and text go inside its client area. ButtonLayout.CalculateLayout
 * deflates the client rectangle by the padding and mirrors alignments for right-to-left. It then
 * measures the text with a StringFormat from ControlLayout.CreateStringFormat and either aligns
 * image and text independently or splits the area into an image region and a text region along the
 * TextImageRelation. Finally it clamps and clips both regions to the padded field. ControlLayout
 * holds the rectangle and alignment helpers used for this, and its ContentAlignment index lookup
 * calls a LayoutUtils method found once by reflection and cached in a static field.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.Layout;

namespace Cognex.Controls.Theming
{
    // ControlLayout class based off internal .Net ControlLayout implementation with subset of usable functionality.
    static class ButtonLayout
    {
        /// <summary>
        /// Fills field (the padded client area), imageBounds, textBounds and imageStart. The
        /// graphics object is used only to measure text, and the StringFormat created below is
        /// disposed before the clamping steps.
        /// </summary>
        public static ControlLayoutData CalculateLayout(Button button, Graphics graphics)
        {
            ControlLayoutData data = new ControlLayoutData();

            // Padding shrinks the client rectangle on each side; for example, a 100x30 client with
            // Padding 5 gives a field of (5,5,90,20). All later clamping and clipping is against
            // this field.
            data.field = ControlLayout.DeflateRect(button.ClientRectangle, button.Padding);
            Size imageSize = (button.Image != null) ? button.Image.Size : Size.Empty;
            // When DrawText is off or Text is null the text is empty, which sends layout down the
            // single-region branch below.
            string text = (button.DrawText) ? (button.Text ?? string.Empty) : string.Empty;
            // Only RightToLeft.Yes mirrors the layout; No and Inherit are both treated as
            // left-to-right here.
            bool rightToLeft = (button.RightToLeft == RightToLeft.Yes);

            // translate alignment values for RTL mode
            ContentAlignment buttonImageAlign = ControlLayout.RtlTranslateContent(rightToLeft, button.ImageAlign);
            // Left and right alignments swap, as do the before/after relations, so the rest of the
            // method can work as if in left-to-right. Center alignments and the above and Overlay
            // relations pass through unchanged.
            ContentAlignment buttonTextAlign = ControlLayout.RtlTranslateContent(rightToLeft, button.TextAlign);
            TextImageRelation buttonRelation = ControlLayout.RtlTranslateRelation(rightToLeft, button.TextImageRelation);

            Rectangle bounds = data.field;
            // This uses button.TextAlign as set, not the RTL-translated buttonTextAlign.
            StringFormat stringFormat = CreateStringFormat(button);

            // In the single-region case (no image, no text, or Overlay), image and text are each
            // aligned on their own within the whole field and may overlap.
            if ((imageSize == Size.Empty) || string.IsNullOrEmpty(text) || (buttonRelation == TextImageRelation.Overlay))
            {
                // Measuring against the field size limits wrapping to the field width, and the
                // result is rounded up to whole pixels.
                Size textSize = ControlLayout.GetTextSize(graphics, text, button.Font, bounds.Size, stringFormat);

                // special logic added here from original CCS code to handle proper LTBR positioning to account for Orientation.
                Size imageContentSize = imageSize;
                if (imageSize != Size.Empty)
                {
                    // For example, a 16x16 image aligned MiddleCenter in the (5,5,90,20) field is
                    // placed as 17x17 at (41,6) rather than (42,7), because integer halving of the
                    // spare 73 and 3 rounds down.
                    imageContentSize = new Size(imageContentSize.Width + 1, imageContentSize.Height + 1);
                }

                data.imageBounds = ControlLayout.Align(imageContentSize, bounds, buttonImageAlign);
                data.textBounds = ControlLayout.Align(textSize, bounds, buttonTextAlign);
            }
            else
            {
                Size specifiedContent = ControlLayout.SubAlignedRegion(bounds.Size, imageSize, buttonRelation);
                // Text is measured against the full field, not against the space left after the
                // image.
                Size textSize = ControlLayout.GetTextSize(graphics, text, button.Font, bounds.Size, stringFormat);

                Rectangle m = bounds;
                // This is the combined size of text and image laid end to end along the relation:
                // side by side the widths add, stacked the heights add. For example, text 40x14
                // and image 16x16 with ImageBeforeText give 56x16.
                Size m2 = ControlLayout.AddAlignedRegion(textSize, imageSize, buttonRelation);
                // m keeps the field location but grows to fit the combined block and never
                // shrinks. For example, a 90x20 field with a 100x16 block becomes 100x20,
                // extending past the field.
                m.Size = ControlLayout.UnionSizes(m.Size, m2);

                // a is the combined block centred in m; the 56x16 block in (5,5,90,20) gives
                // (22,7,56,16).
                Rectangle a = ControlLayout.Align(m2, m, ContentAlignment.MiddleCenter);

                // Casting TextImageRelation to AnchorStyles maps ImageAboveText to Top,
                // TextAboveImage to Bottom, ImageBeforeText to Left and TextBeforeImage to Right,
                // which is how SplitRegion picks a side. These flags test whether the image or
                // text alignment already points toward its own side of the relation.
                bool imageMatchesRelation = (ControlLayout.ImageAlignToRelation(buttonImageAlign) & buttonRelation) != 0;
                bool textMatchesRelation = (ControlLayout.TextAlignToRelation(buttonTextAlign) & buttonRelation) != 0;

                // There are three ways to split. If the image alignment matches, the image takes a
                // strip of its own size on the relation's side of the whole m, and the text gets
                // the rest. Otherwise, if the text alignment matches, the text takes a strip of
                // its size on the opposite side, and the image gets the rest. Failing both, the
                // split is made inside the centred block a, and both regions are then stretched
                // back out to m's outer edges.
                if (imageMatchesRelation)
                {
                    // SplitRegionAndSize to split into image content or text content regions and assign
                    ControlLayout.SplitRegion(m, imageSize, (AnchorStyles)buttonRelation, out data.imageBounds, out data.textBounds);
                }
                else if (textMatchesRelation)
                {
                    // SplitRegionAndSize to split into text content or image content regions and assign
                    ControlLayout.SplitRegion(m, textSize, (AnchorStyles)ControlLayout.GetOppositeTextImageRelation(buttonRelation), out data.textBounds, out data.imageBounds);
                }
                else
                {
                    // SplitRegionAndSize to split into image content or text content regions and assign
                    ControlLayout.SplitRegion(a, imageSize, (AnchorStyles)buttonRelation, out data.imageBounds, out data.textBounds);
                    // substitute bounds back in for any zero content-size alignment
                    ControlLayout.ExpandRegionsToFillBounds(m, (AnchorStyles)buttonRelation, ref data.imageBounds, ref data.textBounds);
                }

                // re-align image/text in new regions (for size and alignment)
                data.imageBounds = ControlLayout.Align(imageSize, data.imageBounds, buttonImageAlign);
                // Each region is only a slot. Image and text are re-aligned inside their own slot
                // by their own alignment, which also shrinks each one to its content size.
                data.textBounds = ControlLayout.Align(textSize, data.textBounds, buttonTextAlign);
            }
            // The format is disposed here because only the measuring above used it.
            stringFormat.Dispose();

            // For side-by-side relations the text is kept vertically inside the field. For
            // example, with field Y 5 and height 20 and text Y 5 and height 30, the centred Y
            // would be 0. Y therefore stays 5, and the bottom is capped at 25, leaving a height of
            // 20.
            if (buttonRelation == TextImageRelation.TextBeforeImage || buttonRelation == TextImageRelation.ImageBeforeText)
            {
                int bottom = Math.Min(data.textBounds.Bottom, data.field.Bottom);
                data.textBounds.Y = Math.Max(Math.Min(data.textBounds.Y, data.field.Y + ((data.field.Height - data.textBounds.Height) / 2)), data.field.Y);
                data.textBounds.Height = bottom - data.textBounds.Y;
            }

            // This is the same clamp applied horizontally for stacked relations, using the field's
            // X and width.
            if (buttonRelation == TextImageRelation.TextAboveImage || buttonRelation == TextImageRelation.ImageAboveText)
            {
                int right = Math.Min(data.textBounds.Right, data.field.Right);
                data.textBounds.X = Math.Max(Math.Min(data.textBounds.X, data.field.X + ((data.field.Width - data.textBounds.Width) / 2)), data.field.X);
                data.textBounds.Width = right - data.textBounds.X;
            }

            // handle the "Image and Text" image/text relationship here for TIR.ImageBeforeText
            if (buttonRelation == TextImageRelation.ImageBeforeText)
            {
                // When an image is present, its width is cut so image plus text fit the field
                // width, never going below zero, and the text then starts right after it. For
                // example, with field width 90, text 80 wide and image 16 wide, the image width
                // becomes 10 and text X becomes image X + 10. The relation tested is the
                // RTL-translated one.
                if (data.imageBounds.Size.Width != 0)
                {
                    data.imageBounds.Width = Math.Max(0, Math.Min((bounds.Width - data.textBounds.Width), (data.imageBounds.Width)));

                    data.textBounds.X = data.imageBounds.X + data.imageBounds.Width;
                }
            }

            // handle the "Image and Text" image/text relationship here for TIR.ImageAboveText
            if (buttonRelation == TextImageRelation.ImageAboveText)
            {
                // This is the vertical counterpart: the image height is cut to the space the text
                // leaves, and the text starts just below the image.
                if (data.imageBounds.Size.Height != 0)
                {
                    data.imageBounds.Height = Math.Max(0, Math.Min((bounds.Height - data.textBounds.Height), (data.imageBounds.Height)));

                    data.textBounds.Y = data.imageBounds.Y + data.imageBounds.Height;
                }
            }
            // Rectangle.Intersect returns Rectangle.Empty when there is no overlap, so text lying
            // fully outside the field ends up empty.
            data.textBounds = Rectangle.Intersect(data.textBounds, data.field);
            // The aligned image origin is recorded before clipping, because after the next line
            // imageBounds may start at a different point or be empty.
            data.imageStart = data.imageBounds.Location;
            data.imageBounds = Rectangle.Intersect(data.imageBounds, data.field);

            // adjust text height bounds added for glyph descenders... only do at very end to avoid affecting layout math adjustments before here
            int textHeightBottom = Math.Min(data.textBounds.Bottom, data.field.Bottom);
            data.textBounds.Y = Math.Max(data.textBounds.Y, data.field.Y);
            data.textBounds.Height = (textHeightBottom - data.textBounds.Y);

            return data;
        }

        /// <summary>
        /// Wraps ControlLayout.CreateStringFormat with the button's TextAlign, TextWrap and
        /// UseMnemonic; the caller owns the returned StringFormat and must dispose it.
        /// </summary>
        private static StringFormat CreateStringFormat(Button button)
        {
            return ControlLayout.CreateStringFormat(button.TextAlign, button.TextWrap, button.UseMnemonic);
        }
    }

    // ControlLayout class included as subset of wrapper classes from Window's Forms internal implementation.
    // Required as many helpers are only internal to .Net and not callable from outside, and needed for very specific textbox/image layout computations for current Theme buttons.
    // Alternatives: AutoSizeButton (rejected due to poor maintenance links) / custom toolkit Button (radically different behavior to handle images + arbitrary text).
    static class ControlLayout
    {
        /// <summary>
        /// Holds the MethodInfo for LayoutUtils' ContentAlignmentToIndex, resolved once in the
        /// static constructor and invoked on every index lookup.
        /// </summary>
        private static MethodInfo sContentAlignmentToIndex;

        /// <summary>
        /// Searches the Windows Forms assembly (the one holding LayoutEngine) for a type named
        /// LayoutUtils, ignoring case; SingleOrDefault throws if more than one type matches. The
        /// method is looked up among both public and non-public statics, and this runs once, before
        /// the first use of any ControlLayout member.
        /// </summary>
        static ControlLayout()
        {
            // Reflectively insantiate all cached MethodInfo instances.
            var utilsType = typeof(LayoutEngine).Assembly.GetTypes().SingleOrDefault(t => String.Equals(t.Name, "LayoutUtils", StringComparison.InvariantCultureIgnoreCase));
            sContentAlignmentToIndex = utilsType.GetMethod("ContentAlignmentToIndex", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Static);
        }

        /// <summary>
        /// Each row pairs a left alignment with its right mirror. RtlTranslateContent searches only
        /// these three rows, so center alignments are never found and pass through unchanged.
        /// </summary>
        private static readonly ContentAlignment[][] sRtlAlignment =      
        {
            new[] { ContentAlignment.TopLeft,    ContentAlignment.TopRight },
            new[] { ContentAlignment.MiddleLeft, ContentAlignment.MiddleRight },
            new[] { ContentAlignment.BottomLeft, ContentAlignment.BottomRight }
        };

        /// <summary>
        /// This table is indexed by ContentAlignmentToIndex. Entries combine ImageBeforeText,
        /// TextBeforeImage or neither with ImageAboveText, TextAboveImage or neither, and Overlay
        /// (no flags) stands where neither applies, including the fourth and eighth slots.
        /// ImageAlignToRelation reads an entry directly, while TextAlignToRelation reads its
        /// opposite.
        /// </summary>
        private static readonly TextImageRelation[] _imageAlignToRelation = new TextImageRelation[]
        {
            TextImageRelation.ImageBeforeText | TextImageRelation.ImageAboveText,
            TextImageRelation.ImageAboveText,
            TextImageRelation.TextBeforeImage | TextImageRelation.ImageAboveText,
            TextImageRelation.Overlay,

            TextImageRelation.ImageBeforeText,
            TextImageRelation.Overlay,
            TextImageRelation.TextBeforeImage,
            TextImageRelation.Overlay,

            TextImageRelation.ImageBeforeText | TextImageRelation.TextAboveImage,
            TextImageRelation.TextAboveImage,
            TextImageRelation.TextBeforeImage | TextImageRelation.TextAboveImage
        };

        ////////////////////////////////////////////////////////////////////////////////
        // Public Methods
        ////////////////////////////////////////////////////////////////////////////////
        public static StringFormat CreateStringFormat(ContentAlignment alignment, bool wordWrap, bool useMnemonic)
        {
            // Maps each single ContentAlignment value to a horizontal Alignment and a vertical
            // LineAlignment; any other value leaves the StringFormat defaults of Near for both.
            var stringFormat = new StringFormat();
            switch (alignment)
            {
                case ContentAlignment.TopCenter:
                    stringFormat.Alignment = StringAlignment.Center;
                    stringFormat.LineAlignment = StringAlignment.Near;
                    break;

                case ContentAlignment.TopLeft:
                    stringFormat.Alignment = StringAlignment.Near;
                    stringFormat.LineAlignment = StringAlignment.Near;
                    break;

                case ContentAlignment.TopRight:
                    stringFormat.Alignment = StringAlignment.Far;
                    stringFormat.LineAlignment = StringAlignment.Near;
                    break;

                case ContentAlignment.MiddleCenter:
                    stringFormat.Alignment = StringAlignment.Center;
                    stringFormat.LineAlignment = StringAlignment.Center;
                    break;

                case ContentAlignment.MiddleLeft:
                    stringFormat.Alignment = StringAlignment.Near;
                    stringFormat.LineAlignment = StringAlignment.Center;
                    break;

                case ContentAlignment.MiddleRight:
                    stringFormat.Alignment = StringAlignment.Far;
                    stringFormat.LineAlignment = StringAlignment.Center;
                    break;

                case ContentAlignment.BottomCenter:
                    stringFormat.Alignment = StringAlignment.Center;
                    stringFormat.LineAlignment = StringAlignment.Far;
                    break;

                case ContentAlignment.BottomLeft:
                    stringFormat.Alignment = StringAlignment.Near;
                    stringFormat.LineAlignment = StringAlignment.Far;
                    break;

                case ContentAlignment.BottomRight:
                    stringFormat.Alignment = StringAlignment.Far;
                    stringFormat.LineAlignment = StringAlignment.Far;
                    break;
            }
            // This assignment replaces any earlier flags. NoClip lets drawn text spill past its
            // layout rectangle, and MeasureTrailingSpaces makes trailing spaces count in the
            // measured width.
            stringFormat.FormatFlags = StringFormatFlags.MeasureTrailingSpaces | StringFormatFlags.NoClip;
            stringFormat.Trimming = StringTrimming.EllipsisCharacter;
            if (!wordWrap)
            {
                stringFormat.FormatFlags |= StringFormatFlags.NoWrap;
            }
            // With mnemonics on, an ampersand is hidden and the next character is underlined; with
            // them off, the ampersand is drawn as text.
            if (!useMnemonic)
            {
                stringFormat.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.None;
            }
            else
            {
                stringFormat.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Show;
            }
            return stringFormat;
        }

        /// <summary>
        /// Width and height shrink by the padding's total on each axis with no clamping, so padding
        /// larger than the rectangle gives a negative width or height.
        /// </summary>
        public static Rectangle DeflateRect(Rectangle rect, Padding padding)
        {
            rect.X += padding.Left;
            rect.Y += padding.Top;
            rect.Width -= padding.Horizontal;
            rect.Height -= padding.Vertical;
            return rect;
        }

        /// <summary>
        /// Builds a rectangle edge by edge: each edge named in specified comes from
        /// substitutionBounds, and the others come from originalBounds. For example, original
        /// (0,0,100,40) and substitution (20,10,30,20) with Right give left 0, top 0, right 50 and
        /// bottom 40.
        /// </summary>
        public static Rectangle SubstituteSpecifiedBounds(Rectangle originalBounds, Rectangle substitutionBounds, AnchorStyles specified)
        {
            int left = ((specified & AnchorStyles.Left) != 0) ? substitutionBounds.Left : originalBounds.Left;
            int top = ((specified & AnchorStyles.Top) != 0) ? substitutionBounds.Top : originalBounds.Top;
            int right = ((specified & AnchorStyles.Right) != 0) ? substitutionBounds.Right : originalBounds.Right;
            int bottom = ((specified & AnchorStyles.Bottom) != 0) ? substitutionBounds.Bottom : originalBounds.Bottom;

            return Rectangle.FromLTRB(left, top, right, bottom);
        }

        /// <summary>
        /// Keeps the inner edge where the two regions meet and takes every other edge from bounds.
        /// For example, bounds (5,5,90,20), region1 (22,7,16,16) and region2 (38,7,40,16) with Left
        /// give region1 (5,5,33,20) and region2 (38,5,57,20). Any value other than the four single
        /// anchors leaves both regions as given.
        /// </summary>
        public static void ExpandRegionsToFillBounds(Rectangle bounds, AnchorStyles region1Align, ref Rectangle region1, ref Rectangle region2)
        { 
            switch (region1Align)
            {
                case AnchorStyles.Top:
                    region1 = SubstituteSpecifiedBounds(bounds, region1, AnchorStyles.Bottom);
                    region2 = SubstituteSpecifiedBounds(bounds, region2, AnchorStyles.Top);
                    break;

                case AnchorStyles.Bottom:
                    region1 = SubstituteSpecifiedBounds(bounds, region1, AnchorStyles.Top);
                    region2 = SubstituteSpecifiedBounds(bounds, region2, AnchorStyles.Bottom);
                    break;

                case AnchorStyles.Left:
                    region1 = SubstituteSpecifiedBounds(bounds, region1, AnchorStyles.Right);
                    region2 = SubstituteSpecifiedBounds(bounds, region2, AnchorStyles.Left);
                    break;

                case AnchorStyles.Right:
                    region1 = SubstituteSpecifiedBounds(bounds, region1, AnchorStyles.Left);
                    region2 = SubstituteSpecifiedBounds(bounds, region2, AnchorStyles.Right);
                    break;
            }
        }

        /// <summary>
        /// region1 gets the content's extent on the region1Align side of bounds, and region2 gets
        /// the remainder; any other anchor value leaves both equal to bounds. For example, bounds
        /// (0,0,100,40) with content height 10 and Bottom give region1 (0,30,100,10) and region2
        /// (0,0,100,30). Content larger than bounds gives region2 a negative size.
        /// </summary>
        public static void SplitRegion(Rectangle bounds, Size specifiedContent, AnchorStyles region1Align, out Rectangle region1, out Rectangle region2)
        {
            region1 = region2 = bounds;

            switch (region1Align)
            {
                case AnchorStyles.Top:
                    region1.Height = specifiedContent.Height;
                    region2.Y += specifiedContent.Height;
                    region2.Height -= specifiedContent.Height;
                    break;

                case AnchorStyles.Bottom:
                    region1.Y += bounds.Height - specifiedContent.Height;
                    region1.Height = specifiedContent.Height;
                    region2.Height -= specifiedContent.Height;
                    break;

                case AnchorStyles.Left:
                    region1.Width = specifiedContent.Width;
                    region2.X += specifiedContent.Width;
                    region2.Width -= specifiedContent.Width;
                    break;

                case AnchorStyles.Right:
                    region1.X += bounds.Width - specifiedContent.Width;
                    region1.Width = specifiedContent.Width;
                    region2.Width -= specifiedContent.Width;
                    break;
            }
        }

        /// <summary>
        /// Returns the table entry at the index the reflected method gives for this alignment.
        /// </summary>
        public static TextImageRelation ImageAlignToRelation(ContentAlignment alignment)
        {
            int index = ControlLayout.ContentAlignmentToIndex(alignment);
            return _imageAlignToRelation[index]; 
        }

        /// <summary>
        /// Invokes the cached static method with a null target and unboxes the result to int.
        /// </summary>
        public static int ContentAlignmentToIndex(ContentAlignment alignment)
        {
            return (int)sContentAlignmentToIndex.Invoke(null, new object[] { alignment });
        }

        /// <summary>
        /// The text's relation is the mirror of the image's: where an alignment gives
        /// ImageBeforeText for an image, it gives TextBeforeImage for text.
        /// </summary>
        public static TextImageRelation TextAlignToRelation(ContentAlignment alignment)
        {
            return GetOppositeTextImageRelation(ImageAlignToRelation(alignment));
        }

        /// <summary>
        /// Works through AnchorStyles, since each relation flag shares its value with one anchor,
        /// and then casts back.
        /// </summary>
        public static TextImageRelation GetOppositeTextImageRelation(TextImageRelation relation)
        {
            return (TextImageRelation)GetOppositeAnchor((AnchorStyles)relation);
        }

        /// <summary>
        /// Checks bits 1, 2, 4 and 8 one at a time and sets the opposite of each bit present, so
        /// Top|Left becomes Bottom|Right. None gives None, and any bits above 8 are ignored.
        /// </summary>
        public static AnchorStyles GetOppositeAnchor(AnchorStyles anchor)
        {
            AnchorStyles opposite = AnchorStyles.None;
            if (anchor != AnchorStyles.None)
            {
                for (int i = 1; i <= 8; i = i << 1)
                {
                    switch ((AnchorStyles)(((int)anchor) & i))
                    {
                        case AnchorStyles.Top:
                            opposite |= AnchorStyles.Bottom;
                            break;

                        case AnchorStyles.Bottom:
                            opposite |= AnchorStyles.Top;
                            break;

                        case AnchorStyles.Left:
                            opposite |= AnchorStyles.Right;
                            break;

                        case AnchorStyles.Right:
                            opposite |= AnchorStyles.Left;
                            break;
                    }
                }
            }
            return opposite;
        }

        /// <summary>
        /// Takes the larger width and the larger height independently; for example, (90,20) and
        /// (100,16) give (100,20).
        /// </summary>
        public static Size UnionSizes(Size a, Size b)
        {
            return new Size(Math.Max(a.Width, b.Width), Math.Max(a.Height, b.Height));
        }

        public static Size AddAlignedRegion(Size textSize, Size imageSize, TextImageRelation relation)
        {
            return AddAlignedRegionCore(textSize, imageSize, ControlLayout.IsVerticalRelation(relation));
        }

        /// <summary>
        /// Stacked content adds the heights and keeps the wider width, while side-by-side content
        /// adds the widths and keeps the taller height. For example, 40x14 text and a 16x16 image
        /// give 40x30 vertically and 56x16 horizontally.
        /// </summary>
        public static Size AddAlignedRegionCore(Size currentSize, Size contentSize, bool vertical)
        {
            if (vertical)
            {
                currentSize.Width = Math.Max(currentSize.Width, contentSize.Width);
                currentSize.Height += contentSize.Height;
            }
            else
            {
                currentSize.Width += contentSize.Width;
                currentSize.Height = Math.Max(currentSize.Height, contentSize.Height);
            }
            return currentSize;
        }

        public static Size SubAlignedRegion(Size currentSize, Size contentSize, TextImageRelation relation)
        {
            return SubAlignedRegionCore(currentSize, contentSize, ControlLayout.IsVerticalRelation(relation));
        }

        /// <summary>
        /// Returns true for any relation that includes ImageAboveText or TextAboveImage; Overlay
        /// and the before/after relations count as horizontal.
        /// </summary>
        public static bool IsVerticalRelation(TextImageRelation relation)
        {
            return ((relation & (TextImageRelation.ImageAboveText | TextImageRelation.TextAboveImage)) != TextImageRelation.Overlay);
        }

        /// <summary>
        /// Removes the content's extent along one axis only, with no clamping, so the result can be
        /// negative.
        /// </summary>
        public static Size SubAlignedRegionCore(Size currentSize, Size contentSize, bool vertical)
        {
            if (vertical)
            {
                currentSize.Height -= contentSize.Height;
            }
            else
            {
                currentSize.Width -= contentSize.Width;
            }
            return currentSize;
        }

        /// <summary>
        /// Size.Ceiling rounds each dimension up, so 40.2 by 13.6 becomes 41 by 14.
        /// </summary>
        public static Size GetTextSize(Graphics graphics, string text, Font font, SizeF proposedSize, StringFormat format)
        {
            return Size.Ceiling(graphics.MeasureString(text, font, proposedSize, format));
        }

        /// <summary>
        /// Horizontal and vertical placement are computed independently, and the result has exactly
        /// alignThis's size.
        /// </summary>
        public static Rectangle Align(Size alignThis, Rectangle withinThis, ContentAlignment align)
        {
            return ControlLayout.VAlign(alignThis, ControlLayout.HAlign(alignThis, withinThis, align), align);
        }

        /// <summary>
        /// Right alignment shifts by the full spare width, center by half of it with integer
        /// division, and left keeps X. When alignThis is wider than withinThis the spare is
        /// negative and X moves left. For example, width 17 centred in width 90 at X 5 lands at X
        /// 41.
        /// </summary>
        public static Rectangle HAlign(Size alignThis, Rectangle withinThis, ContentAlignment align)
        {
            if ((align & (ContentAlignment.TopRight | ContentAlignment.MiddleRight | ContentAlignment.BottomRight)) != ((ContentAlignment)0))
            {
                withinThis.X += withinThis.Width - alignThis.Width;
            }
            else if ((align & (ContentAlignment.TopCenter | ContentAlignment.MiddleCenter | ContentAlignment.BottomCenter)) != ((ContentAlignment)0))
            {
                withinThis.X += (withinThis.Width - alignThis.Width) / 2;
            }
            withinThis.Width = alignThis.Width;
            return withinThis;
        }

        /// <summary>
        /// Applies the same rule on the Y axis: bottom moves by the full spare height, middle by
        /// half of it, and top keeps Y.
        /// </summary>
        public static Rectangle VAlign(Size alignThis, Rectangle withinThis, ContentAlignment align)
        {
            if ((align & (ContentAlignment.BottomLeft | ContentAlignment.BottomCenter | ContentAlignment.BottomRight)) != ((ContentAlignment)0))
            {
                withinThis.Y += withinThis.Height - alignThis.Height;
            }
            else if ((align & (ContentAlignment.MiddleLeft | ContentAlignment.MiddleCenter | ContentAlignment.MiddleRight)) != ((ContentAlignment)0))
            {
                withinThis.Y += (withinThis.Height - alignThis.Height) / 2;
            }
            withinThis.Height = alignThis.Height;
            return withinThis;
        }

        // These are modified versions of the CommonUtils implementations.
        public static TextImageRelation RtlTranslateRelation(bool layoutRTL, TextImageRelation relation)
        {
            // Only the two side-by-side relations swap; stacked relations and Overlay read the
            // same in either direction.
            if (layoutRTL)
            {
                switch (relation)
                {
                    case TextImageRelation.ImageBeforeText:
                        return TextImageRelation.TextBeforeImage;

                    case TextImageRelation.TextBeforeImage:
                        return TextImageRelation.ImageBeforeText;
                }
            }
            return relation;
        }

        public static ContentAlignment RtlTranslateContent(bool layoutRTL, ContentAlignment align)
        {
            if (layoutRTL)
            {
                // A match on either side of a row returns the other side, so TopLeft becomes
                // TopRight and back again, and any alignment not in the table falls through
                // unchanged.
                for (int i = 0; i < 3; i++)
                {
                    if (sRtlAlignment[i][0] == align)
                    {
                        return sRtlAlignment[i][1];
                    }
                    if (sRtlAlignment[i][1] == align)
                    {
                        return sRtlAlignment[i][0];
                    }
                }
            }
            return align;
        }
    }
}
