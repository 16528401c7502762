using System;
using System.Composition;
using System.Linq;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Functions;
using Cognex.Designer.Core.Functions.Internal;
using Cognex.Designer.Core.Internal.TypeLoader;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Scripting.CSharp;
using Cognex.Designer.Scripting.IDE;
using Cognex.Designer.Scripting.IDE.Documents;
using Cognex.Designer.Scripting.IDE.Internal;
using Cognex.Designer.Scripting.JavaScript;
using Cognex.VisionPro.ToolBlock;

namespace Cognex.Designer.VisionPro.IDE.Exports
{
    /// <summary>
    /// Provides instances of text editors to be used for JavaScript and C# code editing
    /// </summary>
    [Export(typeof(IScriptTextEditorFactory))]
    [Shared]
    class ScriptEditorFactory : IScriptTextEditorFactory
    {
        /// <summary>
        /// JavaScript type support (provided by BasicTag)
        /// </summary>
        private readonly ISupportedTypes jsSupportedTypes;

        /// <summary>
        /// Initializes a new instance of the <see cref="ScriptEditorFactory"/> class.
        /// </summary>
        /// <param name="jsSupportedTypes">JavaScript code type support (provided by BasicTag)</param>
        [ImportingConstructor]
        public ScriptEditorFactory([Import("JS")] ISupportedTypes jsSupportedTypes)
        {
            // Composition of this factory fails unless an ISupportedTypes is exported under the
            // contract name "JS". Every toolbox filter built later checks types against this one
            // instance.
            this.jsSupportedTypes = jsSupportedTypes;
        }

        /// <summary>
        /// Creates a new text editor instance to be used to edit the script of type specified for the exporter
        /// </summary>
        /// <returns>Instance of <see cref="ScriptEditorBase"/>-derived type to be used as editor</returns>
        public ScriptEditorBase CreateScriptTextEditor(IApplicationComponent component, string path)
        {
            // component and its Handle must be non-null here, unlike in CreateToolboxFilter. Any
            // zone other than JavaScript, including unrecognised ones, gets the editor registered
            // under the C# key.
            return component.Handle.Zone == LanguageAttributes.JavaScript ?
                Cognex.ServiceLocator.Locator.Current.GetInstance<ScriptEditorBase>(JavaScriptAttributes.JavaScript) :
                Cognex.ServiceLocator.Locator.Current.GetInstance<ScriptEditorBase>(CSharpAttributes.CSharp);
        }

        /// <summary>
        /// Creates a new toolbox search filter to be used by the Script Composer for the selected object.
        /// </summary>
        /// <param name="component">Application component that was selected by the user in the Script Composer</param>
        /// <param name="path">Selected path in the target</param>
        /// <returns>
        /// A filter suitable for use in a <see cref="Cognex.Designer.IDE.Internal.Search.ISearcher"/>
        /// or <see langword="null"/> if the source component is not suitable 
        /// </returns>
        public Func<IApplicationComponent, bool> CreateToolboxFilter(IApplicationComponent component, string path)
        {
            // Return a filter that will allow only JavaScript-compatible tags
            return component?.Handle?.Zone == LanguageAttributes.JavaScript ? t => this.FilterFunction(t) : (Func<IApplicationComponent, bool>)null;
        }

        /// <summary>
        /// Checks weather the function could be accessible from the JavaScript code
        /// </summary>
        /// <param name="function">Function that should be checked</param>
        /// <returns>
        /// <see langword="true"/> if function could be used in JavaScript code;
        /// <see langword="false"/> otherwise
        /// </returns>
        private bool FilterFunction(IApplicationComponent function)
        {
            var func = function as IFunction;
            // Functions are tested before tags, so a component that is both IFunction and ITag is
            // judged only by its signature. A void or null return type passes. A function with no
            // arguments passes whenever its return type does, since All is true on an empty
            // sequence.
            if (func != null)
            {
                // Check function return type
                if (func.ReturnType != typeof(void) && func.ReturnType != null && !this.jsSupportedTypes.IsTypeSupported(func.ReturnType))
                {
                    return false;
                }

                // Check function argument types
                return func.Arguments.All(a => this.jsSupportedTypes.IsTypeSupported(a.Type));
            }

            var tag = function as ITag;
            // For a function-argument tag whose owner is a tag, the owner's DataType is checked,
            // not the argument's own. Anything that is neither function nor tag always passes.
            return tag != null
                ? tag.Owner is ITag owner && tag.Category == TagCategory.FunctionArgument
                    ? this.jsSupportedTypes.IsTypeSupported(owner.DataType) // Check argument of the function tag
                    : this.jsSupportedTypes.IsTypeSupported(tag.DataType) // Check tag data type
                : true; // Enumerate all other items, like databases and containers
        }
    }
}
