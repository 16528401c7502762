/*
 * Presents one tag as a register-browser node: it caches the tag, mirrors the tag's data type and
 * read-only flag, and keeps the node's Value current. Each instance gets updates from one of two
 * sources: an ITagValueProvider whose TagValueChanged event names the changed tags, or, if there
 * is no provider, the tag's own HighPriorityValueChanged event. OnModelChanged swaps the cached
 * tag and its subscription. The node also supplies watch-list and find-references menu commands
 * and checks itself against browser filters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using Cognex.Designer.Controls;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.Internal.Search;
using Cognex.Designer.IDE.Internal.Services;
using Cognex.Designer.IDE.Properties;
using Cognex.Designer.Implementation.Tags;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Utils;
using Cognex.ServiceLocator;

namespace Cognex.Designer.IDE.Controls.ViewModel
{
    using Resources = Cognex.Designer.IDE.Properties.Resources;
    public class TagNodeInfoProvider<TTag> : ComponentNodeInfoProvider<TTag> where TTag : class, ITag
    {
        /// <summary>
        /// The default provider shared by all instances. It stays null unless the located provider
        /// reports that it raises change notifications.
        /// </summary>
        private static readonly ITagValueProvider _tagValueProviderFactory;
        private static readonly ImageSource _tagImage = AssemblyResourceLoader.GetImage(new Uri("Cognex.Designer.IDE;component/controls/trackview/resources/tags.ico", UriKind.Relative));
        private readonly ITagValueProvider _tagValueProvider;

        private TTag _tag;

        /// <summary>
        /// Runs once per closed generic type and looks up the provider through the service locator,
        /// allowing for it to be absent.
        /// </summary>
        static TagNodeInfoProvider()
        {
            ITagValueProvider tagValueProvider = Locator.Current.GetInstanceOrDefault<ITagValueProvider>();
            if (tagValueProvider != null && tagValueProvider.NotifiesValueChange)
            {
                _tagValueProviderFactory = tagValueProvider;
            }
        }

        public TagNodeInfoProvider(TTag tag, ITagValueProvider tagValueProvider = null) : base(tag)
        {
            Icon = _tagImage;          

            // This is set before SetModel because OnModelChanged and UpdateValue branch on it to
            // choose between the provider and the tag's own event.
            _tagValueProvider = tagValueProvider ?? _tagValueProviderFactory;

            if (_tagValueProvider != null)
            {
                _tagValueProvider.TagValueChanged += TagValueProviderTagValueChangedHandler;
            }

            SetModel(tag);
        }

        public override ContextMenuEntry[] GetContextMenuItems()
        {
            return new[]
            {
                new ContextMenuEntry
                {
                    Header = Resources._AddToWatchList,
                    Tooltip = Resources.AddTagToWatchList,
                    Command = new RelayCommand(o =>
                    {
                        // The parameter is the array of selected nodes. Only nodes whose component
                        // is an ITag are added, by name, and the watch list pane opens only if at
                        // least one add succeeded.
                        var watchList = (WatchListService) Host.Register.GetComponent(Names.WatchListServiceName);
                        bool added = false;

                        foreach (ITag tag in ((RegisterTreeNodeViewModel[]) o).Select(n => n.InfoProvider.Component).OfType<ITag>())
                        {
                            if (watchList.TryAddToWatchList(tag.Handle.Name))
                                added = true;
                        }

                        if (added)
                            Locator.Current.GetInstance<IDocumentManager>().ShowToolWindow(Names.ToolWindows.WatchListPane);
                    })
                },
                new ContextMenuEntry
                {
                    Header = Resources._FindReferences,
                    Tooltip = Resources.FindReferences,
                    Command = new RelayCommand(o =>
                    {
                        // Only the first selected node is searched, and an empty selection does
                        // nothing.
                        RegisterTreeNodeViewModel node = ((RegisterTreeNodeViewModel[]) o).FirstOrDefault();
                        if (node != null)
                        {
                            Searcher.OpenSearch(node.InfoProvider.Component.Handle.Name, true);
                        }
                    }, 
                    o =>
                    {
                        // Find References is enabled only while in run mode.
                        return Locator.Current.GetInstance<IDevEnvModeProvider>().Mode == DevEnvMode.Run;
                    })
                },
            };

        }

        /// <summary>
        /// A node passes only if tags are enabled, its type fits both requested directions, it is
        /// writable when write access is requested, and the filter text matches its name, its
        /// displayed type or, for a MemoryTag, its comment.
        /// </summary>
        public override bool Filter(IRegisterBrowserFilter filter)
        {
            if (filter.EnableTags)
            {
                //Check the target type
                if (filter.FilterByToDataType != null)
                {
                    // The argument order here is the reverse of the source-type check below.
                    if (!TypeHelper.IsTypeCompatible(_tag.DataType, filter.FilterByToDataType, true))
                        return false;
                }

                if (filter.FilterByFromDataType != null)
                {
                    if (!TypeHelper.IsTypeCompatible(filter.FilterByFromDataType, _tag.DataType, true))
                        return false;
                }

                //Check for ReadOnly flag of the tag
                if (filter.FilterByWriteAccess)
                {
                    if (_tag.IsReadOnly)
                        return false;
                }

                //Check the name of the tag 
                return StringUtil.SearchTermMatches(_tag.Handle.Name, filter.FilterText) || StringUtil.SearchTermMatches(DisplayedType, filter.FilterText) || _tag is MemoryTag && StringUtil.SearchTermMatches((_tag as MemoryTag).Comment, filter.FilterText);
            }

            return false;
        }

        protected override void OnModelChanged()
        {
            TTag newTag = InternalModel as TTag;

            // Setting the same tag again returns early: the subscription and Value are left alone,
            // and base.OnModelChanged is skipped.
            if (!ReferenceEquals(newTag, _tag))
            {
                // The tag event is hooked only when there is no provider, so it is unhooked only
                // in that case.
                if (_tag != null && _tagValueProvider == null)
                {
                    _tag.HighPriorityValueChanged -= TagTagHighPriorityValueChangedHandler;
                }

                _tag = newTag;

                if (_tag != null)
                {
                    if (_tagValueProvider == null)
                    {
                        _tag.HighPriorityValueChanged += TagTagHighPriorityValueChangedHandler;
                    }

                    Type = _tag.DataType;
                    ReturnType = _tag.DataType;
                    IsReadOnly = _tag.IsReadOnly;
                }
                else
                {
                    // With no tag, the node shows no type, counts as writable and gets a null
                    // Value.
                    Type = null;
                    ReturnType = null;
                    IsReadOnly = false;
                }

                UpdateValue();
            }
            else
            {
                return;
            }
            
            base.OnModelChanged();
        }

        /// <summary>
        /// Reads the value by tag name from the provider if one exists, or else from the tag
        /// itself. Any exception during the read leaves Value null.
        /// </summary>
        private void UpdateValue()
        {
            if (_tag != null)
            {
                if (_tagValueProvider != null)
                {
                    string tagName = _tag.Handle.Name;
                    try
                    {
                        Value = _tagValueProvider.GetTagValue(tagName);
                    }
                    catch
                    {
                        Value = null;
                    }
                }
                else
                {
                    try
                    {
                        Value = _tag.GetValue();
                    }
                    catch (Exception)
                    {
                        Value = null;
                    }
                }
            }
            else
            {
                Value = null;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (_tagValueProvider != null)
                {
                    _tagValueProvider.TagValueChanged -= TagValueProviderTagValueChangedHandler;
                }

                // Passing null makes the model differ from the cached tag. When OnModelChanged
                // handles that change, it unhooks the tag event and sets Value to null.
                SetModel(null);
            }

            base.Dispose(disposing);
        }

        private void TagTagHighPriorityValueChangedHandler(object sender, ValueChangedEventArgs e)
        {
            UpdateValue();
        }

        /// <summary>
        /// The provider reports a batch of changed tag names, and the value is re-read only if this
        /// tag's name is in the batch. Names are compared without regard to case: for tag "Pump1",
        /// a batch containing "PUMP1" triggers an update.
        /// </summary>
        private void TagValueProviderTagValueChangedHandler(object sender, IEnumerable<string> strings)
        {
            if ((_tagValueProvider != null) && _tag.Handle != null && strings.Contains(_tag.Handle.Name, StringComparer.OrdinalIgnoreCase))
            {
                UpdateValue();
            }
        }
    }

    /// <summary>
    /// The non-generic form for plain ITag nodes. It passes no provider, so the node uses the
    /// shared default or, if there is none, the tag's own event.
    /// </summary>
    public class TagNodeInfoProvider : TagNodeInfoProvider<ITag>
    {
        public TagNodeInfoProvider(ITag tag)
            : base(tag)
        {
        }
    }
}
