/*
 * Represents one editable localization row holding a key, a default string and a translated value,
 * with the begin, cancel and end edit cycle of IEditableObject and row-level validation. BeginEdit
 * copies the current values into a separate snapshot instance, the setters mark the row dirty and
 * note key or value changes while editing, CancelEdit restores from the snapshot only when
 * something changed, and EndEdit drops it. LastValidKey keeps the key the row had when IsValid was
 * last true at a checkpoint, so HasKeyChanged can report a rename away from it.
 */
namespace Cognex.Designer.ProjectLocalization.IDE.ViewModel
{
   using System;
   using System.Collections.Generic;
   using System.ComponentModel;

   using Cognex.Designer.Controls.Validation;
   using Cognex.Designer.ProjectLocalization.IDE.Properties;
   using Cognex.Designer.Core.ObjectModel.Internal;

   internal class LocalizationItemViewModel : ValidatedRow, IEditableObject
   {
      /// <summary>
      /// Snapshot taken by BeginEdit; EndEdit sets it to null, while CancelEdit leaves it in place.
      /// </summary>
      private LocalizationItemViewModel editItem;

      private string defaultString;

      private bool keyChanged;

      private bool valueChanged;

      private string key;

      private string value;

      private bool isDirty;

      private bool isEditing;

      private string lastValidKey;

      private string originalValue;

      public string DefaultString
      {
         get
         {
            return defaultString;
         }
         set
         {
            if (defaultString == value)
            {
               return;
            }

            defaultString = value;
            if (this.IsEditing)
            {
               this.IsDirty = true;
            }

            this.OnPropertyChanged(nameof(this.DefaultString));
         }
      }

      public bool IsDirty
      {
         get
         {
            return isDirty;
         }

         private set
         {
            isDirty = value;
         }
      }

      public bool IsEditing
      {
         get
         {
            return isEditing;
         }

         private set
         {
            isEditing = value;
         }
      }

      public string Key
      {
         get
         {
            return key;
         }

         set
         {
            if (this.key == value)
            {
               return;
            }

            if (this.IsEditing)
            {
               this.keyChanged = true;
               this.IsDirty = true;
            }

            this.key = value;
            // Outside an edit only the first key assigned while IsValid is true is recorded,
            // because later keys find LastValidKey already set.
            if (IsValid && !this.IsEditing && string.IsNullOrEmpty(this.LastValidKey))
            {
               this.LastValidKey = this.key;
            }

            this.OnPropertyChanged(nameof(this.Key));
         }
      }

      public string LastValidKey
      {
         get
         {
            return lastValidKey;
         }

         private set
         {
            lastValidKey = value;
         }
      }

      public string OriginalValue
      {
         get
         {
            return originalValue;
         }

         private set
         {
            originalValue = value;
         }
      }

      public string Value
      {
         get
         {
            return value;
         }

         set
         {
            if (this.value == value)
            {
               return;
            }

            this.value = value;

            if (this.IsEditing)
            {
               this.IsDirty = true;
               this.valueChanged = true;
            }

            this.OnPropertyChanged(nameof(this.Value));
         }
      }

      public void BeginEdit()
      {
         this.IsEditing = true;

         // The snapshot's own IsEditing is false, so these assignments raise no dirty or change
         // flags on it.
         this.editItem = new LocalizationItemViewModel
                            {
                               Key = this.key,
                               DefaultString = this.defaultString,
                               Value = this.value
                            };

         // When the current key is invalid, the previously recorded valid key is kept.
         if (this.IsValid)
         {
            this.LastValidKey = this.editItem.Key;
         }

         this.OriginalValue = this.editItem.Value;

         // Clears flags so they reflect only changes made during this edit.
         this.ResetModified();
      }

      public void CancelEdit()
      {
         if (this.editItem == null)
         {
            return;
         }

         // Restoring goes through the public setters so PropertyChanged fires; IsEditing is still
         // true here, so those setters set the flags again, and ResetModified below clears them.
         if (this.IsDirty)
         {
            this.Key = this.editItem.Key;
            this.DefaultString = this.editItem.DefaultString;
            this.Value = this.editItem.Value;
         }

         this.IsEditing = false;

         this.ResetModified();
      }

      public void EndEdit()
      {
         // An invalid key at commit leaves LastValidKey at the older valid key.
         if (this.IsValid)
         {
            this.LastValidKey = this.Key;
         }

         this.editItem = null;

         this.IsEditing = false;

         this.ResetModified();
      }

      public bool HasKeyChanged()
      {
         // Example during an edit: LastValidKey "Title" and Key changed to "Heading" gives true,
         // changed back to "Title" gives false, and "title" gives true because the comparison is
         // ordinal; after EndEdit or CancelEdit it is false since keyChanged is cleared.
         return keyChanged && !string.IsNullOrEmpty(this.LastValidKey) && !this.LastValidKey.Equals(this.Key, StringComparison.Ordinal);
      }

      public bool HasValueChanged()
      {
         return valueChanged;
      }

      internal void ManuallyRunValidation()
      {
         // Raises the Key notification without assigning a new key.
         this.OnPropertyChanged(nameof(this.Key));
      }

      /// <summary>
      /// this should be used *only* by the LocalizationViewModel when we want to change
      /// the value at the same time we are changing the key
      /// </summary>
      /// <param name="value"></param>
      internal void SetValueWithoutTrigger(string value)
      {
         // Skips the dirty and valueChanged flags and raises no PropertyChanged.
         this.value = value;
      }

      protected override IEnumerable<TableError> GetRowLevelErrors()
      {
         // An empty key yields this error and still reaches the name check below, so both errors
         // can be returned.
         if (string.IsNullOrEmpty(this.Key))
         {
            yield return new TableError(Resources.TagNameMustNotBeEmpty, nameof(this.Key));
         }

         string errorMessage = null;
         // The key is checked as a name with the "resources:" prefix, and the call fills
         // errorMessage when it fails.
         if (!ObjectRegister.IsFullyQualifiedNameValid("resources:" + this.Key, ref errorMessage))
         {
            yield return new TableError(errorMessage, nameof(this.Key));
         }
      }

      /// <summary>
      /// Called at the end of BeginEdit, CancelEdit and EndEdit.
      /// </summary>
      private void ResetModified()
      {
         this.IsDirty = false;
         this.keyChanged = false;
         this.valueChanged = false;
      }
   }
}
