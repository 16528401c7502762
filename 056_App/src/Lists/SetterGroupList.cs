/*
 * Observable list of setter groups that the setter timeline reads when building.
 */
using System.Collections.ObjectModel;
using StoryboardSetters;

namespace Lists
{
    class SetterGroupList : ObservableCollection<SetterGroup>
    {
    }
}
