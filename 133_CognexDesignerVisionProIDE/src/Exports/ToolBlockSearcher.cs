using System.Collections.Generic;
using System.Composition;
using System.Linq;
using System.Text.RegularExpressions;
using Cognex.Designer.Core;
using Cognex.Designer.IDE.Internal.Search;
using Cognex.Designer.Sequences;
using Cognex.Designer.Utils;
using Cognex.Designer.VisionPro.IDE.Properties;
using Cognex.VisionPro;
using Cognex.VisionPro.ToolBlock;
using Cognex.VisionPro.ToolGroup;

namespace Cognex.Designer.VisionPro.IDE.Exports
{
    using Resources = Cognex.Designer.VisionPro.IDE.Properties.Resources;
    /// <summary>
    /// Defines a class that represents a searcher for ToolBlock objects.
    /// </summary>
    [Export(typeof(ISystemSearcher))]
    internal class ToolBlockSearcher : ISystemSearcher
    {
        /// <summary>
        /// Gets all errors occured after running of the global VPP ToolBlock file.
        /// </summary>
        /// <param name="component"><see cref="IApplicationComponent"/> object.</param>
        /// <returns>Array of the <see cref="ErrorInformation"/> objects.</returns>
        public ErrorInformation[] ErrorSearch(IApplicationComponent component)
        {
            VisionProToolBlock toolBlock = component as VisionProToolBlock;
            // Components that are not a VisionProToolBlock give an empty array, never null.
            if (toolBlock == null)
            {
                return new ErrorInformation[0];
            }

            List<ErrorInformation> errorsInformation = new List<ErrorInformation>();
            // Every error, including those for nested groups, reports the top block's handle name
            // as its parent. The nested path appears only in the message text.
            string closestParent = toolBlock.Handle.Name;
            CogToolBlock cogToolBlock = toolBlock.CurrentToolBlock;
            errorsInformation.AddRange(this.SearchGarbageCollection(cogToolBlock, toolBlock.Name, closestParent));
            CogToolCollection cogToolCollection = cogToolBlock.Tools;

            // Paths grow by name plus "/". For a block "Main" holding group "Inspect", which holds
            // "Sub", messages end with "Main", "Main/Inspect" and "Main/Inspect/Sub".
            string parentPath = $"{toolBlock.Name}/";
            RecursiveToolBlockSearch(cogToolCollection, errorsInformation, closestParent, parentPath);

            return errorsInformation.ToArray();
        }

        /// <summary>
        /// Gets copy of the given tag search reference.
        /// </summary>
        /// <param name="component"><see cref="IApplicationComponent"/> object.</param>
        /// <param name="filter"><see cref="Regex"/> object.</param>
        /// <returns>Array of the <see cref="TagSearchReference"/> objects.</returns>
        public TagSearchReference[] Search(IApplicationComponent component, Regex filter)
        {
            return new TagSearchReference[0];
        }

        /// <summary>
        /// Performs a GarbageCollectionEnabled property search.
        /// </summary>
        /// <param name="cogToolBlock">Parent <see cref="CogToolGroup"/> object.</param>
        /// <param name="blockName">Block name.</param>
        /// <param name="closestParent">Closest parent.</param>
        /// <returns>List of the <see cref="ErrorInformation"/> objects.</returns>
        private List<ErrorInformation> SearchGarbageCollection(CogToolGroup cogToolBlock, string blockName, string closestParent)
        {
            List<ErrorInformation> errorsInformation = new List<ErrorInformation>();
            if (cogToolBlock.GarbageCollectionEnabled)
            {
                // The resource text and the path are joined with no separator, so any spacing must
                // come from the resource string.
                errorsInformation.Add(new ErrorInformation("ProgramError", Resources.GarbageCollectionEnabledInToolblock + blockName, closestParent, false));
            }

            return errorsInformation;
        }

        /// <summary>
        /// Recursively search the toolblock and subtoolblock settings.
        /// </summary>
        /// <param name="cogTools"><see cref="CogToolCollection"/> object.</param>
        /// <param name="errorsInformation">List of the <see cref="ErrorInformation"/> objects.</param>
        /// <param name="closestParent">Closest parent.</param>
        /// <param name="parentPath">Parent path.</param>
        private void RecursiveToolBlockSearch(CogToolCollection cogTools, List<ErrorInformation> errorsInformation, string closestParent, string parentPath)
        {
            // CogToolBlock derives from CogToolGroup, so nested tool blocks and tool groups are
            // both visited, and all other tools are skipped. The walk is depth-first: a group's
            // error comes before those of its children.
            foreach (CogToolGroup cogToolBlock in cogTools.OfType<CogToolGroup>())
            {
                errorsInformation.AddRange(this.SearchGarbageCollection(cogToolBlock, parentPath + cogToolBlock.Name, closestParent));
                if (cogToolBlock.Tools.Count != 0)
                {
                    string newParentPath = parentPath + cogToolBlock.Name + "/";
                    CogToolCollection cogToolsInBlock = cogToolBlock.Tools;
                    RecursiveToolBlockSearch(cogToolsInBlock, errorsInformation, closestParent, newParentPath);
                }
            }
        }
    }
}
