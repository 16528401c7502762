using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;

using Cognex.Designer.Controls.Validation;
using Cognex.Designer.ProjectLocalization.IDE.Properties;

namespace Cognex.Designer.ProjectLocalization.IDE
{
    using Resources = Cognex.Designer.ProjectLocalization.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    /// <summary>
    /// LanguageViewModel wraps a localization configuration language configuration for use in UI
    /// data binding scenarios.
    /// It is not thread safe because it contains no synchronization code.  All non-static methods
    /// are therefore implicitly not thread safe.
    /// </summary>
    internal class LanguageViewModel : ValidatedRow
    {
        #region Constructor
        public LanguageViewModel()
        {
            // Nothing to do
        }
        #endregion

        #region Properties

        private string languageName;

        // The name of the project language.  Used to display in the UI.
        public string LanguageName
        {
            get
            {
                return this.languageName;
            }

            set
            {
                // Assigning a null or empty name leaves OriginalName unset, so the next non-empty
                // name becomes the original instead.
                this.languageName = value;
                // If the originalname has not yet been set, we need to set it to the first name we see
                if (string.IsNullOrEmpty(this.OriginalName))
                {
                    // OriginalName is captured only once, from the first non-empty name, so later
                    // edits keep the name needed to find the language when renaming.
                    this.OriginalName = this.languageName;
                }
                this.OnPropertyChanged(nameof(this.LanguageName));
            }
        }

        // The name of the project language that it had when first loaded.  Used to rename languages
        private string originalName;

        // The name of the project language that it had when first loaded.  Used to rename languages
        public string OriginalName
        {
            get
            {
                return this.originalName;
            }

            // Only the LanguageName setter writes this, which keeps the original name fixed after
            // the first non-empty assignment.
            private set
            {
                this.originalName = value;
            }
        }

        // Defines whether the language is selected in the UI.
        private bool isSelected;

        // Defines whether the language is selected in the UI.
        public bool IsSelected
        {
            get
            {
                return this.isSelected;
            }

            set
            {
                this.isSelected = value;
                this.OnPropertyChanged(nameof(this.IsSelected));
            }
        }
        #endregion

        #region Validation

        /// <summary>
        /// Both checks can fail independently, so a name may yield two errors at once.
        /// </summary>
        protected override IEnumerable<TableError> GetRowLevelErrors()
        {
            // Null, empty and whitespace-only names such as "   " all produce the same blank-name
            // error.
            if (string.IsNullOrWhiteSpace(this.LanguageName))
            {
                yield return new TableError(Resources.LanguageNamesCannotBeNullEmptyOrBlank, Resources.RenameValidationError);
            }

            // The null test guards IndexOfAny, because a null name has already been reported as
            // blank above.
            if (this.LanguageName != null && this.LanguageName.IndexOfAny(Path.GetInvalidFileNameChars()) != -1)
            {
                yield return new TableError(Resources.LanguageNamesCannotContainInvalidCharacters, Resources.RenameValidationError);
            }
        }
        #endregion
    }
}
