/*
 * Exposes one static Bitmap property per named image entry. Each getter passes a string key,
 * spelled exactly like the property's own name, together with the current resourceCulture to
 * ResourceManager.GetObject, then casts the result to System.Drawing.Bitmap. The keys come in
 * groups of four per name stem: _16, _32, Disabled_16 and Disabled_32. Nothing is stored between
 * reads, so every access does a fresh lookup. The only state the getters share is ResourceManager
 * and resourceCulture, and those are read at the moment of each access.
 */
namespace Cognex.Explorer
{
    public partial class IconResources
    {
        /// <summary>
        /// The pattern starts here and every property below repeats it. The getter forwards the
        /// literal key and resourceCulture to ResourceManager.GetObject and hands the result back
        /// as a Bitmap. No other logic is involved, so a property's behaviour depends entirely on
        /// whether its key resolves. For example, reading IconResources.job_CenterAlign_16 calls
        /// GetObject("job_CenterAlign_16", resourceCulture) and returns whatever that produces,
        /// after the cast.
        /// </summary>
        public static global::System.Drawing.Bitmap job_CenterAlign_16
        {
            get
            {
                // The lookup key is a separate string literal, not derived from the property name.
                // Renaming the property leaves the key alone, and editing the key silently points
                // the property at a different entry or at none. The two only line up because they
                // have been typed identically, so keep them in step when changing either.
                object obj = ResourceManager.GetObject("job_CenterAlign_16", resourceCulture);
                // The direct cast sets the failure behaviour for the caller. A null result passes
                // through as a null Bitmap, so code using the value must handle that. An object of
                // any other type, such as a System.Drawing.Icon stored under this key, throws
                // InvalidCastException at the point of the property read, not when the image is
                // drawn.
                return ((global::System.Drawing.Bitmap)obj);
            }
        }

        /// <summary>
        /// The _32 key is looked up on its own and there is no fallback to the _16 entry. If
        /// "job_CenterAlign_32" resolves to nothing, this returns null even when the _16 image
        /// exists.
        /// </summary>
        public static global::System.Drawing.Bitmap job_CenterAlign_32
        {
            get
            {
                object obj = ResourceManager.GetObject("job_CenterAlign_32", resourceCulture);
                return ((global::System.Drawing.Bitmap)obj);
            }
        }

        /// <summary>
        /// The Disabled variants are plain sibling keys. This code has no notion of enabled state,
        /// so the caller must pick the Disabled property itself. Passing the enabled image where
        /// the Disabled one is wanted raises no error here.
        /// </summary>
        public static global::System.Drawing.Bitmap job_CenterAlignDisabled_16
        {
            get
            {
                // resourceCulture is read at the time of the call. Assigning a different value to
                // it changes what every later read of every property here asks for, while values
                // already handed out stay as they are.
                object obj = ResourceManager.GetObject("job_CenterAlignDisabled_16", resourceCulture);
                return ((global::System.Drawing.Bitmap)obj);
            }
        }

        public static global::System.Drawing.Bitmap job_CenterAlignDisabled_32
        {
            get
            {
                object obj = ResourceManager.GetObject("job_CenterAlignDisabled_32", resourceCulture);
                return ((global::System.Drawing.Bitmap)obj);
            }
        }

        /// <summary>
        /// A new name stem begins and repeats the four-key layout. Adding a stem means adding four
        /// properties, each with its own matching key literal; none are generated from the others.
        /// </summary>
        public static global::System.Drawing.Bitmap job_DecreaseDecimal_16
        {
            get
            {
                // Since there is no backing field, each read repeats the GetObject call. A caller
                // that reads the same property many times, for example once per item in a loop,
                // pays the lookup every time. Holding the result in a local keeps that to one
                // call.
                object obj = ResourceManager.GetObject("job_DecreaseDecimal_16", resourceCulture);
                return ((global::System.Drawing.Bitmap)obj);
            }
        }

        public static global::System.Drawing.Bitmap job_DecreaseDecimal_32
        {
            get
            {
                object obj = ResourceManager.GetObject("job_DecreaseDecimal_32", resourceCulture);
                return ((global::System.Drawing.Bitmap)obj);
            }
        }

        public static global::System.Drawing.Bitmap job_DecreaseDecimalDisabled_16
        {
            get
            {
                object obj = ResourceManager.GetObject("job_DecreaseDecimalDisabled_16", resourceCulture);
                return ((global::System.Drawing.Bitmap)obj);
            }
        }

        public static global::System.Drawing.Bitmap job_DecreaseDecimalDisabled_32
        {
            get
            {
                object obj = ResourceManager.GetObject("job_DecreaseDecimalDisabled_32", resourceCulture);
                return ((global::System.Drawing.Bitmap)obj);
            }
        }

        /// <summary>
        /// job_DecreaseFont and job_IncreaseFont further down are independent keys with no link in
        /// code. Replacing one image does not affect the other.
        /// </summary>
        public static global::System.Drawing.Bitmap job_DecreaseFont_16
        {
            get
            {
                object obj = ResourceManager.GetObject("job_DecreaseFont_16", resourceCulture);
                return ((global::System.Drawing.Bitmap)obj);
            }
        }

