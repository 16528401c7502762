/*
 * Builds and maintains a filterable tree of view-model nodes for the components held in a
 * register, and lets bound UI change the filter criteria. Refresh rebuilds the whole tree from the
 * register's current contents. After that, register change events are batched on the UI dispatcher
 * and applied one node at a time. Each component is turned into one or more info providers whose
 * Path places a leaf under the root, creating folder nodes on the way. A cache keyed by the
 * handle's Ptr maps each component to its leaves, so it can be removed, re-placed when its
 * container or display folder changes, and re-filtered. Every filter property setter re-evaluates
 * the visibility of all cached leaves through the same Filter method, which also passes this
 * object to each provider as its IRegisterBrowserFilter.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Windows;
using System.Windows.Threading;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.UI.Utils;
using Cognex.Diagnostics;
using ICSharpCode.TreeView;
using Cognex.Designer.IDE.Properties;

namespace Cognex.Designer.IDE.Controls.ViewModel
{
    public class RegisterBrowserViewModel : ViewModelBase, IRegisterBrowserFilter
    {
        /// <summary>
        /// Throws ArgumentNullException only for a null register, and then builds the initial tree
        /// by calling Refresh at the end.
        /// </summary>
        public RegisterBrowserViewModel(IRegister register, IBackgroundWaiter backgroundWaiter)
        {
            if (register == null)
                throw new ArgumentNullException("register");

            SetModel(register);
            this.m_register = register;
            m_backgroundWaiter = backgroundWaiter;

            // Change events are collected into 500 ms batches and handled at ApplicationIdle on
            // the dispatcher, so bursts of register changes cost one UI pass. Buffer also emits
            // empty batches, which the check below skips.
            m_registerSubscription = Observable.FromEventPattern<System.Collections.Specialized.NotifyCollectionChangedEventArgs>(
                    h => m_register.ComponentChanged += h,
                    h => m_register.ComponentChanged -= h)
                .Buffer(TimeSpan.FromMilliseconds(500))
                .ObserveOnDispatcher(DispatcherPriority.ApplicationIdle)
                .Subscribe(e =>
            {
                if (e.Count <= 0)
                    return;

                // The wait indicator is passed a 250 ms delay, and it is disposed when the whole
                // batch has been applied.
                using (m_backgroundWaiter.Wait(Resources.RefreshingUIPleaseWait, TimeSpan.FromMilliseconds(250)))
                {
                    foreach (var item in e.Select(el => el.EventArgs))
                    {
                        switch (item.Action)
                        {
                            case System.Collections.Specialized.NotifyCollectionChangedAction.Add:
                                foreach (var handle in item.NewItems.Cast<Handle>())
                                {
                                    // A component added and then removed within the same 500 ms
                                    // window no longer exists when the batch runs, so it is
                                    // skipped here.
                                    if (m_register.Exists(handle.Ptr))
                                        AddComponentNode(handle);
                                }
                                break;

                            case System.Collections.Specialized.NotifyCollectionChangedAction.Remove:
                                foreach (var handle in item.OldItems.Cast<Handle>())
                                {
                                    // There is no existence check here, because a removed
                                    // component is expected to be gone from the register. Only its
                                    // cache entry is dropped.
                                    RemoveComponentNode(handle);
                                }
                                break;

                            case System.Collections.Specialized.NotifyCollectionChangedAction.Move:
                                // Moved items are read from NewItems and re-placed by
                                // RemoveByHandle, which rebuilds their paths and then re-filters
                                // every node.
                                foreach (var handle in item.NewItems.Cast<Handle>())
                                {
                                    if (m_register.Exists(handle.Ptr))
                                        MoveComponentNode(handle);
                                }
                                break;

                        }
                    }
                }
            });

            Refresh();
        }

        #region Properties

        public RegisterTreeNodeViewModel Root
        {
            get { return m_rootNode; }
        }

        /// <summary>
        /// Each filter setter returns early on an unchanged value, so no re-filter pass or
        /// PropertyChanged is raised. Otherwise visibility is recomputed before listeners are
        /// notified, so handlers see the updated tree.
        /// </summary>
        public string FilterText
        {
            get { return m_filterText; }
            set
            {
                if (m_filterText == value)
                    return;

                m_filterText = value;
                ApplyFilter();
                OnPropertyChanged("FilterText");
            }
        }

        public bool EnableTags
        {
            get { return m_showTags; }
            set
            {
                if (m_showTags == value)
                    return;

                m_showTags = value;
                ApplyFilter();
                OnPropertyChanged("EnableTags");
            }
        }


        public bool EnableFunctions
        {
            get { return m_showFunctions; }
            set
            {
                if (m_showFunctions == value)
                    return;

                m_showFunctions = value;
                ApplyFilter();
                OnPropertyChanged("EnableFunctions");
            }
        }

        public bool EnableScripts
        {
            get { return m_showScript; }
            set
            {
                if (m_showScript == value)
                    return;

                m_showScript = value;
                ApplyFilter();
                OnPropertyChanged("EnableScripts");
            }
        }

        public string ScriptLanguageFilter
        {
            get
            {
                return m_scriptLanguageFilter;
            }

            set
            {
                if (m_scriptLanguageFilter == value)
                    return;

                m_scriptLanguageFilter = value;
                ApplyFilter();
                OnPropertyChanged("ScriptLanguageFilter");
            }
        }

        /// <summary>
        /// Unlike the other properties, storing a new list neither re-filters nor raises
        /// PropertyChanged.
        /// </summary>
        public List<string> ScriptLanguageFilterOptions {
            get
            {
                return m_scriptLanguageFilterOptions;
            }

            set
            {
                m_scriptLanguageFilterOptions = value;
            }
        }

        public bool EnableEmptyScripts
        {
            get { return m_showEmptyScripts; }
            set
            {
                if (m_showEmptyScripts == value)
                    return;

                m_showEmptyScripts = value;
                ApplyFilter();
                OnPropertyChanged("EnableEmptyScripts");
            }
        }

        public bool EnableWebPages
        {
            get { return m_showWebPage; }
            set
            {
                if (m_showWebPage == value)
                    return;

                m_showWebPage = value;
                ApplyFilter();
                OnPropertyChanged("EnableWebPages");
            }
        }

        public Func<ITreeNodeInfoProvider, bool> IncludeNode
        {
            get { return m_includeNode; }
            set
            {
                if (m_includeNode == value)
                    return;

                m_includeNode = value;
                ApplyFilter();
                OnPropertyChanged("IncludeNode");
            }
        }

        public string Zone
        {
            get
            {
                return m_zone;
            }

            set
            {
                if (m_zone == value)
                    return;

                m_zone = value;
                ApplyFilter();
                OnPropertyChanged("Zone");
            }
        }

        public bool FilterByWriteAccess
        {
            get
            {
                return m_onlyWritableProperties;
            }
            set
            {
                if (m_onlyWritableProperties == value)
                    return;

                m_onlyWritableProperties = value;
                ApplyFilter();
                OnPropertyChanged("FilterByWriteAccess");
            }
        }

        public Type FilterByToDataType
        {
            get
            {
                return m_filterByToDataType;
            }

            set
            {
                if (m_filterByToDataType == value)
                    return;

                m_filterByToDataType = value;
                ApplyFilter();
                OnPropertyChanged("FilterByToDataType");
            }
        }

        public Type FilterByFromDataType
        {
            get
            {
                return m_filterByFromDataType;
            }

            set
            {
                if (m_filterByFromDataType == value)
                    return;

                m_filterByFromDataType = value;
                ApplyFilter();
                OnPropertyChanged("FilterByFromDataType");
            }
        }

        /// <summary>
        /// A new factory can change which providers and paths exist, so the setter rebuilds the
        /// whole tree with Refresh instead of only re-filtering. No PropertyChanged is raised.
        /// </summary>
        public Func<IApplicationComponent, IEnumerable<ITreeNodeInfoProvider>> InfoProviderFactory
        {
            get { return m_infoProviderFactory; }
            set
            {
                if (m_infoProviderFactory == value)
                    return;

                m_infoProviderFactory = value;
                Refresh();
            }
        }

        public Func<IApplicationComponent, bool> CustomFilter
        {
            get { return m_customFilter; }
            set
            {
                // Equals on delegates compares their target and method, so assigning an equivalent
                // lambda built over the same method and target counts as unchanged.
                if (Equals(m_customFilter, value)) return;
                m_customFilter = value;
                ApplyFilter();

                OnPropertyChanged("CustomFilter");
            }
        }

        #endregion Properties

        #region Public Methods

        public void Expand()
        {
            m_rootNode.Expand(true);
        }

        public void Collapse()
        {
            m_rootNode.Collapse(true);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The subscription is disposed before the nodes, so no buffered batch can reach
                // the cache while its nodes are being disposed.
                if (m_registerSubscription != null)
                    m_registerSubscription.Dispose();

                foreach (var nodelist in m_cache.Values)
                {
                    foreach (var node in nodelist)
                    {
                        node.Dispose();
                    }
                }
            }

            base.Dispose(disposing);
        }

        public void Refresh()
        {
            // The lock only serializes concurrent Refresh calls. The event-driven updates below do
            // not take it.
            lock (m_Lock)
            {
                // The root is collapsed while its children are torn down and rebuilt, then
                // expanded again at the end.
                m_rootNode.IsExpanded = false;
                foreach (var nodelist in m_cache.Values)
                {
                    foreach (var node in nodelist)
                    {
                        node.Dispose();
                    }
                }
                m_rootNode.Children.Clear();
                m_cache.Clear();

                var components = m_register.GetAll();

                foreach (var component in components)
                {
                    InsertComponentNode(component.Handle);
                }

                // InsertComponentNode already sets each leaf's visibility, but this pass
                // re-evaluates every cached leaf once all components are in place.
                ApplyFilter();
                m_rootNode.IsExpanded = true;
            }
        }

        #endregion Public Methods

        #region Private Helper Methods

        /// <summary>
        /// Returns false when the handle is null, when the register has no component for
        /// handle.Ptr, or when no providers are produced. Otherwise it places one leaf per provider
        /// and returns true.
        /// </summary>
        private bool InsertComponentNode(Handle handle)
        {
            if (handle == null)
                return false;

            IApplicationComponent component = m_register.GetComponent(handle.Ptr);
            if (component == null)
                return false;

            //A container without sub-components yet must be watched for SubComponentsModified events.
            if (component is ISubComponentContainer)
            {
                // Removing the handler before adding it keeps the handler count at one when the
                // same component is inserted again, for example during RemoveByHandle.
                if (((ISubComponentContainer)component).SubComponents == null)
                {
                    ((ISubComponentContainer)component).SubComponentsModified -= ISCC_SubComponentsModified;
                    ((ISubComponentContainer)component).SubComponentsModified += ISCC_SubComponentsModified;
                }
            }

            IEnumerable<ITreeNodeInfoProvider> providers = CreateInfoProviders(component);

            if (providers == null || !providers.Any())
                return false;

            foreach (var provider in providers)
            {
                var currentChild = m_rootNode;

                var pathPart = provider.Path;

                var i = 0;
                string part;

                // Walks the provider's path from the root, reusing existing children by name and
                // inserting missing ones in sorted order. For a path of Tags, Group, Value,
                // missing Tags and Group folder nodes are created and Value becomes the leaf. With
                // an empty path, the provider is assigned to the root itself.
                while (i < pathPart.Length)
                {
                    part = pathPart[i];

                    var possibleNode = currentChild.GetChild(part);

                    if (possibleNode == null)
                    {
                        possibleNode = new RegisterTreeNodeViewModel(part);
                        currentChild.AddChildSorted(possibleNode);
                    }

                    currentChild = possibleNode;

                    ++i;
                }

                // Only the final node gets the provider and its visibility. The intermediate
                // folder nodes are not added to the cache.
                currentChild.InfoProvider = provider;
                currentChild.InfoProvider.IsVisible = Filter(currentChild, this);

                // One component can own several leaves, one per provider, so the cache holds a
                // list per handle Ptr.
                if (!m_cache.ContainsKey(handle.Ptr))
                    m_cache.TryAdd(handle.Ptr, new List<RegisterTreeNodeViewModel> { currentChild });
                else
                    m_cache[handle.Ptr].Add(currentChild);
            }

            //Check if component supports an IDisplayFolder as a parent
            IDisplayFolder df = component as IDisplayFolder;
            if (df != null)
            {
                //Ensure the display-folder path is kept up to date.
                WeakEventManager<IDisplayFolder, NameChangedEventArgs>.RemoveHandler(
                    df, "NameChanged", DF_NameChanged);
                // The weak event manager does not let the component keep this view model alive.
                // The preceding RemoveHandler prevents a duplicate handler on reinsertion.
                WeakEventManager<IDisplayFolder, NameChangedEventArgs>.AddHandler(
                    df, "NameChanged", DF_NameChanged);
            }

            return true;
        }

        /// <summary>
        /// The first notification from a container that was not cached inserts it. Later
        /// notifications rebuild it and its child handles through RemoveByHandle.
        /// </summary>
        private void ISCC_SubComponentsModified(object sender, EventArgs e)
        {
            var subComponentsContainer = sender as ISubComponentContainer;

            if (subComponentsContainer == null) return;

            Handle handle = ((IApplicationComponent)subComponentsContainer).Handle;

            if (!m_cache.ContainsKey(handle.Ptr))
                InsertComponentNode(handle);
            else
                RemoveByHandle(handle);
        }

        /// <summary>
        /// Returns false when the handle is not cached. Otherwise it clears the provider from each
        /// of the component's leaves rather than detaching those nodes from their parents.
        /// </summary>
        private bool RemoveComponents(Handle handle)
        {
            List<RegisterTreeNodeViewModel> nodes;

            if (!m_cache.TryRemove(handle.Ptr, out nodes))
                return false;

            //Null-out component, and remove SubComponentsModified event handler if necessary.
            foreach (RegisterTreeNodeViewModel node in nodes)
            {
                var subComponentsContainer = node.InfoProvider.Component as ISubComponentContainer;
                if (subComponentsContainer != null)
                    subComponentsContainer.SubComponentsModified -= ISCC_SubComponentsModified;
                node.InfoProvider = null;
            }
            return true;
        }

        private void RemoveByHandle(Handle handle)
        {
            // Child handles are processed first, depth-first, over a snapshot list, so that
            // changes to the children during rebuilding do not break the enumeration. For a handle
            // A with child B, B is removed and reinserted before A.
            foreach (var child in handle.Children.ToList())
            {
                RemoveByHandle(child);
            }

            // A handle that was not cached is not inserted here, so this method only re-places
            // components that were already shown.
            if (!RemoveComponents(handle))
                return;

            InsertComponentNode(handle);
        }

        /// <summary>
        /// Passes this object as the filter, so each provider reads the current FilterText, Enable
        /// flags and data-type settings from this view model.
        /// </summary>
        private void ApplyFilter()
        {
            foreach (var nodelist in m_cache.Values)
            {
                foreach (var node in nodelist)
                {
                    node.InfoProvider.IsVisible = Filter(node, this);
                }
            }
        }

        private void AddComponentNode(Handle handle)
        {
            InsertComponentNode(handle);
        }

        private void RemoveComponentNode(Handle handle)
        {
            RemoveComponents(handle);
        }

        /// <summary>
        /// The full ApplyFilter afterwards also covers the re-placed child handles, whose leaves
        /// were inserted before the parent's.
        /// </summary>
        private void MoveComponentNode(Handle handle)
        {
            RemoveByHandle(handle);
            ApplyFilter();
        }

        /// <summary>
        /// A display-folder rename changes the provider path, so the component's leaves are rebuilt
        /// at their new location.
        /// </summary>
        private void DF_NameChanged(object sender, NameChangedEventArgs e)
        {
            var component = sender as IApplicationComponent;
            if (component == null)
                return;

            MoveComponentNode(component.Handle);
        }

        /// <summary>
        /// Checks run from cheapest to most specific. A missing node, component or handle hides the
        /// leaf. Next comes the Zone accessibility check, which applies only when Zone is
        /// non-empty, then the provider's own filter. CustomFilter decides last, and when it is
        /// null the leaf is shown.
        /// </summary>
        private bool Filter(RegisterTreeNodeViewModel node, IRegisterBrowserFilter filter)
        {
            var target = node == null ? null : (IApplicationComponent)node.InfoProvider.Component;

            object result = target == null ? null : target.Handle;

            if (result == null)
                return false;

            if (!string.IsNullOrEmpty(Zone) && !target.IsAccessible(Zone))
                return false;

            if (!node.InfoProvider.Filter(filter))
                return false;

            if (CustomFilter == null) return true;
            return CustomFilter(target);
        }

        private IEnumerable<ITreeNodeInfoProvider> CreateInfoProviders(IApplicationComponent component)
        {
            // Without a factory, each component gets exactly one default
            // ComponentNodeInfoProvider.
            return m_infoProviderFactory == null ? (IEnumerable<ITreeNodeInfoProvider>)new[] { new ComponentNodeInfoProvider(component, null, true) } : m_infoProviderFactory(component);
        }
        #endregion Private Helper Methods

        // Fields
        private readonly IBackgroundWaiter m_backgroundWaiter;
        private IDisposable m_registerSubscription;
        private readonly object m_Lock = new object();
        /// <summary>
        /// Maps a handle's Ptr to the leaf nodes created for that component. It is the only set of
        /// nodes that ApplyFilter, Dispose and the remove paths visit.
        /// </summary>
        private readonly ConcurrentDictionary<int, List<RegisterTreeNodeViewModel>> m_cache = new ConcurrentDictionary<int, List<RegisterTreeNodeViewModel>>();
        private Func<IApplicationComponent, IEnumerable<ITreeNodeInfoProvider>> m_infoProviderFactory;
        private readonly IRegister m_register;
        private string m_filterText;
        private bool m_showTags;
        private bool m_showFunctions;
        private bool m_showScript;
        private bool m_showEmptyScripts;
        private string m_scriptLanguageFilter;
        private List<string> m_scriptLanguageFilterOptions;
        private bool m_showWebPage;
        private Func<ITreeNodeInfoProvider, bool> m_includeNode;
        private string m_zone;
        private bool m_onlyWritableProperties;
        private Type m_filterByToDataType;
        private Type m_filterByFromDataType;
        /// <summary>
        /// The root has an empty name and is never cached. Refresh clears its children but keeps
        /// the root itself.
        /// </summary>
        private readonly RegisterTreeNodeViewModel m_rootNode = new RegisterTreeNodeViewModel("");
        private Func<IApplicationComponent, bool> m_customFilter;
    }
}
