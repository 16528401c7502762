/*
 * Exported as a system searcher for Modbus server components. Other components get empty arrays.
 * ErrorSearch reports one error for each tag association whose tag is unavailable. Search returns
 * a reference for each available tag whose name matches the filter. Both methods go through the
 * server's TagAssociations.
 */
using System.Composition;
using System.Linq;
using Cognex.Designer.IDE.Internal.Search;
using System.Collections.Generic;
using Cognex.Designer.Core;
using System.Resources;
using Cognex.Designer.Modbus.Internal.Devices;
using System.Text.RegularExpressions;
using Cognex.Designer.Modbus.Internal.Helpers;

namespace Cognex.Designer.Modbus.IDE.Internal.Search
{
    [Export(typeof(ISystemSearcher))]
    public class ModbusSearcher : ISystemSearcher
    {
        public ErrorInformation[] ErrorSearch(IApplicationComponent component)
        {
            var address = component as ModbusServerBase;
            // Any component that is not a ModbusServerBase, including null, has nothing to report.
            if (address is null)
            {
                return new ErrorInformation[0];
            }
            var errorList = new List<ErrorInformation>();
            foreach (var taggableAddress in address.TagAssociations)
            {
                // Associations whose tag resolves produce no error.
                if (taggableAddress.TagAvailable)
                {
                    continue;
                }
                // The error is attributed to the server by its handle name, so each missing tag
                // adds one entry for the same server.
                errorList.Add(new ErrorInformation("IDesignerResourceManager_Component_Tag", string.Format("IDesignerResourceManager_Referenced_Tag", taggableAddress.TagName ?? string.Empty), address.Handle.Name, true));
            }
            return errorList.ToArray();
        }

        public TagSearchReference[] Search(IApplicationComponent component, Regex filter)
        {
            var localComponent = component as ModbusServerBase;
            if (localComponent is null)
            {
                return new TagSearchReference[0];
            }
            var list = new List<TagSearchReference>();
            foreach (var tagAssociation in localComponent.TagAssociations)
            {
                // The null check comes before Match because Regex.Match throws on a null input
                // string.
                if (tagAssociation.TagAvailable && tagAssociation.TagName != null && filter.Match(tagAssociation.TagName).Success)
                {
                    // The reference points to the server's tag assignment view and passes no
                    // navigation parameters.
                    list.Add(new TagSearchReference(localComponent.Handle.Name, tagAssociation.TagName, "ModbusServerAssignTags", new NavigationParameter[0]));
                }
            }
            return list.ToArray();
        }
    }
}