        public static global::System.Drawing.Bitmap job_DecreaseFont_32
        {
            get
            {
                object obj = ResourceManager.GetObject("job_DecreaseFont_32", resourceCulture);
                return ((global::System.Drawing.Bitmap)obj);
            }
        }

        public static global::System.Drawing.Bitmap job_DecreaseFontDisabled_16
        {
            get
            {
                object obj = ResourceManager.GetObject("job_DecreaseFontDisabled_16", resourceCulture);
                return ((global::System.Drawing.Bitmap)obj);
            }
        }

        public static global::System.Drawing.Bitmap job_DecreaseFontDisabled_32
        {
            get
            {
                object obj = ResourceManager.GetObject("job_DecreaseFontDisabled_32", resourceCulture);
                return ((global::System.Drawing.Bitmap)obj);
            }
        }

        /// <summary>
        /// Each access is a separate static property read. Code comparing two reads of the same
        /// property by reference should not assume the same object comes back, because this getter
        /// does not keep one.
        /// </summary>
        public static global::System.Drawing.Bitmap job_DecreaseGridOpacity_16
        {
            get
            {
                object obj = ResourceManager.GetObject("job_DecreaseGridOpacity_16", resourceCulture);
                return ((global::System.Drawing.Bitmap)obj);
            }
        }

        public static global::System.Drawing.Bitmap job_DecreaseGridOpacity_32
        {
            get
            {
                object obj = ResourceManager.GetObject("job_DecreaseGridOpacity_32", resourceCulture);
                return ((global::System.Drawing.Bitmap)obj);
            }
        }

        public static global::System.Drawing.Bitmap job_DecreaseGridOpacityDisabled_16
        {
            get
            {
                object obj = ResourceManager.GetObject("job_DecreaseGridOpacityDisabled_16", resourceCulture);
                return ((global::System.Drawing.Bitmap)obj);
            }
        }

        public static global::System.Drawing.Bitmap job_DecreaseGridOpacityDisabled_32
        {
            get
            {
                object obj = ResourceManager.GetObject("job_DecreaseGridOpacityDisabled_32", resourceCulture);
                return ((global::System.Drawing.Bitmap)obj);
            }
        }

        /// <summary>
        /// The members appear in case-insensitive alphabetical order of their keys, with each base
        /// key directly before its Disabled form. Member order has no runtime effect, but inserting
        /// new stems in sorted position keeps the four-key groups easy to check.
        /// </summary>
        public static global::System.Drawing.Bitmap job_EyeDropper_16
        {
            get
            {
                object obj = ResourceManager.GetObject("job_EyeDropper_16", resourceCulture);
                return ((global::System.Drawing.Bitmap)obj);
            }
        }

        public static global::System.Drawing.Bitmap job_EyeDropper_32
        {
            get
            {
                object obj = ResourceManager.GetObject("job_EyeDropper_32", resourceCulture);
                return ((global::System.Drawing.Bitmap)obj);
            }
        }

        public static global::System.Drawing.Bitmap job_EyeDropperDisabled_16
        {
            get
            {
                object obj = ResourceManager.GetObject("job_EyeDropperDisabled_16", resourceCulture);
                return ((global::System.Drawing.Bitmap)obj);
            }
        }

        public static global::System.Drawing.Bitmap job_EyeDropperDisabled_32
        {
            get
            {
                object obj = ResourceManager.GetObject("job_EyeDropperDisabled_32", resourceCulture);
                return ((global::System.Drawing.Bitmap)obj);
            }
        }

        /// <summary>
        /// A missing entry here shows up only when the property is read. This class does no
        /// up-front validation, so a misspelled key is not detected until something asks for the
        /// image.
        /// </summary>
        public static global::System.Drawing.Bitmap job_ForegroundColor_16
        {
            get
            {
                object obj = ResourceManager.GetObject("job_ForegroundColor_16", resourceCulture);
                return ((global::System.Drawing.Bitmap)obj);
            }
        }

        public static global::System.Drawing.Bitmap job_ForegroundColor_32
        {
            get
            {
                object obj = ResourceManager.GetObject("job_ForegroundColor_32", resourceCulture);
                return ((global::System.Drawing.Bitmap)obj);
            }
        }

        public static global::System.Drawing.Bitmap job_ForegroundColorDisabled_16
        {
            get
            {
                object obj = ResourceManager.GetObject("job_ForegroundColorDisabled_16", resourceCulture);
                return ((global::System.Drawing.Bitmap)obj);
            }
        }

        public static global::System.Drawing.Bitmap job_ForegroundColorDisabled_32
        {
            get
            {
                object obj = ResourceManager.GetObject("job_ForegroundColorDisabled_32", resourceCulture);
                return ((global::System.Drawing.Bitmap)obj);
            }
        }

        /// <summary>
        /// The _16 and _32 properties differ only in their key suffix. Anything that depends on the
        /// size of the image comes from the stored entry, not from this code.
        /// </summary>
        public static global::System.Drawing.Bitmap job_FormatCell_16
        {
            get
            {
                object obj = ResourceManager.GetObject("job_FormatCell_16", resourceCulture);
                return ((global::System.Drawing.Bitmap)obj);
            }
        }

        public static global::System.Drawing.Bitmap job_FormatCell_32
        {
            get
            {
                object obj = ResourceManager.GetObject("job_FormatCell_32", resourceCulture);
                return ((global::System.Drawing.Bitmap)obj);
            }
        }

