namespace Cognex.Designer.WebHMI.Controls.DataProviders
{
    using System;
    using System.Collections;
    using System.Linq;
    using Core.Internal;

    /// <summary>
    /// A provider to return all <see cref="WebPageNameWrapper"/> in <see cref="ProjectHandle"/> of the desired type.
    /// </summary>
    public class WebPageNameProvider : IFilteredDataProvider
    {
        private readonly object[] options;

        /// <summary>
        /// Initializes a new instance of the <see cref="WebPageNameProvider"/> class.
        /// </summary>
        /// <param name="options">Represents the display parameters.</param>
        public WebPageNameProvider(object[] options)
        {
            this.options = options;
        }

        /// <summary>
        /// Gets the data.
        /// </summary>
        /// <returns>The data.</returns>
        public IEnumerable GetData()
        {
            var type = this.options.FirstOrDefault() as Type;
            var components = Host.Register.FindComponents(type);
            // Each name is wrapped in a reference, so a stored selection keeps pointing at the
            // page after it is renamed.
            var wrappers = components.Select(component => new WebPageNameWrapper((string)component.Handle.ShortName));
            // Sorting uses ToString, which reads the name through the reference when sorting runs.
            // Unresolved wrappers yield "" and sort first.
            return wrappers.OrderBy(c => c.ToString(), StringComparer.CurrentCultureIgnoreCase);
        }

        /// <summary>
        /// Gets the name of the value.
        /// </summary>
        /// <returns>No member should be used to select the component because it is the component itself.</returns>
        public string GetValuePath()
        {
            // The wrapper itself is the value that gets selected.
            return null;
        }

        /// <summary>
        /// Gets the name of the display.
        /// </summary>
        /// <returns>No member should be used to display the component because it is understandable in the string provided.</returns>
        public string GetDisplayPath()
        {
            return null;
        }
    }
}
