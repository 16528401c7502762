/*
 * Opens a user script's property configuration from its explorer node, asking for the component
 * password only when the script is protected and no open document already shows it.
 */
using System.Linq;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Explorer.Nodes;
using Cognex.Designer.IDE.Internal.Actions;
using Cognex.Designer.Scripting.Internal.Model;
using Cognex.Designer.Scripting.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.UI.Utils;

namespace ScriptProperties
{
	internal class ScriptPropertiesOpener : ScriptNode
	{
		private readonly IDocumentManager m_documentManager;

		protected override void ExecuteOpenProperties()
		{
			UserScriptItem uScript = (UserScriptItem)Subject;
			
			string password = null;
			
			// An open document showing this script skips the prompt, leaving password null.
			if(uScript.IsProtected && m_documentManager.CurrentDocuments.All(doc => doc.Subject != uScript))
			{				
				// A failed or cancelled password request ends the command without reconfiguring.
				if (!ProtectionHelper.TryGetComponentPassword(uScript, out password))
					return;
			}

			Scripts.ReconfigureScript(uScript, Cognex.Designer.Scripting.IDE.Properties.Resources.CmdConfigureScript, password);
		}
	}
}