        public static global::System.Drawing.Bitmap job_FormatCellDisabled_16
        {
            get
            {
                object obj = ResourceManager.GetObject("job_FormatCellDisabled_16", resourceCulture);
                return ((global::System.Drawing.Bitmap)obj);
            }
        }

        public static global::System.Drawing.Bitmap job_FormatCellDisabled_32
        {
            get
            {
                object obj = ResourceManager.GetObject("job_FormatCellDisabled_32", resourceCulture);
                return ((global::System.Drawing.Bitmap)obj);
            }
        }

        /// <summary>
        /// The cast on the following lines is the only type check. The key could name an entry of
        /// any type, and the mismatch would surface as an exception on read.
        /// </summary>
        public static global::System.Drawing.Bitmap job_FormatColumnWidth_16
        {
            get
            {
                object obj = ResourceManager.GetObject("job_FormatColumnWidth_16", resourceCulture);
                return ((global::System.Drawing.Bitmap)obj);
            }
        }

        public static global::System.Drawing.Bitmap job_FormatColumnWidth_32
        {
            get
            {
                object obj = ResourceManager.GetObject("job_FormatColumnWidth_32", resourceCulture);
                return ((global::System.Drawing.Bitmap)obj);
            }
        }

        public static global::System.Drawing.Bitmap job_FormatColumnWidthDisabled_16
        {
            get
            {
                object obj = ResourceManager.GetObject("job_FormatColumnWidthDisabled_16", resourceCulture);
                return ((global::System.Drawing.Bitmap)obj);
            }
        }

        public static global::System.Drawing.Bitmap job_FormatColumnWidthDisabled_32
        {
            get
            {
                object obj = ResourceManager.GetObject("job_FormatColumnWidthDisabled_32", resourceCulture);
                return ((global::System.Drawing.Bitmap)obj);
            }
        }

        /// <summary>
        /// Each getter has no parameters and no side effects beyond the lookup. That makes the
        /// properties usable from static initialisers and designer code without an instance of
        /// IconResources.
        /// </summary>
        public static global::System.Drawing.Bitmap job_FormatRowHeight_16
        {
            get
            {
                object obj = ResourceManager.GetObject("job_FormatRowHeight_16", resourceCulture);
                return ((global::System.Drawing.Bitmap)obj);
            }
        }

        public static global::System.Drawing.Bitmap job_FormatRowHeight_32
        {
            get
            {
                object obj = ResourceManager.GetObject("job_FormatRowHeight_32", resourceCulture);
                return ((global::System.Drawing.Bitmap)obj);
            }
        }

        public static global::System.Drawing.Bitmap job_FormatRowHeightDisabled_16
        {
            get
            {
                object obj = ResourceManager.GetObject("job_FormatRowHeightDisabled_16", resourceCulture);
                return ((global::System.Drawing.Bitmap)obj);
            }
        }

        public static global::System.Drawing.Bitmap job_FormatRowHeightDisabled_32
        {
            get
            {
                object obj = ResourceManager.GetObject("job_FormatRowHeightDisabled_32", resourceCulture);
                return ((global::System.Drawing.Bitmap)obj);
            }
        }

        /// <summary>
        /// The Increase stems mirror the Decrease stems above, each with its own four keys. A new
        /// image added for one direction does not appear in the other unless its properties are
        /// added too.
        /// </summary>
        public static global::System.Drawing.Bitmap job_IncreaseDecimal_16
        {
            get
            {
                object obj = ResourceManager.GetObject("job_IncreaseDecimal_16", resourceCulture);
                return ((global::System.Drawing.Bitmap)obj);
            }
        }

        public static global::System.Drawing.Bitmap job_IncreaseDecimal_32
        {
            get
            {
                object obj = ResourceManager.GetObject("job_IncreaseDecimal_32", resourceCulture);
                return ((global::System.Drawing.Bitmap)obj);
            }
        }

        public static global::System.Drawing.Bitmap job_IncreaseDecimalDisabled_16
        {
            get
            {
                object obj = ResourceManager.GetObject("job_IncreaseDecimalDisabled_16", resourceCulture);
                return ((global::System.Drawing.Bitmap)obj);
            }
        }

        public static global::System.Drawing.Bitmap job_IncreaseDecimalDisabled_32
        {
            get
            {
                object obj = ResourceManager.GetObject("job_IncreaseDecimalDisabled_32", resourceCulture);
                return ((global::System.Drawing.Bitmap)obj);
            }
        }

        public static global::System.Drawing.Bitmap job_IncreaseFont_16
        {
            get
            {
                object obj = ResourceManager.GetObject("job_IncreaseFont_16", resourceCulture);
                return ((global::System.Drawing.Bitmap)obj);
            }
        }

        public static global::System.Drawing.Bitmap job_IncreaseFont_32
        {
            get
            {
                object obj = ResourceManager.GetObject("job_IncreaseFont_32", resourceCulture);
                return ((global::System.Drawing.Bitmap)obj);
            }
        }

        public static global::System.Drawing.Bitmap job_IncreaseFontDisabled_16
        {
            get
            {
                object obj = ResourceManager.GetObject("job_IncreaseFontDisabled_16", resourceCulture);
                return ((global::System.Drawing.Bitmap)obj);
            }
        }

