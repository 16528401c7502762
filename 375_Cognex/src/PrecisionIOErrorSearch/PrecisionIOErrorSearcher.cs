/*
 * Reports a precision I/O device's validation problems to the search system: an invalid event
 * collection turns each validation message into one error entry naming the device, while filtered
 * tag searches match nothing.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Devices.IO;
using Cognex.Designer.Devices.IO.IDE.Properties;
using Cognex.Designer.IDE.Internal.Search;
using System;
using System.Collections.Generic;
using System.Composition;
using System.Text.RegularExpressions;
namespace PrecisionIOErrorSearch
{
    /// <summary>
    /// Export lets System.Composition discover this class as an ISystemSearcher.
    /// </summary>
    [Export(typeof(ISystemSearcher))]
    internal class PrecisionIOErrorSearcher : SystemSearcher<IConfigurablePrecisionIODevice>
    {
        public override ErrorInformation[] FindErrors(IConfigurablePrecisionIODevice device)
        {
            if (((IPrecisionIOEventProvider)device).EventCollectionValid)
            {
                // A valid event collection yields an empty array, never null.
                return new ErrorInformation[0];
            }
            var errors = new List<ErrorInformation>();
            // One error per message, so three messages give three entries.
            var messages = (string[])((IPrecisionIOEventProvider)device).ValidationErrorMsg;
            var index = 0;
            while (index < messages.Length)
            {
                string message = messages[index];
                errors.Add(new ErrorInformation(Resources.CC24ConfiguredEvent, message, ((IApplicationComponent)device).Handle.Name, false, Array.Empty<NavigationParameter>()));
                ++index;
            }
            return errors.ToArray();
        }

        public override TagSearchReference[] FindWithFilter(IConfigurablePrecisionIODevice device, Regex filter)
        {
            // Always empty for every filter.
            return new TagSearchReference[0];
        }
    }
}
