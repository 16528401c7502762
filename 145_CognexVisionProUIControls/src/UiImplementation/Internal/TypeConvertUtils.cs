namespace Cognex.VisionProUI.Implementation.Internal
{
    /// <summary>
    /// The UI library's name for the type conversions of the tool library (CanConvertType,
    /// ConvertValue): the same converter, reached under the name the UI library's callers use.
    /// </summary>
    public class TypeConvertUtils : Cognex.VisionPro.Implementation.Internal.CogTypeConvertUtils
    {
        /// <summary>The value converted from its own type to T; null gives T's default.</summary>
        public static T ConvertValue<T>(object value)
        {
            if (value == null)
                return default(T);
            return (T)ConvertValue(value, value.GetType(), typeof(T));
        }
    }
}