        public static global::System.Drawing.Bitmap job_IncreaseFontDisabled_32
        {
            get
            {
                object obj = ResourceManager.GetObject("job_IncreaseFontDisabled_32", resourceCulture);
                return ((global::System.Drawing.Bitmap)obj);
            }
        }

        public static global::System.Drawing.Bitmap job_IncreaseGridOpacity_16
        {
            get
            {
                object obj = ResourceManager.GetObject("job_IncreaseGridOpacity_16", resourceCulture);
                return ((global::System.Drawing.Bitmap)obj);
            }
        }

        public static global::System.Drawing.Bitmap job_IncreaseGridOpacity_32
        {
            get
            {
                object obj = ResourceManager.GetObject("job_IncreaseGridOpacity_32", resourceCulture);
                return ((global::System.Drawing.Bitmap)obj);
            }
        }

        public static global::System.Drawing.Bitmap job_IncreaseGridOpacityDisabled_16
        {
            get
            {
                object obj = ResourceManager.GetObject("job_IncreaseGridOpacityDisabled_16", resourceCulture);
                return ((global::System.Drawing.Bitmap)obj);
            }
        }

        public static global::System.Drawing.Bitmap job_IncreaseGridOpacityDisabled_32
        {
            get
            {
                object obj = ResourceManager.GetObject("job_IncreaseGridOpacityDisabled_32", resourceCulture);
                return ((global::System.Drawing.Bitmap)obj);
            }
        }

        /// <summary>
        /// Each stem has four getters of the same shape. A stem with only some of the four
        /// properties would still compile, so a missing variant is caught only by reading the code
        /// or by a null at runtime.
        /// </summary>
        public static global::System.Drawing.Bitmap job_Italic_16
        {
            get
            {
                object obj = ResourceManager.GetObject("job_Italic_16", resourceCulture);
                return ((global::System.Drawing.Bitmap)obj);
            }
        }

        public static global::System.Drawing.Bitmap job_Italic_32
        {
            get
            {
                object obj = ResourceManager.GetObject("job_Italic_32", resourceCulture);
                return ((global::System.Drawing.Bitmap)obj);
            }
        }

        public static global::System.Drawing.Bitmap job_ItalicDisabled_16
        {
            get
            {
                object obj = ResourceManager.GetObject("job_ItalicDisabled_16", resourceCulture);
                return ((global::System.Drawing.Bitmap)obj);
            }
        }

        public static global::System.Drawing.Bitmap job_ItalicDisabled_32
        {
            get
            {
                object obj = ResourceManager.GetObject("job_ItalicDisabled_32", resourceCulture);
                return ((global::System.Drawing.Bitmap)obj);
            }
        }

        public static global::System.Drawing.Bitmap job_LeftAlign_16
        {
            get
            {
                object obj = ResourceManager.GetObject("job_LeftAlign_16", resourceCulture);
                return ((global::System.Drawing.Bitmap)obj);
            }
        }

        public static global::System.Drawing.Bitmap job_LeftAlign_32
        {
            get
            {
                object obj = ResourceManager.GetObject("job_LeftAlign_32", resourceCulture);
                return ((global::System.Drawing.Bitmap)obj);
            }
        }

        public static global::System.Drawing.Bitmap job_LeftAlignDisabled_16
        {
            get
            {
                object obj = ResourceManager.GetObject("job_LeftAlignDisabled_16", resourceCulture);
                return ((global::System.Drawing.Bitmap)obj);
            }
        }

        public static global::System.Drawing.Bitmap job_LeftAlignDisabled_32
        {
            get
            {
                object obj = ResourceManager.GetObject("job_LeftAlignDisabled_32", resourceCulture);
                return ((global::System.Drawing.Bitmap)obj);
            }
        }

        /// <summary>
        /// Two reads of job_Pointer_16 and job_PointerDisabled_16 are two separate lookups with
        /// different keys. Swapping between them according to state costs a GetObject call each
        /// time.
        /// </summary>
        public static global::System.Drawing.Bitmap job_Pointer_16
        {
            get
            {
                object obj = ResourceManager.GetObject("job_Pointer_16", resourceCulture);
                return ((global::System.Drawing.Bitmap)obj);
            }
        }

        public static global::System.Drawing.Bitmap job_Pointer_32
        {
            get
            {
                object obj = ResourceManager.GetObject("job_Pointer_32", resourceCulture);
                return ((global::System.Drawing.Bitmap)obj);
            }
        }

        public static global::System.Drawing.Bitmap job_PointerDisabled_16
        {
            get
            {
                object obj = ResourceManager.GetObject("job_PointerDisabled_16", resourceCulture);
                return ((global::System.Drawing.Bitmap)obj);
            }
        }

        public static global::System.Drawing.Bitmap job_PointerDisabled_32
        {
            get
            {
                object obj = ResourceManager.GetObject("job_PointerDisabled_32", resourceCulture);
                return ((global::System.Drawing.Bitmap)obj);
            }
        }

        public static global::System.Drawing.Bitmap job_RightAlign_16
        {
            get
            {
                object obj = ResourceManager.GetObject("job_RightAlign_16", resourceCulture);
                return ((global::System.Drawing.Bitmap)obj);
            }
        }

