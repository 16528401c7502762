using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Cognex.Designer.Controls.Validation;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.ProjectLocalization.IDE.Properties;
using JetBrains.Annotations;

namespace Cognex.Designer.ProjectLocalization.IDE.ViewModel
{
    using Resources = Cognex.Designer.ProjectLocalization.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
  /// <summary>
  /// This is the row element for an ItemsControl that binds to a <see cref="LocalizationObjectModel"/>.
  /// Depending on the state of the LocalizationObjectModel, this class binds to the default strings of a Resource,
  /// or the actual values of a Translation, to show the Key/Default string/Value triplet per item.
  /// </summary>
  internal class LocalizationItemViewModel : ValidatedRow, IEditableObject
  {
    #region Private Members

    [CanBeNull]
    private LocalizationItemViewModel _backedUpData;
    private string _defaultString;
    private bool _hasKeyChanged;
    private bool _hasValueChanged;
    private bool _isDirty;
    private bool _isEditing;
    private string _key;
    private string _lastValidKey;
    private string _originalValue;
    private string _value;

    #endregion

    #region Public Properties

    /// <summary>
    /// The default value of the LocalizableProperty or UserString.
    /// </summary>
    public string DefaultString
    {
      get { return _defaultString; }
      set
      {
        if (_defaultString == value)
          return;

        _defaultString = value;
        // Unlike Key and Value, this marks the row dirty without setting a change flag, so neither
        // HasKeyChanged nor HasValueChanged reports it.
        if (IsEditing)
          IsDirty = true;
        OnPropertyChanged(@"DefaultString");
      }
    }

    /// <summary>
    /// Returns True if the current item has been edited.
    /// </summary>
    public bool IsDirty
    {
      get { return _isDirty; }
      private set
      {
        _isDirty = value;
      }
    }

    /// <summary>
    /// Returns True if we are currently editing this item.
    /// </summary>
    public bool IsEditing
    {
      get { return _isEditing; }
      private set { _isEditing = value; }
    }

    /// <summary>
    /// The tag name, or full unique path to the LocalizableProperty in the model.
    /// </summary>
    public string Key
    {
      get { return _key; }
      set
      {
        if (_key == value)
          return;

        if (IsEditing)
        {
          _hasKeyChanged = true;
          IsDirty = true;
        }

        _key = value;
        // Outside an edit, LastValidKey is seeded only once, when still empty. During edits it
        // moves only in BeginEdit and EndEdit.
        if (IsValid && !IsEditing && string.IsNullOrEmpty(LastValidKey))
          LastValidKey = _key;

        OnPropertyChanged(@"Key");
      }
    }

    /// <summary>
    /// The last valid value of the Key.
    /// </summary>
    public string LastValidKey
    {
      get { return _lastValidKey; }
      private set
      {
        _lastValidKey = value;
      }
    }

    /// <summary>
    /// The Value as it was when the current edit began.
    /// </summary>
    public string OriginalValue
    {
      get { return _originalValue; }
      private set { _originalValue = value; }
    }
    
    /// <summary>
    /// Value refers to the localized value if it exists, or the DefaultString if doesn't in the currently selected culture's translation.
    /// </summary>
    public string Value
    {
      get { return _value; }
      set
      {
        if (_value == value)
          return;

        if (IsEditing)
        {
          IsDirty = true;
          _hasValueChanged = true;
        }
        _value = value;
        OnPropertyChanged(@"Value");
      }
    }

    #endregion

    #region Public Methods

    /// <summary>
    /// Called when the detail section is being opened. Stores the current values in case
    /// they need to be reverted.
    /// </summary>
    public void BeginEdit()
    {
      IsEditing = true;

      // The backup is never in edit mode, so its setters don't mark it dirty. Its Key setter may
      // seed its own LastValidKey.
      _backedUpData = new LocalizationItemViewModel
      {
        Key = _key,
        DefaultString = _defaultString,
        Value = _value
      };

      // If the key is invalid when the edit starts, the earlier LastValidKey is kept.
      if (IsValid)
        LastValidKey = _backedUpData.Key;
      OriginalValue = _backedUpData.Value;

      ResetDirtyState();
    }

    /// <summary>
    /// If something goes wrong in the detail section, this method is run to revert any changes made
    /// to the state prior to the editing.
    /// </summary>
    public void CancelEdit()
    {
      // A CancelEdit without a BeginEdit, or after EndEdit, does nothing.
      if (_backedUpData == null)
        return;

      if (IsDirty)
      {
        // These setters run while IsEditing is still true, so they set IsDirty and the change
        // flags again. IsEditing must be cleared and ResetDirtyState called afterwards, in this
        // order.
        Key = _backedUpData.Key;
        DefaultString = _backedUpData.DefaultString;
        Value = _backedUpData.Value;
      }
      IsEditing = false;
      ResetDirtyState();
    }

    /// <summary>
    /// Clears state on any editing operation if it was successful. 
    /// </summary>
    public void EndEdit()
    {
      if (IsValid)
      {
        LastValidKey = Key;
      }
      _backedUpData = null;

      IsEditing = false;
      ResetDirtyState();
    }

    /// <summary>
    /// Returns true if the Key was changed during editing and differs from the last valid key.
    /// </summary>
    public bool HasKeyChanged()
    {
      if (_hasKeyChanged)
      {
        // A row that never had a valid key reports no key change. The ordinal comparison counts a
        // case-only change as a change.
        return !string.IsNullOrEmpty(LastValidKey) && !LastValidKey.Equals(Key, StringComparison.Ordinal);
      }
      return false;
    }

    /// <summary>
    /// Returns true if the Value was changed during editing.
    /// </summary>
    public bool HasValueChanged()
    {
      return _hasValueChanged;
    }

    /// <summary>
    /// Sets _value directly, without raising any notification or changing the editing state.
    /// </summary>
    internal void SetValueWithoutTrigger(string value)
    {
      // Bypasses IsDirty, the change flags and notification, so bound views are not refreshed.
      _value = value;
    }

    /// <summary>
    /// Used by the widget to manually run the validation when a value is changed.
    /// </summary>
    internal void ManuallyRunValidation()
    {
      // A null property name notifies every property, so all bound fields re-validate.
      OnPropertyChanged(null);
    }

    #region IValidationRows Implementation

    /// <inheritdoc />
    protected override IEnumerable<TableError> GetRowLevelErrors()
    {
      if (string.IsNullOrEmpty(Key))
      {
        yield return new TableError(Resources.TagNameMustNotBeEmpty, nameof(Key));
      }

      // The key is checked as the segment after a dot in a qualified name, so it must be valid as
      // a single name part. An empty key can yield both errors.
      string errorText = null;
      if (!ObjectRegister.IsFullyQualifiedNameValid("a." + Key,
                                                    ref errorText))
      {
        yield return new TableError(errorText, nameof(Key));
      }
    }

    #endregion

    #endregion

    #region Private Methods

    /// <summary>
    /// Clears the state of the dirty field, to set up the next editing transaction.
    /// </summary>
    private void ResetDirtyState()
    {
      IsDirty = false;
      _hasKeyChanged = false;
      _hasValueChanged = false;
    }

    #endregion
  }
}
