namespace Cognex.Designer.Templates.IDE.Internal
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.Serialization;
    using Cognex.Designer.IDE.Internal.Templating;

    /// <summary>
    /// Provides Template settings to the application.
    /// </summary>
    [DataContract(Name = "TemplateSettings")]
    public class TemplateSettings
    {
        #region Constants

        /// <summary>
        /// Identifier key for the settings.
        /// </summary>
        public const string Key = "Templates";
        #endregion

        #region Fields

        /// <summary>
        /// Represents a list of template locations. These list of locations will be displayed in the Template browser.
        /// </summary>
        private string[] additionalLibraryLocations;

        /// <summary>
        /// Represents a list of template locations that will be consumed by the application.
        /// </summary>
        private ReadOnlyCollection<string> libraryLocations;
        #endregion

        #region Events
        /// <summary>
        /// Called when [library locations changed].
        /// </summary>
        [SuppressMessage(
            "Microsoft.Design",
            "CA1030:UseEventsWhereAppropriate",
            Justification = "System.Action is more appropriate.")]
        private Action libraryLocationsChanged;

        /// <summary>
        /// Occurs when [library locations changed].
        /// </summary>
        public event Action LibraryLocationsChanged
        {
            add
            {
                // Compare-and-swap loop: the new combined delegate is stored only if the field
                // still holds the value it was built from, otherwise the loop retries.
                var handler = libraryLocationsChanged;
                Action comparand;
                do
                {
                    comparand = handler;
                    var newHandler = (Action)Delegate.Combine(comparand, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref libraryLocationsChanged, newHandler, comparand);
                }
                while (handler != comparand);
            }
            // Same retry pattern as add, for removing a handler.
            remove
            {
                var handler = libraryLocationsChanged;
                Action comparand;
                do
                {
                    comparand = handler;
                    var newHandler = (Action)Delegate.Remove(comparand, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref libraryLocationsChanged, newHandler, comparand);
                }
                while (handler != comparand);
            }
        }

        /// <summary>
        /// Raises the <see cref="E:LibrariesLocationsChanged"/> event.
        /// </summary>
        protected virtual void OnLibraryLocationsChanged()
        {
            // LibraryLocations is rebuilt before handlers run, so subscribers such as the
            // service's rebuild see the new list.
            this.EnsureLibraryLocations();
            var handler = libraryLocationsChanged;
            if (handler != null)
            {
                handler();
            }
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the additional library locations.
        /// </summary>
        /// <value>The additional library locations.</value>
        [DataMember(Order = 1)]
        public string[] AdditionalLibraryLocations
        {
            get
            {
                return this.additionalLibraryLocations;
            }

            // Every assignment raises the change event, even when the same array is assigned
            // again; changing elements of the array in place raises nothing.
            set
            {
                this.additionalLibraryLocations = value;
                this.OnLibraryLocationsChanged();
            }
        }

        /// <summary>
        /// Gets the library locations.
        /// </summary>
        /// <value>The library locations.</value>
        public ReadOnlyCollection<string> LibraryLocations
        {
            get
            {
                return this.libraryLocations;
            }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="TemplateSettings"/> class.
        /// </summary>
        public TemplateSettings()
        {
            // Going through the property setter builds LibraryLocations, so it is never null after
            // construction; at that point only the default folder is listed.
            this.AdditionalLibraryLocations = new string[0];
        }
        #endregion

        #region Private helper methods

        /// <summary>
        /// Ensures the library locations.
        /// </summary>
        private void EnsureLibraryLocations()
        {
            var locations = new List<string>();
            // The default folder always comes first, so it is searched before any additional
            // location.
            locations.Add(Template.DefaultTemplateFolder);
            // A null array, for example from deserialization, means no extra locations.
            if (this.AdditionalLibraryLocations != null)
            {
                // Entries are copied as they are: duplicates, empty strings or the default folder
                // again are not filtered out here.
                locations.AddRange(this.AdditionalLibraryLocations);
            }

            this.libraryLocations = new ReadOnlyCollection<string>(locations);
        }

        #endregion
    }
}