        public static global::System.Drawing.Bitmap job_RightAlign_32
        {
            get
            {
                object obj = ResourceManager.GetObject("job_RightAlign_32", resourceCulture);
                return ((global::System.Drawing.Bitmap)obj);
            }
        }

        public static global::System.Drawing.Bitmap job_RightAlignDisabled_16
        {
            get
            {
                object obj = ResourceManager.GetObject("job_RightAlignDisabled_16", resourceCulture);
                return ((global::System.Drawing.Bitmap)obj);
            }
        }

        public static global::System.Drawing.Bitmap job_RightAlignDisabled_32
        {
            get
            {
                object obj = ResourceManager.GetObject("job_RightAlignDisabled_32", resourceCulture);
                return ((global::System.Drawing.Bitmap)obj);
            }
        }

        /// <summary>
        /// Stems can be longer phrases, and the key must reproduce the whole phrase, including
        /// letter case exactly as typed.
        /// </summary>
        public static global::System.Drawing.Bitmap job_ShowImageSaturation_16
        {
            get
            {
                object obj = ResourceManager.GetObject("job_ShowImageSaturation_16", resourceCulture);
                return ((global::System.Drawing.Bitmap)obj);
            }
        }

        public static global::System.Drawing.Bitmap job_ShowImageSaturation_32
        {
            get
            {
                object obj = ResourceManager.GetObject("job_ShowImageSaturation_32", resourceCulture);
                return ((global::System.Drawing.Bitmap)obj);
            }
        }

        public static global::System.Drawing.Bitmap job_ShowImageSaturationDisabled_16
        {
            get
            {
                object obj = ResourceManager.GetObject("job_ShowImageSaturationDisabled_16", resourceCulture);
                return ((global::System.Drawing.Bitmap)obj);
            }
        }

        public static global::System.Drawing.Bitmap job_ShowImageSaturationDisabled_32
        {
            get
            {
                object obj = ResourceManager.GetObject("job_ShowImageSaturationDisabled_32", resourceCulture);
                return ((global::System.Drawing.Bitmap)obj);
            }
        }

        public static global::System.Drawing.Bitmap job_ThinPencil_16
        {
            get
            {
                object obj = ResourceManager.GetObject("job_ThinPencil_16", resourceCulture);
                return ((global::System.Drawing.Bitmap)obj);
            }
        }

        public static global::System.Drawing.Bitmap job_ThinPencil_32
        {
            get
            {
                object obj = ResourceManager.GetObject("job_ThinPencil_32", resourceCulture);
                return ((global::System.Drawing.Bitmap)obj);
            }
        }

        public static global::System.Drawing.Bitmap job_ThinPencilDisabled_16
        {
            get
            {
                object obj = ResourceManager.GetObject("job_ThinPencilDisabled_16", resourceCulture);
                return ((global::System.Drawing.Bitmap)obj);
            }
        }

        public static global::System.Drawing.Bitmap job_ThinPencilDisabled_32
        {
            get
            {
                object obj = ResourceManager.GetObject("job_ThinPencilDisabled_32", resourceCulture);
                return ((global::System.Drawing.Bitmap)obj);
            }
        }

        public static global::System.Drawing.Bitmap job_Underline_16
        {
            get
            {
                object obj = ResourceManager.GetObject("job_Underline_16", resourceCulture);
                return ((global::System.Drawing.Bitmap)obj);
            }
        }

        public static global::System.Drawing.Bitmap job_Underline_32
        {
            get
            {
                object obj = ResourceManager.GetObject("job_Underline_32", resourceCulture);
                return ((global::System.Drawing.Bitmap)obj);
            }
        }

        public static global::System.Drawing.Bitmap job_UnderlineDisabled_16
        {
            get
            {
                object obj = ResourceManager.GetObject("job_UnderlineDisabled_16", resourceCulture);
                return ((global::System.Drawing.Bitmap)obj);
            }
        }

        public static global::System.Drawing.Bitmap job_UnderlineDisabled_32
        {
            get
            {
                object obj = ResourceManager.GetObject("job_UnderlineDisabled_32", resourceCulture);
                return ((global::System.Drawing.Bitmap)obj);
            }
        }

        /// <summary>
        /// Names in the x-prefixed stems are used exactly as they stand, both in the property and
        /// in the key. They sort after the U stems and before the Z stems only because the ordering
        /// ignores case.
        /// </summary>
        public static global::System.Drawing.Bitmap job_xCameraTakePicture_16
        {
            get
            {
                // As with the other stems, the key literal repeats the full property name,
                // lowercase x included. Changing the case in one place but not the other makes the
                // two differ as strings.
                object obj = ResourceManager.GetObject("job_xCameraTakePicture_16", resourceCulture);
                return ((global::System.Drawing.Bitmap)obj);
            }
        }

        public static global::System.Drawing.Bitmap job_xCameraTakePicture_32
        {
            get
            {
                object obj = ResourceManager.GetObject("job_xCameraTakePicture_32", resourceCulture);
                return ((global::System.Drawing.Bitmap)obj);
            }
        }

        public static global::System.Drawing.Bitmap job_xCameraTakePictureDisabled_16
        {
            get
            {
                object obj = ResourceManager.GetObject("job_xCameraTakePictureDisabled_16", resourceCulture);
                return ((global::System.Drawing.Bitmap)obj);
            }
        }

