namespace Cognex.Designer.WebHMI.Controls.DataProviders
{
    using System.Collections;
    using System.Linq;
    using Resources;

    /// <summary>
    /// Data provider for resources in VisionPro Designer.
    /// </summary>
    public class ResourceProvider : IFilteredDataProvider
    {
        /// <summary>
        /// Gets the resources managed by the <see cref="ResourceService"/> in the project.
        /// </summary>
        /// <returns>
        /// An enumerable of the names of all resources that are not hidden.
        /// </returns>
        public IEnumerable GetData()
        {
            var service = ResourceService.GetService();
            // Only ResourceComponent children that are not hidden are offered.
            var componentResources = service.ChildComponents.OfType<ResourceComponent>().Where(resource => !resource.IsHidden);

            // The query is deferred, so it reflects the resources that exist when the list is
            // enumerated, not when GetData is called.
            return componentResources.Select(resource => resource.Name);
        }

        /// <summary>
        /// Gets the property of the value returned from <see cref="GetData"/>.
        /// </summary>
        /// <returns>
        /// <see langword="null"/>. No special value is required to deserialize the control.
        /// </returns>
        public string GetValuePath()
        {
            // The items are plain strings, so each string serves as both the value and the display
            // text.
            return null;
        }

        /// <summary>
        /// Gets the property of the value returned from <see cref="GetData"/> that should be displayed.
        /// </summary>
        /// <returns>
        /// <see langword="null"/>. No special value is required to display the value in the dialog
        /// </returns>
        public string GetDisplayPath()
        {
            return null;
        }
    }
}
