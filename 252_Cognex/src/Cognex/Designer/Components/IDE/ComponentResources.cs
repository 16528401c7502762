namespace Cognex.Designer.Components.IDE
{
    /// <summary>
    /// The names that the user component node (ComponentNodes/ComponentParameterNode.cs) reads; no part holds them.
    /// </summary>
    internal static class ComponentResources
    {
        /// <summary>The user component icon, the one the part's other user component node shows.</summary>
        public const string IconUserFunction = "Cognex.Designer.Components.IDE.Resources/component.ico";

        /// <summary>The parameter editor given the node's title, the current value and a read-only flag.</summary>
        public const string EditorReadOnlyParameter = "ComponentName";

        /// <summary>The node property raised again when the component's script changes (its path changes with it).</summary>
        public const string ScriptDependentPropertyName = "Path";

        /// <summary>The node property that shows the description.</summary>
        public const string DescriptionDependentPropertyName = "ToolTip";
    }
}
