using System;
using System.Collections.ObjectModel;
using System.Linq;
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Core.Internal;
using Cognex.ServiceLocator;

namespace Cognex.Designer.IDE.Internal.Services
{
    /// <summary>
    /// Service that holds the project-saved list of watched tag names.
    /// </summary>
    [Layer(ApplicationLayer.WatchList, -500000)]
    [TypeName("WatchList")]
    public class WatchListService : ProjectComponentContainerService
    {
        public const string DisplayName = "WatchListService";
        /// <summary>
        /// Initializes a new instance of the <see cref="WatchListService"/> class.
        /// </summary>
        /// <param name="projectSource">Project source.</param>
        /// <param name="projectOverrideConfiguration">Project override configuration.</param>
        /// <param name="register">Register.</param>
        public WatchListService(IProjectSource projectSource, IProjectOverrideConfiguration projectOverrideConfiguration, IRegister register) : base(projectSource, projectOverrideConfiguration)
        {
            _register = register;
            WatchedTags = new ObservableCollection<WatchedTag>();
            _rmap = Locator.Current.GetInstanceOrDefault<ITagValueProvider>(null);
            // Keeps the watch list in step with the register: entries are dropped when their
            // component is removed.
            register.ComponentRemoving += OnRemoveComponent;
        }

        /// <summary>
        /// Gets or sets the set of watched tags that is saved with the project.
        /// </summary>
        /// <value>The saved set of watched tags.</value>
        [Saved]
        public WatchedTag[] InternalSaveList
        {
            get	
            {
                // Returns a copy, so a caller that edits the saved array does not change the live
                // watch list.
                return WatchedTags.ToArray();
            }
            set
            {
                var watchedTags = value;

                // The existing collection is cleared and refilled rather than replaced, so
                // anything bound to WatchedTags keeps seeing the same instance. A null value
                // throws when enumerated after the list has been cleared.
                WatchedTags.Clear();
                foreach (var watchedTag in watchedTags)
                {
                    WatchedTags.Add(watchedTag);
                }
            }
        }

        /// <summary>
        /// Gets WatchList
        /// </summary>
        public ObservableCollection<WatchedTag> WatchedTags
        {
            get { return _watchedTags; }
            set { _watchedTags = value; }
        }

        /// <summary>
        /// Attempt to add a tag to the watch list.
        /// </summary>
        /// <param name="tagAddress"></param>
        /// <returns>true if the tag is in the watch list afterwards, false otherwise</returns>
        public bool TryAddToWatchList(string tagAddress)
        {
            // If the tag name is already in the watch list there is nothing to add.
            if (WatchedTags.Where(w => !String.IsNullOrEmpty(w.Name)).Any(w => w.Name.Equals(tagAddress, StringComparison.OrdinalIgnoreCase)))
            {
                return true;
            }

            // A tag is added only if the register knows the address; otherwise nothing changes and
            // false is returned.
            if (!_register.Exists(tagAddress))
            {
                return false;
            }

            // The address exists but names something other than a tag, so it is not watched.
            if (_register.GetComponent(tagAddress) is ITag)
            {
                // If tag is found, add it to watch list
                WatchedTag newWatchedTag = new WatchedTag();
                newWatchedTag.Name = tagAddress;
                WatchedTags.Add(newWatchedTag);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Applies the project content.
        /// </summary>
        /// <param name="content"></param>
        /// <param name="largeObjects"></param>
        public override void Apply(ProjectContent content, ILargeObjectTable largeObjects)
        {
            base.Apply(content, largeObjects);
        }

        /// <summary>
        /// Clears the watch list when a new project is created.
        /// </summary>
        protected override void OnNewProjectStarted()
        {
            // Assigning an empty array goes through the saved-list setter, which clears the live
            // collection in place.
            InternalSaveList = new WatchedTag[0];

            base.OnNewProjectStarted();
        }

        /// <summary>
        /// Returns the service name to use for the project source.
        /// </summary>
        protected override string GetServiceName()
        {
            return "WatchList";
        }

        /// <summary>
        /// Removes tags from the WatchList whenever they are deleted/removed from the
        /// Configuration
        /// </summary>
        private void OnRemoveComponent(object sender, ComponentEventArgs e)
        {
            // Removal compares names exactly, unlike the case-insensitive check in
            // TryAddToWatchList, and removes only the first match.
            WatchedTag tagToRemove = _watchedTags?.FirstOrDefault(p => p.Name == e.Handle.Name);
            if (tagToRemove != null)
            {
                _watchedTags.Remove(tagToRemove);
            }
        }
        private ObservableCollection<WatchedTag> _watchedTags;
        private readonly IRegister _register = null;
        private static ITagValueProvider _rmap = null;
    }
}
