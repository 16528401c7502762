namespace Cognex.VisionPro.OCRMax.Implementation.Resources
{
    /// <summary>
    /// Holds the resource key names of the OCRMax messages (the keys that CogLocalizer looks up).
    /// </summary>
    public class CogOCRMaxResourceKeys
    {
        public const string RkBlankCannotBeEmpty = "RkBlankCannotBeEmpty";
        public const string RkBlankCannotBeNull = "RkBlankCannotBeNull";
        public const string RkContainedPropIsNull = "RkContainedPropIsNull";
        public const string RkGetCharacterFieldingInserted = "RkGetCharacterFieldingInserted";
        public const string RkInputImageWrongType = "RkInputImageWrongType";
        public const string RkOCRMaxCharKeyToString = "RkOCRMaxCharKeyToString";
        public const string RkPositionResultToString = "RkPositionResultToString";
        public const string RkSingleCharSingleFont = "RkSingleCharSingleFont";
    }
}
