namespace Cognex.VisionProUI.Implementation.Internal
{
    /// <summary>
    /// The UI library's name for the type conversions of the tool library (CanConvertType,
    /// ConvertValue): the same converter, reached under the name the UI library's callers use.
    /// </summary>
    public class TypeConvertUtils : Cognex.VisionPro.Implementation.Internal.CogTypeConvertUtils
    {
    }
}
