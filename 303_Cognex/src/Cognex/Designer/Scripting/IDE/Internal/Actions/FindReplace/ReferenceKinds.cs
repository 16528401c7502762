namespace Cognex.Designer.Scripting.IDE.Internal.Actions.FindReplace
{
    /// <summary>
    /// The kinds of object that hold a located reference.
    /// </summary>
    internal static class ReferenceKinds
    {
        /// <summary>Where the reference sits: a property binding's expression or a script point's code.</summary>
        internal enum ReferencingKind
        {
            Binding,
            ScriptPoint
        }
    }
}
