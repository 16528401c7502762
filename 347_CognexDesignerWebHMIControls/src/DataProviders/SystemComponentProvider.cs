namespace Cognex.Designer.WebHMI.Controls.DataProviders
{
    using System;
    using System.Collections;
    using System.Linq;
    using Core.Internal;

    /// <summary>
    /// A provider to return all system components in <see cref="ProjectHandle"/> of the desired type.
    /// </summary>
    public class SystemComponentProvider : IFilteredDataProvider
    {
        private readonly object[] options;

        /// <summary>
        /// Initializes a new instance of the <see cref="SystemComponentProvider"/> class.
        /// </summary>
        /// <param name="options">Represents the display parameters.</param>
        public SystemComponentProvider(object[] options)
        {
            this.options = options;
        }

        /// <summary>
        /// Gets the data.
        /// </summary>
        /// <returns>The data.</returns>
        public IEnumerable GetData()
        {
            // The first option is expected to be the component Type. An empty array or a non-Type
            // first option passes null on to FindComponents.
            var type = this.options.FirstOrDefault() as Type;
            var components = Host.Register.FindComponents(type);
            // Components are offered by short name only.
            var names = components.Select(component => component.Handle.ShortName);
            // Case is ignored under the current culture, so "alpha", "Beta" and "gamma" sort in
            // that order.
            return names.OrderBy(c => c, StringComparer.CurrentCultureIgnoreCase);
        }

        /// <summary>
        /// Gets the name of the value.
        /// </summary>
        /// <returns>No member should be used to select the component because it is the component itself.</returns>
        public string GetValuePath()
        {
            // The items are plain strings, so each string is both the value and the display text.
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
