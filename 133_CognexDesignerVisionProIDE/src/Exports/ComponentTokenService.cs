/*
 * Exports a component-token service whose GetToken applies the FromBase64String extension to a
 * fixed string literal on each call and returns the result.
 */
using System.Composition;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Scripting.CSharp;
using Cognex.Designer.Utils;

namespace Cognex.Designer.VisionPro.IDE.Exports
{
    [Export(typeof (IComponentTokenService))]
    internal class ComponentTokenService : IComponentTokenService
    {
        public string GetToken()
        {
            return "COMPONENT_TOKEN_PLACEHOLDER".FromBase64String();
        }
    }
}
