/*
 * Holds the project's list of watched tags, which is saved and restored through the
 * InternalSaveList array. TryAddToWatchList looks for the name in the list without regard to case,
 * then asks the project service whether the address exists and resolves to a tag. Only then does
 * it append an entry. Starting a new project empties the list, and removing a component drops the
 * matching entry.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Core.Tags;
using Cognex.ServiceLocator;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Cognex.Designer.IDE.Internal.Services;

[TypeName("WatchList"), Layer(ApplicationLayer.Application, -500000)]
public class WatchListService : ProjectComponentContainerService
{
    [Saved]
    public WatchedTag[] InternalSaveList
    {
        get
        {
            return this.WatchedTags.ToArray();
        }
        // The setter refills the existing collection instead of replacing it, so anything
        // observing WatchedTags sees the changes.
        set
        {
            this.WatchedTags.Clear();

            foreach (WatchedTag w in value)
            {
                this.WatchedTags.Add(w);
            }
        }
    }

    public ObservableCollection<WatchedTag> WatchedTags { get; set; }

    public bool TryAddToWatchList(string tagAddress)
    {
        var projectService = Locator.Current.GetInstance<ProjectService>();

        // An address that is already watched counts as success. Entries with empty names are
        // filtered out first, so Equals is never called on null.
        if (this.WatchedTags.Where(w => !string.IsNullOrEmpty(w.Name)).Any(w => w.Name.Equals(tagAddress, StringComparison.OrdinalIgnoreCase)))
        {
            return true;
        }

        if (!projectService.Exists(tagAddress))
        {
            return false;
        }

        if (projectService.GetComponent(tagAddress) is ITag)
        {
            var newTag = new WatchedTag();
            newTag.Name = tagAddress;
            WatchedTags.Add(newTag);
            return true;
        }
        else
        {
            return false;
        }
    }

    public override void Apply(ProjectContent content, ILargeObjectTable largeObjects)
    {
        base.Apply(content, largeObjects);
    }

    protected override void OnNewProjectStarted()
    {
        this.InternalSaveList = new WatchedTag[0];
        base.OnNewProjectStarted();
    }

    protected override string GetServiceName()
    {
        return "WatchList";
    }

    private void OnComponentRemoved(object sender, ComponentEventArgs e)
    {
        var handle = e.Handle;
        // This match compares names ordinally and with case, unlike the duplicate check in
        // TryAddToWatchList, and it removes only the first match.
        var foundTag = this.WatchedTags?.FirstOrDefault(p => p.Name == handle.Name);
        if (foundTag != null)
        {
            this.WatchedTags.Remove(foundTag);
        }
    }
}
