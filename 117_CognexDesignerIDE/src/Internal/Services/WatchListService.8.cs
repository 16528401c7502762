/*
 * Holds the project's watched tags in an observable collection and saves them as a copied array. A
 * tag address is added only when it names an existing tag component that is not already listed,
 * compared without regard to case. An address that is already listed reports success without being
 * added again. A watched entry is removed when a component whose name matches exactly is about to
 * be removed. WatchedTags must be assigned before adding or saving, since both read it directly.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.IDE.Internal.Extensions;
using Cognex.Designer.IDE.Internal.Utils;
using Cognex.ServiceLocator;
using System.Collections.ObjectModel;
using System.Linq;
using System;
namespace Cognex.Designer.IDE.Internal.Services
{
    [TypeName("WatchList")]
    [Layer(layer = ApplicationLayer.Source, order = -500000)]
    public class WatchListService : ProjectComponentContainerService
    {
        [Saved] public WatchedTag[] InternalSaveList
        {
            // ToArray is added to prevent pass by reference.
            get { return WatchedTags.ToArray(); }
            // Disables modifying the reference
            set { }
        }

        public ObservableCollection<WatchedTag> WatchedTags { get; set; }

        public bool TryAddToWatchList(String tagAddress)
        {
            var ret = true;
            // Entries with null or empty names are skipped so the comparison never calls Equals on
            // a null Name.
            if (WatchedTags.Where(w => !String.IsNullOrEmpty(w.Name)).Any(w => w.Name.Equals(tagAddress, StringComparison.OrdinalIgnoreCase)))
            {
                return ret;
            }
            // Addresses that exist but resolve to something other than an ITag are refused.
            if (this.Exists(tagAddress) && this.GetComponent(tagAddress) is ITag)
            {
                ret = true;
            }
            else
                return false;

            var newItem = new WatchedTag();
            newItem.Name = tagAddress;
            WatchedTags.Add(newItem);
            return ret;
        }

        public override void Apply(ProjectContent content, ILargeObjectTable largeObjects)
        {
            base.Apply(content, largeObjects);
        }

        protected override void OnNewProjectStarted()
        {
            InternalSaveList = new WatchedTag[] { };
            base.OnNewProjectStarted();
        }

        protected override string GetServiceName()
        {
            return Locator.Current.GetI18NString("WatchListService_ServiceName");
        }

        private void OnBeforeComponentRemoved(object sender, ComponentEventArgs e)
        {
            // Matching here is case-sensitive, unlike the duplicate check, and a null collection
            // yields no match.
            var found = WatchedTags?.FirstOrDefault(p => p.Name == e.Handle.Name);
            if (found != null)
            {
                WatchedTags.Remove(found);
            }
        }
    }
}