        public static global::System.Drawing.Bitmap job_xCameraTakePictureDisabled_32
        {
            get
            {
                object obj = ResourceManager.GetObject("job_xCameraTakePictureDisabled_32", resourceCulture);
                return ((global::System.Drawing.Bitmap)obj);
            }
        }

        public static global::System.Drawing.Bitmap job_xCameraTakeVideo_16
        {
            get
            {
                object obj = ResourceManager.GetObject("job_xCameraTakeVideo_16", resourceCulture);
                return ((global::System.Drawing.Bitmap)obj);
            }
        }

        public static global::System.Drawing.Bitmap job_xCameraTakeVideo_32
        {
            get
            {
                object obj = ResourceManager.GetObject("job_xCameraTakeVideo_32", resourceCulture);
                return ((global::System.Drawing.Bitmap)obj);
            }
        }

        public static global::System.Drawing.Bitmap job_xCameraTakeVideoDisabled_16
        {
            get
            {
                object obj = ResourceManager.GetObject("job_xCameraTakeVideoDisabled_16", resourceCulture);
                return ((global::System.Drawing.Bitmap)obj);
            }
        }

        public static global::System.Drawing.Bitmap job_xCameraTakeVideoDisabled_32
        {
            get
            {
                object obj = ResourceManager.GetObject("job_xCameraTakeVideoDisabled_32", resourceCulture);
                return ((global::System.Drawing.Bitmap)obj);
            }
        }

        public static global::System.Drawing.Bitmap job_xHold_16
        {
            get
            {
                object obj = ResourceManager.GetObject("job_xHold_16", resourceCulture);
                return ((global::System.Drawing.Bitmap)obj);
            }
        }

        public static global::System.Drawing.Bitmap job_xHold_32
        {
            get
            {
                object obj = ResourceManager.GetObject("job_xHold_32", resourceCulture);
                return ((global::System.Drawing.Bitmap)obj);
            }
        }

        public static global::System.Drawing.Bitmap job_xHoldDisabled_16
        {
            get
            {
                object obj = ResourceManager.GetObject("job_xHoldDisabled_16", resourceCulture);
                return ((global::System.Drawing.Bitmap)obj);
            }
        }

        public static global::System.Drawing.Bitmap job_xHoldDisabled_32
        {
            get
            {
                object obj = ResourceManager.GetObject("job_xHoldDisabled_32", resourceCulture);
                return ((global::System.Drawing.Bitmap)obj);
            }
        }

        public static global::System.Drawing.Bitmap job_xPasteFormat_16
        {
            get
            {
                object obj = ResourceManager.GetObject("job_xPasteFormat_16", resourceCulture);
                return ((global::System.Drawing.Bitmap)obj);
            }
        }

        public static global::System.Drawing.Bitmap job_xPasteFormat_32
        {
            get
            {
                object obj = ResourceManager.GetObject("job_xPasteFormat_32", resourceCulture);
                return ((global::System.Drawing.Bitmap)obj);
            }
        }

        public static global::System.Drawing.Bitmap job_xPasteFormatDisabled_16
        {
            get
            {
                object obj = ResourceManager.GetObject("job_xPasteFormatDisabled_16", resourceCulture);
                return ((global::System.Drawing.Bitmap)obj);
            }
        }

        public static global::System.Drawing.Bitmap job_xPasteFormatDisabled_32
        {
            get
            {
                object obj = ResourceManager.GetObject("job_xPasteFormatDisabled_32", resourceCulture);
                return ((global::System.Drawing.Bitmap)obj);
            }
        }

        public static global::System.Drawing.Bitmap job_xTarget_16
        {
            get
            {
                object obj = ResourceManager.GetObject("job_xTarget_16", resourceCulture);
                return ((global::System.Drawing.Bitmap)obj);
            }
        }

        public static global::System.Drawing.Bitmap job_xTarget_32
        {
            get
            {
                object obj = ResourceManager.GetObject("job_xTarget_32", resourceCulture);
                return ((global::System.Drawing.Bitmap)obj);
            }
        }

        public static global::System.Drawing.Bitmap job_xTargetDisabled_16
        {
            get
            {
                object obj = ResourceManager.GetObject("job_xTargetDisabled_16", resourceCulture);
                return ((global::System.Drawing.Bitmap)obj);
            }
        }

        public static global::System.Drawing.Bitmap job_xTargetDisabled_32
        {
            get
            {
                object obj = ResourceManager.GetObject("job_xTargetDisabled_32", resourceCulture);
                return ((global::System.Drawing.Bitmap)obj);
            }
        }

        /// <summary>
        /// The digits inside this stem are part of the key text, so "job_Zoom1To1_16" must be
        /// matched character for character, digits included.
        /// </summary>
        public static global::System.Drawing.Bitmap job_Zoom1To1_16
        {
            get
            {
                object obj = ResourceManager.GetObject("job_Zoom1To1_16", resourceCulture);
                return ((global::System.Drawing.Bitmap)obj);
            }
        }

        public static global::System.Drawing.Bitmap job_Zoom1To1_32
        {
            get
            {
                object obj = ResourceManager.GetObject("job_Zoom1To1_32", resourceCulture);
                return ((global::System.Drawing.Bitmap)obj);
            }
        }

