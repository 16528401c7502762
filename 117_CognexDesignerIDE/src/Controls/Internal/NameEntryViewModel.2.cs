/*
 * Holds a name being entered for an object, split into a short name and a parent path, either for
 * a new object or bound to an existing Handle. The register from the service locator is used to
 * reject names that already exist. Validation covers ShortName and ParentPath; with a model bound,
 * ShortName goes through the rename check and ParentPath always passes.
 */
using System.Collections.Generic;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.IDE.Properties;
using Cognex.Designer.UI.Utils;
using Cognex.ServiceLocator;

namespace Cognex.Designer.IDE.Controls.Internal
{
   public sealed class NameEntryViewModel : ViewModelBase<Handle>
   {
      private readonly IRegister register;
      private string parentPath;
      private string shortName;

      /// <summary>
      /// With no model, validation treats the name as a new one checked against the register.
      /// </summary>
      public NameEntryViewModel(string shortName, string parentPath)
      {
         register = Locator.Current.GetInstance<IRegister>();
         ShortName = shortName;
         ParentPath = parentPath;
      }

      /// <summary>
      /// With a model bound, validation applies the rename rules for that handle instead.
      /// </summary>
      public NameEntryViewModel(Handle handle)
      {
         register = Locator.Current.GetInstance<IRegister>();
         SetModel(handle);
      }

      public string ShortName
      {
         get => shortName;
         set
         {
            shortName = value;
            OnPropertyChanged(nameof(ShortName));
         }
      }

      public string ParentPath
      {
         get => parentPath;
         set
         {
            parentPath = value;
            OnPropertyChanged(nameof(ParentPath));
         }
      }

      /// <summary>
      /// Joins the two parts with a dot: parent "A" and short name "b" give "A.b", an empty parent
      /// gives "b", and both empty give an empty string.
      /// </summary>
      public string FullName
      {
         get
         {
            var path = string.Empty;
            if (!string.IsNullOrEmpty(ParentPath))
               path = $"{ParentPath}.";
            if (!string.IsNullOrEmpty(ShortName))
               path += ShortName;
            return path;
         }
      }

      public override void RefreshFromModel()
      {
         if (Model != null)
         {
            // The parent's Name is used as the whole path.
            if (Model.Parent != null)
               ParentPath = Model.Parent.Name;
            else
               ParentPath = null;
            ShortName = Model.ShortName;
         }
         else
         {
            ParentPath = null;
            ShortName = null;
         }
      }

      protected override IEnumerable<string> GetPropertiesToValidate()
      {
         return new[] { nameof(ShortName), nameof(ParentPath) };
      }

      protected override bool ValidateProperty(string propertyName, out string errorMessage)
      {
         errorMessage = string.Empty;
         if (propertyName == nameof(ShortName))
            return ValidateName(ref errorMessage);
         if (propertyName == nameof(FullName) || propertyName == nameof(ParentPath))
            return ValidateParentPath(ref errorMessage);
         // Any other property name leaves errorMessage empty and so passes.
         return string.IsNullOrWhiteSpace(errorMessage);
      }

      private bool ValidateParentPath(ref string error)
      {
         // For a bound model the name is judged only by the rename check in ValidateName.
         if (Model != null)
            return true;
         var originalError = string.Empty;
         // The qualified-name check runs only under a parent path; a root name skips it but still
         // gets the existence check.
         if (!string.IsNullOrEmpty(ParentPath) && !ObjectRegister.IsFullyQualifiedNameValid(FullName, out originalError))
         {
            error = originalError;
            return false;
         }
         if (register.Exists(FullName))
         {
            error = Resources.NameAlreadyExists;
            return false;
         }
         return true;
      }

      private bool ValidateName(ref string error)
      {
         if (Model != null)
         {
            // The rename check sets the error message itself.
            return ObjectRegister.IsRenameValid(register, Model, ShortName, out error);
         }
         // Checks run from emptiness to format, qualification and uniqueness, and the first
         // failure's message is returned.
         if (string.IsNullOrEmpty(ShortName))
         {
            error = Resources.NameCanNotBeEmpty;
            return false;
         }
         if (!ObjectRegister.IsShortNameValid(ShortName, out error))
            return false;
         if (!string.IsNullOrEmpty(ParentPath) && !ObjectRegister.IsFullyQualifiedNameValid(FullName, out error))
            return false;
         if (register.Exists(FullName))
         {
            error = Resources.NameAlreadyExists;
            return false;
         }
         return true;
      }
   }
}
