using System;
using System.Collections.Generic;
using System.Composition;
using System.Linq;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Windows;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.ToolWindows.Internal;
using Cognex.Designer.UI.Utils;
using Cognex.Diagnostics.Logging;


namespace Cognex.Designer.IDE.Internal.Search
{
    /// <summary>
    /// The default navigation service implementation.
    /// </summary>
    [Shared]
    [Export(typeof(ISystemNavigationService))]
    internal class SystemNavigationService : ISystemNavigationService
    {
        /// <summary>
        /// Logger to log errors and traces.
        /// </summary>
        private static readonly ILogger _logger = LogManager.GetLogger(typeof(SystemNavigationService));

        private readonly IEnumerable<ICustomNavigator> customNavigators;

        private readonly IRegister register;

        private readonly IDocumentManager documentManager;

        private readonly IEnumerable<INavigator> navigators;


        /// <summary>
        /// Initializes a new instance of the <see cref="SystemNavigationService"/> class.
        /// </summary>
        /// <param name="register">The register.</param>
        /// <param name="documentManager">The document manager.</param>
        /// <param name="navigators">The navigators.</param>
        /// <param name="customNavigators">The custom navigators.</param>
        [ImportingConstructor]
        public SystemNavigationService(IRegister register, IDocumentManager documentManager, [ImportMany]IEnumerable<INavigator> navigators, [ImportMany]IEnumerable<ICustomNavigator> customNavigators)
        {
            this.register = register;
            this.documentManager = documentManager;
            this.navigators = navigators;
            this.customNavigators = customNavigators;
        }

        /// <summary>
        /// Determines whether this instance [can navigate to] the specified component name.
        /// </summary>
        /// <param name="componentName">Name of the component to navigate to.</param>
        /// <param name="componentPath">The component path.</param>
        /// <returns>
        ///     <c>true</c> if this instance [can navigate to] the specified component name; otherwise, <c>false</c>.
        /// </returns>
        public bool CanNavigateTo(string componentName, string componentPath)
        {
            // Unregistered names return false without consulting any navigator. Otherwise it is
            // true as soon as one navigator accepts the component and path.
            if (!this.register.Exists(componentName))
            {
                return false;
            }

            var component = this.register.GetComponent(componentName);
            return this.navigators.Any(navigationItem => navigationItem.CanNavigate(component, componentPath));
        }

        /// <summary>
        /// Gets the navigation paths.
        /// </summary>
        /// <returns>A list of navigation paths.</returns>
        public NavigationPath[] GetNavigationPaths()
        {
            var all = this.register.GetAll();
            var paths = new List<NavigationPath>();
            foreach (var component in all)
            {
                foreach (var navigator in this.navigators)
                {
                    if (navigator.CanList(component))
                    {
                        // Every navigator that can list a component contributes its paths, and
                        // duplicates are not removed. List must not return null, because AddRange
                        // rejects it.
                        paths.AddRange(navigator.List(component));
                    }
                }
            }

            return paths.ToArray();
        }

        /// <summary>
        /// Navigate to the specified URI.  Depending on the URI format, the navigation service
        /// might open an Editor (on the specified page) or another Toolwindow.
        /// </summary>
        /// <param name="uri">The URI.</param>
        /// <param name="parameters">URI specific parameters.</param>
        public void NavigateToUri(string uri, NavigationParameterDictionary parameters = null)
        {
            try
            {
                var path = uri.Remove(0, "navigate:///".Length).TrimEnd('/');
                this.NavigateTo(path, parameters);
            }
            catch (Exception ex)
            {
                _logger.DebugException("Cannot navigate to " + uri, ex);
            }
        }

        /// <summary>
        /// Navigates to the specified full path.  The full path can include component and page names,
        /// with each item delimited by a '.' character.  Registered components are navigated to directly,
        /// then the project component hierarchy is searched, then the last path item is treated as a page
        /// of the preceding component.  If none of these match, the custom navigators are asked, and
        /// finally the tag searcher tool window searches for the path.
        /// </summary>
        /// <param name="fullPath">The full path.</param>
        /// <param name="parameters">The navigation parameters.</param>
        public void NavigateTo(string fullPath, NavigationParameterDictionary parameters = null)
        {
            // An exact register match wins before any dotted-path handling, and it opens with an
            // empty page name.
            if (this.register.Exists(fullPath))
            {
                this.NavigateTo(fullPath, "", parameters);
                return;
            }

            try
            {
                // Exceptions during the hierarchy walk mean "not a child path", and the empty
                // catch lets the next strategy run.
                if (this.FindChild(fullPath, parameters))
                {
                    return;
                }
            }
            catch (Exception)
            {
            }

            // if it is not a component in the register
            // it may be a component with subpage e.g. ComponentName.PropertyPage
            var separator = fullPath.LastIndexOf('.');
            // The split is at the last dot, so "A.B.C" tries component "A.B" with page "C".
            if (separator != -1)
            {
                var componentName = fullPath.Substring(0, separator);
                var subComponentName = fullPath.Substring(separator + 1, fullPath.Length - separator - 1);

                // the component part of the path must be a component in the register
                if (this.register.Exists(componentName))
                {
                    this.NavigateTo(componentName, subComponentName, parameters);
                    return;
                }
            }

            // Custom navigators are asked in import order, and only the first that accepts is
            // used.
            var customNavigator =
                this.customNavigators.FirstOrDefault(n => n.CanNavigateTo(fullPath));

            if (customNavigator != null)
            {
                customNavigator.NavigateTo(fullPath, parameters);
                return;
            }

            try
            {
                // This is the last resort and only runs when no earlier step returned. If the tool
                // window is absent or not a TagSearcher, nothing happens.
                var component = this.documentManager.GetToolWindow("TagSearcher") as TagSearcher;
                if (component != null)
                {
                    component.Search(fullPath, false);
                }
            }
            catch (Exception ex)
            {
                _logger.DebugException("Error searching for " + fullPath, ex);
            }
        }