        public static global::System.Drawing.Bitmap job_Zoom1To1Disabled_16
        {
            get
            {
                object obj = ResourceManager.GetObject("job_Zoom1To1Disabled_16", resourceCulture);
                return ((global::System.Drawing.Bitmap)obj);
            }
        }

        public static global::System.Drawing.Bitmap job_Zoom1To1Disabled_32
        {
            get
            {
                object obj = ResourceManager.GetObject("job_Zoom1To1Disabled_32", resourceCulture);
                return ((global::System.Drawing.Bitmap)obj);
            }
        }

        /// <summary>
        /// The Zoom stems form six groups of four keys each, 24 properties in all, each resolved
        /// independently through the same GetObject call.
        /// </summary>
        public static global::System.Drawing.Bitmap job_ZoomIn_16
        {
            get
            {
                object obj = ResourceManager.GetObject("job_ZoomIn_16", resourceCulture);
                return ((global::System.Drawing.Bitmap)obj);
            }
        }

        public static global::System.Drawing.Bitmap job_ZoomIn_32
        {
            get
            {
                object obj = ResourceManager.GetObject("job_ZoomIn_32", resourceCulture);
                return ((global::System.Drawing.Bitmap)obj);
            }
        }

        public static global::System.Drawing.Bitmap job_ZoomInDisabled_16
        {
            get
            {
                object obj = ResourceManager.GetObject("job_ZoomInDisabled_16", resourceCulture);
                return ((global::System.Drawing.Bitmap)obj);
            }
        }

        public static global::System.Drawing.Bitmap job_ZoomInDisabled_32
        {
            get
            {
                object obj = ResourceManager.GetObject("job_ZoomInDisabled_32", resourceCulture);
                return ((global::System.Drawing.Bitmap)obj);
            }
        }

        public static global::System.Drawing.Bitmap job_ZoomOut_16
        {
            get
            {
                object obj = ResourceManager.GetObject("job_ZoomOut_16", resourceCulture);
                return ((global::System.Drawing.Bitmap)obj);
            }
        }

        public static global::System.Drawing.Bitmap job_ZoomOut_32
        {
            get
            {
                object obj = ResourceManager.GetObject("job_ZoomOut_32", resourceCulture);
                return ((global::System.Drawing.Bitmap)obj);
            }
        }

        public static global::System.Drawing.Bitmap job_ZoomOutDisabled_16
        {
            get
            {
                object obj = ResourceManager.GetObject("job_ZoomOutDisabled_16", resourceCulture);
                return ((global::System.Drawing.Bitmap)obj);
            }
        }

        public static global::System.Drawing.Bitmap job_ZoomOutDisabled_32
        {
            get
            {
                object obj = ResourceManager.GetObject("job_ZoomOutDisabled_32", resourceCulture);
                return ((global::System.Drawing.Bitmap)obj);
            }
        }

        public static global::System.Drawing.Bitmap job_ZoomToFill_16
        {
            get
            {
                object obj = ResourceManager.GetObject("job_ZoomToFill_16", resourceCulture);
                return ((global::System.Drawing.Bitmap)obj);
            }
        }

        public static global::System.Drawing.Bitmap job_ZoomToFill_32
        {
            get
            {
                object obj = ResourceManager.GetObject("job_ZoomToFill_32", resourceCulture);
                return ((global::System.Drawing.Bitmap)obj);
            }
        }

        public static global::System.Drawing.Bitmap job_ZoomToFillDisabled_16
        {
            get
            {
                object obj = ResourceManager.GetObject("job_ZoomToFillDisabled_16", resourceCulture);
                return ((global::System.Drawing.Bitmap)obj);
            }
        }

        public static global::System.Drawing.Bitmap job_ZoomToFillDisabled_32
        {
            get
            {
                object obj = ResourceManager.GetObject("job_ZoomToFillDisabled_32", resourceCulture);
                return ((global::System.Drawing.Bitmap)obj);
            }
        }

        public static global::System.Drawing.Bitmap job_ZoomToFit_16
        {
            get
            {
                object obj = ResourceManager.GetObject("job_ZoomToFit_16", resourceCulture);
                return ((global::System.Drawing.Bitmap)obj);
            }
        }

        public static global::System.Drawing.Bitmap job_ZoomToFit_32
        {
            get
            {
                object obj = ResourceManager.GetObject("job_ZoomToFit_32", resourceCulture);
                return ((global::System.Drawing.Bitmap)obj);
            }
        }

        public static global::System.Drawing.Bitmap job_ZoomToFitDisabled_16
        {
            get
            {
                object obj = ResourceManager.GetObject("job_ZoomToFitDisabled_16", resourceCulture);
                return ((global::System.Drawing.Bitmap)obj);
            }
        }

        public static global::System.Drawing.Bitmap job_ZoomToFitDisabled_32
        {
            get
            {
                object obj = ResourceManager.GetObject("job_ZoomToFitDisabled_32", resourceCulture);
                return ((global::System.Drawing.Bitmap)obj);
            }
        }

        public static global::System.Drawing.Bitmap job_ZoomToMax_16
        {
            get
            {
                object obj = ResourceManager.GetObject("job_ZoomToMax_16", resourceCulture);
                return ((global::System.Drawing.Bitmap)obj);
            }
        }

        public static global::System.Drawing.Bitmap job_ZoomToMax_32
        {
            get
            {
                object obj = ResourceManager.GetObject("job_ZoomToMax_32", resourceCulture);
                return ((global::System.Drawing.Bitmap)obj);
            }
        }

