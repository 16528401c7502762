/*
 * Holds the criteria a browser filters by: a search term, expected to and from data types, and a
 * write-access flag. Each setter stores a new value and raises PropertyChanged with the property's
 * name only when the value differs from the current one. SearchTermMatches tests text against the
 * term, and Clone returns a shallow copy.
 */
using System;
using System.ComponentModel;

namespace Cognex.Designer.IDE.Internal.Services.Browser
{
    public class FilterSettings : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public string SearchTerm
        {
            get
            {
                return searchTerm;
            }
            set
            {
                if (searchTerm != value)
                {
                    searchTerm = value;
                    // The field is updated before the event is raised, so handlers that read the
                    // property see the new value.
                    OnPropertyChanged("SearchTerm");
                }
            }
        }

        public Type ExpectedToDataType
        {
            get
            {
                return expectedToDataType;
            }
            set
            {
                if (expectedToDataType != value)
                {
                    expectedToDataType = value;
                    OnPropertyChanged("ExpectedToDataType");
                }
            }
        }

        public Type ExpectedFromDataType
        {
            get
            {
                return expectedFromDataType;
            }
            set
            {
                if (expectedFromDataType != value)
                {
                    expectedFromDataType = value;
                    OnPropertyChanged("ExpectedFromDataType");
                }
            }
        }

        public Boolean WriteAccess
        {
            get
            {
                return writeAccess;
            }
            set
            {
                if (writeAccess != value)
                {
                    writeAccess = value;
                    OnPropertyChanged("WriteAccess");
                }
            }
        }

        public bool SearchTermMatches(string text)
        {
            // Null or empty text never matches, even when no search term is set.
            if (string.IsNullOrEmpty(text)) return false;
            // With no search term, any non-empty text matches.
            if (string.IsNullOrEmpty(searchTerm)) return true;
            // A case-insensitive substring test, so the term "time" matches "ExposureTime".
            return text.IndexOf(searchTerm, StringComparison.OrdinalIgnoreCase) >= 0;
        }

        public FilterSettings Clone()
        {
            // MemberwiseClone also copies the PropertyChanged delegate, so the clone starts with
            // the same subscribers as the original.
            var clone = (FilterSettings)MemberwiseClone();
            return clone;
        }

        private void OnPropertyChanged(string propertyName)
        {
            // With no subscribers the delegate is null, and invoking it would throw.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        private Type expectedFromDataType;
        private Type expectedToDataType;
        private string searchTerm;
        private bool writeAccess;
    }
}
