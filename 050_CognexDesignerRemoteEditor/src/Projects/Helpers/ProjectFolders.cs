/*
 * Returns three ProjectRootViewModel roots with fixed local paths, for a solution folder, a USB
 * mount and an SD card partition, each named by a localized resource string.
 */
using Cognex.Designer.Remote.Editor.Projects.ViewModels;
using Cognex.Designer.Remote.Editor.Properties;

namespace Cognex.Designer.Remote.Editor.Projects.Helpers
{
    using Resources = Cognex.Designer.Remote.Editor.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    public class ProjectFolders
    {
        /// <summary>
        /// Gets the default project folders.
        /// </summary>
        /// <returns></returns>
        public static ProjectRootViewModel[] GetFolders()
        {
            ProjectRootViewModel rootViewModel;
            ProjectRootViewModel rootViewModel1;
            ProjectRootViewModel rootViewModel2;
            rootViewModel = new ProjectRootViewModel()
            {
                LocalPath = "/home/admin/solution"
            };
            // Each display name is set after construction from the aliased Resources class, not in
            // the object initializer that sets the path.
            rootViewModel.DisplayName = Resources.Projects;
            rootViewModel1 = new ProjectRootViewModel()
            {
                LocalPath = "/media/usb"
            };
            rootViewModel1.DisplayName = Resources.USB;
            rootViewModel2 = new ProjectRootViewModel()
            {
                LocalPath = "/media/mmcblk0p2"
            };
            rootViewModel2.DisplayName = Resources.SdCard;
            // A new array is built on each call, in the order projects, USB, SD card.
            return new ProjectRootViewModel[] { rootViewModel, rootViewModel1, rootViewModel2 };
        }
    }
}
