using Cognex.Designer.Core;
using Cognex.Designer.Core.Functions;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.Scripting;
using Cognex.Designer.Scripting.IDE.Documents.Internal;
using Cognex.Designer.Scripting.IDE.Internal.Windows;
using Cognex.Designer.Scripting.IDE.Properties;
using Cognex.Designer.Scripting.Internal;
using Cognex.Designer.UI.Utils;
using Cognex.ServiceLocator;
using System;
using System.Linq;
using System.Windows;

namespace Cognex.Designer.IDE.Internal.Actions
{
	using Resources = Cognex.Designer.Scripting.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
	public abstract class Scripts
	{
		/// <summary>
		/// Opens a new Script Editor window for the given code.
		/// </summary>
		/// <param name="scriptableObject">Object that holds the code.</param>
		/// <param name="scriptPointId">Script Point Id of the code.</param>
		/// <param name="lineNumber">Line number to be highlighted.</param>
		/// <param name="startIndex">Start Index of the highlighted text.</param>
		/// <param name="endIndex">End Index of the highlighted text.</param>
		public static void Edit(IScriptableObject scriptableObject, string scriptPointId, int lineNumber = -1, int startIndex = -1, int endIndex = -1)
		{
			// A null id opens nothing; the editor lookup is skipped entirely.
			if (scriptPointId is null)
				return;
			var editor = Locator.Current.GetInstance<IDocumentManager>().GetEditor((IApplicationComponent)scriptableObject, scriptPointId, true, null) as IScriptDocumentEditor;
			if (editor is null)
				return;

			// ActivateAt
			if (lineNumber >= 0)
				editor.ActivateAt(lineNumber, startIndex, endIndex);
		}

		/// <summary>
		/// Opens the Script editor at the object's first script point (a user script has one); no point opens nothing.
		/// </summary>
		public static void Edit(IScriptableObject scriptableObject)
		{
			Edit(scriptableObject, scriptableObject.ScriptPoints?.FirstOrDefault()?.Id);
		}

		/// <summary>
		/// Ambiguity FIX: Opens a new Script editor window for the given code
		/// </summary>
		/// <param name="scriptableObject">Object that holds the code.</param>
		/// <param name="scriptName">Script Point Id of the code.</param>
		/// <param name="lineNumber">Line number to be highlighted.</param>
		/// <param name="startIndex">Start Index of the highlighted text.</param>
		/// <param name="endIndex">End Index of the highlighted text.</param>
		public static void Edit(object scriptableObject, string scriptName, int lineNumber = -1, int startIndex = -1, int endIndex = -1)
		{
			// Rejects objects that are not scriptable instead of failing later on the cast.
			if (!(scriptableObject is IScriptableObject script))
			{
				throw new ArgumentException($"{nameof(scriptableObject)} does not implement {nameof(IScriptableObject)}");
			}

			Edit(script, scriptName, lineNumber, startIndex, endIndex);
		}

		/// <summary>
		/// Reconfigures the given script and opens it in the Script editor window.
		/// </summary>
		/// <param name="script">Object that holds the code.</param>
		/// <param name="scriptId">Script Point Id of the code.</param>
		/// <param name="password">Password used to open the script.</param>
		public static bool ReconfigureScript(IScriptableObject script, string scriptId = "Execute", string password = null)
		{
			IComponentAccess componentAccess = Locator.Current.GetInstanceOrDefault<IComponentAccess>();
			if (componentAccess != null)
			{
				// Access is checked only when an access service is registered; without one the
				// reconfiguration always proceeds.
				if (!componentAccess.HasAccess(
				   (AllowedAccess)1,
				   ((IApplicationComponent)script).Handle.Name, out var rw))
				{
					// Builds one line per distinct short name of the blocking components, so a
					// component referenced twice is listed once.
					var name = rw.Select(x => x.Handle.ShortName).Distinct().Aggregate(string.Empty,
				   (current, refby) => current + refby + Environment.NewLine);
					MessageBoxHelper.ShowInformation(string.Format(Resources.ReconfigureScript0IsNotAllowedScriptIs, ((IApplicationComponent)script).Handle.Name, name, string.Empty), Resources.OperationIsNotAllowed);
					return false;
				}
			}
			ScriptDefinitionEditorWindow scriptDefinitionEditorWindow = new ScriptDefinitionEditorWindow()
			{ Subject = script, AllowRename = true };

			try
			{
				IScriptDefinition scriptDefinition = script.GetDefinition(scriptId) as IScriptDefinition;
				if (scriptDefinition != null)
				{
					scriptDefinitionEditorWindow.Name = ((IApplicationComponent)script).Handle.ShortName;
					scriptDefinitionEditorWindow.Arguments = scriptDefinition.Arguments;
					scriptDefinitionEditorWindow.ReturnType = scriptDefinition.ReturnType;
				}
				else
				{
					// SingleOrDefault throws if two script points share the id; none found leaves
					// the dialog fields at their defaults.
					var scriptablePoint = script.ScriptPoints.SingleOrDefault(x => x.Id == scriptId);
					if (scriptablePoint != null)
					{
						scriptDefinitionEditorWindow.Name = scriptablePoint.Id;
						scriptDefinitionEditorWindow.Arguments = scriptablePoint.Arguments;
						scriptDefinitionEditorWindow.ReturnType = scriptablePoint.ReturnType;
					}
				}

				// The dialog result is converted because a cancelled or closed dialog yields false
				// or null, and both abort without changing the script.
				if (!Convert.ToBoolean(WindowManager.ShowCenteredDialog(scriptDefinitionEditorWindow)))
				{
					return false;
				}

				// The new point reuses the id for both name and id, so the definition stays
				// attached under the same script point.
				var point = new ScriptablePoint(scriptId, scriptId, "", scriptDefinitionEditorWindow.Arguments, returnType: scriptDefinitionEditorWindow.ReturnType);

				IScriptDefinition definition;
				// With no stored definition, the language support creates a fresh one from the
				// point edited in the dialog.
				if (script.GetDefinition(scriptId) == null)
				{
					var scriptableObject = Locator.Current.GetInstance<IScriptLanguageSupport>();
					definition = scriptableObject.CreateDefinition(script, point);
				}
				else
				{
					// The existing definition is copied, not edited in place, so a failed attach
					// leaves the stored definition unchanged.
					definition = script.GetDefinition(scriptId).Copy();
					definition.Arguments = point.Arguments;
					definition.ReturnType = point.ReturnType;
				}

				((IApplicationComponent)script).Handle.ShortName = scriptDefinitionEditorWindow.ScriptName;

				// A placeholder object is attached with the new definition before the editor is
				// opened for it.
				script.AttachScript(scriptId, new PlaceHolderScriptObject(), definition);

				Locator.Current.GetInstance<IDocumentManager>().GetEditor((IApplicationComponent)script, scriptId, true, password);

				return true;
			}
			finally
			{
				// Clearing the subject in every exit path keeps the window from holding a
				// reference to the script after it closes.
				scriptDefinitionEditorWindow.Subject = null;
			}
		}
	}
}
