namespace ScriptNavigation
{
    using System;
    using System.Linq;

    using Cognex.Designer.Core;
    using Cognex.Designer.IDE.Documents;
    using Cognex.Designer.IDE.Internal;
    using Cognex.Designer.IDE.Internal.Actions;
    using Cognex.Designer.IDE.Internal.Search;
    using Cognex.Designer.Scripting.IDE;
    using Cognex.Designer.Scripting.IDE.Internal;
    using Cognex.Designer.Scripting.IDE.Internal.Search;
    using Cognex.Designer.Scripting.Internal;

    /// <summary>
    /// Provides a way to navigate to scripts in a way that conforms with the navigation contract.
    /// </summary>
    [System.Composition.Export(typeof(INavigator))]
    internal class ScriptNavigator : INavigator
    {
        // The document manager used when opening documents.
        private readonly IDocumentManager documentManager;

        /// <summary>
        /// Initializes a new instance of the <see cref="ScriptNavigator"/> class.
        /// </summary>
        /// <param name="documentManager">The document manager to use when opening script documents.</param>
        [System.Composition.ImportingConstructor]
        public ScriptNavigator(IDocumentManager documentManager)
        {
            // The class is exported as INavigator, and the composition container supplies the
            // document manager through this constructor.
            this.documentManager = documentManager;
        }

        /// <summary>
        /// Returns whether or not the document can be navigated to from the script's indentifier.
        /// </summary>
        /// <param name="applicationComponent">The component that the identifier is for.</param>
        /// <param name="indentifier">The identifier to be navigated to.</param>
        /// <returns>Whether or not the document can be navigated to from the script's indentifier.</returns>
        public bool CanNavigate(IApplicationComponent applicationComponent, string indentifier)
        {
            // Only scriptable objects with a non-empty identifier can be opened. NavigateTo casts
            // without checking, so callers test here first.
            if (!(applicationComponent is IScriptableObject))
            {
                return false;
            }

            return !string.IsNullOrEmpty(indentifier);
        }

        /// <summary>
        /// Navigates to the given application component and identifier.
        /// </summary>
        /// <param name="applicationComponent">The application component to navigate to.</param>
        /// <param name="identifier">The identifier within the component to navigate to.</param>
        /// <param name="parameters">Specific parameters for this navigator for opening the component.</param>
        public void NavigateTo(IApplicationComponent applicationComponent, string identifier, NavigationParameterDictionary parameters = null)
        {
            // Throws InvalidCastException when the component is not an IScriptableObject.
            // CanNavigate is the guard for this.
            var so = (IScriptableObject)applicationComponent;

            // Line Position
            int line;
            // Each position is optional, and -1 marks one that was not supplied. All three are
            // passed to the editor as they stand. A supplied value that Convert.ToInt32 cannot
            // turn into an int throws.
            if (parameters != null && parameters.ContainsKey(ScriptEditorIdentifierTypes.LineIdentifier))
            {
                line = Convert.ToInt32(parameters[ScriptEditorIdentifierTypes.LineIdentifier]);
            }
            else
            {
                line = -1;
            }

            // Column Position
            int column;
            if (parameters != null && parameters.ContainsKey(ScriptEditorIdentifierTypes.ColumnIdentifier))
            {
                column = Convert.ToInt32(parameters[ScriptEditorIdentifierTypes.ColumnIdentifier]);
            }
            else
            {
                column = -1;
            }

            // Character position
            int charPos;
            if (parameters != null && parameters.ContainsKey(ScriptEditorIdentifierTypes.CharPositionIdentifier))
            {
                charPos = Convert.ToInt32(parameters[ScriptEditorIdentifierTypes.CharPositionIdentifier]);
            }
            else
            {
                charPos = -1;
            }

            Scripts.Edit(so, identifier, line, column, charPos);
        }

        /// <summary>
        /// Returns whether the system is able to list navigable items within the given component.
        /// </summary>
        /// <param name="applicationComponent">The component to use to return navigable items.</param>
        /// <returns>Whether the system is able to list navigable items within the given component.</returns>
        public bool CanList(IApplicationComponent applicationComponent)
        {
            return applicationComponent is IScriptableObject;
        }

        /// <summary>
        /// Returns a list of navigation points within the given component.
        /// </summary>
        /// <param name="applicationComponent">The component to use to list navigable items for.</param>
        /// <returns>A list of navigation points within the given component.</returns>
        public NavigationPath[] List(IApplicationComponent applicationComponent)
        {
            // Same unchecked cast as NavigateTo; CanList tests for it.
            var so = (IScriptableObject)applicationComponent;

            if (so.ScriptPoints == null)
            {
                return new NavigationPath[0];
            }

            // Paths are built like the error paths in ScriptErrorSearcher, handle name plus "."
            // plus point id, e.g. "Tool1.Run". Each path gets a 16-pixel method icon, loaded once
            // per point.
            return so.ScriptPoints.Select(sp => new NavigationPath(((IApplicationComponent)so).Handle.Name + "." + sp.Id, string.Empty, AssemblyResourceLoader.GetImage("MethodIcon.png", 16))).ToArray();
        }
    }
}
