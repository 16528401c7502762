/*
 * Reads a project's script table and script lists from a proto project file and rebuilds them as a
 * nested content tree for saving. Load fills a handle-to-definition map and loads four reference
 * collections, plus folder maps for three of them; it must run before ToSerializableObject, which
 * dereferences those collections. Each reference is then turned into one content entry from its
 * definition, a type id and, where a folder entry exists, a path.
 */
using Cognex.Designer.ProjectConverter.DataContracts.Core.ObjectModel;
using Cognex.Designer.ProjectConverter.DataContracts.Core.ObjectModel.Internal;
using Cognex.Designer.ProjectConverter.DataContracts.Scripting.Internal;
using NLog;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Cognex.Designer.ProjectConverter.Core.Services;

public class ScriptService : IApplicationService, ICustomSerializable
{
	private static readonly Logger _logger = LogManager.GetCurrentClassLogger();

	/// <summary>
	/// Raw table entries as read; each entry's Name holds the decimal handle and its value the
	/// definition.
	/// </summary>
	private KeyDataState[] _scriptsByHandle;

	private ScriptObjectCollection _appScripts;

	private ScriptObjectCollection _userScripts;

	private ScriptObjectCollection _dataScripts;

	private ScriptObjectCollection _keyScripts;

	private ScriptFolders _userScriptFolders;

	private ScriptFolders _dataScriptFolders;

	private ScriptFolders _keyScriptFolders;

	/// <summary>
	/// Maps handle to definition; it is filled only by Load, and a null value marks an entry that
	/// failed to read.
	/// </summary>
	private readonly Dictionary<int, IScriptDefinition> _scripts = new Dictionary<int, IScriptDefinition>();

	/// <summary>
	/// Maps a script kind to a type id; for application scripts only the exact names "On Load" and
	/// "On Init Vpp" are recognized, and any other name or kind is logged and returns "UNKNOWN".
	/// </summary>
	public static string GetContentTypeId(string scriptName, ScriptType scriptType)
	{
		if (scriptType == ScriptType.UserScript)
		{
			return "USRMACRO";
		}
		if (scriptType == ScriptType.DataChangeScript)
		{
			return "DATAMACRO";
		}
		if (scriptType == ScriptType.KeyPressScript)
		{
			return "KEYMACRO";
		}
		if (scriptType != ScriptType.ApplicationScript)
		{
			_logger.Warn("Unrecognized script: " + scriptName);
			return "UNKNOWN";
		}
		if (scriptName == "On Init Vpp")
		{
			return "INITVPP";
		}
		if (scriptName == "On Load")
		{
			return "ONLOAD";
		}
		_logger.Warn("Unrecognized script: " + scriptName);
		return "UNKNOWN";
	}

	public void Load(ProtoProjectFile file)
	{
		_scriptsByHandle = file.LoadObject<KeyDataState[]>("ScriptTable");
		KeyDataState[] scriptsByHandle = _scriptsByHandle;
		foreach (KeyDataState keyDataState in scriptsByHandle)
		{
			// Parsed outside the try, so a non-numeric entry name throws out of Load instead of
			// being logged.
			int handle = int.Parse(keyDataState.Name);
			try
			{
				// A definition that fails to read is logged and stored as null, so GetScript for
				// that handle returns null.
				IScriptDefinition value = (IScriptDefinition)keyDataState.GetValue();
				// A repeated handle makes Add throw; the catch logs it and, since the key already
				// exists, keeps the first definition.
				_scripts.Add(handle, value);
			}
			catch (Exception exception)
			{
				_logger.Error(exception, "Failed to read script at handle " + keyDataState.Name);
				if (!_scripts.ContainsKey(handle))
				{
					_scripts.Add(handle, null);
				}
			}
		}
		_appScripts = file.LoadObject<ScriptObjectCollection>("AppScripts");
		// Both application scripts always appear in the output: a missing one is added by name
		// only, so its handle is whatever ScriptReference defaults to.
		if (!_appScripts.References.NullToEmpty().Any((ScriptReference s) => string.Equals(s.Name, "On Load")))
		{
			_appScripts.Add(new ScriptReference
			{
				Name = "On Load"
			});
		}
		if (!_appScripts.References.NullToEmpty().Any((ScriptReference s) => string.Equals(s.Name, "On Init Vpp")))
		{
			_appScripts.Add(new ScriptReference
			{
				Name = "On Init Vpp"
			});
		}
		_userScripts = file.LoadObject<ScriptObjectCollection>("UserScripts");
		_userScriptFolders = file.LoadObject<ScriptFolders>("UserScript.folders");
		_dataScripts = file.LoadObject<ScriptObjectCollection>("DataChangeScripts");
		_dataScriptFolders = file.LoadObject<ScriptFolders>("DataChangeScript.folders");
		_keyScripts = file.LoadObject<ScriptObjectCollection>("KeyPressScripts");
		_keyScriptFolders = file.LoadObject<ScriptFolders>("KeyPressScript.folders");
	}

