/*
 * Supports an add or edit dialog for custom privileges that carry a name and a description per
 * language. LanguageNameDescription holds one language's entry and raises NameDescriptionChanged
 * whenever its name or description is assigned. AddEditCustomPrivilegeController subscribes to the
 * view's ID and data change events and builds seven language entries ordered with the current UI
 * language first. After each change it writes validity flags and error text back to the view.
 * GetValue looks up one entry by its language code.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Cognex.InSight.Controls.Display.Resources;


namespace Cognex.InSight.Controls.Display.UserAccessSettings
{
    /// <summary>
    /// Represents a language name description for a privilege
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("{ID}")]
    public sealed class LanguageNameDescription
    {
        #region Private Fields

        private string mName;
        private string mDescription;

        #endregion Private Fields

        #region Public Events

        /// <summary>
        /// Event triggered when the name or description has changed
        /// </summary>
        public event EventHandler NameDescriptionChanged;

        private void FireNameDescriptionChanged()
        {
            // Does nothing when there are no subscribers.
            if (NameDescriptionChanged != null)
                NameDescriptionChanged(this, EventArgs.Empty);
        }
        #endregion Public Events

        #region Public Properties

        /// <summary>
        /// Gets the language the name description is for. In two letter ISO name format.
        /// </summary>
        public string Language { get; private set; }

        /// <summary>
        /// Privilege name for this language
        /// </summary>
        public string Name
        {
            get { return mName; }
            set
            {
                // Fires on every assignment, even when the new value equals the old one;
                // Description behaves the same way.
                mName = value;
                FireNameDescriptionChanged();
            }
        }

        /// <summary>
        /// Privilege Description for this language
        /// </summary>
        public string Description
        {
            get { return mDescription; }
            set
            {
                mDescription = value;
                FireNameDescriptionChanged();
            }
        }

        /// <summary>
        /// Gets the unique ID for this names description table.
        /// </summary>
        public string ID
        {
            get;
            private set;
        }

        #endregion Public Properties
        
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="id">The unique ID</param>
        /// <param name="lan">The language name</param>
        public LanguageNameDescription(string id, string lan)
        {
            // The first argument becomes ID; the controller passes a two-letter code there and the
            // localized language name as the second argument.
            Language = lan;
            ID = id;
        }
    }

        /// <summary>
    /// Controller for the custom privilege editor
    /// </summary>
    public class AddEditCustomPrivilegeController
    {
        /// <summary>
        /// Maximum uid length
        /// </summary>
        public const int MaxPrivilegeIDLength = 64;

        /// <summary>
        /// Maximum name length
        /// </summary>
        public const int MaxPrivilegeNameLength = 64;

        /// <summary>
        /// Maximum description length
        /// </summary>
        public const int MaxPrivilegeDescriptionLength = 128;

        readonly IAddEditCustomPrivilegeView mView;

        /// <summary>
        /// Constructor
        /// </summary>
        public AddEditCustomPrivilegeController(IAddEditCustomPrivilegeView view)
        {
            mView = view;

            // A new editor starts with the ID marked missing and the data marked invalid until the
            // change handlers run.
            SetIDError(InSightDisplay.ValidUIDRequiredError);
            SetDataError(false);

            // The handlers are attached before the view receives its language entries.
            mView.PrivilegeIDChanged += mView_PrivilegeIDChanged;
            mView.PrivilegeDataChanged += mView_PrivilegeDataChanged;
            
            mView.InitializePrivilegeData(CreatePrivilegeData());
        }

        private IEnumerable<LanguageNameDescription> CreatePrivilegeData()
        {
            // Create the list
            var list = new List<LanguageNameDescription>();
            // Each entry's ID is the two-letter code, which the sort and GetValue key on, while
            // Language holds the resource display name.
            list.Add(new LanguageNameDescription("en", InSightDisplay.English));
            list.Add(new LanguageNameDescription("fr", InSightDisplay.French));
            list.Add(new LanguageNameDescription("de", InSightDisplay.German));
            list.Add(new LanguageNameDescription("es", InSightDisplay.Spanish));
            list.Add(new LanguageNameDescription("ja", InSightDisplay.Japanese));
            list.Add(new LanguageNameDescription("ko", InSightDisplay.Korean));
            list.Add(new LanguageNameDescription("zh", InSightDisplay.Chinese));

            // Sort the list so the current language is at the top
            int n = list.Count;
            Dictionary<String, Int32> dictionaryOfCurentCultureFirst = new Dictionary<String, Int32>();
            // Ranks each code for sorting: the current UI language gets 0 and the others get their
            // list position plus one. With "de" current, the ranks are en 1, fr 2, de 0, es 4, ja
            // 5, ko 6 and zh 7, giving the order de, en, fr, es, ja, ko, zh.
            dictionaryOfCurentCultureFirst[CultureInfo.CurrentUICulture.TwoLetterISOLanguageName] = 0;
            for (int i = 0; i < list.Count; i++)
            {
                LanguageNameDescription lnd = list[i];
                // Skipping a code that is already present keeps the current language's rank of 0;
                // a current language not in the list leaves the order unchanged.
                if (!dictionaryOfCurentCultureFirst.ContainsKey(lnd.ID))
                    dictionaryOfCurentCultureFirst.Add(lnd.ID, i + 1);
            }

            // Bubble sort on the ranks: after each pass, n becomes the position of the last swap,
            // so already ordered tails are skipped, and a pass without swaps sets n to 0 and ends
            // the loop.
            while (n > 1)
            {
                int newn = 0;
                for (int i = 1; i < n; i++)
                {
                    int x0 = dictionaryOfCurentCultureFirst[list[i - 1].ID];
                    int x1 = dictionaryOfCurentCultureFirst[list[i].ID];
                    // Swapping only on a strictly greater rank keeps entries with distinct ranks
                    // in their relative order apart from the promoted one.
                    if (x0 > x1)
                    {
                        LanguageNameDescription temp = list[i - 1];
                        list[i - 1] = list[i];
                        list[i] = temp;
                        newn = i;
                    }
                }

                n = newn;
            }

            return list;
        }

        private void SetDataError(bool isValid)
        {
            mView.IsPrivilegeDataValid = isValid;
            // An invalid state shows the data-required message, and a valid one clears the text.
            mView.PrivilegeDataError = isValid
                                     ? string.Empty
                                     : InSightDisplay.ValidPrivilegeDataRequired;
        }

        private void SetIDError(string error)
        {
            // A null or empty error string means the ID is valid.
            mView.IsPrivilegeIDValid = string.IsNullOrEmpty(error);
            mView.PrivilegeIDError = error;
        }

        /// <summary>
        /// Checks run in a fixed order and the first failure sets the error: empty ID, then
        /// existence, then allowed characters, so only one message shows at a time.
        /// </summary>
        void mView_PrivilegeIDChanged(object sender, EventArgs e)
        {
            bool isError = false;

            string privilegeID = mView.PrivilegeID;
            if (string.IsNullOrEmpty(privilegeID))
            {
                SetIDError(InSightDisplay.ValidUIDRequiredError);
                isError = true;
            }

            if (!isError)
            {
                // Only reached for a non-empty ID, so the view is never asked about an empty one.
                bool privilegeExists = mView.PrivilegeExists(privilegeID);
                // Adding requires the ID not to exist yet, while editing requires it to still
                // exist.
                if (mView.IsInAddMode)
                {
                    if (privilegeExists)
                    {
                        SetIDError(InSightDisplay.UIDAlreadyExistsError);
                        isError = true;
                    }
                }
                else
                {
                    if (!privilegeExists)
                    {
                        SetIDError(InSightDisplay.UIDNoLongerExistsError);
                        isError = true;
                    }
                }
            }

            if (!isError)
            {
                // Char.IsLetterOrDigit accepts Unicode letters and digits, not only ASCII;
                // "cam-01_a" passes while "cam 01" fails on the space.
                if (!privilegeID.All(c => (Char.IsLetterOrDigit(c) || c == '_' || c == '-')))
                {
                    SetIDError(InSightDisplay.UIDMustBeAlphanumeric);
                    isError = true;
                }
            }

            if (!isError)
            {
                SetIDError(string.Empty);
            }
        }

        void mView_PrivilegeDataChanged(object sender, EventArgs e)
        {
            // Valid when at least one language has both a name and a description, so filling in
            // only French is enough.
            bool isValid = mView.PrivilegeData.Any(p => !string.IsNullOrEmpty(p.Name) &&
                                                        !string.IsNullOrEmpty(p.Description));
            SetDataError(isValid);
        }

        /// <summary>
        /// Gets the value from the dictionary with the specified language key.
        /// </summary>
        /// <param name="dataList">The list.</param>
        /// <param name="key">The language key</param>
        /// <returns></returns>
        public static LanguageNameDescription GetValue(IList<LanguageNameDescription> dataList, string key)
        {
            // Matches the code by ordinal, case-sensitive comparison; it returns null when no
            // entry matches and SingleOrDefault throws InvalidOperationException when two entries
            // share the code.
            return dataList.SingleOrDefault(l => string.Equals(l.ID, key));
        }
    }
}
