namespace Cognex.Designer.Core.Tags
{
    /// <summary>
    /// Names of the built-in tag types (the names SystemTypeResolver gives their types) and the
    /// texts of the registration errors.
    /// </summary>
    internal static class Localizable
    {
        internal const string TagTypeAlreadyRegistered = "The tag type is already registered as ";
        internal const string DuplicateTagID = "The tag type ID is already registered for ";
        internal const string DuplicateTagName = "The tag type name is already registered for ";
        internal const string Boolean = "bool";
        internal const string ByteArray = "byte[]";
        internal const string Integer = "int";
        internal const string Long = "long";
        internal const string Float = "double";
        internal const string String = "string";
        internal const string DateTime = "DateTime";
        internal const string Time = "DateTime";
        internal const string Object = "object";
    }
}
