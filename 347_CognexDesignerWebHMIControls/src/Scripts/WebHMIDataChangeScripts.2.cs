/*
 * Keeps the data-change script items of a web HMI: only that exact item type may be added, and a
 * removed item has its tag proxy cleared before the base removal runs.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Scripting.Internal;
using Cognex.Designer.Scripting.Internal.Model;

namespace Cognex.Designer.WebHMI.Controls.Scripts {
    [TypeName("WebHMIDataChangeScripts")]
    [ComponentZone("Web")]
    [AutoImport(ConflictResolution.UpdateExisting)]
    public class WebHMIDataChangeScripts : ScriptContainer {
        protected override void OnRemoveChild(IProjectComponent component) {
            if (component is WebHMIDataChangeScriptItem script)
            {
                script.TagProxy = null;
            }

            base.OnRemoveChild(component);
        }

        public override bool CanContain(System.Type childType, ProjectContent childContent = null) {
            // This is exact type equality, so subclasses of the item type are refused even when
            // the base check would accept them.
            return base.CanContain(childType, childContent) && childType == typeof(WebHMIDataChangeScriptItem);
        }
    }
}
