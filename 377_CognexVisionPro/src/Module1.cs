internal partial class Module1
{
    #region 3D
    /// <summary>
    /// Converts three exact 3D transform types into a linear transform. A rotation becomes its
    /// matrix with a zero translation, and a rigid transform becomes its rotation matrix plus its
    /// own translation. A linear transform is returned as the same instance, not a copy, so changes
    /// to the result also change the input. Null input and every other type throw ArgumentException
    /// with the same message.
    /// </summary>
    internal static Cognex.VisionPro3D.Cog3DTransformLinear ToLinearTransform3D(Cognex.VisionPro3D.ICog3DTransform vproBase)
    {
        // Null is rejected before GetType is called, since GetType on null would throw
        // NullReferenceException instead of the ArgumentException callers get here.
        if (vproBase == null)
        {
            throw new System.ArgumentException("MakeCog3DTransformLinear");
        }
        // The type is compared with == rather than "is". A subclass of any of the three types
        // therefore falls through to the final throw.
        System.Type type = vproBase.GetType();
        
        if (typeof(Cognex.VisionPro3D.Cog3DTransformRotation) == type)
        {
            var rotation = (vproBase as Cognex.VisionPro3D.Cog3DTransformRotation);
            var matrix = rotation.GetMatrix();
            // A pure rotation has no offset, so a zero vector leaves the mapping as matrix times
            // (x, y, z).
            var translation = new Cognex.VisionPro3D.Cog3DVect3(0.0, 0.0, 0.0);
            return new Cognex.VisionPro3D.Cog3DTransformLinear(matrix, translation);
        }
        else if (typeof(Cognex.VisionPro3D.Cog3DTransformRigid) == type)
        {
            var rigid = (vproBase as Cognex.VisionPro3D.Cog3DTransformRigid);
            var rigidTranslation = rigid.Translation;
            // Only the matrix of the rotation part is taken; rigid.Translation becomes the linear
            // transform's offset unchanged.
            return new Cognex.VisionPro3D.Cog3DTransformLinear(rigid.Rotation.GetMatrix(), rigidTranslation);
        }
        else if (typeof(Cognex.VisionPro3D.Cog3DTransformLinear) == type)
        {
            // No copy is made here, unlike the two branches above, which each build a new object.
            return (vproBase as Cognex.VisionPro3D.Cog3DTransformLinear);
        }
        throw new System.ArgumentException("MakeCog3DTransformLinear");
    }
    #endregion
    #region Transition
    /// <summary>
    /// Passes the range to bed as its const pointer form; the pointer value itself is unchanged.
    /// </summary>
    internal unsafe static void ViewPelBufferRange(ccPelBufferRange16* range)
    {
        bed(((ccPelBufferRange16_const*)range));
    }

    /// <summary>
    /// Hands the error to bds after casting it to its ccException base pointer.
    /// </summary>
    internal unsafe static void ConvertBadPointerError(ccBadPointer* error)
    {
        bds(((ccException*)error));
    }

    /// <summary>
    /// Unknown-version errors and bad-type errors (see ConvertBadTypeError) both go to bbu as
    /// ccArchive.Errors pointers, so they share one handling path.
    /// </summary>
    internal unsafe static void ConvertUnknownVersionError(ccArchive.UnknownVersion* error)
    {
        bbu(((ccArchive.Errors*)error));
    }

    /// <summary>
    /// Builds a new rectangle. The two values taken through bca and bcb from bfd's result become X
    /// and Y, and the two taken from bfe's result become width and height, in the order
    /// SetXYWidthHeight expects.
    /// </summary>
    internal unsafe static Cognex.VisionPro.CogRectangle ToCogRectangle(ccRect* norbelorShape)
    {
        Cognex.VisionPro.CogRectangle vproShape = new Cognex.VisionPro.CogRectangle();
        vproShape.SetXYWidthHeight(bca((NorbelorLeadingBuffer*)bfd(norbelorShape)), bcb((NorbelorLeadingBuffer*)bfd(norbelorShape)), bca(bfe(norbelorShape)), bcb(bfe(norbelorShape)));
        return vproShape;
    }

    /// <summary>
    /// Builds a rectangle from an integer pixel rectangle. Each int converts exactly to double, so
    /// no rounding happens on this path, unlike in FillPelRect.
    /// </summary>
    internal unsafe static Cognex.VisionPro.CogRectangle ToCogRectangle(ccPelRect* norbelorShape)
    {
        Cognex.VisionPro.CogRectangle vproShape = new Cognex.VisionPro.CogRectangle();
        int* y;
        // y comes through cmz and x through cna of the same bgj result; below they are passed with
        // x first.
        y = cmz(bgj((PelRectRef*)norbelorShape));
        int* x;
        x = cna(bgj((PelRectRef*)norbelorShape));
        // Argument order is x, y, then bgi's result as width and bgh's result as height.
        vproShape.SetXYWidthHeight(((double)*(x)), ((double)*(y)), ((double)bgi((PelRectRef*)norbelorShape)), ((double)bgh((PelRectRef*)norbelorShape)));
        return vproShape;
    }

    /// <summary>
    /// Writes the rectangle into pelRect and returns the same pointer so calls can be nested. Each
    /// edge (left, top, right, bottom) is rounded to the nearest int on its own, with halves going
    /// away from zero. Width and height are differences of rounded edges, not rounded width and
    /// height. Example: x = 0.4 and width = 0.4 give left 0 and right round(0.8) = 1, so width 1,
    /// whereas rounding the width alone would give 0.
    /// </summary>
    internal unsafe static ccPelRect* FillPelRect(ccPelRect* pelRect, Cognex.VisionPro.CogRectangle vpShape)
    {
        double x;
        double y;
        double right;
        double bottom;
        double roundedX;
        double roundedY;
        int left;
        int top;
        double roundedRight;
        int rightPel;
        double roundedBottom;
        double width;
        double height;
        vpShape.GetXYWidthHeight(out x, out y, out width, out height);
        // Adding or subtracting 0.5 before the int cast, which truncates toward zero, rounds
        // halves away from zero: 2.5 becomes 3.0 and then 3, -2.5 becomes -3.0 and then -3, and
        // -1.2 becomes -1.7 and then -1.
        if ((x < 0))
        {
            roundedX = (x - 0.5);
        }
        else
        {
            roundedX = (x + 0.5);
        }
        left = ((int)roundedX);
        if ((y < 0))
        {
            roundedY = (y - 0.5);
        }
        else
        {
            roundedY = (y + 0.5);
        }
        top = ((int)roundedY);
        // The right edge is found in double before rounding, so the rounding of left does not
        // carry into it. Example: x = 1.4 and width = 2.3 give right 3.7, rounded to 4, and left
        // round(1.4) = 1, so the stored width is 3.
        right = (x + width);
        if ((right < 0))
        {
            roundedRight = (right - 0.5);
        }
        else
        {
            roundedRight = (right + 0.5);
        }
        rightPel = ((int)roundedRight);
        // The bottom edge uses the same scheme; the stored height is round(y + height) minus
        // round(y), which can differ by one from rounding the height alone.
        bottom = (y + height);
        if ((bottom < 0))
        {
            roundedBottom = (bottom - 0.5);
        }
        else
        {
            roundedBottom = (bottom + 0.5);
        }
        // No clamping is done. Width and height passed here can be zero, or negative when the
        // source rectangle's width or height is negative: x = 5 and width = -2 give left 5, right
        // 3 and width -2.
        bex(pelRect, left, top, (rightPel - left), (((int)roundedBottom) - top));
        return pelRect;
    }

    /// <summary>
    /// new string(char*) copies characters up to the first null char, so the buffer from bkr must
    /// be null-terminated. The returned string does not depend on that buffer afterwards.
    /// </summary>
    internal unsafe static string ToManagedString(NorbelorNameString* norbelorStr)
    {
        return new string(bkr(norbelorStr));
    }

    /// <summary>
    /// Returns the input itself when it already is a CogTransform2DLinear. Otherwise, if the
    /// transform reports itself as linear, the linear transform obtained at the point (0, 0) is
    /// returned. Any other transform throws CogTransformNotLinearException.
    /// </summary>
    internal static Cognex.VisionPro.CogTransform2DLinear AsLinearTransform2D(Cognex.VisionPro.ICogTransform2D vpXform)
    {
        Cognex.VisionPro.CogTransform2DLinear vpLinear = vpXform as Cognex.VisionPro.CogTransform2DLinear;
        if (vpLinear == null)
        {
            if (vpXform.Linear)
            {
                // Because the Linear flag is true here, the code takes the linearization at the
                // origin as the whole transform.
                vpLinear = vpXform.LinearTransform(0.0, 0.0);
            }
            else
            {
                throw new Cognex.VisionPro.Exceptions.CogTransformNotLinearException();
            }
        }
        return vpLinear;
    }

    /// <summary>
    /// Copies four matrix elements and a translation from the native transform into a new managed
    /// linear transform.
    /// </summary>
    internal unsafe static Cognex.VisionPro.CogTransform2DLinear ToTransform2DLinear(TransformNative* norbelorXform)
    {
        Cognex.VisionPro.CogTransform2DLinear vpLinear = new Cognex.VisionPro.CogTransform2DLinear();
        // bka is called on bkc's result with indices (0,0), (0,1), (1,0) and (1,1), in that order,
        // for the four matrix elements; bca and bcb of bch's result follow as translation X and Y.
        vpLinear.SetMatrixElementsTranslation(bka(bkc(norbelorXform), 0, 0), bka(bkc(norbelorXform), 0, 1), bka(bkc(norbelorXform), 1, 0), bka(bkc(norbelorXform), 1, 1), bca(bch(norbelorXform)), bcb(bch(norbelorXform)));
        return vpLinear;
    }

    /// <summary>
    /// Takes the same bbu path as ConvertUnknownVersionError.
    /// </summary>
    internal unsafe static void ConvertBadTypeError(ccArchive.BadType* error)
    {
        bbu(((ccArchive.Errors*)error));
    }

    /// <summary>
    /// Each native slot holds a GCHandle through four calls. Alloc creates the handle and stores
    /// its value as a 64-bit integer in the slot, Set replaces its target, Get reads the target
    /// back, and Free releases the handle. Alloc must run before Get, Set or Free. Free must run
    /// once for each Alloc, or the handle and any target it holds stay allocated.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal unsafe static Cognex.VisionPro.ICogImage16PixelMemory GetImage16Memory(ImageHandle16* handle)
    {
        // The first 8 bytes of the slot are read as a long and turned back into the GCHandle they
        // encode. The slot must hold a value written by AllocImage16Handle.
        System.IntPtr handlePtr = new System.IntPtr(*((long*)handle));
        System.Runtime.InteropServices.GCHandle gcHandle = ((System.Runtime.InteropServices.GCHandle)handlePtr);
        // A null target, as Alloc leaves it before any Set, comes back as null. A target of
        // another type fails the cast with InvalidCastException.
        return ((Cognex.VisionPro.ICogImage16PixelMemory)gcHandle.Target);
    }

    [System.Diagnostics.DebuggerStepThrough()]
    [System.Security.SecurityCritical()]
    internal unsafe static ImageHandle16* SetImage16Memory(ImageHandle16* handle, Cognex.VisionPro.ICogImage16PixelMemory memory)
    {
        System.IntPtr handlePtr = new System.IntPtr(*((long*)handle));
        System.Runtime.InteropServices.GCHandle gcHandle = ((System.Runtime.InteropServices.GCHandle)handlePtr);
        // Assigning Target changes the object this handle keeps reachable; the previous target is
        // no longer held by it.
        gcHandle.Target = memory;
        return handle;
    }

    [System.Diagnostics.DebuggerStepThrough()]
    [System.Security.SecurityCritical()]
    internal unsafe static void FreeImage16Handle(ImageHandle16* handle)
    {
        System.IntPtr handlePtr = new System.IntPtr(*((long*)handle));
        System.Runtime.InteropServices.GCHandle gcHandle = ((System.Runtime.InteropServices.GCHandle)handlePtr);
        // After Free the handle value is invalid, so the slot is zeroed at once to leave no stale
        // value. Alloc must run again before the slot is used.
        gcHandle.Free();
        (*((long*)handle)) = 0;
    }

    [System.Diagnostics.DebuggerStepThrough()]
    [System.Security.SecuritySafeCritical()]
    internal unsafe static ImageHandle16* AllocImage16Handle(ImageHandle16* handle)
    {
        // GCHandle.Alloc(null) makes a normal, unpinned handle with no target. The object given
        // later to Set stays alive through this handle until Free.
        System.IntPtr handlePtr = ((System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(null));
        (*((long*)handle)) = (long)handlePtr.ToPointer();
        // Returns the same pointer so the call can be used inline.
        return handle;
    }

    /// <summary>
    /// Uses the same slot layout, call order and null and cast behavior as the 16-bit handle
    /// functions above, for 8-bit pixel memory.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal unsafe static Cognex.VisionPro.ICogImage8PixelMemory GetImage8Memory(ImageHandle8* handle)
    {
        // The slot must hold a value written by AllocImage8Handle.
        System.IntPtr handlePtr = new System.IntPtr(*((long*)handle));
        System.Runtime.InteropServices.GCHandle gcHandle = ((System.Runtime.InteropServices.GCHandle)handlePtr);
        return ((Cognex.VisionPro.ICogImage8PixelMemory)gcHandle.Target);
    }

    [System.Diagnostics.DebuggerStepThrough()]
    [System.Security.SecurityCritical()]
    internal unsafe static ImageHandle8* SetImage8Memory(ImageHandle8* handle, Cognex.VisionPro.ICogImage8PixelMemory memory)
    {
        System.IntPtr handlePtr = new System.IntPtr(*((long*)handle));
        System.Runtime.InteropServices.GCHandle gcHandle = ((System.Runtime.InteropServices.GCHandle)handlePtr);
        // As with the 16-bit version, the handle keeps only the newest target alive.
        gcHandle.Target = memory;
        return handle;
    }

    [System.Diagnostics.DebuggerStepThrough()]
    [System.Security.SecurityCritical()]
    internal unsafe static void FreeImage8Handle(ImageHandle8* handle)
    {
        System.IntPtr handlePtr = new System.IntPtr(*((long*)handle));
        System.Runtime.InteropServices.GCHandle gcHandle = ((System.Runtime.InteropServices.GCHandle)handlePtr);
        // The slot is zeroed right after Free so no stale handle value stays behind; it must be
        // filled by Alloc again before reuse.
        gcHandle.Free();
        (*((long*)handle)) = 0;
    }

    [System.Diagnostics.DebuggerStepThrough()]
    [System.Security.SecuritySafeCritical()]
    internal unsafe static ImageHandle8* AllocImage8Handle(ImageHandle8* handle)
    {
        // Creates a normal handle with no target yet; Set must fill it before Get returns anything
        // other than null.
        System.IntPtr handlePtr = ((System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(null));
        (*((long*)handle)) = (long)handlePtr.ToPointer();
        return handle;
    }
    #endregion
    /// <summary>
    /// Returns a name for the image's selected space. If a coordinate space tree is present, the
    /// leaf name from LookUpName is used, except for "#", which passes through as is. With no tree,
    /// or when the lookup returns null, the raw SelectedSpaceName is returned.
    /// </summary>
    internal static string GetImageSpaceName(Cognex.VisionPro.ICogImage image)
    {
        string spaceName = image.SelectedSpaceName;
        string spaceDisplayName = null;
        if (image.CoordinateSpaceTree != null)
        {
            // "#" skips the lookup and is returned unchanged.
            if (spaceName == "#")
            {
                spaceDisplayName = "#";
            }
            else
            {
                spaceDisplayName = image.CoordinateSpaceTree.LookUpName(spaceName, Cognex.VisionPro.CogSpaceTreePathnameConstants.Leaf);
            }
        }
        // This fallback keeps the result non-null whenever SelectedSpaceName is non-null.
        return (spaceDisplayName != null) ? spaceDisplayName : spaceName;
    }

    /// <summary>
    /// Copies four exact image types with the CopyPixels mode. Any other type yields null, and so
    /// does a subclass of those four, because GetType is compared with ==. Callers must handle a
    /// null result.
    /// </summary>
    internal static Cognex.VisionPro.ICogImage CopyImage(Cognex.VisionPro.ICogImage src)
    {
        Cognex.VisionPro.ICogImage dest = null;
        if (src.GetType() == typeof(Cognex.VisionPro.CogImage8Grey))
        {
            dest = (src as Cognex.VisionPro.CogImage8Grey).Copy(Cognex.VisionPro.CogImageCopyModeConstants.CopyPixels);
        }
        else if (src.GetType() == typeof(Cognex.VisionPro.CogImage16Grey))
        {
            dest = (src as Cognex.VisionPro.CogImage16Grey).Copy(Cognex.VisionPro.CogImageCopyModeConstants.CopyPixels);
        }
        else if (src.GetType() == typeof(Cognex.VisionPro.CogImage16Range))
        {
            dest = (src as Cognex.VisionPro.CogImage16Range).Copy(Cognex.VisionPro.CogImageCopyModeConstants.CopyPixels);
        }
        else if (src.GetType() == typeof(Cognex.VisionPro.CogImage24PlanarColor))
        {
            dest = (src as Cognex.VisionPro.CogImage24PlanarColor).Copy(Cognex.VisionPro.CogImageCopyModeConstants.CopyPixels);
        }
        return dest;
    }

    /// <summary>
    /// Each To and From pair below maps values one to one by matching name in both directions. Any
    /// value outside the listed cases throws ArgumentException, so a round trip returns the
    /// starting value only for listed values.
    /// </summary>
    internal unsafe static Cognex.VisionPro.OCRMax.CogOCRMaxPolarityConstants ToOcrPolarity(ccOCDefs.Polarity norbelorValue)
    {
        switch (norbelorValue)
        {
            case(ccOCDefs.Polarity.DarkOnLight):
                return Cognex.VisionPro.OCRMax.CogOCRMaxPolarityConstants.DarkOnLight;

            case(ccOCDefs.Polarity.LightOnDark):
                return Cognex.VisionPro.OCRMax.CogOCRMaxPolarityConstants.LightOnDark;

            case(ccOCDefs.Polarity.Unknown):
                return Cognex.VisionPro.OCRMax.CogOCRMaxPolarityConstants.Unknown;

            // A cast integer that is not one of the three named values reaches this default.
            default:
                throw new System.ArgumentException("Invalid enumeration value");
        }
    }

    /// <summary>
    /// Inverse of ToOcrPolarity over the same three values.
    /// </summary>
    internal unsafe static ccOCDefs.Polarity FromOcrPolarity(Cognex.VisionPro.OCRMax.CogOCRMaxPolarityConstants vproValue)
    {
        switch (vproValue)
        {
            case(Cognex.VisionPro.OCRMax.CogOCRMaxPolarityConstants.DarkOnLight):
                return ccOCDefs.Polarity.DarkOnLight;

            case(Cognex.VisionPro.OCRMax.CogOCRMaxPolarityConstants.LightOnDark):
                return ccOCDefs.Polarity.LightOnDark;

            case(Cognex.VisionPro.OCRMax.CogOCRMaxPolarityConstants.Unknown):
                return ccOCDefs.Polarity.Unknown;

            default:
                throw new System.ArgumentException("Invalid enumeration value");
        }
    }

    /// <summary>
    /// Maps the three space insert modes: None, Single and Multiple.
    /// </summary>
    internal unsafe static Cognex.VisionPro.OCRMax.CogOCRMaxSegmenterSpaceInsertModeConstants ToOcrSpaceInsertMode(ccOCCharSegmentSpaceParams.SpaceInsertMode norbelorValue)
    {
        switch (norbelorValue)
        {
            case(ccOCCharSegmentSpaceParams.SpaceInsertMode.None):
                return Cognex.VisionPro.OCRMax.CogOCRMaxSegmenterSpaceInsertModeConstants.None;

            case(ccOCCharSegmentSpaceParams.SpaceInsertMode.Single):
                return Cognex.VisionPro.OCRMax.CogOCRMaxSegmenterSpaceInsertModeConstants.Single;

            case(ccOCCharSegmentSpaceParams.SpaceInsertMode.Multiple):
                return Cognex.VisionPro.OCRMax.CogOCRMaxSegmenterSpaceInsertModeConstants.Multiple;

            default:
                throw new System.ArgumentException("Invalid enumeration value");
        }
    }

    /// <summary>
    /// Inverse of ToOcrSpaceInsertMode; any other value throws.
    /// </summary>
    internal unsafe static ccOCCharSegmentSpaceParams.SpaceInsertMode FromOcrSpaceInsertMode(Cognex.VisionPro.OCRMax.CogOCRMaxSegmenterSpaceInsertModeConstants vproValue)
    {
        switch (vproValue)
        {
            case(Cognex.VisionPro.OCRMax.CogOCRMaxSegmenterSpaceInsertModeConstants.None):
                return ccOCCharSegmentSpaceParams.SpaceInsertMode.None;

            case(Cognex.VisionPro.OCRMax.CogOCRMaxSegmenterSpaceInsertModeConstants.Single):
                return ccOCCharSegmentSpaceParams.SpaceInsertMode.Single;

            case(Cognex.VisionPro.OCRMax.CogOCRMaxSegmenterSpaceInsertModeConstants.Multiple):
                return ccOCCharSegmentSpaceParams.SpaceInsertMode.Multiple;

            default:
                throw new System.ArgumentException("Invalid enumeration value");
        }
    }

    /// <summary>
    /// Maps four normalization modes, including LocalAdvanced; any other value throws.
    /// </summary>
    internal unsafe static Cognex.VisionPro.OCRMax.CogOCRMaxSegmenterNormalizationModeConstants ToOcrNormalizationMode(ccOCCharSegmentRunParams.NormalizationMode norbelorValue)
    {
        switch (norbelorValue)
        {
            case(ccOCCharSegmentRunParams.NormalizationMode.None):
                return Cognex.VisionPro.OCRMax.CogOCRMaxSegmenterNormalizationModeConstants.None;

            case(ccOCCharSegmentRunParams.NormalizationMode.Global):
                return Cognex.VisionPro.OCRMax.CogOCRMaxSegmenterNormalizationModeConstants.Global;

            case(ccOCCharSegmentRunParams.NormalizationMode.Local):
                return Cognex.VisionPro.OCRMax.CogOCRMaxSegmenterNormalizationModeConstants.Local;

            case(ccOCCharSegmentRunParams.NormalizationMode.LocalAdvanced):
                return Cognex.VisionPro.OCRMax.CogOCRMaxSegmenterNormalizationModeConstants.LocalAdvanced;

            default:
                throw new System.ArgumentException("Invalid enumeration value");
        }
    }

    /// <summary>
    /// Inverse of ToOcrNormalizationMode over the same four values.
    /// </summary>
    internal unsafe static ccOCCharSegmentRunParams.NormalizationMode FromOcrNormalizationMode(Cognex.VisionPro.OCRMax.CogOCRMaxSegmenterNormalizationModeConstants vproValue)
    {
        switch (vproValue)
        {
            case(Cognex.VisionPro.OCRMax.CogOCRMaxSegmenterNormalizationModeConstants.None):
                return ccOCCharSegmentRunParams.NormalizationMode.None;

            case(Cognex.VisionPro.OCRMax.CogOCRMaxSegmenterNormalizationModeConstants.Global):
                return ccOCCharSegmentRunParams.NormalizationMode.Global;

            case(Cognex.VisionPro.OCRMax.CogOCRMaxSegmenterNormalizationModeConstants.Local):
                return ccOCCharSegmentRunParams.NormalizationMode.Local;

            case(Cognex.VisionPro.OCRMax.CogOCRMaxSegmenterNormalizationModeConstants.LocalAdvanced):
                return ccOCCharSegmentRunParams.NormalizationMode.LocalAdvanced;

            default:
                throw new System.ArgumentException("Invalid enumeration value");
        }
    }

    /// <summary>
    /// Maps the three fragment merge modes by matching name.
    /// </summary>
    internal unsafe static Cognex.VisionPro.OCRMax.CogOCRMaxSegmenterCharacterFragmentMergeModeConstants ToOcrFragmentMergeMode(ccOCCharSegmentRunParams.CharacterFragmentMergeMode norbelorValue)
    {
        switch (norbelorValue)
        {
            case(ccOCCharSegmentRunParams.CharacterFragmentMergeMode.RequireOverlap):
                return Cognex.VisionPro.OCRMax.CogOCRMaxSegmenterCharacterFragmentMergeModeConstants.RequireOverlap;

            case(ccOCCharSegmentRunParams.CharacterFragmentMergeMode.SpecifyMinIntercharacterGap):
                return Cognex.VisionPro.OCRMax.CogOCRMaxSegmenterCharacterFragmentMergeModeConstants.SpecifyMinIntercharacterGap;

            case(ccOCCharSegmentRunParams.CharacterFragmentMergeMode.SpecifyGaps):
                return Cognex.VisionPro.OCRMax.CogOCRMaxSegmenterCharacterFragmentMergeModeConstants.SpecifyGaps;

            default:
                throw new System.ArgumentException("Invalid enumeration value");
        }
    }

    /// <summary>
    /// Inverse of ToOcrFragmentMergeMode; any unlisted value throws ArgumentException.
    /// </summary>
    internal unsafe static ccOCCharSegmentRunParams.CharacterFragmentMergeMode FromOcrFragmentMergeMode(Cognex.VisionPro.OCRMax.CogOCRMaxSegmenterCharacterFragmentMergeModeConstants vproValue)
    {
        switch (vproValue)
        {
            case(Cognex.VisionPro.OCRMax.CogOCRMaxSegmenterCharacterFragmentMergeModeConstants.RequireOverlap):
                return ccOCCharSegmentRunParams.CharacterFragmentMergeMode.RequireOverlap;

            case(Cognex.VisionPro.OCRMax.CogOCRMaxSegmenterCharacterFragmentMergeModeConstants.SpecifyMinIntercharacterGap):
                return ccOCCharSegmentRunParams.CharacterFragmentMergeMode.SpecifyMinIntercharacterGap;

            case(Cognex.VisionPro.OCRMax.CogOCRMaxSegmenterCharacterFragmentMergeModeConstants.SpecifyGaps):
                return ccOCCharSegmentRunParams.CharacterFragmentMergeMode.SpecifyGaps;

            default:
                throw new System.ArgumentException("Invalid enumeration value");
        }
    }

    /// <summary>
    /// Maps the three character width types: Unknown, Fixed and Variable.
    /// </summary>
    internal unsafe static Cognex.VisionPro.OCRMax.CogOCRMaxSegmenterFontCharWidthTypeConstants ToOcrCharWidthType(ccOCRDefs.FontCharWidthType norbelorValue)
    {
        switch (norbelorValue)
        {
            case(ccOCRDefs.FontCharWidthType.Unknown):
                return Cognex.VisionPro.OCRMax.CogOCRMaxSegmenterFontCharWidthTypeConstants.Unknown;

            case(ccOCRDefs.FontCharWidthType.Fixed):
                return Cognex.VisionPro.OCRMax.CogOCRMaxSegmenterFontCharWidthTypeConstants.Fixed;

            case(ccOCRDefs.FontCharWidthType.Variable):
                return Cognex.VisionPro.OCRMax.CogOCRMaxSegmenterFontCharWidthTypeConstants.Variable;

            default:
                throw new System.ArgumentException("Invalid enumeration value");
        }
    }

    /// <summary>
    /// Inverse of ToOcrCharWidthType over the same three values.
    /// </summary>
    internal unsafe static ccOCRDefs.FontCharWidthType FromOcrCharWidthType(Cognex.VisionPro.OCRMax.CogOCRMaxSegmenterFontCharWidthTypeConstants vproValue)
    {
        switch (vproValue)
        {
            case(Cognex.VisionPro.OCRMax.CogOCRMaxSegmenterFontCharWidthTypeConstants.Unknown):
                return ccOCRDefs.FontCharWidthType.Unknown;

            case(Cognex.VisionPro.OCRMax.CogOCRMaxSegmenterFontCharWidthTypeConstants.Fixed):
                return ccOCRDefs.FontCharWidthType.Fixed;

            case(Cognex.VisionPro.OCRMax.CogOCRMaxSegmenterFontCharWidthTypeConstants.Variable):
                return ccOCRDefs.FontCharWidthType.Variable;

            default:
                throw new System.ArgumentException("Invalid enumeration value");
        }
    }

    /// <summary>
    /// Maps four pitch types; Proportional and Variable are separate cases.
    /// </summary>
    internal unsafe static Cognex.VisionPro.OCRMax.CogOCRMaxSegmenterFontPitchTypeConstants ToOcrPitchType(ccOCRDefs.FontPitchType norbelorValue)
    {
        switch (norbelorValue)
        {
            case(ccOCRDefs.FontPitchType.Unknown):
                return Cognex.VisionPro.OCRMax.CogOCRMaxSegmenterFontPitchTypeConstants.Unknown;

            case(ccOCRDefs.FontPitchType.Fixed):
                return Cognex.VisionPro.OCRMax.CogOCRMaxSegmenterFontPitchTypeConstants.Fixed;

            case(ccOCRDefs.FontPitchType.Proportional):
                return Cognex.VisionPro.OCRMax.CogOCRMaxSegmenterFontPitchTypeConstants.Proportional;

            case(ccOCRDefs.FontPitchType.Variable):
                return Cognex.VisionPro.OCRMax.CogOCRMaxSegmenterFontPitchTypeConstants.Variable;

            default:
                throw new System.ArgumentException("Invalid enumeration value");
        }
    }

    /// <summary>
    /// Inverse of ToOcrPitchType over the same four values.
    /// </summary>
    internal unsafe static ccOCRDefs.FontPitchType FromOcrPitchType(Cognex.VisionPro.OCRMax.CogOCRMaxSegmenterFontPitchTypeConstants vproValue)
    {
        switch (vproValue)
        {
            case(Cognex.VisionPro.OCRMax.CogOCRMaxSegmenterFontPitchTypeConstants.Unknown):
                return ccOCRDefs.FontPitchType.Unknown;

            case(Cognex.VisionPro.OCRMax.CogOCRMaxSegmenterFontPitchTypeConstants.Fixed):
                return ccOCRDefs.FontPitchType.Fixed;

            case(Cognex.VisionPro.OCRMax.CogOCRMaxSegmenterFontPitchTypeConstants.Proportional):
                return ccOCRDefs.FontPitchType.Proportional;

            case(Cognex.VisionPro.OCRMax.CogOCRMaxSegmenterFontPitchTypeConstants.Variable):
                return ccOCRDefs.FontPitchType.Variable;

            default:
                throw new System.ArgumentException("Invalid enumeration value");
        }
    }

    /// <summary>
    /// Maps Unknown and the three pitch metrics (left to left, center to center, right to right).
    /// </summary>
    internal unsafe static Cognex.VisionPro.OCRMax.CogOCRMaxSegmenterFontPitchMetricConstants ToOcrPitchMetric(ccOCRDefs.FontPitchMetric norbelorValue)
    {
        switch (norbelorValue)
        {
            case(ccOCRDefs.FontPitchMetric.Unknown):
                return Cognex.VisionPro.OCRMax.CogOCRMaxSegmenterFontPitchMetricConstants.Unknown;

            case(ccOCRDefs.FontPitchMetric.LeftToLeft):
                return Cognex.VisionPro.OCRMax.CogOCRMaxSegmenterFontPitchMetricConstants.LeftToLeft;

            case(ccOCRDefs.FontPitchMetric.CenterToCenter):
                return Cognex.VisionPro.OCRMax.CogOCRMaxSegmenterFontPitchMetricConstants.CenterToCenter;

            case(ccOCRDefs.FontPitchMetric.RightToRight):
                return Cognex.VisionPro.OCRMax.CogOCRMaxSegmenterFontPitchMetricConstants.RightToRight;

            default:
                throw new System.ArgumentException("Invalid enumeration value");
        }
    }

    /// <summary>
    /// Inverse of ToOcrPitchMetric; any unlisted value throws ArgumentException.
    /// </summary>
    internal unsafe static ccOCRDefs.FontPitchMetric FromOcrPitchMetric(Cognex.VisionPro.OCRMax.CogOCRMaxSegmenterFontPitchMetricConstants vproValue)
    {
        switch (vproValue)
        {
            case(Cognex.VisionPro.OCRMax.CogOCRMaxSegmenterFontPitchMetricConstants.Unknown):
                return ccOCRDefs.FontPitchMetric.Unknown;

            case(Cognex.VisionPro.OCRMax.CogOCRMaxSegmenterFontPitchMetricConstants.LeftToLeft):
                return ccOCRDefs.FontPitchMetric.LeftToLeft;

            case(Cognex.VisionPro.OCRMax.CogOCRMaxSegmenterFontPitchMetricConstants.CenterToCenter):
                return ccOCRDefs.FontPitchMetric.CenterToCenter;

            case(Cognex.VisionPro.OCRMax.CogOCRMaxSegmenterFontPitchMetricConstants.RightToRight):
                return ccOCRDefs.FontPitchMetric.RightToRight;

            default:
                throw new System.ArgumentException("Invalid enumeration value");
        }
    }

    /// <summary>
    /// Maps the three classifier position statuses in the native to managed direction only; any
    /// other value throws.
    /// </summary>
    internal unsafe static Cognex.VisionPro.OCRMax.CogOCRMaxClassifierPositionStatusConstants ToOcrPositionStatus(ccOCRClassifierDefs.PositionStatus norbelorValue)
    {
        switch (norbelorValue)
        {
            case(ccOCRClassifierDefs.PositionStatus.Read):
                return Cognex.VisionPro.OCRMax.CogOCRMaxClassifierPositionStatusConstants.Read;

            case(ccOCRClassifierDefs.PositionStatus.Confused):
                return Cognex.VisionPro.OCRMax.CogOCRMaxClassifierPositionStatusConstants.Confused;

            case(ccOCRClassifierDefs.PositionStatus.Failed):
                return Cognex.VisionPro.OCRMax.CogOCRMaxClassifierPositionStatusConstants.Failed;

            default:
                throw new System.ArgumentException("Invalid enumeration value");
        }
    }

    /// <summary>
    /// Maps the three confusion explanations in the native to managed direction; any other value
    /// throws ArgumentException.
    /// </summary>
    internal unsafe static Cognex.VisionPro.OCRMax.CogOCRMaxClassifierConfusionExplanationConstants ToOcrConfusionExplanation(ccOCRClassifierDefs.ConfusionExplanation norbelorValue)
    {
        switch (norbelorValue)
        {
            case(ccOCRClassifierDefs.ConfusionExplanation.NotConfused):
                return Cognex.VisionPro.OCRMax.CogOCRMaxClassifierConfusionExplanationConstants.NotConfused;

            case(ccOCRClassifierDefs.ConfusionExplanation.ConfidenceScoreTooLow):
                return Cognex.VisionPro.OCRMax.CogOCRMaxClassifierConfusionExplanationConstants.ConfidenceScoreTooLow;

            case(ccOCRClassifierDefs.ConfusionExplanation.ClassificationValidationFailure):
                return Cognex.VisionPro.OCRMax.CogOCRMaxClassifierConfusionExplanationConstants.ClassificationValidationFailure;

            default:
                throw new System.ArgumentException("Invalid enumeration value");
        }
    }

    /// <summary>
    /// Maps the three classifier algorithms: Basic, BasicWithValidation and BasicFast.
    /// </summary>
    internal unsafe static Cognex.VisionPro.OCRMax.CogOCRMaxClassifierAlgorithmConstants ToOcrAlgorithm(ccOCRClassifierDefs.Algorithm norbelorValue)
    {
        switch (norbelorValue)
        {
            case(ccOCRClassifierDefs.Algorithm.Basic):
                return Cognex.VisionPro.OCRMax.CogOCRMaxClassifierAlgorithmConstants.Basic;

            case(ccOCRClassifierDefs.Algorithm.BasicWithValidation):
                return Cognex.VisionPro.OCRMax.CogOCRMaxClassifierAlgorithmConstants.BasicWithValidation;

            case(ccOCRClassifierDefs.Algorithm.BasicFast):
                return Cognex.VisionPro.OCRMax.CogOCRMaxClassifierAlgorithmConstants.BasicFast;

            default:
                throw new System.ArgumentException("Invalid enumeration value");
        }
    }

    /// <summary>
    /// Inverse of ToOcrAlgorithm over the same three values.
    /// </summary>
    internal unsafe static ccOCRClassifierDefs.Algorithm FromOcrAlgorithm(Cognex.VisionPro.OCRMax.CogOCRMaxClassifierAlgorithmConstants vproValue)
    {
        switch (vproValue)
        {
            case(Cognex.VisionPro.OCRMax.CogOCRMaxClassifierAlgorithmConstants.Basic):
                return ccOCRClassifierDefs.Algorithm.Basic;

            case(Cognex.VisionPro.OCRMax.CogOCRMaxClassifierAlgorithmConstants.BasicWithValidation):
                return ccOCRClassifierDefs.Algorithm.BasicWithValidation;

            case(Cognex.VisionPro.OCRMax.CogOCRMaxClassifierAlgorithmConstants.BasicFast):
                return ccOCRClassifierDefs.Algorithm.BasicFast;

            default:
                throw new System.ArgumentException("Invalid enumeration value");
        }
    }

    /// <summary>
    /// Maps the three aspect modes: Ignore, Maintain and Disambiguate.
    /// </summary>
    internal unsafe static Cognex.VisionPro.OCRMax.CogOCRMaxClassifierAspectModeConstants ToOcrAspectMode(ccOCRClassifierDefs.AspectMode norbelorValue)
    {
        switch (norbelorValue)
        {
            case(ccOCRClassifierDefs.AspectMode.Ignore):
                return Cognex.VisionPro.OCRMax.CogOCRMaxClassifierAspectModeConstants.Ignore;

            case(ccOCRClassifierDefs.AspectMode.Maintain):
                return Cognex.VisionPro.OCRMax.CogOCRMaxClassifierAspectModeConstants.Maintain;

            case(ccOCRClassifierDefs.AspectMode.Disambiguate):
                return Cognex.VisionPro.OCRMax.CogOCRMaxClassifierAspectModeConstants.Disambiguate;

            default:
                throw new System.ArgumentException("Invalid enumeration value");
        }
    }

    /// <summary>
    /// Inverse of ToOcrAspectMode; any unlisted value throws ArgumentException.
    /// </summary>
    internal unsafe static ccOCRClassifierDefs.AspectMode FromOcrAspectMode(Cognex.VisionPro.OCRMax.CogOCRMaxClassifierAspectModeConstants vproValue)
    {
        switch (vproValue)
        {
            case(Cognex.VisionPro.OCRMax.CogOCRMaxClassifierAspectModeConstants.Ignore):
                return ccOCRClassifierDefs.AspectMode.Ignore;

            case(Cognex.VisionPro.OCRMax.CogOCRMaxClassifierAspectModeConstants.Maintain):
                return ccOCRClassifierDefs.AspectMode.Maintain;

            case(Cognex.VisionPro.OCRMax.CogOCRMaxClassifierAspectModeConstants.Disambiguate):
                return ccOCRClassifierDefs.AspectMode.Disambiguate;

            default:
                throw new System.ArgumentException("Invalid enumeration value");
        }
    }
}
