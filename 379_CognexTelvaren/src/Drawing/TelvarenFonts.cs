/*
 * Declares ready-made fonts in three sets: sans-serif regular, sans-serif bold and monospace
 * regular, each with thirteen sizes taken from TelvarenFont.FontSizes by index. The static
 * initializer builds every field by calling TelvarenFont.Get without antialiasing, so these fonts
 * share Get's cache. Get hashes size and style, then compares family and antialiasing among the
 * cached fonts that have that hash. Each size passed here is already an entry of FontSizes, so
 * Get's snapping leaves it unchanged.
 */
using Cognex.Telvaren.Data;
using Cognex.Telvaren.IO;
using Cognex.Telvaren.Serialization;

namespace Cognex.Telvaren.Drawing
{
    /// <summary>
    /// Provides a set of standard and common fonts.
    /// </summary>
    [CoverageExclude]
    public static class TelvarenFonts
    {
		// ------------------
		// Static sizes
		// ------------------

		// SansSerif

        public static readonly ITelvarenFont SansSerif0 = TelvarenFont.Get(TelvarenFontFamily.SansSerif, TelvarenFont.FontSizes[1], TelvarenFontStyle.Normal);

        /// <summary>
        /// Each field goes through TelvarenFont.Get, so fonts with the same arguments are the same
        /// shared instance and must not be disposed. SansSerif0 is 8 point because index 0 (6
        /// point) is skipped.
        /// </summary>
        public static readonly ITelvarenFont SansSerif1 = TelvarenFont.Get(TelvarenFontFamily.SansSerif, TelvarenFont.FontSizes[2], TelvarenFontStyle.Normal);

        /// <summary>
        /// Index 3 is 10 point. Get keeps a size when it is no more than a third of the way to the
        /// next entry. For 10, the first bound it does not exceed is (2 * 11 + 10) / 3, about
        /// 10.67, so it stays 10.
        /// </summary>
        public static readonly ITelvarenFont SansSerif2 = TelvarenFont.Get(TelvarenFontFamily.SansSerif, TelvarenFont.FontSizes[3], TelvarenFontStyle.Normal);

        /// <summary>
        /// Index 4, 11 point, is skipped, so the set jumps from 10 to 12 point. From here on, field
        /// numbers and FontSizes indexes differ by two instead of one.
        /// </summary>
        public static readonly ITelvarenFont SansSerif3 = TelvarenFont.Get(TelvarenFontFamily.SansSerif, TelvarenFont.FontSizes[5], TelvarenFontStyle.Normal);

        public static readonly ITelvarenFont SansSerif4 = TelvarenFont.Get(TelvarenFontFamily.SansSerif, TelvarenFont.FontSizes[6], TelvarenFontStyle.Normal);

        public static readonly ITelvarenFont SansSerif5 = TelvarenFont.Get(TelvarenFontFamily.SansSerif, TelvarenFont.FontSizes[7], TelvarenFontStyle.Normal);

        /// <summary>
        /// Index 8 is 20 point. A caller asking Get for 22 also lands here, because 22 is not above
        /// (2 * 26 + 20) / 3 = 24.
        /// </summary>
        public static readonly ITelvarenFont SansSerif6 = TelvarenFont.Get(TelvarenFontFamily.SansSerif, TelvarenFont.FontSizes[8], TelvarenFontStyle.Normal);

        public static readonly ITelvarenFont SansSerif7 = TelvarenFont.Get(TelvarenFontFamily.SansSerif, TelvarenFont.FontSizes[9], TelvarenFontStyle.Normal);

        public static readonly ITelvarenFont SansSerif8 = TelvarenFont.Get(TelvarenFontFamily.SansSerif, TelvarenFont.FontSizes[10], TelvarenFontStyle.Normal);

        public static readonly ITelvarenFont SansSerif9 = TelvarenFont.Get(TelvarenFontFamily.SansSerif, TelvarenFont.FontSizes[11], TelvarenFontStyle.Normal);

        /// <summary>
        /// Index 12, 72 point, follows 40 with a large gap. Any requested size above 32's bound, up
        /// to (2 * 72 + 40) / 3 (about 61.33), snaps down to 40 rather than up to 72.
        /// </summary>
        public static readonly ITelvarenFont SansSerif10 = TelvarenFont.Get(TelvarenFontFamily.SansSerif, TelvarenFont.FontSizes[12], TelvarenFontStyle.Normal);

        public static readonly ITelvarenFont SansSerif11 = TelvarenFont.Get(TelvarenFontFamily.SansSerif, TelvarenFont.FontSizes[13], TelvarenFontStyle.Normal);

        /// <summary>
        /// Index 14, 144 point, is the last entry. Get's loop stops one short of it and never
        /// matches, so this size comes from the loop's starting value, the last entry.
        /// </summary>
        public static readonly ITelvarenFont SansSerif12 = TelvarenFont.Get(TelvarenFontFamily.SansSerif, TelvarenFont.FontSizes[14], TelvarenFontStyle.Normal);

        // SansSerifBold

        public static readonly ITelvarenFont SansSerifBold0 = TelvarenFont.Get(TelvarenFontFamily.SansSerif, TelvarenFont.FontSizes[1], TelvarenFontStyle.Bold);

        /// <summary>
        /// The bold set repeats the regular sizes. Style is part of the cache hash, so each bold
        /// font is a separate cache entry from the regular font of the same size.
        /// </summary>
        public static readonly ITelvarenFont SansSerifBold1 = TelvarenFont.Get(TelvarenFontFamily.SansSerif, TelvarenFont.FontSizes[2], TelvarenFontStyle.Bold);

