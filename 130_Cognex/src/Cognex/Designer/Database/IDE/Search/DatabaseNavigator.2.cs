/*
 * Lets IDE search list and open queries whose Parent is the DatabaseManagerService. CanList and
 * CanNavigate apply the same test. List and NavigateTo do not repeat it, so they depend on being
 * called only for components that passed it.
 */
using System;
using System.Collections.Generic;
using System.Composition;
using Cognex.Designer.IDE;
using Cognex.Designer.Database;
using Cognex.Designer.Core;
using Cognex.Designer.Database.Internal;
using Cognex.Designer.IDE.Internal.Search;
using Cognex.Designer.Database.Services.Internal;

namespace Cognex.Designer.Database.IDE.Search
{
    [Export(typeof(INavigator))]
    internal class DatabaseNavigator : INavigator
    { 
        /// <summary>
        /// Image shown beside each listed query entry.
        /// </summary>
        private const string QueryImageUri = "pack://application:,,,/query-image-placeholder";

        public bool CanList(IApplicationComponent component)
        {
            Query query = component as Query;

            if (query == null)
            {
                return false;
            }

            // Queries with any other parent, or none, give false.
            return query.Parent is DatabaseManagerService;
        }

        public bool CanNavigate(IApplicationComponent component, string path)
        {
            Query query = component as Query;

            if (query == null)
            {
                return false;
            }
            // The path argument is not consulted.
            return query.Parent is DatabaseManagerService;
        }

        /// <summary>
        /// Always returns exactly one entry, named after the component's handle, with an empty
        /// path.
        /// </summary>
        public NavigationPath[] List(IApplicationComponent component)
        {
            // Create list of paths
            List<NavigationPath> list = new List<NavigationPath>();

            // Find at most one path which leads to the component
            // Add the path to the results
            list.Add(new NavigationPath(component.Handle.Name, "", Cognex.Designer.IDE.Internal.AssemblyResourceLoader.GetImage(new Uri(QueryImageUri))));
            
            // Return the paths
            return list.ToArray();
        }

        public void NavigateTo(IApplicationComponent component, string path, NavigationParameterDictionary parameters = null)
        {
            // The cast throws if component is not a Query; path and parameters are ignored.
            Internal.Actions.Database.EditQuery((Query)component);
        }
    }
}
