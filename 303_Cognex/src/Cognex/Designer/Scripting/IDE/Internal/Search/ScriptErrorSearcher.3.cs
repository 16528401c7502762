namespace Cognex.Designer.Scripting.IDE.Internal.Search
{
	using System.Collections.Generic;
	using System.Text.RegularExpressions;

	using Cognex.Designer.IDE.Internal;
	using Cognex.Designer.IDE.Internal.Search;
	using Cognex.Designer.Scripting.Internal;

	/// <summary>
	/// Base searcher for script compile errors
	/// </summary>
	/// <typeparam name="T"> An IScriptDefinition based type.</typeparam>
	public abstract class ScriptErrorSearcher<T> : SystemSearcher<IScriptableObject>
		where T : class, IScriptDefinition
	{
		/// <summary>
		/// Finds any errors associated with the scriptableObject type.
		/// </summary>
		public override ErrorInformation[] FindErrors(IScriptableObject scriptableObject)
		{
			// A null object or a null entry point array yields an empty result rather than an
			// exception.
			if (scriptableObject == null || scriptableObject.ScriptPoints == null)
			{
				return new ErrorInformation[0];
			}

			return Find(scriptableObject);
		}

		/// <summary>
		/// Find script errors.
		/// </summary>
		/// <returns> A sequence of <see cref="ErrorInformation"/>.</returns>
		protected abstract IEnumerable<ErrorInformation> FindScriptCompileErrors(T scriptDefinition, IScriptObject scriptObject, string path, IScriptableObject owner);

		/// <summary>
		/// This method is not implemented.
		/// </summary>
		/// <param name="scriptableObject"> The scriptable object containing the script errors.</param>
		/// <param name="filter"> The regex parameters for the search </param>
		/// <returns> No reference results.</returns>
		public override TagSearchReference[] FindWithFilter(IScriptableObject scriptableObject, Regex filter)
		{
			// Filtered search is not supported here; it always returns an empty array.
			return new TagSearchReference[0];
		}

		/// <summary>
		/// Collects errors from every entry point in array order; the result is empty when no entry
		/// point has a matching definition.
		/// </summary>
		private ErrorInformation[] Find(IScriptableObject scriptableObject)
		{
			ScriptablePoint[] scriptPoints = scriptableObject.ScriptPoints;
			if (scriptPoints == null)
			{
				return new ErrorInformation[0];
			}

			List<ErrorInformation> list = new List<ErrorInformation>();
			foreach (ScriptablePoint scriptablePoint in scriptPoints)
			{
				// Entries without a definition of type T are skipped, so the script is fetched but
				// only used when a definition exists.
				T definition = scriptableObject.GetDefinition(scriptablePoint.Id) as T;
				IScriptObject script = scriptableObject.GetScript(scriptablePoint.Id);
				if (definition == null)
				{
					continue;
				}

				// The path joins the owner's name, a separator string and the entry point id; the
				// navigator builds list entries the same way, so an error path can be opened
				// there.
				string path = scriptableObject.Handle.Name + ResourceStrings.StringTable.yFoQ3bo6ja(4738) + scriptablePoint.Id;
				list.AddRange(FindScriptCompileErrors(definition, script, path, scriptableObject));
			}

			return list.ToArray();
		}
	}
}
