/*
 * Opens script editors and reconfigures a scriptable object's script definition through a dialog.
 * Both Edit overloads end in the document manager's GetEditor call; the object overload only
 * checks the type and forwards. ReconfigureScript checks write access and fills the definition
 * dialog. It then builds the new definition, renames the handle, attaches a placeholder script
 * with that definition and opens its editor, or else reports which components block the change.
 */
using System;
using System.Linq;
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.Scripting;
using Cognex.Designer.Scripting.IDE.Documents.Internal;
using Cognex.Designer.Scripting.IDE.Internal.Windows;
using Cognex.Designer.Scripting.Internal;
using Cognex.Designer.UI.Utils;
using Cognex.ServiceLocator;
using ScriptingResources = Cognex.Designer.Scripting.IDE.Properties.Resources;

namespace Cognex.Designer.IDE.Internal.Actions
{
    public abstract class Scripts
    {
        /// <summary>
        /// Returns quietly on a null script point id, or when the editor found is not a script
        /// document editor.
        /// </summary>
        public static void Edit(IScriptableObject scriptableObject, string scriptPointId, int lineNumber = -1, int startIndex = -1, int endIndex = -1)
        {
            if (scriptPointId == null)
                return;

            var documentManager = Locator.Current.GetInstance<IDocumentManager>();
            var document = documentManager.GetEditor(scriptableObject, scriptPointId, true, null) as IScriptDocumentEditor;
            if (document == null)
                return;

            // Line numbers below zero, including the default -1, open the editor without moving to
            // a position, so startIndex and endIndex are ignored too.
            if (lineNumber < 0)
                return;

            document.ActivateAt(lineNumber, startIndex, endIndex);
        }

        public static void Edit(object scriptableObject, string scriptName, int lineNumber = -1, int startIndex = -1, int endIndex = -1)
        {
            IScriptableObject objectToEdit = scriptableObject as IScriptableObject;
            // Throws for any object that is not an IScriptableObject, null included.
            if (!(scriptableObject is IScriptableObject))
                throw new ArgumentException("not an IScriptableObject");

            Scripts.Edit(objectToEdit, scriptName, lineNumber, startIndex, endIndex);
        }

        public static bool ReconfigureScript(IScriptableObject script, string scriptId = "Execute", string password = null)
        {
            IComponentAccess hasAccess = Locator.Current.GetInstanceOrDefault<IComponentAccess>();
            // With no IComponentAccess registered the change is always allowed; references is only
            // read below when HasAccess returned false.
            if (hasAccess == null || hasAccess.HasAccess(AllowedAccess.Write, script.Handle.Name, out var references))
            {
                var window = new ScriptDefinitionEditorWindow();

                window.Subject = script;
                window.AllowRename = true;

                try
                {
                    var currentDefinition = script.GetDefinition(scriptId);
                    if (currentDefinition != null)
                    {
                        window.Name = script.Handle.ShortName;
                        window.Arguments = currentDefinition.Arguments;
                        window.ReturnType = currentDefinition.ReturnType;
                    }
                    else
                    {
                        // With no definition yet, the dialog is filled from the script point with
                        // the same id; SingleOrDefault throws if several points share that id, and
                        // with none the dialog keeps its defaults.
                        var scriptPoint = script.ScriptPoints.SingleOrDefault(point => point.Id == scriptId);
                        if (scriptPoint != null)
                        {
                            window.Name = scriptPoint.Id;
                            window.Arguments = scriptPoint.Arguments;
                            window.ReturnType = scriptPoint.ReturnType;
                        }
                    }

                    // An unconfirmed dialog returns false before anything on the script is
                    // changed.
                    if (!Convert.ToBoolean(WindowManager.ShowCenteredDialog(window)))
                        return false;

                    var newDefinition = new ScriptablePoint(scriptId, scriptId, "", window.Arguments, window.ReturnType, false);

                    IScriptDefinition oldDefinition;
                    if (script.GetDefinition(scriptId) == null)
                    {
                        oldDefinition = Locator.Current.GetInstance<IScriptLanguageSupport>().CreateDefinition(script, newDefinition);
                    }
                    else
                    {
                        // Arguments and return type from the dialog are set on the result of
                        // Copy(), keeping the rest of the existing definition.
                        oldDefinition = (IScriptDefinition)script.GetDefinition(scriptId).Copy();
                        oldDefinition.Arguments = newDefinition.Arguments;
                        oldDefinition.ReturnType = newDefinition.ReturnType;
                    }

                    script.Handle.ShortName = window.ScriptName;

                    // The placeholder script object is attached with the rebuilt definition before
                    // the editor for scriptId is opened with the given password.
                    script.AttachScript(scriptId, new PlaceHolderScriptObject(), oldDefinition);

                    Locator.Current.GetInstance<IDocumentManager>().GetEditor(script, scriptId, true, password);

                    return true;
                }
                finally
                {
                    // Clears the window's Subject on every exit, including the cancel return and
                    // exceptions.
                    window.Subject = null;
                }
            }

            var componentNames = (from ac in references
                                  select ac.Handle.ShortName).Distinct();

            // Joins the distinct short names with a trailing separator, e.g. A, A, B gives "A, B,
            // ".
            var references2 = componentNames.Aggregate(string.Empty, (current, refby) => current + refby + ", ");

            // The plural suffix counts all references, not distinct names: three references from
            // A, A and B give "s are" though two names are listed.
            MessageBoxHelper.ShowInformation(string.Format(ScriptingResources.ReconfigureScript0IsNotAllowedScriptIs, script.Handle.Name, references2, (references.Count() > 1) ? "s are" : ""), ScriptingResources.OperationIsNotAllowed);

            return false;
        }
    }
}
