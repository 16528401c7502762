/*
 * Maintains a filtered tree of the register's components for a browser view. Each component handle
 * is mapped to one or more leaf nodes, built from the path segments of that component's info
 * providers under a shared root. Register ComponentChanged events are collected in 500 ms batches
 * and applied on the dispatcher at idle priority, adding, removing or reloading nodes before
 * visibility is recomputed. Each filter property setter calls UpdateVisible, which reruns Filter
 * on every mapped node unless updates are suspended; SuspendFilterUpdates defers that work to a
 * single pass when the last suspension is disposed. Drag-and-drop packs the selected nodes' drag
 * texts into a data object.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Reactive.Linq;
using System.Windows;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.IDE.Properties;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.IDE.Controls.ViewModel
{
    using Resources = Cognex.Designer.IDE.Properties.Resources;
    public class RegisterBrowserViewModel : ViewModelBase, IRegisterBrowserFilter
    {
        private readonly IBackgroundWaiter _backgroundWaiter;
        private readonly object _lockObject = new object();
        /// <summary>
        /// Keyed by handle.Ptr. Each value holds the leaf nodes built for that component, one per
        /// info provider, so a component with two providers maps to two nodes.
        /// </summary>
        private readonly ConcurrentDictionary<int, List<RegisterTreeNodeViewModel>> _handlesToNodes = new ConcurrentDictionary<int, List<RegisterTreeNodeViewModel>>();

        private Func<IApplicationComponent, IEnumerable<ITreeNodeInfoProvider>> _infoProviderFactory;
        private readonly IRegister _register;
        /// <summary>
        /// Unnamed root whose children form the Items view; every provider path is resolved
        /// starting from here.
        /// </summary>
        private readonly RegisterTreeNodeViewModel _root = new RegisterTreeNodeViewModel("");
        private string _filterText;
        private bool _hideComponentsWithNoWriteAccess;
        private string _scriptLanguageFilter;
        private bool _dataOnly;
        private bool _includeScripts;
        private bool _emptyScripts;
        private bool _includeWebPages;
        private Func<ITreeNodeInfoProvider, bool> _includeNode;
        private bool _includeUtilities;
        private Type _dataToDataType;
        private Type _dataFromDataType;
        private string _zone;
        private Func<IApplicationComponent, bool> _customFilter;
        /// <summary>
        /// Counts active suspensions from SuspendFilterUpdates; while it is above zero,
        /// UpdateVisible only sets _dirty.
        /// </summary>
        private int _resumeFilterUpdates;
        private IDisposable _registerSubscription;
        /// <summary>
        /// Set when a visibility update was requested during a suspension, so a single update runs
        /// when the count returns to zero.
        /// </summary>
        private bool _dirty;
        private List<string> _scriptLanguageFilterOptions;

        public RegisterBrowserViewModel(IRegister register, IBackgroundWaiter backgroundWaiter) : this(register, backgroundWaiter, null)
        {
        }

        public RegisterBrowserViewModel(IRegister register, IBackgroundWaiter backgroundWaiter, Func<IApplicationComponent, IEnumerable<ITreeNodeInfoProvider>> infoProviderFactory)
        {
            if (register == null)
            {
                throw new ArgumentNullException("register");
            }

            SetModel(register);

            _register = register;
            _backgroundWaiter = backgroundWaiter;
            _infoProviderFactory = infoProviderFactory;

            // Run the refresh on the idle thread.
            _registerSubscription = Observable.FromEventPattern<NotifyCollectionChangedEventArgs>(
                h => _register.ComponentChanged += h,
                h => _register.ComponentChanged -= h)
                .Buffer(TimeSpan.FromMilliseconds(500))
                .ObserveOnDispatcher(System.Windows.Threading.DispatcherPriority.ApplicationIdle)
                .Subscribe(a =>
                    {
                        // Buffer emits a list every 500 ms even when no event arrived, so empty
                        // batches are ignored.
                        if (a.Count <= 0)
                        {
                            return;
                        }

                        // The root stays collapsed while the batch is applied; the finally block
                        // re-expands it and recomputes visibility even if applying a change
                        // throws.
                        _root.IsExpanded = false;
                        try
                        {
                            using (_backgroundWaiter.Wait(Resources.RefreshingUIPleaseWait, TimeSpan.FromMilliseconds(250)))
                            {
                                foreach (var change in a.Select(e => e.EventArgs))
                                {
                                    var action = change.Action;
                                    switch (action)
                                    {
                                        case NotifyCollectionChangedAction.Add:
                                            // Only handles that still exist in the register are
                                            // added, which skips components removed again before
                                            // the batch ran.
                                            foreach (var handle in change.NewItems.Cast<Handle>())
                                            {
                                                if (_register.Exists(handle.Ptr))
                                                {
                                                    AddHandle(handle);
                                                }
                                            }
                                            break;
                                        case NotifyCollectionChangedAction.Remove:
                                            // Removal needs no existence check, because
                                            // RemoveHandleFromDictionary returns false for a
                                            // handle that is not mapped.
                                            foreach (var handle in change.OldItems.Cast<Handle>())
                                            {
                                                RemoveHandle(handle);
                                            }
                                            break;
                                        case NotifyCollectionChangedAction.Move:
                                            // A move reloads the handle and its children so their
                                            // nodes are rebuilt from the providers' current paths.
                                            foreach (var handle in change.NewItems.Cast<Handle>())
                                            {
                                                if (_register.Exists(handle.Ptr))
                                                {
                                                    MoveHandle(handle);
                                                }
                                            }
                                            break;
                                    }
                                }
                            }
                        }
                        finally
                        {
                            UpdateVisible();
                            _root.IsExpanded = true;
                        }
                    });

            // Builds the initial tree synchronously, before any batched change can arrive.
            Refresh();
        }

        public ICollectionView Items
        {
            get { return _root.Children; }
        }

        public RegisterTreeNodeViewModel Root
        {
            get { return _root; }
        }

        public string FilterText
        {
            get { return _filterText; }
            set
            {
                if (_filterText == value)
                {
                    return;
                }
                _filterText = value;
                UpdateVisible();
                OnPropertyChanged("FilterText");
            }
        }

        /// <summary>
        /// This and the other boolean filter setters only store a value and recompute visibility.
        /// The view model is passed as the IRegisterBrowserFilter to each provider's Filter, so
        /// these values take effect only as far as the providers read them.
        /// </summary>
        public bool EnableTags
        {
            get { return _dataOnly; }
            set
            {
                if (_dataOnly != value)
                {
                    _dataOnly = value;
                    UpdateVisible();
                    OnPropertyChanged("EnableTags");
                }
            }
        }

        public bool EnableFunctions
        {
            get { return _includeUtilities; }
            set
            {
                if (_includeUtilities != value)
                {
                    _includeUtilities = value;
                    UpdateVisible();
                    OnPropertyChanged("EnableFunctions");
                }
            }
        }

        public bool EnableScripts
        {
            get { return _includeScripts; }
            set
            {
                if (_includeScripts != value)
                {
                    _includeScripts = value;
                    UpdateVisible();
                    OnPropertyChanged("EnableScripts");
                }
            }
        }

        public string ScriptLanguageFilter
        {
            get { return _scriptLanguageFilter; }
            set
            {
                if (_scriptLanguageFilter != value)
                {
                    _scriptLanguageFilter = value;
                    UpdateVisible();
                    OnPropertyChanged("ScriptLanguageFilter");
                }
            }
        }

        /// <summary>
        /// Unlike the other filter properties, setting this neither recomputes visibility nor
        /// raises PropertyChanged.
        /// </summary>
        public List<string> ScriptLanguageFilterOptions 
        {
            get { return _scriptLanguageFilterOptions; }
            set 
            {
                _scriptLanguageFilterOptions = value;
            }
        }

        public bool EnableEmptyScripts
        {
            get { return _emptyScripts; }
            set
            {
                if (_emptyScripts != value)
                {
                    _emptyScripts = value;
                    UpdateVisible();
                    OnPropertyChanged("EnableEmptyScripts");
                }
            }
        }

        public bool EnableWebPages
        {
            get { return _includeWebPages; }
            set
            {
                if (_includeWebPages != value)
                {
                    _includeWebPages = value;
                    UpdateVisible();
                    OnPropertyChanged("EnableWebPages");
                }
            }
        }

        /// <summary>
        /// Delegate equality is used, so assigning an equal delegate again causes no recompute.
        /// </summary>
        public Func<ITreeNodeInfoProvider, bool> IncludeNode
        {
            get { return _includeNode; }
            set
            {
                if (_includeNode == value)
                {
                    return;
                }
                _includeNode = value;
                UpdateVisible();
                OnPropertyChanged("IncludeNode");
            }
        }

        /// <summary>
        /// When non-empty, Filter hides every component for which IsAccessible(Zone) is false; null
        /// or empty turns the zone check off.
        /// </summary>
        public string Zone
        {
            get { return _zone; }
            set
            {
                if (_zone == value)
                {
                    return;
                }
                _zone = value;
                UpdateVisible();
                OnPropertyChanged("Zone");
            }
        }

        public bool FilterByWriteAccess
        {
            get { return _hideComponentsWithNoWriteAccess; }
            set
            {
                if (_hideComponentsWithNoWriteAccess != value)
                {
                    _hideComponentsWithNoWriteAccess = value;
                    UpdateVisible();
                    OnPropertyChanged("FilterByWriteAccess");
                }
            }
        }

        public Type FilterByToDataType
        {
            get { return _dataToDataType; }
            set
            {
                if (_dataToDataType == value)
                {
                    return;
                }
                _dataToDataType = value;
                UpdateVisible();
                OnPropertyChanged("FilterByToDataType");
            }
        }

        public Type FilterByFromDataType
        {
            get { return _dataFromDataType; }
            set
            {
                if (_dataFromDataType == value)
                {
                    return;
                }
                _dataFromDataType = value;
                UpdateVisible();
                OnPropertyChanged("FilterByFromDataType");
            }
        }

        /// <summary>
        /// Providers decide the tree paths, so a new factory rebuilds the whole tree through
        /// Refresh instead of only recomputing visibility. No PropertyChanged is raised for this
        /// property.
        /// </summary>
        public Func<IApplicationComponent, IEnumerable<ITreeNodeInfoProvider>> InfoProviderFactory
        {
            get
            {
                return _infoProviderFactory;
            }
            set
            {
                if (_infoProviderFactory == value)
                {
                    return;
                }
                _infoProviderFactory = value;
                Refresh();
            }
        }

        /// <summary>
        /// Applied after the provider's own filter has accepted a node; null accepts every
        /// component.
        /// </summary>
        public Func<IApplicationComponent, bool> CustomFilter
        {
            get
            {
                return _customFilter;
            }
            set
            {
                if (Equals(_customFilter, value))
                {
                    return;
                }
                _customFilter = value;
                UpdateVisible();
                OnPropertyChanged("CustomFilter");
            }
        }

        /// <summary>
        /// The register subscription is disposed first, so no further batch can reach nodes that
        /// are about to be disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _registerSubscription?.Dispose();
                foreach (var nodes in _handlesToNodes.Values)
                {
                    foreach (var node in nodes)
                    {
                        node.Dispose();
                    }
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Rebuilds the whole tree under _lockObject. Old nodes are detached from their containers'
        /// SubComponentsModified event before being disposed, then the map is cleared and refilled
        /// from _register.GetAll().
        /// </summary>
        public void Refresh()
        {
            lock (_lockObject)
            {
                var sw = Stopwatch.StartNew();

                Root.IsExpanded = false;
                Root.RemoveChildren();

                foreach (var mapped in _handlesToNodes.Values)
                {
                    foreach (var mappedNode in mapped)
                    {
                        // InfoProvider may be null here, for example on nodes whose provider was
                        // cleared by RemoveHandleFromDictionary.
                        var container = mappedNode.InfoProvider?.Component as ISubComponentContainer;
                        if (container != null)
                        {
                            container.SubComponentsModified -= HandleSubComponentsModified;
                        }
                        mappedNode.Dispose();
                    }
                }
                _handlesToNodes.Clear();

                foreach (var node in _register.GetAll())
                {
                    AddComponentHandleToDictionary(node.Handle);
                }

                // Nodes built by AddComponentHandleToDictionary only have their provider's
                // IsVisible set, so this pass also syncs IsComponentVisible.
                UpdateVisible();
                Root.IsExpanded = true;

                sw.Stop();
            }
        }

        /// <summary>
        /// Returns false, adding nothing, for a null handle, a handle whose component is not in the
        /// register, or a component that yields no providers; otherwise returns true.
        /// </summary>
        private bool AddComponentHandleToDictionary(Handle handle)
        {
            if (handle == null)
            {
                return false;
            }
            var component = _register.GetComponent(handle.Ptr);
            if (component == null)
            {
                return false;
            }
            // Only a container whose SubComponents is still null is subscribed, so that the handle
            // is rebuilt or added once its subcomponents are filled in.
            if (component is ISubComponentContainer)
            {
                if ((component as ISubComponentContainer).SubComponents == null)
                {
                    (component as ISubComponentContainer).SubComponentsModified += HandleSubComponentsModified;
                }
            }
            var providers = GetNodeInfoProvider(component);
            if (providers == null || !providers.Any())
            {
                return false;
            }
            foreach (var provider in providers)
            {
                // Walks the provider path from the root, reusing existing children and creating
                // missing ones. For example, path ["A","B","C"] yields Root→A→B→C, and a second
                // component with path ["A","D"] shares node A. The last node reached receives the
                // provider.
                var path = provider.Path;
                var parent = Root;
                foreach (var t in path)
                {
                    var node = parent.GetChild(t);
                    if (node == null)
                    {
                        node = new RegisterTreeNodeViewModel(t);
                        parent.AddChild(node);
                    }
                    parent = node;
                }
                parent.InfoProvider = provider;

                // A handle that is already mapped gets the new leaf appended rather than replacing
                // its list.
                if (_handlesToNodes.ContainsKey(handle.Ptr))
                {
                    _handlesToNodes[handle.Ptr].Add(parent);
                }
                else
                {
                    _handlesToNodes.TryAdd(handle.Ptr, new List<RegisterTreeNodeViewModel> { parent });
                }

                // Visibility is computed immediately so a new node matches the current filters
                // without waiting for a full UpdateVisible pass.
                parent.InfoProvider.IsVisible = Filter(parent, this);
            }
            var display = component as IDisplayFolder;
            if (display != null)
            {
                // Removing before adding leaves exactly one handler on the folder however often it
                // is re-added. The weak event manager keeps the subscription from holding this
                // view model alive.
                WeakEventManager<IDisplayFolder, NameChangedEventArgs>.RemoveHandler(display, "ContainerNameChanged", ContainerNameChanged);
                WeakEventManager<IDisplayFolder, NameChangedEventArgs>.AddHandler(display, "ContainerNameChanged", ContainerNameChanged);
            }
            return true;
        }

        /// <summary>
        /// A container that is already mapped is reloaded together with its child handles; one that
        /// is not mapped yet is added.
        /// </summary>
        private void HandleSubComponentsModified(object sender, EventArgs e)
        {
            var component = sender as ISubComponentContainer;
            if (component != null)
            {
                var handle = ((IApplicationComponent)component).Handle;
                if (_handlesToNodes.ContainsKey(handle.Ptr))
                {
                    ReloadHandle(handle);
                }
                else
                {
                    AddComponentHandleToDictionary(handle);
                }
            }
        }


        /// <summary>
        /// Returns false when the handle is not mapped. Otherwise each of its nodes is detached
        /// from its container's event and loses its provider. The nodes themselves are not detached
        /// from their parents here.
        /// </summary>
        private bool RemoveHandleFromDictionary(Handle handle)
        {
            List<RegisterTreeNodeViewModel> nodes;
            if (!_handlesToNodes.TryRemove(handle.Ptr, out nodes))
            {
                return false;
            }

            foreach (var node in nodes)
            {
                var container = node.InfoProvider.Component as ISubComponentContainer;
                if (container != null)
                {
                    container.SubComponentsModified -= HandleSubComponentsModified;
                }
                node.InfoProvider = null;
            }
            return true;
        }

        /// <summary>
        /// Depth-first: children are reloaded before the handle itself, and a handle is only
        /// re-added if it was mapped when the reload started.
        /// </summary>
        private void ReloadHandle(Handle handle)
        {
            foreach (var child in handle.Children)
            {
                ReloadHandle(child);
            }
            if (RemoveHandleFromDictionary(handle))
            {
                AddComponentHandleToDictionary(handle);
            }
        }

        /// <summary>
        /// Collects the non-null drag texts of the given nodes, skipping nodes without a provider,
        /// and returns false without starting a drag when none remain.
        /// </summary>
        public bool StartDragDrop(DependencyObject dragSource, params RegisterTreeNodeViewModel[] nodes)
        {
            var arraylistItems = new List<string>(nodes.Length);
            foreach (var item in nodes)
            {
                if (item.InfoProvider == null)
                {
                    continue;
                }

                var text = item.InfoProvider.GetDragText();
                if (text == null)
                {
                    continue;
                }

                arraylistItems.Add(text);
            }

            if (arraylistItems.Count == 0)
            {
                return false;
            }

            // The "RegisterTag" format is used only when every node's component is an ITag. A
            // mixed or non-tag selection uses "Register". In both cases the first text is also set
            // as plain text.
            if (nodes.All(node => node.InfoProvider.Component is ITag))
            {
                // if item is a register tag item, use this type instead
                DataObject dataObj = new DataObject("RegisterTag", arraylistItems);
                dataObj.SetText(arraylistItems.First());
                // DoDragDrop blocks until the drop completes or is cancelled, so the method
                // returns true only after the drag is over.
                DragDrop.DoDragDrop(dragSource, dataObj, DragDropEffects.All);
            }
            else
            {
                var dataObj = new DataObject("Register", arraylistItems);
                dataObj.SetText(arraylistItems.First());
                DragDrop.DoDragDrop(dragSource, dataObj, DragDropEffects.All);
            }
            return true;
        }

        private void AddHandle(Handle handle)
        {
            AddComponentHandleToDictionary(handle);
        }

        private void RemoveHandle(Handle handle)
        {
            RemoveHandleFromDictionary(handle);
        }

        /// <summary>
        /// Unlike batched changes, whose visibility is recomputed once in the finally block, a
        /// single move triggered by a folder rename recomputes visibility itself.
        /// </summary>
        private void MoveHandle(Handle handle)
        {
            ReloadHandle(handle);
            UpdateVisible();
        }

        /// <summary>
        /// A display folder rename is handled like a move, so the folder's nodes and those of its
        /// child handles are rebuilt under the new path.
        /// </summary>
        private void ContainerNameChanged(object sender, NameChangedEventArgs e)
        {
            var display = sender as IApplicationComponent;
            if (display == null)
            {
                return;
            }
            MoveHandle(display.Handle);
        }

        /// <summary>
        /// Calls can nest. With two suspensions, disposing the first lowers the count to 1 and does
        /// nothing more; disposing the second lowers it to 0 and runs one UpdateVisible, but only
        /// if an update was requested in between.
        /// </summary>
        public IDisposable SuspendFilterUpdates()
        {
            _resumeFilterUpdates++;
            return new ResumeFilterUpdates(this);
        }

        private void ResumeFilterUpdatesResolver()
        {
            // Guards against the count going below zero.
            if (_resumeFilterUpdates <= 0)
            {
                return;
            }
            _resumeFilterUpdates--;
            if (_resumeFilterUpdates != 0 || !_dirty)
            {
                return;
            }
            _dirty = false;
            UpdateVisible();
        }

        /// <summary>
        /// While suspended, the request is only recorded in _dirty. Otherwise every mapped node is
        /// filtered again, and the node's IsComponentVisible is set from its provider's result.
        /// </summary>
        private void UpdateVisible()
        {
            if (_resumeFilterUpdates > 0)
            {
                _dirty = true;
                return;
            }
            foreach (var nodes in _handlesToNodes.Values)
            {
                foreach (var node in nodes)
                {
                    node.InfoProvider.IsVisible = Filter(node, this);
                    node.IsComponentVisible = node.InfoProvider.IsVisible;
                }
            }
        }

        /// <summary>
        /// Rejects a null node and a node whose component or handle is missing. It then applies the
        /// zone check, then the provider's own filter with this view model as the filter source,
        /// and last the custom filter.
        /// </summary>
        private bool Filter(RegisterTreeNodeViewModel node, IRegisterBrowserFilter filter)
        {
            var component = node?.InfoProvider.Component;
            var handle = component?.Handle;
            if (handle == null)
            {
                return false;
            }

            if (!string.IsNullOrEmpty(Zone) && !component.IsAccessible(Zone))
            {
                return false;
            }

            if (node.InfoProvider.Filter(filter))
            {
                return CustomFilter == null || CustomFilter(component);
            }

            return false;
        }

        /// <summary>
        /// Without a factory, each component gets exactly one ComponentNodeInfoProvider.
        /// </summary>
        private IEnumerable<ITreeNodeInfoProvider> GetNodeInfoProvider(IApplicationComponent comp)
        {
            return _infoProviderFactory == null ? (new[] { new ComponentNodeInfoProvider(comp, null, true) }) : _infoProviderFactory(comp);
        }


        /// <summary>
        /// Handle returned by SuspendFilterUpdates; disposing it ends one suspension.
        /// </summary>
        sealed class ResumeFilterUpdates : IDisposable
        {
            private readonly RegisterBrowserViewModel _register;
            /// <summary>
            /// Makes a repeated Dispose a no-op, so each handle lowers the suspension count at most
            /// once.
            /// </summary>
            private bool _disposed;

            public ResumeFilterUpdates(RegisterBrowserViewModel register)
            {
                _register = register;
            }

            public void Dispose()
            {
                if (_disposed)
                {
                    return;
                }
                _disposed = true;
                _register.ResumeFilterUpdatesResolver();
            }
        }
    }
}
