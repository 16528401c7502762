using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using Cognex.Designer.ProjectLocalization.IDE.Properties;
using Cognex.Designer.Controls.Validation;

namespace Cognex.Designer.ProjectLocalization.IDE
{
 /// <summary>
 /// A validated row that represents a language by its name and selection state.
 /// </summary>
 internal class LanguageViewModel : ValidatedRow
 {
 private bool _isSelected;
 private string _languageName;
 private string _originalName;

 public bool IsSelected
 {
 get { return _isSelected; }
 set
 {
 _isSelected = value;
 OnPropertyChanged(nameof(IsSelected));
 return;
 }
 }

 public string LanguageName
 {
 get { return _languageName; }
 set
 {
 _languageName = value;

 // Store the first name that was set as the OriginalName
 if (string.IsNullOrEmpty(OriginalName))
 {
 OriginalName = _languageName;
 }
 OnPropertyChanged(nameof(LanguageName));
 return;
 }
 }

 /// <summary>
 /// Set only by the LanguageName setter. It stays empty while only null or empty names are
 /// assigned, then keeps the first non-empty name for good.
 /// </summary>
 public string OriginalName
 {
 get { return _originalName; }
 private set { _originalName = value; }
 }

 protected override IEnumerable<TableError> GetRowLevelErrors()
 {
 // A null name fails only this check because the character check below skips null, so a row never
 // reports both errors for null.
 if (string.IsNullOrWhiteSpace(LanguageName))
 {
 yield return new TableError(Resources.LanguageNamesCannotBeNullEmptyOrBlank, new[] { Resources.RenameValidationError });
 }

 // The name is used as a file and directory name, so it must not contain invalid file name characters.
 if (LanguageName != null && LanguageName.IndexOfAny(Path.GetInvalidFileNameChars()) != -1)
 {
 yield return new TableError(Resources.LanguageNamesCannotContainInvalidCharacters, new[] { Resources.RenameValidationError });
 yield break;
 }
 }
 }
}
