/*
 * Exposes the help manager's guides and opens one by exact, culture-invariant id match by running
 * the open action stored with that guide.
 */
using System;
using System.Linq;
using Cognex.Explorer.Common;
using Cognex.Explorer.Common.AppServices;
using Cognex.Explorer.Internal;

namespace Cognex.Explorer.XProcess.HostServices
{
    internal class HelpItemService : HostServiceBase, IHelpItemService
    {
        private readonly HelpManager helpManager;

        public void Open(string id)
        {
            // Only the first matching guide is used. A null guide list, no match or a null action
            // makes the call return without doing anything.
            var helpItem = helpManager.HelpGuides?.FirstOrDefault(h => h.HelpGuide.Id.Equals(id, StringComparison.InvariantCulture));

            if(helpItem == null)
            {
                return;
            }

            var openAction = helpItem.OpenAction;

            if(openAction == null)
            {
                return;
            }

            openAction();
        }

        /// <summary>
        /// Builds a new array on each read and returns an empty array when the manager has no
        /// guides.
        /// </summary>
        public HelpGuide[] HelpGuides  => helpManager.HelpGuides == null ? Array.Empty<HelpGuide>() : helpManager.HelpGuides.Select(h => h.HelpGuide).ToArray();
    }
}
