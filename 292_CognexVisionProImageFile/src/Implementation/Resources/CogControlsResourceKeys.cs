/*
 * Supplies fixed string keys for looking up resources; each constant's value is exactly its own
 * identifier text, so callers pass a stable key instead of culture-specific text. The class has no
 * state and no methods.
 */
#nullable enable
namespace Cognex.VisionPro.ImageFile.Implementation.Resources
{
    /// <summary>
    /// Keys for accessing resources in this assembly in an assembly-culture
    /// independent manner.
    /// </summary>
    public class CogControlsResourceKeys
    {
        /// <summary>
        /// These are public const fields, so their values are copied at compile time into every
        /// assembly that reads them; changing a value means rebuilding those callers too.
        /// </summary>
        public const string RkHelpFile = @"RkHelpFile";

        /// <summary>
        /// As with every key here, the value must stay identical to the identifier, or the name
        /// would mislead about what it looks up.
        /// </summary>
        public const string RkBrowsigatorCogImageFileEditV2 = @"RkBrowsigatorCogImageFileEditV2";
        /// <summary>
        /// The numbered keys are not in numeric order and some numbers are skipped; lookups depend
        /// only on the string value, so order and gaps have no effect.
        /// </summary>
        public const string Rk1001 = @"Rk1001";
        public const string Rk1003 = @"Rk1003";
        public const string Rk1007 = @"Rk1007";
        public const string Rk1008 = @"Rk1008";
        public const string Rk1009 = @"Rk1009";
        public const string Rk1011 = @"Rk1011";
        public const string Rk1012 = @"Rk1012";
        public const string Rk1013 = @"Rk1013";
        public const string Rk1014 = @"Rk1014";
        public const string Rk1015 = @"Rk1015";
        public const string Rk1016 = @"Rk1016";
        public const string Rk1017 = @"Rk1017";
        public const string Rk1018 = @"Rk1018";
        public const string Rk1019 = @"Rk1019";
        public const string Rk1020 = @"Rk1020";
        public const string Rk1021 = @"Rk1021";
        public const string Rk1022 = @"Rk1022";
        public const string Rk1023 = @"Rk1023";
        public const string Rk1024 = @"Rk1024";
        public const string Rk1025 = @"Rk1025";
        public const string Rk1026 = @"Rk1026";
        public const string Rk1027 = @"Rk1027";
        public const string Rk1028 = @"Rk1028";
        public const string Rk1029 = @"Rk1029";
        public const string Rk1032 = @"Rk1032";
        public const string Rk1033 = @"Rk1033";
        public const string Rk1034 = @"Rk1034";
        public const string Rk1035 = @"Rk1035";
        public const string Rk1036 = @"Rk1036";
        public const string Rk1037 = @"Rk1037";
        public const string Rk1038 = @"Rk1038";
        /// <summary>
        /// A new numbered key needs a number not already listed, since two constants with the same
        /// value would fetch the same resource.
        /// </summary>
        public const string Rk1004 = @"Rk1004";
        public const string Rk1000 = @"Rk1000";
        public const string Rk1005 = @"Rk1005";
        public const string Rk1006 = @"Rk1006";
        public const string RkOpenImageFileError = @"RkOpenImageFileError";
        public const string RkDeleteImage = @"RkDeleteImage";
        public const string RkNewImageFileError = @"RkNewImageFileError";
        public const string RkOverwriteImageFile = @"RkOverwriteImageFile";
        public const string RkSaveImageFileError = @"RkSaveImageFileError";
        public const string RkNoOperator = @"RkNoOperator";
        public const string RkSelectedImage = @"RkSelectedImage";
        public const string RkAllFiles = @"RkAllFiles";
        public const string RkFileNameMsg = @"RkFileNameMsg";
        public const string RkOpenReadOnlyFile = @"RkOpenReadOnlyFile";
    }
}