        public static global::System.Drawing.Bitmap job_ZoomToMaxDisabled_16
        {
            get
            {
                object obj = ResourceManager.GetObject("job_ZoomToMaxDisabled_16", resourceCulture);
                return ((global::System.Drawing.Bitmap)obj);
            }
        }

        public static global::System.Drawing.Bitmap job_ZoomToMaxDisabled_32
        {
            get
            {
                object obj = ResourceManager.GetObject("job_ZoomToMaxDisabled_32", resourceCulture);
                return ((global::System.Drawing.Bitmap)obj);
            }
        }

        /// <summary>
        /// From here the keys carry the jobaudit_ prefix instead of job_. The getter shape is
        /// unchanged; only the key text differs, and those keys sort after all job_ keys.
        /// </summary>
        public static global::System.Drawing.Bitmap jobaudit_GoToFirstError_16
        {
            get
            {
                // A null or wrongly typed entry under a jobaudit_ key fails exactly as described
                // for the job_ keys. Nothing here separates the two prefixes at runtime.
                object obj = ResourceManager.GetObject("jobaudit_GoToFirstError_16", resourceCulture);
                return ((global::System.Drawing.Bitmap)obj);
            }
        }

        public static global::System.Drawing.Bitmap jobaudit_GoToFirstError_32
        {
            get
            {
                object obj = ResourceManager.GetObject("jobaudit_GoToFirstError_32", resourceCulture);
                return ((global::System.Drawing.Bitmap)obj);
            }
        }

        public static global::System.Drawing.Bitmap jobaudit_GoToFirstErrorDisabled_16
        {
            get
            {
                object obj = ResourceManager.GetObject("jobaudit_GoToFirstErrorDisabled_16", resourceCulture);
                return ((global::System.Drawing.Bitmap)obj);
            }
        }

        public static global::System.Drawing.Bitmap jobaudit_GoToFirstErrorDisabled_32
        {
            get
            {
                object obj = ResourceManager.GetObject("jobaudit_GoToFirstErrorDisabled_32", resourceCulture);
                return ((global::System.Drawing.Bitmap)obj);
            }
        }

        public static global::System.Drawing.Bitmap jobaudit_ShowDependencyErrorsOnly_16
        {
            get
            {
                object obj = ResourceManager.GetObject("jobaudit_ShowDependencyErrorsOnly_16", resourceCulture);
                return ((global::System.Drawing.Bitmap)obj);
            }
        }

        public static global::System.Drawing.Bitmap jobaudit_ShowDependencyErrorsOnly_32
        {
            get
            {
                object obj = ResourceManager.GetObject("jobaudit_ShowDependencyErrorsOnly_32", resourceCulture);
                return ((global::System.Drawing.Bitmap)obj);
            }
        }

        public static global::System.Drawing.Bitmap jobaudit_ShowDependencyErrorsOnlyDisabled_16
        {
            get
            {
                object obj = ResourceManager.GetObject("jobaudit_ShowDependencyErrorsOnlyDisabled_16", resourceCulture);
                return ((global::System.Drawing.Bitmap)obj);
            }
        }

        public static global::System.Drawing.Bitmap jobaudit_ShowDependencyErrorsOnlyDisabled_32
        {
            get
            {
                object obj = ResourceManager.GetObject("jobaudit_ShowDependencyErrorsOnlyDisabled_32", resourceCulture);
                return ((global::System.Drawing.Bitmap)obj);
            }
        }

        /// <summary>
        /// This is the last stem in the class and follows the same four-key rule. A new stem placed
        /// after it would, by the sort order, have to begin with a key that sorts after
        /// "jobaudit_ShowDependencyLevelsDecrease".
        /// </summary>
        public static global::System.Drawing.Bitmap jobaudit_ShowDependencyLevelsDecrease_16
        {
            get
            {
                object obj = ResourceManager.GetObject("jobaudit_ShowDependencyLevelsDecrease_16", resourceCulture);
                return ((global::System.Drawing.Bitmap)obj);
            }
        }

        public static global::System.Drawing.Bitmap jobaudit_ShowDependencyLevelsDecrease_32
        {
            get
            {
                object obj = ResourceManager.GetObject("jobaudit_ShowDependencyLevelsDecrease_32", resourceCulture);
                return ((global::System.Drawing.Bitmap)obj);
            }
        }

        public static global::System.Drawing.Bitmap jobaudit_ShowDependencyLevelsDecreaseDisabled_16
        {
            get
            {
                object obj = ResourceManager.GetObject("jobaudit_ShowDependencyLevelsDecreaseDisabled_16", resourceCulture);
                return ((global::System.Drawing.Bitmap)obj);
            }
        }

        public static global::System.Drawing.Bitmap jobaudit_ShowDependencyLevelsDecreaseDisabled_32
        {
            get
            {
                // The final getter ends the class with the same lookup and cast as the first. No
                // summary, index or collection of these images exists here, so enumerating them
                // means reading each property by name.
                object obj = ResourceManager.GetObject("jobaudit_ShowDependencyLevelsDecreaseDisabled_32", resourceCulture);
                return ((global::System.Drawing.Bitmap)obj);
            }
        }
    }
}
