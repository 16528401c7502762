/*
 * Resolves a dotted navigation target text to a component, and possibly a path inside it, then
 * hands it to the first injected navigator that accepts it and that the current view can show.
 * NavigateTo tries several strategies in a fixed order: an exact registered name, a descent by
 * name through the project root tree, then splitting off the last dotted segment, then the custom
 * navigators, and finally a "Tag Search" tool window search. CanNavigateTo and GetNavigationPaths
 * query the same navigator set against the register. The service is exported as a single shared
 * instance and holds no state beyond its injected dependencies.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.ToolWindows.Internal;
using Cognex.Diagnostics.Logging;
using System;
using System.Collections.Generic;
using System.Composition;
using System.Linq;

namespace Cognex.Designer.IDE.Internal.Search
{
    /// <summary>
    /// Shared makes the composition container hand out one instance, so all callers share the same
    /// navigator lists.
    /// </summary>
    [Export(typeof(ISystemNavigationService))]
    [Shared]
    internal class SystemNavigationService : ISystemNavigationService
    {
        private static readonly ILogger Logger = LogManager.GetLogger(typeof(SystemNavigationService));
        /// <summary>
        /// Custom navigators take whole target strings that match no component, and are asked only
        /// after the component-based strategies fail.
        /// </summary>
        private readonly IEnumerable<ICustomNavigator> _customNavigators;
        private readonly IRegister _register;
        private readonly IDocumentManager _documentManager;
        private readonly IDevEnvViewManager _devEnvViewManager;
        /// <summary>
        /// Navigators are tried in enumeration order, so when several accept a component, the first
        /// one that the current view can also show wins.
        /// </summary>
        private readonly IEnumerable<INavigator> _navigators;

        [ImportingConstructor]
        public SystemNavigationService(IRegister register, IDocumentManager documentManager, IDevEnvViewManager devEnvViewManager, [ImportMany] IEnumerable<INavigator> navigators, [ImportMany] IEnumerable<ICustomNavigator> customNavigators)
        {
            _register = register;
            _documentManager = documentManager;
            _navigators = navigators;
            _customNavigators = customNavigators;
            _devEnvViewManager = devEnvViewManager;
        }

        /// <summary>
        /// Determines if you can navigate to a component.
        /// </summary>
        public bool CanNavigateTo(string componentName, string componentPath)
        {
            // Make sure that we have the component.
            if (!_register.Exists(componentName))
            {
                return false;
            }

            // The lookup succeeds by name, but the result goes to navigators as
            // IApplicationComponent, so a component of another type arrives as null.
            var comp = _register.GetComponent(componentName) as IApplicationComponent;

            // Does anyone know how to navigate to the component?
            return _navigators.Any(navigationItem => navigationItem.CanNavigate(comp, componentPath) && _devEnvViewManager.CurrentView.CanNavigate(comp, componentPath));
        }

        /// <summary>
        /// Gets the navigation paths.
        /// </summary>
        public NavigationPath[] GetNavigationPaths()
        {
            // For every registered component, each navigator that can list it adds its paths, so
            // one component may contribute paths from several navigators.
            var results = new List<NavigationPath>();
            var components = _register.GetAll();
            foreach (var comp in components)
            {
                foreach (var path in _navigators)
                {
                    if (path.CanList(comp))
                    {
                        results.AddRange(path.List(comp));
                    }
                }
            }

            return results.ToArray();
        }

        public void NavigateToUri(string uri, NavigationParameterDictionary parameters = null)
        {
            try
            {
                const string custom = "customnavigator://";
                // The prefix is removed by length without checking that the text starts with it,
                // and trailing slashes are trimmed. Any exception, including one from the removal
                // or from NavigateTo, is logged at debug level and swallowed.
                var parsedUri = uri.Remove(0, custom.Length)
                    .TrimEnd('/');
                NavigateTo(parsedUri, parameters);
            }
            catch (Exception exc)
            {
                Logger.DebugException("NavigateToUri failed. uri: " + uri, exc);
            }
        }

        /// <summary>
        /// Navigates to a component.
        /// </summary>
        /// <param name="fullPath">Full path of the navigation target.</param>
        public void NavigateTo(string fullPath, NavigationParameterDictionary parameters = null)
        {
            // Does this relate to an actual component?
            if (_register.Exists(fullPath))
            {
                // An empty internal path means the component itself is the target.
                NavigateToComponent(fullPath, "", parameters);
                return;
            }

            // Attempt to see if this target has child targets.
            try
            {
                // Exceptions during descent from the project roots mean "not a child path" and the
                // next strategy is tried.
                if (NavigateToChildTarget(fullPath, parameters))
                {
                    return;
                }
            }
            catch (Exception)
            {
                // Not worried. It is understandable for it to fail.
            }

            // Are we dealing with a component path here?
            var nextPeriod = fullPath.LastIndexOf('.');
            // Example: for "A.B.C" that is not registered and not found by descent, firstPath is
            // "A.B" and secondPath is "C". Only the last segment is split off, so "A" with the
            // internal path "B.C" is never tried here.
            if (nextPeriod != -1)
            {
                string firstPath = fullPath.Substring(0, nextPeriod);
                string secondPath = fullPath.Substring(nextPeriod + 1, fullPath.Length - nextPeriod - 1);
                if (_register.Exists(firstPath))
                {
                    NavigateToComponent(firstPath, secondPath, parameters);
                    return;
                }
            }

            // Try a custom navigator.
            var customNavigator = _customNavigators.FirstOrDefault(n => n.CanNavigateTo(fullPath));
            // Only the first custom navigator that claims the target is used.
            if (customNavigator != null)
            {
                customNavigator.NavigateTo(fullPath, parameters);
                return;
            }

            // Treat it as a search.
            try
            {
                // The true argument is passed to GetToolWindow when asking for the "Tag Search"
                // window. If the result is not a TagSearcher, nothing happens and no error is
                // logged.
                var searcher = _documentManager.GetToolWindow("Tag Search", true) as TagSearcher;

                if (searcher != null)
                {
                    searcher.Search(fullPath, false);
                }
            }
            catch (Exception exc)
            {
                Logger.DebugException("Failed to navigate to search result: " + fullPath, exc);
            }
        }

        private void NavigateToComponent(string fullPath, string internalPath, NavigationParameterDictionary parameters = null)
        {
            NavigateToComponent(_register.GetComponent(fullPath), internalPath, parameters);
        }

        private void NavigateToComponent(IApplicationComponent comp, string internalPath, NavigationParameterDictionary parameters = null)
        {
            // When no navigator and view pair accepts the component, the call does nothing and
            // reports nothing.
            foreach (var path in _navigators)
            {
                // Can we navigate to the specified component using the path.
                if (path.CanNavigate(comp, internalPath))
                {
                    // Can we find a view to shove the component into?
                    if (_devEnvViewManager.CurrentView.CanNavigate(comp, internalPath))
                    {
                        path.NavigateTo(comp, internalPath, parameters);
                        return;
                    }
                }
            }
        }

        private bool NavigateToChildTarget(string fullPath, NavigationParameterDictionary parameters = null)
        {
            // Descent starts from a synthetic root whose children are the registered project
            // roots, so the first segment of fullPath must name one of them.
            return NavigateToProjectComponent(new RootProjectComponent(_register), fullPath, parameters);
        }

        private bool NavigateToProjectComponent(IProjectComponentContainer comp, string targetName, NavigationParameterDictionary parameters = null)
        {
            // Example: "Proj.Folder.Item" gives the name "Proj" and the remaining path
            // "Folder.Item" for the next level.
            var indexOfPeriod = targetName.IndexOf('.');
            // With no period left, the whole text is the name and the remaining path is empty.
            var name = indexOfPeriod == -1 ? targetName : targetName.Substring(0, indexOfPeriod);
            var path = indexOfPeriod == -1 ? "" : targetName.Remove(0, indexOfPeriod + 1);
            var newComp = GetChildComponent(comp, name);
            var newContainer = newComp as IProjectComponentContainer;
            // A missing child at any level returns false, and NavigateTo then moves on to its next
            // strategy.
            if (newComp == null)
            {
                return false;
            }
            // are we done
            if (newContainer == null)
            {
                // This returns true once a non-container is reached, even if no navigator accepts
                // it, so NavigateTo then tries no other strategy. The leftover dotted text becomes
                // the component's internal path. The cast throws if the child is not an
                // IApplicationComponent, which NavigateTo's catch treats as no match.
                NavigateToComponent((IApplicationComponent)newComp, path, parameters);
                return true;
            }
            else
            {
                //we have another round to descend
                return NavigateToProjectComponent(newContainer, path, parameters);
            }
        }

        private IProjectComponent GetChildComponent(IProjectComponentContainer comp, string name)
        {
            // string.Equals on two strings is an ordinal, case-sensitive comparison, and the first
            // child with a matching name is chosen.
            return comp.ChildComponents.FirstOrDefault(c => string.Equals(c.Name, name));
        }

        /// <summary>
        /// A "root" project component used to help wrap the navigation service code.
        /// </summary>
        private class RootProjectComponent : IProjectComponentContainer, IProjectComponent
        {
            /// <summary>
            /// The children are a snapshot of the project roots at construction. A new root is
            /// built for each NavigateTo call, so it picks up roots registered since the last call.
            /// </summary>
            private List<IProjectComponent> _children;

            public RootProjectComponent(IRegister register)
            {
                _children = new List<IProjectComponent>();
                // The roots are found by type and then cast, so every component found this way
                // must implement IProjectComponentRoot.
                var roots = register.FindComponents(typeof(IProjectComponentRoot)).Cast<IProjectComponentRoot>();
                foreach (var child in roots)
                {
                    _children.Add(child);
                }
            }

            #region IProjectComponent Members

            public string Name { get; set; }

            public IProjectComponentContainer Parent { get; set; }

            public IEnumerable<IProjectComponent> ChildComponents => _children;

            #endregion IProjectComponent Members

            #region IProjectComponentContainer Members

            /// <summary>
            /// The root accepts any type, but it exists only to be walked.
            /// </summary>
            public bool CanContain(Type compType, ProjectContent content = null)
            {
                return true;
            }

            public void AddChild(IProjectComponent comp)
            {
                // The root is read-only: AddChild, Clear and RemoveChild all throw
                // NotSupportedException.
                throw new NotSupportedException();
            }

            public void Clear()
            {
                throw new NotSupportedException();
            }

            public void RemoveChild(IProjectComponent comp)
            {
                throw new NotSupportedException();
            }

            #endregion IProjectComponentContainer Members
        }
    }
}
