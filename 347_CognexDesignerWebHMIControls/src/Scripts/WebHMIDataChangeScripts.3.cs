/*
 * Holds data-change script items for the Web zone. It accepts only WebHMIDataChangeScriptItem
 * children that the base container also permits. It clears a removed item's tag proxy before the
 * base removal runs.
 */
using System;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Scripting.Internal.Model;

namespace Cognex.Designer.WebHMI.Controls.Scripts
{
    [ComponentZone("Web")]
    [TypeName("WebHMIDataChangeScripts")]
    [AutoImport(ConflictResolution.UseName)]
    public class WebHMIDataChangeScripts : ScriptContainer
    {
        public new const string DisplayName = "WebHMIDataChangeScripts";

        protected override void OnRemoveChild(IProjectComponent component)
        {
            WebHMIDataChangeScriptItem webHMIDataChangeScriptItem;
            webHMIDataChangeScriptItem = component as WebHMIDataChangeScriptItem;
            if (webHMIDataChangeScriptItem != null)
            {
                // Detaches the item from its tag before the base removal runs; other component
                // types pass straight to the base.
                webHMIDataChangeScriptItem.TagProxy = null;
            }
            base.OnRemoveChild(component);
        }

        public override bool CanContain(Type childType, ProjectContent childContent = null)
        {
            // Base rules are checked first, so the type test below can only narrow what the base
            // allows.
            if (!base.CanContain(childType, childContent))
            {
                return false;
            }
            return childType == typeof(WebHMIDataChangeScriptItem);
        }
    }
}
