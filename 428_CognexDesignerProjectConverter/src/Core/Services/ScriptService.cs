/*
 * Loads the four script collections, three folder mappings and the script definitions from a proto
 * project file into fields. Saving passes the service itself to a JSON project file. Script
 * definitions are kept in a map from integer handle to definition, and GetScript reads that map,
 * so Load must run before any lookup or save. Load also makes sure the application scripts contain
 * entries named for user and key-press scripts. GetContentTypeId maps those two names to their own
 * content types.
 */
#pragma warning disable 1591

#region Using Directives

using System;
using System.Linq;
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
	public partial class ScriptService
	{
		#region Private Fields

		private static readonly Logger		
			_logger				= LogManager.GetCurrentClassLogger();

		private KeyDataState[]					_scripting						= null;		

		private ScriptObjectCollection		_appScripts			= null;
		private ScriptObjectCollection		_userScripts		= null;
		private ScriptObjectCollection		_changeScripts		= null;
		private ScriptObjectCollection		_keyPressScripts	= null;

		private ScriptFolders				_userScriptFolders			= null;
		private ScriptFolders				_changeScriptFolders		= null;
		private ScriptFolders				_keyPressScriptFolders		= null;

		/// <summary>
		/// A value is null when its state failed to convert, so callers of GetScript can get null
		/// even for a registered handle.
		/// </summary>
		private Dictionary<int, IScriptDefinition> _scriptDefinitions = new Dictionary<int, IScriptDefinition>();

		#endregion

		/// <summary>
		/// Loads all scripting.
		/// </summary>
		/// <param name="file">The file.</param>
		public void Load(ProtoProjectFile file)
		{
			_appScripts				= file.LoadObject<ScriptObjectCollection>(Core.Constants.ApplicationScriptsId);
			_userScripts			= file.LoadObject<ScriptObjectCollection>(Core.Constants.UserScriptsId);
			_changeScripts			= file.LoadObject<ScriptObjectCollection>(Core.Constants.ChangeScriptsId);
			_keyPressScripts		= file.LoadObject<ScriptObjectCollection>(Core.Constants.KeyPressScriptsId);

			_userScriptFolders		= file.LoadObject<ScriptFolders>(Core.Constants.UserScriptFoldersId);
			_changeScriptFolders	= file.LoadObject<ScriptFolders>(Core.Constants.ChangeScriptFoldersId);
			_keyPressScriptFolders	= file.LoadObject<ScriptFolders>(Core.Constants.KeyPressScriptFoldersId);

			_scripting			= file.LoadObject<KeyDataState[]>(ProjectConverter.Core.Constants.ProjectScriptingId);

			// Every state name must parse as an integer, or Int32.Parse throws and the whole load
			// fails; a bad value is logged and stored as null, a duplicate handle is logged and skipped.
			for (var i = 0; i < _scripting.Length; i++)
			{
				var state		= _scripting[i];
				var handle		= Int32.Parse(state.Name);
				try
				{
					// A failing GetValue, a value that is not an IScriptDefinition, and a
					// duplicate key all land in the catch below.
					var value	= (IScriptDefinition)(state.GetValue());
					_scriptDefinitions.Add(handle, value);
				}
				catch(Exception ex)
				{
					_logger.ErrorException(Constants.InvalidScriptErrorMessage + state.Name, ex);
					// The null placeholder makes GetScript return null for this handle instead of
					// throwing. When the key already exists, the earlier definition is kept.
					if (!_scriptDefinitions.ContainsKey(handle))
						_scriptDefinitions.Add(handle, null);
				}
			}

			// The added references carry only a name. They are appended only when missing, so
			// loading twice adds no duplicates.
			if (!_appScripts.References.Any(x => x.Name == Core.Constants.UserScriptsId))
				_appScripts.Add(new ScriptReference { Name = Core.Constants.UserScriptsId });
			if (!_appScripts.References.Any(x => x.Name == Core.Constants.KeyPressScriptsId))
				_appScripts.Add(new ScriptReference { Name = Core.Constants.KeyPressScriptsId });
		}  

		/// <summary>
		/// Saves all scripting.
		/// </summary>
		/// <param name="file">The file.</param>
		public void Save(JsonProjectFile file)
		{
			file.SaveObject(this, Core.Constants.ProjectScriptingId);
		}

		#region Utility Functions

		/// <summary>
		/// Handle 0 stands for no script and yields null. Any other handle missing from the map
		/// throws KeyNotFoundException from the dictionary indexer.
		/// </summary>
		public IScriptDefinition GetScript(int handle)
		{
			if (handle == 0)
				return null;

			return _scriptDefinitions[handle];
		}

		/// <summary>
		/// User, data-change and key-press types map directly. An application script maps to the
		/// key or user content type only when its name is one of those two ids. Any other
		/// application script name, and any other type, falls through, logs a warning and returns
		/// the application content type.
		/// </summary>
		public static string GetContentTypeId(string scriptName, ScriptType scriptType)
		{
			switch (scriptType)
			{
				case ScriptType.UserScript:		return Core.Constants.ContentTypeId_UserScript;
				case ScriptType.DataChangeScript:	return Core.Constants.ContentTypeId_ChangeScript;
				case ScriptType.KeyPressScript:	return Core.Constants.ContentTypeId_KeyScript;
				case ScriptType.ApplicationScript:
					switch (scriptName)
					{
						case Core.Constants.KeyPressScriptsId:				return Core.Constants.ContentTypeId_KeyScript;
						case Core.Constants.UserScriptsId:					return Core.Constants.ContentTypeId_UserScript;				
					}
					break;
			}

			_logger.Warn(Constants.InvalidScriptErrorMessage + scriptName);
			return Core.Constants.ContentTypeId_ApplicationScript;
		}

		#endregion		
	}
}
