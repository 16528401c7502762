/*
 * Reports Modbus server tag associations to the IDE's system search. ErrorSearch lists as errors
 * the associations whose tag is not available, and Search lists the available associated tags
 * whose names match a regular expression. Both methods cast the component to ModbusServerBase and
 * return an empty array for any other component. Each walks the server's TagAssociations in order
 * and labels every result with the server handle's name.
 */
using System.Collections.Generic;
using System.Composition;
using System.Linq;
using System.Text.RegularExpressions;
using Cognex.Designer.Core;
using Cognex.Designer.IDE.Internal.Search;
using Cognex.Designer.Modbus.Internal.Devices;
using Cognex.Designer.Modbus.Internal.Helpers;

namespace Cognex.Designer.Modbus.IDE.Internal.Search
{
    /// <summary>
    /// Exported through System.Composition so the search host can discover this class as an
    /// ISystemSearcher.
    /// </summary>
    [Export(typeof(ISystemSearcher))]
    public class ModbusSearcher: ISystemSearcher
    {
        public ErrorInformation[] ErrorSearch(IApplicationComponent component)
        {
            ModbusServerBase modbus = component as ModbusServerBase;
            if (modbus == null)
            {
                return new ErrorInformation[0];
            }

            List<ErrorInformation> errors = new List<ErrorInformation>();

            foreach (TagAssociation association in modbus.TagAssociations)
            {
                if (!association.TagAvailable)
                {
                    // A null tag name is shown as an empty string, so the message still reads as a
                    // sentence.
                    errors.Add(new ErrorInformation("Modbus Server", string.Format("Tag '{0}' referred in an association but it does not exist.", association.TagName ?? string.Empty), modbus.Handle.Name, true));
                }
            }

            return errors.ToArray();
        }

        public TagSearchReference[] Search(IApplicationComponent component, Regex filter)
        {
            ModbusServerBase modbus = component as ModbusServerBase;
            if (modbus == null)
            {
                return new TagSearchReference[0];
            }

            List<TagSearchReference> references = new List<TagSearchReference>();

            foreach (TagAssociation association in modbus.TagAssociations)
            {
                // Unavailable associations are left out here even when their name matches; only
                // ErrorSearch reports them.
                if (association.TagAvailable && association.TagName != null && filter.Match(association.TagName).Success)
                {
                    references.Add(new TagSearchReference(modbus.Handle.Name, association.TagName, "Associated Tag"));
                }
            }

            return references.ToArray();
        }
    }
}
