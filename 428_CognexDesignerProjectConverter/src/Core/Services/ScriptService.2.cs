/*
 * Builds the JSON-ready content tree for the project's scripts. A root node gets four sub-nodes,
 * for user, data-change, application and key-press scripts. Each sub-node has one child per script
 * reference, in reference order. A child holds the script definition looked up by handle through
 * the project's ScriptService. Where the folder mapping has an entry for the script's name, the
 * child also holds a slash-delimited folder path. The collections, folders and definitions read
 * here are the fields filled by Load, so Load has to run first.
 */
#pragma warning disable 1591

#region Using Directives

using System;
using System.Collections.Generic;

using NLog;

using Cognex.Designer.ProjectConverter.DataContracts.Core;
using Cognex.Designer.ProjectConverter.DataContracts.Core.ObjectModel;
using Cognex.Designer.ProjectConverter.DataContracts.Core.ObjectModel.Internal;
using Cognex.Designer.ProjectConverter.DataContracts.Scripting.Internal;

#endregion

namespace Cognex.Designer.ProjectConverter.Core.Services
{
	/// <summary>
	/// The script service class.
	/// </summary>
	public partial class ScriptService : IApplicationService, ICustomSerializable
	{
        #region Custom Serialization

		/// <summary>Converts to a serializable object (used for Json serialization).</summary>
		/// <returns>The serializable object.</returns>
		public object ToSerializableObject()
		{
			var content						= new ProjectContent(
				Constants.ProjectScriptingId, Constants.ScriptContentTypeId, this);

			content.SubContents.Add(
				CreateScript(Constants.UserScriptsId, ScriptType.UserScript, _userScripts, _userScriptFolders));

			content.SubContents.Add(
				CreateScript(Constants.ChangeScriptsId, ScriptType.DataChangeScript, _changeScripts, _changeScriptFolders));

			// Application scripts have no folder mapping; passing null makes the per-script
			// overload return before any folder handling.
			content.SubContents.Add(
				CreateScript(Constants.ApplicationScriptsId, ScriptType.ApplicationScript, _appScripts, null));

			content.SubContents.Add(
				CreateScript(Constants.KeyPressScriptsId, ScriptType.KeyPressScript, _keyPressScripts, _keyPressScriptFolders));

			return content;
		}

		private ProjectContent CreateScript(string name, ScriptType type, ScriptObjectCollection scripts, ScriptFolders folders)
		{
            var service					= Project.GetService<ScriptService>();
			var scriptDefinition		= default(IScriptDefinition);
			var content					= new ProjectContent(name, name);
			foreach(var reference in scripts.References.NullToEmpty())
			{
				// GetScript returns null for handle 0 and throws KeyNotFoundException for a
				// nonzero handle that Load did not register.
				scriptDefinition		= service.GetScript(reference.Handle);

				var data				= this.CreateScript(reference.Name, type, scriptDefinition, folders);
				content.SubContents.Add(data);
			}

			return content;
		}

		private ProjectContent CreateScript(string name, ScriptType type, IScriptDefinition definition, ScriptFolders folders)
		{
			var data		= new ProjectContent(
				name,
				GetContentTypeId(name, type));

			var scriptData	= new Dictionary<string, object>();
			scriptData.Add(Core.Constants.JsonDataTag, definition);
			data.Content.Add(Core.Constants.JsonScriptReferenceTag, scriptData);

			string scriptFolder;
			// A script with no folder entry under its name gets only its definition.
			if (folders == null || !folders.Folders.TryGetValue(name, out scriptFolder))
				return data;

			// Only folders between the first and the last '.' are kept.
			var index					= scriptFolder.IndexOf('.');
			var last					= scriptFolder.LastIndexOf('.');

            // A leading dot (index 0), no dot, or a single dot (last equals index) leaves no
            // middle part, so no folder is written.
            if (index <= 0 || last <= index)
				return data;

			// For example, "Root.Vision.Tools.Script1" has index 4 and last 17, so Substring(5,
			// 12) gives "Vision.Tools", which becomes "/Vision/Tools/".
			scriptFolder				= '/' + scriptFolder.Substring(index + 1, last - index - 1).Replace('.', '/') + '/';
			data.Content.Add(Core.Constants.JsonScriptFolderTag, scriptFolder);

			return data;
		}

		#endregion
	}
}
