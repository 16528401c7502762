/*
 * Lets the IDE navigation service list and open the scripts of scriptable objects. List builds one
 * path per script point from the object's handle name, a separator string and the point id.
 * NavigateTo passes such a path to the script editor action, together with optional position, line
 * and column values read from the extra parameters.
 */
namespace ScriptNavigation {
	using System;
	using System.Collections.Generic;
	using System.Composition;
	using System.Linq;

	using Cognex.Designer.Core;
	using Cognex.Designer.IDE;
	using Cognex.Designer.IDE.Documents;
	using Cognex.Designer.IDE.Integration.Implementation;
	using Cognex.Designer.IDE.Internal;
	using Cognex.Designer.IDE.Internal.Search;
	using Cognex.Designer.Scripting;
	using Cognex.Designer.Scripting.Internal;

	[Export(typeof(INavigator))]
	internal class ScriptNavigator : INavigator {
		private readonly IDocumentManager documentManager;

		[ImportingConstructor]
		public ScriptNavigator(IDocumentManager documentManager)
		{
			this.documentManager = documentManager;
		}

		/// <summary>
		/// A null or empty path is refused even when the value is a scriptable object.
		/// </summary>
		public bool CanNavigate(IApplicationComponent value, string path)
		{
			return value is IScriptableObject && !String.IsNullOrEmpty(path);
		}

		public void NavigateTo(IApplicationComponent value, string path, NavigationParameterDictionary auxParams = null)
		{
			// The cast throws for anything other than IScriptableObject, so callers check
			// CanNavigate first.
			IScriptableObject scriptableObject = (IScriptableObject)value;
			// Each value stays -1 when auxParams is null or lacks its key; Convert.ToInt32 throws
			// on a value it cannot convert.
			int position = -1;
			int line = -1;
			int column = -1;
			if (auxParams != null)
			{
				if (auxParams.ContainsKey(ResourceStrings.StringTable.yFoQ3bo6ja(4744)))
				{
					position = Convert.ToInt32(auxParams[ResourceStrings.StringTable.yFoQ3bo6ja(4744)]);
				}
				if (auxParams.ContainsKey(ResourceStrings.StringTable.yFoQ3bo6ja(4768)))
				{
					line = Convert.ToInt32(auxParams[ResourceStrings.StringTable.yFoQ3bo6ja(4768)]);
				}
				if (auxParams.ContainsKey(ResourceStrings.StringTable.yFoQ3bo6ja(4792)))
				{
					column = Convert.ToInt32(auxParams[ResourceStrings.StringTable.yFoQ3bo6ja(4792)]);
				}
			}

			Actions.Scripts.Edit(scriptableObject, path, position, line, column);
		}

		public bool CanList(IApplicationComponent value)
		{
			return value is IScriptableObject;
		}

		public NavigationPath[] List(IApplicationComponent value)
		{
			IScriptableObject scriptableObject = (IScriptableObject)value;
			// With no script points the result is an empty array, not null.
			if (scriptableObject.ScriptPoints != null) {
				return scriptableObject.ScriptPoints.Select(sp => new NavigationPath(scriptableObject.Handle.Name + ResourceStrings.StringTable.yFoQ3bo6ja(4738) + sp.Id, "", AssemblyResourceLoader.GetImage(ResourceStrings.StringTable.yFoQ3bo6ja(3440), 16))).ToArray();
			}

			return new NavigationPath[0];
		}
	}
}
