/*
 * Supplies code-completion specification text for the JavaScript editor. It returns the promise
 * resource in the "VisionPro" zone and otherwise defers to the base provider.
 */
using System.Composition;
using Cognex.Designer.Scripting.JavaScript.IDE.Internal.CodeCompletion.Providers;
using Cognex.Designer.VisionPro.IDE.Properties;

namespace Cognex.Designer.VisionPro.IDE.Exports.Javascript
{
	[ Export( typeof( ICodeCompletionProvider ) ) ]
	public class PromiseLibraryProvider : ResourceBasedProvider
	{
		public override string RetrieveSpecification( )
		{
			if( CurrentContext.Zone == "VisionPro" ) {
				return Resources.promise;
			}
			return base.RetrieveSpecification( );
		}
	}
}
