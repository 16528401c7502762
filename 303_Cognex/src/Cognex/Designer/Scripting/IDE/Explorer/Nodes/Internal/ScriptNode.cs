using Cognex.Designer.Core.Functions;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.Internal.Actions;
using Cognex.Designer.Scripting.Internal;
using Cognex.Designer.Scripting.Internal.Model;
using Cognex.Diagnostics.Logging;
using System;
using System.Linq;
using System.Windows.Media;
using IDevEnvProperties = Cognex.Designer.Scripting.IDE.Properties.Resources;

namespace Cognex.Designer.Scripting.IDE.Explorer.Nodes.Internal
{
    /// <summary>
    /// The explorer node for a script project component.
    /// </summary>
    public class ScriptNode : ProjectComponentNode, INodeWithScripts
    {
        private static readonly ILogger log = LogManager.GetLogger(typeof(ScriptNode));

        /// <summary>
        /// The explorer node for a script project component.
        /// </summary>
        /// <param name="script"></param>
        /// <param name="parentType"></param>
        /// <param name="modeProvider"></param>
        /// <param name="register"></param>
        public ScriptNode(ScriptItem script, Type parentType, IDevEnvModeProvider modeProvider, IRegister register) : base(modeProvider, register)
        {
            // The node's subject is the script, and the parent category type is registered as
            // compatible with it.
            base.Subject = script;
            base.AddCompatibleType(parentType);
        }

        /// <summary>
        /// The default action name displayed in a context menu without executing the script.
        /// </summary>
        public override string DefaultActionName => IDevEnvProperties.Edit;

        /// <summary>
        /// The description for the script.
        /// </summary>
        public override string Description
        {
            get
            {
                // Nodes whose model is not a ScriptItem show "Unknown" rather than throwing.
                if (!(base.Model is ScriptItem scriptItem))
                {
                    return "Unknown";
                }
                string argumentsDescription = string.Empty;
                // Only the first script point provides the arguments and return type; any further
                // points are ignored.
                if (scriptItem.ScriptPoints != null && scriptItem.ScriptPoints.Length != 0)
                {
                    argumentsDescription = GetArgsString(scriptItem.ScriptPoints[0].Arguments);
                }
                else
                {
                    log.Debug("Script type: " + Text + " has no script points");
                }

                // With return name R, Text T and arguments "Int32 count, String label", this gives
                // "R: (T) Int32 count, String label".
                return String.Format("{0}: ({1}) {2}", GetReturnTypeDescription(), Text, argumentsDescription);
            }
        }


        /// <summary>
        /// Script icon
        /// </summary>
        public override ImageSource Icon => AssemblyResourceLoader.GetImage(new Uri("/Cognex.Designer.Resources.Core;component/Resources/scriptObject.ico", UriKind.Relative));

        /// <summary>
        /// Used during "find references" to identify the object on which the script resides.
        /// </summary>
        public IScriptableObject ScriptableObject
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Opens the model in the script editor with the scripting help topic.
        /// </summary>
        public void EditScript()
        {
            Scripts.Edit(Model, "html/project_component/Scripting.htm");
        }

        /// <summary>
        /// Makes this node execute the default action.
        /// </summary>
        public override void ExecuteDefaultAction()
        {
            EditScript();
        }

        private string GetReturnTypeDescription()
        {
            // A missing script point, a null return type or void all give "ErrorNodeUnknown".
            if (base.Model is ScriptItem scriptItem && scriptItem.ScriptPoints != null && scriptItem.ScriptPoints.Length != 0)
            {
                Type returnType = scriptItem.ScriptPoints[0].ReturnType;
                if (returnType != null && returnType != typeof(void))
                {
                    return SystemTypeResolver.TypeToName(returnType);
                }
            }
            return "ErrorNodeUnknown";
        }

        private static string GetArgsString(ArgumentDescriptor[] a)
        {
            // Null and empty arrays both return an empty string; Aggregate without a seed throws
            // on an empty sequence, so both checks must come first.
            if (a == null)
            {
                return "";
            }
            if (a.Length == 0)
            {
                return "";
            }
            // Each argument is rendered as "TypeName Name" and joined with ", ", e.g. ("Int32",
            // "count") and ("String", "label") give "Int32 count, String label".
            return a.Select((ArgumentDescriptor arg) => $"{arg.TypeName} {arg.Name}").Aggregate((string c, string n) => c + ", " + n);
        }
    }
}