	public void Save(JsonProjectFile file)
	{
		file.SaveObject(this, "Scripting");
	}

	public IScriptDefinition GetScript(int handle)
	{
		// Handle 0 means no script and yields null; any other handle not loaded from the table
		// makes the dictionary indexer throw KeyNotFoundException.
		if (handle == 0)
		{
			return null;
		}
		return _scripts[handle];
	}

	public object ToSerializableObject()
	{
		Cognex.Designer.ProjectConverter.DataContracts.Core.ProjectContent projectContent = new Cognex.Designer.ProjectConverter.DataContracts.Core.ProjectContent("Scripting", "ScriptService", this);
		projectContent.SubContents.Add(GetSubContent("User Task scripts", ScriptType.UserScript, _userScripts, _userScriptFolders));
		projectContent.SubContents.Add(GetSubContent("Dependent Data Change scripts", ScriptType.DataChangeScript, _dataScripts, _dataScriptFolders));
		// Application scripts get no folder map, so their entries never carry a FullPath.
		projectContent.SubContents.Add(GetSubContent("Application scripts", ScriptType.ApplicationScript, _appScripts, null));
		projectContent.SubContents.Add(GetSubContent("Key Press scripts", ScriptType.KeyPressScript, _keyScripts, _keyScriptFolders));
		return projectContent;
	}

	private Cognex.Designer.ProjectConverter.DataContracts.Core.ProjectContent GetSubContent(string subContentId, ScriptType scriptType, ScriptObjectCollection scriptCollection, ScriptFolders folders)
	{
		// Definitions are looked up through the registered service rather than this instance; a
		// null References list yields an empty sub-content.
		ScriptService service = Project.GetService<ScriptService>();
		Cognex.Designer.ProjectConverter.DataContracts.Core.ProjectContent projectContent = new Cognex.Designer.ProjectConverter.DataContracts.Core.ProjectContent(subContentId, subContentId);
		foreach (ScriptReference reference in scriptCollection.References.NullToEmpty())
		{
			IScriptDefinition script = service.GetScript(reference.Handle);
			projectContent.SubContents.Add(GetScriptContent(reference.Name, scriptType, script, folders));
		}
		return projectContent;
	}

	private Cognex.Designer.ProjectConverter.DataContracts.Core.ProjectContent GetScriptContent(string scriptName, ScriptType scriptType, IScriptDefinition definition, ScriptFolders folders)
	{
		Cognex.Designer.ProjectConverter.DataContracts.Core.ProjectContent projectContent = new Cognex.Designer.ProjectConverter.DataContracts.Core.ProjectContent(scriptName, GetContentTypeId(scriptName, scriptType));
		Dictionary<string, object> value = new Dictionary<string, object> { { "Definition", definition } };
		projectContent.Content.Add("Scripting", value);
		// For a folder value "Root.A.B.Script" the first dot is at 4 and the last at 8, so the
		// middle "A.B" becomes "/A/B/". The first and last segments are dropped, so a value needs
		// two dots with the first past index 0; "Root.Script" adds no FullPath.
		if (folders != null && folders.Folders.TryGetValue(scriptName, out string text))
		{
			int num = text.LastIndexOf('.');
			int num2 = text.IndexOf('.');
			if (num2 > 0 && num > num2)
			{
				text = "/" + text.Substring(num2 + 1, num - num2 - 1).Replace('.', '/') + "/";
				projectContent.Content.Add("FullPath", text);
			}
		}
		return projectContent;
	}
}
