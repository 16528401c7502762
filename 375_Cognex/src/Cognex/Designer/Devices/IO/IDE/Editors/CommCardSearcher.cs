/*
 * Reports communication card configuration problems to the system search. A card whose event
 * collection is invalid produces one error entry per validation message. Non-cards and valid cards
 * produce null, and tag search produces nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cognex.Designer.Core;
using Cognex.Designer.Devices.IO;
using Cognex.Designer.Devices.IO.IDE.Properties;
using Cognex.Designer.IDE.Internal.Search;
using System.Composition;


namespace Cognex.Designer.Devices.IO.IDE.Editors
{
    using Resources = Cognex.Designer.Devices.IO.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    [Export(typeof(ISystemSearcher))]
    public class CommCardSearcher : SystemSearcher
    {
        public override ErrorInformation[] ErrorSearch(IApplicationComponent component)
        {
            var card = component as ICommunicationCard;
            // Components that are not communication cards yield null, not an empty array.
            if (card == null) return null;
            // A valid event collection means there is nothing to report, so null is returned here
            // too.
            if (((IPrecisionIOEventProvider)card).EventCollectionValid) return null;
            var errors = new List<ErrorInformation>();

            var eventValidationErrors = ((IPrecisionIOEventProvider)card).ValidationErrorMsg;
            for (var index = 0; index < eventValidationErrors.Length; index++)
            {
                var message = eventValidationErrors[index];
                // Every entry shares the same title resource, the component's name, a false flag
                // and no navigation parameters, so only the message differs.
                errors.Add(new ErrorInformation(Resources.CC24ConfiguredEvent, message, component.Handle.Name, false, Array.Empty<NavigationParameter>()));
            }
            return errors.ToArray();
        }

        public override TagSearchReference[] SearchWithFilter(IApplicationComponent component, System.Text.RegularExpressions.Regex filter)
        {
            // The filter is ignored, so no tag references are ever returned.
            return null;
        }
    }
}
