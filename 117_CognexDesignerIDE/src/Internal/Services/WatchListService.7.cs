using System;
using System.Collections.ObjectModel;
using System.Linq;
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Core.Tags;

namespace Cognex.Designer.IDE.Internal.Services
{
    /// <summary>
    ///     This Service instance contains the list of Tags that will always be shown in the watch window when it's enabled.
    /// </summary>
    [TypeName("WatchList")]
    [Layer(ApplicationLayer.UI, -500000)]
    public partial class WatchListService : ProjectComponentContainerService
    {
        /// <summary>
        /// Allows projectcomponents to "speak" to this service when Project is saving.
        /// Having it public lets Project find it via reflection.
        /// </summary>
        [Saved]
        public WatchedTag[] InternalSaveList
        {
            // Returns a copy, so the saved array does not change if the live collection changes
            // later.
            get { return WatchedTags.ToArray(); }
            // Replaces the whole list in place rather than swapping the collection, so anything
            // bound to WatchedTags keeps seeing updates. A null value throws on the foreach.
            set
            {
                WatchedTags.Clear();
                foreach (WatchedTag w in value)
                    WatchedTags.Add(w);
            }
        }

        /// <summary>
		/// The live list of current WatchedTags in this Designer.
        /// </summary>
        public ObservableCollection<WatchedTag> WatchedTags { get; set; } = new ObservableCollection<WatchedTag>();

        /// <summary>
        /// Attempt to add a new WatchedTag to our list. It will not add if
        /// it isn't a valid tag.
        /// </summary>
        /// <param name="tagAddress"></param>
        /// <returns>Boolean indicating success.</returns>
        public bool TryAddToWatchList(string tagAddress)
        {
            // A duplicate address returns true without adding, so asking twice is not treated as a
            // failure. The match ignores case and skips entries with no name.
            if (WatchedTags.Where(w => !String.IsNullOrEmpty(w.Name))
                           .Any(w => w.Name.Equals(tagAddress, StringComparison.OrdinalIgnoreCase))) return true;

            // The address must exist in the register and resolve to an ITag; anything else is
            // refused and the list is left unchanged.
            if (!_register.Exists(tagAddress)) return false;

            if (!(_register.GetComponent(tagAddress) is ITag)) return false;
            
            // Only the address is stored, not the tag object.
            WatchedTags.Add(new WatchedTag {Name = tagAddress});
            return true;
        }


        /// <summary>
		/// Extra step before project saves, extract from the ObservableCollection of WatchedTags
		/// ready for serialising thanks to InternalSaveList.
        /// </summary>
        public override void Apply(ProjectContent content, ILargeObjectTable largeObjects)
        {
            base.Apply(content, largeObjects);
        }

        /// <summary>
        /// Used for ToolTip and a few other places
        /// </summary>
        /// <returns></returns>
        protected override string GetServiceName()
        {
            return Strings.Project_Structure_Watchlist;
        }

        #region Overrides

        /// <summary>
        /// Overridden because we don't want to retain old Watchlist, we want
        /// each fresh Project/Session load to start with it empty.
        /// </summary>
        protected override void OnNewProjectStarted()
        {
            // Clears through the setter so bound views empty at once, before the base class
            // handles the new project.
            InternalSaveList = new WatchedTag[0];
            base.OnNewProjectStarted();
        }

        #endregion
    }
}
