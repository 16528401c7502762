/*
 * Exported as the shared IScriptTextEditorFactory, this class chooses script editors and toolbox
 * filters by the zone of a component's handle. CreateScriptTextEditor gets a ScriptEditorBase from
 * the service locator, keyed by the JavaScript or C# zone name. CreateToolboxFilter returns a
 * predicate only for JavaScript components. That predicate uses the JavaScript-zone
 * ISupportedTypes, injected at construction, to hide functions and tags whose types that zone
 * cannot handle. Neither method reads the path argument.
 */
namespace Cognex.Designer.VisionPro.IDE.Exports
{
    using Cognex.Designer.Core;
    using Cognex.Designer.Core.Functions.Internal;
    using Cognex.Designer.Core.Internal.TypeLoader;
    using Cognex.Designer.Core.Tags;
    using Cognex.Designer.Scripting.IDE.Documents;
    using Cognex.Designer.Scripting.IDE.Internal;
    using Cognex.ServiceLocator;
    using System;
    using System.Composition;
    using System.Linq;

    [Shared]
    [Export(typeof(IScriptTextEditorFactory))]
    internal class ScriptEditorFactory : IScriptTextEditorFactory
    {
        private readonly ISupportedTypes _jsSupportedTypes;

        [ImportingConstructor]
        public ScriptEditorFactory([Import(ZoneNames.Js)] ISupportedTypes jsSupportedTypes)
        {
            this._jsSupportedTypes = jsSupportedTypes;
        }

        /// <inheritdoc />
        public ScriptEditorBase CreateScriptTextEditor(IApplicationComponent component, string path)
        {
            // Any zone other than JavaScript, not only C#, falls through to the C# editor.
            if (component.Handle.Zone == ComponentZones.JavaScript) return Locator.Current.GetInstance<ScriptEditorBase>(ZoneNames.Js);
            return Locator.Current.GetInstance<ScriptEditorBase>(ZoneNames.CSharp);
        }

        /// <inheritdoc />
        public Func<IApplicationComponent, bool> CreateToolboxFilter(IApplicationComponent component, string path)
        {
            // The null-conditional chain turns a null component or handle into a null zone, which
            // leads to the null result below.
            if (component?.Handle?.Zone == ComponentZones.JavaScript)
            {
                // A function needs supported arguments and a void, untyped or supported return type
                bool ValidateFunctionForJs(IApplicationComponent a)
                {
                    switch (a)
                    {
                        // A function returning void with one int argument passes only if int is
                        // supported. A function with an unsupported return type fails this guard
                        // and is rejected by the next case, whatever its arguments are.
                        case IFunction f when f.ReturnType == typeof(void) || f.ReturnType == null || this._jsSupportedTypes.IsTypeSupported(f.ReturnType):
                            return f.Arguments.All(d => this._jsSupportedTypes.IsTypeSupported(d.Type));
                        case IFunction _:
                            return false;
                        // A member tag, owned by another tag, is judged by its owner's data type
                        // rather than its own.
                        case ITag t when t.Owner is ITag pt && t.Category == TagCategory.Member:
                            return this._jsSupportedTypes.IsTypeSupported(pt.DataType);
                        case ITag t:
                            return this._jsSupportedTypes.IsTypeSupported(t.DataType);
                        // Components that are neither functions nor tags are always kept.
                        default:
                            return true;
                    }
                }
                return ValidateFunctionForJs;
            }

            return null;
        }
    }
}