        public static readonly ITelvarenFont SansSerifBold2 = TelvarenFont.Get(TelvarenFontFamily.SansSerif, TelvarenFont.FontSizes[3], TelvarenFontStyle.Bold);

        public static readonly ITelvarenFont SansSerifBold3 = TelvarenFont.Get(TelvarenFontFamily.SansSerif, TelvarenFont.FontSizes[5], TelvarenFontStyle.Bold);

        public static readonly ITelvarenFont SansSerifBold4 = TelvarenFont.Get(TelvarenFontFamily.SansSerif, TelvarenFont.FontSizes[6], TelvarenFontStyle.Bold);

        public static readonly ITelvarenFont SansSerifBold5 = TelvarenFont.Get(TelvarenFontFamily.SansSerif, TelvarenFont.FontSizes[7], TelvarenFontStyle.Bold);

        public static readonly ITelvarenFont SansSerifBold6 = TelvarenFont.Get(TelvarenFontFamily.SansSerif, TelvarenFont.FontSizes[8], TelvarenFontStyle.Bold);

        public static readonly ITelvarenFont SansSerifBold7 = TelvarenFont.Get(TelvarenFontFamily.SansSerif, TelvarenFont.FontSizes[9], TelvarenFontStyle.Bold);

        public static readonly ITelvarenFont SansSerifBold8 = TelvarenFont.Get(TelvarenFontFamily.SansSerif, TelvarenFont.FontSizes[10], TelvarenFontStyle.Bold);

        public static readonly ITelvarenFont SansSerifBold9 = TelvarenFont.Get(TelvarenFontFamily.SansSerif, TelvarenFont.FontSizes[11], TelvarenFontStyle.Bold);

        public static readonly ITelvarenFont SansSerifBold10 = TelvarenFont.Get(TelvarenFontFamily.SansSerif, TelvarenFont.FontSizes[12], TelvarenFontStyle.Bold);

        public static readonly ITelvarenFont SansSerifBold11 = TelvarenFont.Get(TelvarenFontFamily.SansSerif, TelvarenFont.FontSizes[13], TelvarenFontStyle.Bold);

        /// <summary>
        /// The last bold field takes the same path through Get as SansSerif12.
        /// </summary>
        public static readonly ITelvarenFont SansSerifBold12 = TelvarenFont.Get(TelvarenFontFamily.SansSerif, TelvarenFont.FontSizes[14], TelvarenFontStyle.Bold);

        // Monospace

        public static readonly ITelvarenFont MonospaceName0 = TelvarenFont.Get(TelvarenFontFamily.Monospace, TelvarenFont.FontSizes[1], TelvarenFontStyle.Normal);

        /// <summary>
        /// Monospace fonts hash the same as the regular sans-serif fonts of equal size. Get
        /// therefore finds both under one hash and tells them apart only by comparing Family.
        /// </summary>
        public static readonly ITelvarenFont MonospaceName1 = TelvarenFont.Get(TelvarenFontFamily.Monospace, TelvarenFont.FontSizes[2], TelvarenFontStyle.Normal);

        public static readonly ITelvarenFont MonospaceName2 = TelvarenFont.Get(TelvarenFontFamily.Monospace, TelvarenFont.FontSizes[3], TelvarenFontStyle.Normal);

        public static readonly ITelvarenFont MonospaceName3 = TelvarenFont.Get(TelvarenFontFamily.Monospace, TelvarenFont.FontSizes[5], TelvarenFontStyle.Normal);

        public static readonly ITelvarenFont MonospaceName4 = TelvarenFont.Get(TelvarenFontFamily.Monospace, TelvarenFont.FontSizes[6], TelvarenFontStyle.Normal);

        public static readonly ITelvarenFont MonospaceName5 = TelvarenFont.Get(TelvarenFontFamily.Monospace, TelvarenFont.FontSizes[7], TelvarenFontStyle.Normal);

        public static readonly ITelvarenFont MonospaceName6 = TelvarenFont.Get(TelvarenFontFamily.Monospace, TelvarenFont.FontSizes[8], TelvarenFontStyle.Normal);

        public static readonly ITelvarenFont MonospaceName7 = TelvarenFont.Get(TelvarenFontFamily.Monospace, TelvarenFont.FontSizes[9], TelvarenFontStyle.Normal);

        public static readonly ITelvarenFont MonospaceName8 = TelvarenFont.Get(TelvarenFontFamily.Monospace, TelvarenFont.FontSizes[10], TelvarenFontStyle.Normal);

        public static readonly ITelvarenFont MonospaceName9 = TelvarenFont.Get(TelvarenFontFamily.Monospace, TelvarenFont.FontSizes[11], TelvarenFontStyle.Normal);

        public static readonly ITelvarenFont MonospaceName10 = TelvarenFont.Get(TelvarenFontFamily.Monospace, TelvarenFont.FontSizes[12], TelvarenFontStyle.Normal);

        public static readonly ITelvarenFont MonospaceName11 = TelvarenFont.Get(TelvarenFontFamily.Monospace, TelvarenFont.FontSizes[13], TelvarenFontStyle.Normal);

        /// <summary>
        /// TelvarenFont.PurgeResources empties the cache, and it also runs on a culture change.
        /// After that, a Get with these arguments builds a new instance, so these fields are no
        /// longer the objects Get returns.
        /// </summary>
        public static readonly ITelvarenFont MonospaceName12 = TelvarenFont.Get(TelvarenFontFamily.Monospace, TelvarenFont.FontSizes[14], TelvarenFontStyle.Normal);

    }
}
