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

        /// <summary>The value converted between two meta types (the meta type system's conversion).</summary>
        public static object ConvertValue(object value, MivaNix.Meta.TypeMeta sourceType, MivaNix.Meta.TypeMeta destinationType)
        {
            return MivaNix.Meta.TypeMeta.ConvertValue(value, sourceType, destinationType);
        }

        /// <summary>The value converted from its own type to the meta type; null stays null.</summary>
        public static object ConvertValue(object value, MivaNix.Meta.TypeMeta destinationType)
        {
            if (value == null)
                return null;
            return MivaNix.Meta.TypeMeta.ConvertValue(value, new MivaNix.Meta.TypeMeta(value.GetType()), destinationType);
        }
    }
}
