/*
 * Stores the extra template library folders as a serialized array and derives LibraryLocations, a
 * read-only list that starts with the default template folder. Each assignment to the array
 * rebuilds that list before raising LibraryLocationsChanged, so handlers see the new locations.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using Cognex.Designer.IDE.Internal.Templating;


namespace Cognex.Designer.Templates.IDE.Internal
{
    [DataContract(Name="TemplateSettings")]
    public class TemplateSettings
    {
        public const string Key = "Templates";

        private string[] additionalLibraryLocations;
        private ReadOnlyCollection<string> libraryLocations;

        public TemplateSettings()
        {
            // Assigning through the property rather than the field also builds LibraryLocations,
            // so it is set from construction on.
            AdditionalLibraryLocations = new string[0];
        }


        [DataMember(Order = 1)]
        public string[] AdditionalLibraryLocations
        {
            get { return this.additionalLibraryLocations;  }
            set
            {
                this.additionalLibraryLocations = value;
                this.OnLibraryLocationsChanged();
            }
        }

        public ReadOnlyCollection<string> LibraryLocations { get { return this.libraryLocations; } }


        public event Action LibraryLocationsChanged;


        protected virtual void OnLibraryLocationsChanged()
        {
            // if the library location changes then update the locations
            var paths = new List<string> { Template.DefaultTemplateFolder };
            // A null array leaves only the default folder; an array of one extra path gives a
            // two-entry list.
            if (AdditionalLibraryLocations != null)
                paths.AddRange(AdditionalLibraryLocations);
            this.libraryLocations = new ReadOnlyCollection<string> (paths);

            // The handler is copied first so an unsubscription between the check and the call
            // can't cause a null call.
            var libraryLocationsChanged = this.LibraryLocationsChanged;
            if (libraryLocationsChanged != null)
            {
                libraryLocationsChanged();
            }
        }
    }
}