        private void NavigateTo(string componentName, string subComponentName, NavigationParameterDictionary parameters = null)
        {
            // get the component and the subcomponent
            var component = this.register.GetComponent(componentName);
            this.NavigateTo(component, subComponentName, parameters);
        }

        private void NavigateTo(IApplicationComponent component, string subComponentName, NavigationParameterDictionary parameters = null)
        {
            // The first navigator that accepts handles the navigation. If none does, the call
            // silently does nothing.
            foreach (var navigator in this.navigators)
            {
                if (navigator.CanNavigate(component, subComponentName))
                {
                    navigator.NavigateTo(component, subComponentName, parameters);
                    return;
                }
            }
        }

        private bool FindChild(string path, NavigationParameterDictionary parameters = null)
        {
            // A new node is built on each call, so it reflects the register's current project
            // roots.
            return this.FindChild(new VirtualProjectNode(this.register), path, parameters);
        }

        private bool FindChild(IProjectComponentContainer container, string part, NavigationParameterDictionary parameters = null)
        {
            // Example: for "Root.Folder.Item.Page", the walk descends while each child is a
            // container. When it reaches a non-container "Item", it navigates to Item with page
            // "Page".
            // With no '.' left, the whole part is the component and the remaining path is empty.
            var split = part.IndexOf('.');
            var component = split == -1 ? part : part.Substring(0, split);
            var childPath = split == -1 ? "" : part.Remove(0, split + 1);
            var child = this.FindChild(container, component);

            var childContainer = child as IProjectComponentContainer;
            if (childContainer != null)
            {
                return this.FindChild(childContainer, childPath, parameters);
            }

            // This reports true once a child is found, even if no navigator then accepts it. The
            // cast requires every non-container child to be an IApplicationComponent.
            if (child != null)
            {
                this.NavigateTo((IApplicationComponent)child, childPath, parameters);
                return true;
            }

            return false;
        }

        private IProjectComponent FindChild(IProjectComponentContainer container, string componentName)
        {
            // The match is ordinal and case-sensitive, and with duplicate names the first child
            // wins.
            return container.ChildComponents.FirstOrDefault(c => string.Equals(c.Name, componentName));
        }

        /// <summary>
        /// Internal class for support of "virtual" project node.
        /// </summary>
        private class VirtualProjectNode : IProjectComponentContainer, IProjectComponent
        {
            private readonly List<IProjectComponent> components;

            private string nameField;

            private IProjectComponentContainer parentField;

            public VirtualProjectNode(IRegister register)
            {
                this.components = new List<IProjectComponent>();

                IEnumerable<IProjectComponentRoot> roots = register.FindComponents(typeof(IProjectComponentRoot)).Cast<IProjectComponentRoot>();

                foreach (var r in roots)
                {
                    // Every root must also be an IProjectComponent, or this cast throws.
                    this.components.Add((IProjectComponent)r);
                }
            }

            public string Name
            {
                get => this.nameField;

                set => this.nameField = value;
            }

            public IProjectComponentContainer Parent
            {
                get => this.parentField;

                set => this.parentField = value;
            }

            public IEnumerable<IProjectComponent> ChildComponents => this.components;

            public bool CanContain(Type componentType, ProjectContent projectContent = null)
            {
                return true;
            }

            public void AddChild(IProjectComponent component)
            {
                // Children come only from the register snapshot, so mutation is rejected.
                throw new NotSupportedException();
            }

            public void Clear()
            {
                throw new NotSupportedException();
            }

            public void RemoveChild(IProjectComponent component)
            {
                throw new NotSupportedException();
            }

            public void RemoveChild(string name) => throw new NotSupportedException();

            // The snapshot never changes, so there is nothing to raise.
            public event System.Collections.Specialized.NotifyCollectionChangedEventHandler CollectionChanged { add { } remove { } }

            public bool ContainsChild(string name) => this.GetChild(name) != null;

            public IProjectComponent GetChild(string name) => this.components.FirstOrDefault(c => string.Equals(c.Name, name));

            public T[] GetAll<T>() => this.components.OfType<T>().ToArray();

            // The virtual node is never registered, so it has no handle.
            public Handle Handle { get; set; }

            public void Registered()
            {
            }
        }
    }
}
