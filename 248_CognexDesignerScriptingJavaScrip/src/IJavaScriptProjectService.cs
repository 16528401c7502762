/*
 * Declares a service that lists descriptors as strings and updates auto-complete for a component's
 * scriptable point.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Scripting;

namespace Cognex.Designer.Scripting.JavaScript.IDE;

public interface IJavaScriptProjectService
{
	string[] GetAllDescriptors();

	void UpdateAutoComplete(IApplicationComponent component, ScriptablePoint script);
}
