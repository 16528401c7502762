namespace Cognex.Designer.Database.IDE.Search
{
    using Cognex.Designer.Core;
    using Cognex.Designer.Database.IDE.Internal;
    using Cognex.Designer.Database.Internal;
    using Cognex.Designer.Database.Services.Internal;
    using DatabaseManagerService = Cognex.Designer.Database.Services.Internal.DatabaseManagerService;
    using Cognex.Designer.IDE.Internal;
    using Cognex.Designer.IDE.Internal.Search;
    using System;
    using System.Collections.Generic;
    using System.Composition;

    /// <summary>
    /// Search-Navigator implementation for database grid buffers
    /// </summary>
    [Export(typeof(INavigator))]
    internal class DatabaseNavigator : INavigator
    {
        /// <summary>
        /// Can the provider list the children for the component?
        /// </summary>
        /// <param name="component">The component</param>
        /// <returns>If the provider can list the children for the component</returns>
        public bool CanList(IApplicationComponent component)
        {
            // Only a Query whose Parent is DatabaseManagerService is listed; anything else, null
            // included, yields false.
            if (!(component is Query))
                return false;

            if (!(((Query)component).Parent is DatabaseManagerService))
                return false;
            return true;
        }

        /// <summary>
        /// Can the provider navigate to a element?
        /// </summary>
        /// <param name="component">The component</param>
        /// <param name="path">The path</param>
        /// <returns>If the provider can navigate to the element</returns>
        public bool CanNavigate(IApplicationComponent component, string path)
        {
            // Same rule as CanList, so every listed query can also be navigated to; the path is
            // not checked.
            Query q = component as Query;
            if(q == null)
                return false;

            if (!(((Query)component).Parent is DatabaseManagerService))
                return false;
            return true;
        }

        /// <summary>
        /// Lists the child-paths for the component
        /// </summary>
        /// <param name="component">The parent component</param>
        /// <returns>The children-paths of the component.</returns>
        public NavigationPath[] List(IApplicationComponent component)
        {
            // Exactly one entry, named after the query handle with an empty second field;
            // component must be non-null and have a Handle.
            return new NavigationPath[] {
                new NavigationPath (
                    component.Handle.Name, 
                    "", 
                    AssemblyResourceLoader.GetImage(new Uri(ImagePaths.ExportTable))
                    )
            };
        }

        /// <summary>
        /// Navigates to a specific path for the component
        /// </summary>
        /// <param name="component">The parent component</param>
        /// <param name="path">The path</param>
        /// <param name="parameters">Additional parameters</param>
        public void NavigateTo(IApplicationComponent component, string path, NavigationParameterDictionary parameters = null)
        {
            // Path and parameters are ignored; the cast throws InvalidCastException unless the
            // component is a Query, which CanNavigate checks.
            Internal.Actions.Database.EditQuery((Query)component);
        }
    }
}
