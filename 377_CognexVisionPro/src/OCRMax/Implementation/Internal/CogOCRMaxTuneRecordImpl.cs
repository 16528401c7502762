/*
 * Stores one tuning sample: an 8-bit or 16-bit grey image, an optional region, per-character cell
 * and mark rectangles, character codes and four status flags. The constructors build copies of
 * what they are given, while the property setters store the object passed in and report it through
 * OnChanged with the matching Sf bit. GetImage chooses the 8-bit or 16-bit image according to
 * HasImage16. CreateTuneRecordGraphics turns the cell rectangles, with their mark rectangles and
 * code labels, into one selectable composite graphic per character.
 */
namespace Cognex.VisionPro.OCRMax.Implementation.Internal
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;
    using System.Runtime.Serialization;
    using System.Runtime.Versioning;
    using System.Security.Permissions;
    using System.Xml.Serialization;
    using Cognex.VisionPro;
    using Cognex.VisionPro.Exceptions;
    using Cognex.VisionPro.Implementation;
    using Cognex.VisionPro.Implementation.Resources;
    using Cognex.VisionPro.OCRMax.Implementation.Resources;

    [Serializable]
    public partial class CogOCRMaxTuneRecordImpl : CogSerializableChangedEventBase
    {
        private CogImage8Grey _Image;
        private CogImage16Grey _Image16;
        private CogRectangleAffine _Region;
        /// <summary>
        /// Mark rectangles, cell rectangles and character codes are paired by index: cell i, mark i
        /// and code i describe one character.
        /// </summary>
        private CogRectangleAffineCollection _MarkRects;
        private CogRectangleAffineCollection _CellRects;
        private CogOCRMaxCharKeyCollection _CharacterCodes;
        /// <summary>
        /// _Segmented, _Classified and the two verified flags are written only by the constructors
        /// and the internal setters, and they raise no change event.
        /// </summary>
        private bool _Segmented;
        private bool _Classified;
        private bool _RectanglesVerified;
        private bool _CharacterCodesVerified;
        /// <summary>
        /// Chooses which image field GetImage returns; the image constructor keeps it in step with
        /// the non-null image field.
        /// </summary>
        private bool _HasImage16;
        private const long Sf0 = 1L;
        /// <summary>
        /// One change bit per property, combinable in a mask: SfImage 1, SfCharacterCodes 2,
        /// SfRegion 4, SfMarkRects 8, SfCellRects 16, SfImage16 32, SfHasImage16 64, with SfNextSf
        /// 128 as the next free bit. The setters below pass these values as literals, so any
        /// renumbering here must be repeated there.
        /// </summary>
        public const long SfImage = 1L;
        public const long SfCharacterCodes = 2L;
        public const long SfRegion = 4L;
        public const long SfMarkRects = 8L;
        public const long SfCellRects = 0x10L;
        public const long SfImage16 = 0x20L;
        public const long SfHasImage16 = 0x40L;
        protected const long SfNextSf = 0x80L;

        protected CogOCRMaxTuneRecordImpl(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt)
        {
        }

        /// <summary>
        /// Fills the fields from a native tune record through SetParams.
        /// </summary>
        public unsafe CogOCRMaxTuneRecordImpl(coctn_autoTuneRecord* cvtRecord)
        {
            this.SetParams(cvtRecord);
        }

        /// <summary>
        /// Every reference member is rebuilt from the source's, and the rectangle and key
        /// collections are built with deepCopy set to true. Null members stay null, and the four
        /// flags and HasImage16 are copied as they are.
        /// </summary>
        public CogOCRMaxTuneRecordImpl(CogOCRMaxTuneRecordImpl other)
        {
            if (other == null)
            {
                throw new ArgumentNullException("other");
            }

            CogImage8Grey image = other._Image;
            if (image != null)
            {
                this._Image = new CogImage8Grey(image);
            }
            CogImage16Grey image16 = other._Image16;
            if (image16 != null)
            {
                this._Image16 = new CogImage16Grey(image16);
            }
            CogRectangleAffineCollection markRects = other._MarkRects;
            if (markRects != null)
            {
                this._MarkRects = new CogRectangleAffineCollection(markRects, true);
            }
            CogRectangleAffineCollection cellRects = other._CellRects;
            if (cellRects != null)
            {
                this._CellRects = new CogRectangleAffineCollection(cellRects, true);
            }
            CogRectangleAffine region = other._Region;
            if (region != null)
            {
                this._Region = new CogRectangleAffine(region);
            }
            CogOCRMaxCharKeyCollection keys = other._CharacterCodes;
            if (keys != null)
            {
                this._CharacterCodes = new CogOCRMaxCharKeyCollection(keys, true);
            }
            this._Segmented = other._Segmented;
            this._Classified = other._Classified;
            this._RectanglesVerified = other._RectanglesVerified;
            this._CharacterCodesVerified = other._CharacterCodesVerified;
            this._HasImage16 = other._HasImage16;
        }

        /// <summary>
        /// Three image types are accepted. An 8-bit grey image is copied into Image, a 16-bit grey
        /// image is copied into Image16, and a 16-bit range image goes through RemoveMissingPixels
        /// with the region before being kept as Image16. Any other type throws
        /// CogImageBadTypeException. HasImage16 is set to match, and the unused image field is
        /// null.
        /// </summary>
        public CogOCRMaxTuneRecordImpl(ICogImage image, CogRectangleAffine region, CogRectangleAffineCollection cellRects, CogRectangleAffineCollection markRects, CogOCRMaxCharKeyCollection characterCodes, bool segmented, bool classified, bool rectanglesVerified, bool characterCodesVerified)
        {
            if (image == null)
            {
                throw new ArgumentNullException("image");
            }
            CogImage8Grey image8 = image as CogImage8Grey;
            CogImage16Grey image16 = image as CogImage16Grey;
            CogImage16Range imageRange = image as CogImage16Range;
            if (image8 != null)
            {
                this._Image = new CogImage8Grey(image8);
                this._Image16 = null;
                this._HasImage16 = false;
            }
            else if (image16 != null)
            {
                this._Image = null;
                this._Image16 = new CogImage16Grey(image16);
                this._HasImage16 = true;
            }
            else if (imageRange != null)
            {
                this._Image = null;
                this._Image16 = this.RemoveMissingPixels(imageRange, region);
                this._HasImage16 = true;
            }
            else
            {
                throw new CogImageBadTypeException(CogLocalizer.GetString(typeof(CogOCRMaxResourceKeys), CogOCRMaxResourceKeys.RkInputImageWrongType));
            }
            // Region, rectangles and codes are optional: null stays null, otherwise a new object
            // built from the argument is kept.
            if (region != null)
            {
                this._Region = new CogRectangleAffine(region);
            }
            else
            {
                this._Region = null;
            }
            if (cellRects != null)
            {
                this._CellRects = new CogRectangleAffineCollection(cellRects, true);
            }
            else
            {
                this._CellRects = null;
            }
            if (markRects != null)
            {
                this._MarkRects = new CogRectangleAffineCollection(markRects, true);
            }
            else
            {
                this._MarkRects = null;
            }
            if (characterCodes != null)
            {
                this._CharacterCodes = new CogOCRMaxCharKeyCollection(characterCodes, true);
            }
            else
            {
                this._CharacterCodes = null;
            }
            this._Segmented = segmented;
            this._Classified = classified;
            this._RectanglesVerified = rectanglesVerified;
            this._CharacterCodesVerified = characterCodesVerified;
        }

        /// <summary>
        /// Starts with no image or region but with empty code and rectangle collections, so their
        /// Count can be read without a null check.
        /// </summary>
        public CogOCRMaxTuneRecordImpl()
        {
            this._Image = null;
            this._Image16 = null;
            this._Region = null;
            this._CharacterCodes = new CogOCRMaxCharKeyCollection(new CogOCRMaxCharKey[0]);
            CogRectangleAffine[] markItems = new CogRectangleAffine[0];
            this._MarkRects = new CogRectangleAffineCollection(markItems);
            CogRectangleAffine[] cellItems = new CogRectangleAffine[0];
            this._CellRects = new CogRectangleAffineCollection(cellItems);
            this._Segmented = false;
            this._Classified = false;
            this._RectanglesVerified = false;
            this._CharacterCodesVerified = false;
            this._HasImage16 = false;
        }

        /// <summary>
        /// HasImage16 decides, not which field is filled: setting Image16 alone leaves this method
        /// returning Image until HasImage16 is true.
        /// </summary>
        public ICogImage GetImage()
        {
            if (this._HasImage16)
            {
                return this._Image16;
            }
            return this._Image;
        }

        public CogImage8Grey Image
        {
            get
            {
                return this._Image;
            }
            // Rejects null and stores the given image itself, raising SfImage when it differs from
            // the current one; HasImage16 is left unchanged.
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("Image");
                }
                if (value != this._Image)
                {
                    this._Image = value;
                    base.OnChanged(1L);
                }
            }
        }

        public CogImage16Grey Image16
        {
            get
            {
                return this._Image16;
            }
            // Same rule as Image, raising SfImage16. HasImage16 must be set separately for
            // GetImage to return this image.
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("Image16");
                }
                if (value != this._Image16)
                {
                    this._Image16 = value;
                    base.OnChanged(0x20L);
                }
            }
        }

        public CogRectangleAffine Region
        {
            get
            {
                return this._Region;
            }
            // Unlike the image setters, this setter and the collection setters below accept null
            // and set the member to null.
            set
            {
                if (value != this._Region)
                {
                    this._Region = value;
                    base.OnChanged(4L);
                }
            }
        }

        public CogRectangleAffineCollection MarkRects
        {
            get
            {
                return this._MarkRects;
            }
            set
            {
                if (value != this._MarkRects)
                {
                    this._MarkRects = value;
                    base.OnChanged(8L);
                }
            }
        }

        public CogRectangleAffineCollection CellRects
        {
            get
            {
                return this._CellRects;
            }
            set
            {
                if (value != this._CellRects)
                {
                    this._CellRects = value;
                    base.OnChanged(0x10L);
                }
            }
        }

        /// <summary>
        /// Entry i supplies the label text for cell i in CreateTuneRecordGraphics.
        /// </summary>
        public CogOCRMaxCharKeyCollection CharacterCodes
        {
            get
            {
                return this._CharacterCodes;
            }
            set
            {
                if (value != this._CharacterCodes)
                {
                    this._CharacterCodes = value;
                    base.OnChanged(2L);
                }
            }
        }

        public bool HasImage16
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this._HasImage16;
            }
            // Changing this only switches what GetImage returns; it neither converts nor clears
            // either image.
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                if (value != this._HasImage16)
                {
                    this._HasImage16 = value;
                    base.OnChanged(0x40L);
                }
            }
        }

        internal bool Segmented
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this._Segmented;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                if (value != this._Segmented)
                {
                    this._Segmented = value;
                }
            }
        }

        internal bool Classified
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this._Classified;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                if (value != this._Classified)
                {
                    this._Classified = value;
                }
            }
        }

        internal bool RectanglesVerified
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this._RectanglesVerified;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                if (value != this._RectanglesVerified)
                {
                    this._RectanglesVerified = value;
                }
            }
        }

        internal bool CharacterCodesVerified
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this._CharacterCodesVerified;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                if (value != this._CharacterCodesVerified)
                {
                    this._CharacterCodesVerified = value;
                }
            }
        }

        /// <summary>
        /// Builds one composite per cell rectangle, with the composite ID equal to the cell index.
        /// Each composite holds a dotted copy of the cell with a code label and, when one exists, a
        /// solid copy of the mark rectangle at the same index. Both copies are interactive but have
        /// no enabled degrees of freedom. Counts may differ: with three cells and two codes, cells
        /// 0 and 1 get their codes and cell 2 shows unknownCharacterMarker, and codes or mark
        /// rectangles beyond the cell count are ignored.
        /// </summary>
        public CogGraphicCollection CreateTuneRecordGraphics(string unknownCharacterMarker)
        {
            CogGraphicCollection collection = new CogGraphicCollection();
            CogRectangleAffineCollection cellRects = this._CellRects;
            // With no cell rectangles there is nothing to draw, so an empty collection is
            // returned.
            if (cellRects == null)
            {
                return collection;
            }
            for (int i = 0; i < cellRects.Count; i++)
            {
                string tipText = "";
                // This is the label for a cell that has no code at its index.
                string labelText = unknownCharacterMarker;
                CogOCRMaxCharKeyCollection characterCodes = this._CharacterCodes;
                if ((characterCodes != null) && (i < characterCodes.Count))
                {
                    labelText = CogOCRMaxChar.GetStringFromCharCode(this._CharacterCodes[i].CharacterCode, unknownCharacterMarker);
                }
                CogRectangleAffine markRect = null;
                // A null cell cannot be drawn, so it stops the whole build with
                // InvalidOperationException, whereas a null mark rectangle is simply skipped.
                if (this._CellRects[i] == null)
                {
                    throw new InvalidOperationException("CellRects contains a null rectangle");
                }
                // Styling is applied to a copy so that neither the styling nor the child label
                // changes the stored rectangle.
                CogRectangleAffine cellRect = this._CellRects[i].Copy(~CogCopyShapeConstants.None);
                cellRect.Interactive = true;
                cellRect.GraphicDOFEnable = CogRectangleAffineDOFConstants.None;
                cellRect.SelectedLineWidthInScreenPixels = 2;
                cellRect.SelectedLineStyle = CogGraphicLineStyleConstants.Solid;
                cellRect.LineStyle = CogGraphicLineStyleConstants.Dot;
                cellRect.TipText = tipText;
                CogRectangleAffineCollection markRects = this._MarkRects;
                // A mark rectangle is drawn only when MarkRects exists, reaches index i and holds
                // a non-null entry there.
                if (((markRects != null) && (i < markRects.Count)) && (this._MarkRects[i] != null))
                {
                    markRect = this._MarkRects[i].Copy(~CogCopyShapeConstants.None);
                    markRect.Interactive = true;
                    markRect.GraphicDOFEnable = CogRectangleAffineDOFConstants.None;
                    markRect.SelectedLineWidthInScreenPixels = 2;
                    markRect.SelectedLineStyle = CogGraphicLineStyleConstants.Solid;
                    markRect.LineStyle = CogGraphicLineStyleConstants.Solid;
                    markRect.TipText = tipText;
                }
                // The label is placed in the "$" space at X 0.5, Y 1.2 and attached to the cell
                // copy under the key "label".
                CogGraphicLabel label = new CogGraphicLabel {
                    SelectedSpaceName = "$",
                    Text = labelText,
                    X = 0.5,
                    Y = 1.2,
                    Color = CogColorConstants.Gray,
                    SelectedColor = CogColorConstants.Gray,
                    BackgroundColor = CogColorConstants.Cyan,
                    SelectedBackgroundColor = CogColorConstants.Cyan,
                    Alignment = CogGraphicLabelAlignmentConstants.BaselineLeft,
                    TipText = tipText,
                    Interactive = true
                };
                cellRect.Children.Add(label, "label");
                // The composite reads the cell copy's SelectedSpaceName before that name is
                // switched to "$" below, so the composite keeps the stored rectangle's space while
                // its parts use "$". Swapping these steps would put the composite in "$" as well.
                CogCompositeShape composite = new CogCompositeShape {
                    SelectedSpaceName = cellRect.SelectedSpaceName,
                    Interactive = true,
                    CompositionMode = CogCompositeShapeCompositionModeConstants.XorAll
                };
                cellRect.SelectedSpaceName = "$";
                composite.Shapes.Add(cellRect, "cellRect");
                if (markRect != null)
                {
                    markRect.SelectedSpaceName = "$";
                    markRect.TipText = tipText;
                    composite.Shapes.Add(markRect, "markRect");
                }
                // The ID maps a selected composite back to its index in CellRects, CharacterCodes
                // and MarkRects.
                composite.ID = i;
                collection.Add(composite);
            }
            return collection;
        }
    }
}
