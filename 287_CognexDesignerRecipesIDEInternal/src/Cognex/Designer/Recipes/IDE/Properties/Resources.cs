using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;
namespace Cognex.Designer.Recipes.IDE.Properties
{
  [DebuggerNonUserCode]
  [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
  public partial class Resources
  {
    private static ResourceManager resourceMan;
    private static CultureInfo resourceCulture;

    internal Resources()
    {
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public static ResourceManager ResourceManager
    {
      get
      {
        if (Resources.resourceMan == null)
          Resources.resourceMan = new ResourceManager("Cognex.Designer.Recipes.IDE.Properties.Resources", typeof (Resources).Assembly);
        return Resources.resourceMan;
      }
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public static CultureInfo Culture
    {
      get
      {
        return Resources.resourceCulture;
      }
      set
      {
        Resources.resourceCulture = value;
      }
    }

    public static string _ApplyValueToAll
    {
      get
      {
        return Resources.ResourceManager.GetString("_ApplyValueToAll", Resources.resourceCulture);
      }
    }

    public static string _NewRecipe
    {
      get
      {
        return Resources.ResourceManager.GetString("_NewRecipe", Resources.resourceCulture);
      }
    }

    public static string _Properties
    {
      get
      {
        return Resources.ResourceManager.GetString("_Properties", Resources.resourceCulture);
      }
    }

    public static string Accept
    {
      get
      {
        return Resources.ResourceManager.GetString("Accept", Resources.resourceCulture);
      }
    }

    public static string AddNewConfiguration
    {
      get
      {
        return Resources.ResourceManager.GetString("AddNewConfiguration", Resources.resourceCulture);
      }
    }

    public static string AddNewIngredientToAllConfigurationsOfThisRecipe
    {
      get
      {
        return Resources.ResourceManager.GetString("AddNewIngredientToAllConfigurationsOfThisRecipe", Resources.resourceCulture);
      }
    }

    public static string Address
    {
      get
      {
        return Resources.ResourceManager.GetString("Address", Resources.resourceCulture);
      }
    }

    public static string AddressIsUsedMoreThanOnce
    {
      get
      {
        return Resources.ResourceManager.GetString("AddressIsUsedMoreThanOnce", Resources.resourceCulture);
      }
    }

    public static string AnOperationIsCurrentlyInProgressPleaseWaitUntilIt
    {
      get
      {
        return Resources.ResourceManager.GetString("AnOperationIsCurrentlyInProgressPleaseWaitUntilIt", Resources.resourceCulture);
      }
    }

    public static string ApplyingToAllConfigurations
    {
      get
      {
        return Resources.ResourceManager.GetString("ApplyingToAllConfigurations", Resources.resourceCulture);
      }
    }

    public static string ApplyingValuesAcrossAllRecipes
    {
      get
      {
        return Resources.ResourceManager.GetString("ApplyingValuesAcrossAllRecipes", Resources.resourceCulture);
      }
    }

    public static string AreYouSureYouWishToDeleteTheHighlightedItem
    {
      get
      {
        return Resources.ResourceManager.GetString("AreYouSureYouWishToDeleteTheHighlightedItem", Resources.resourceCulture);
      }
    }

    public static string AreYouSureYouWishToDeleteTheHighlightedItems
    {
      get
      {
        return Resources.ResourceManager.GetString("AreYouSureYouWishToDeleteTheHighlightedItems", Resources.resourceCulture);
      }
    }

    public static string AreYouSureYouWishToRemove
    {
      get
      {
        return Resources.ResourceManager.GetString("AreYouSureYouWishToRemove", Resources.resourceCulture);
      }
    }

    public static string AValueMustBeSet
    {
      get
      {
        return Resources.ResourceManager.GetString("AValueMustBeSet", Resources.resourceCulture);
      }
    }

    public static string CancelAllChanges
    {
      get
      {
        return Resources.ResourceManager.GetString("CancelAllChanges", Resources.resourceCulture);
      }
    }

    public static string ConfirmDelete
    {
      get
      {
        return Resources.ResourceManager.GetString("ConfirmDelete", Resources.resourceCulture);
      }
    }

    public static string ConfirmRemoval
    {
      get
      {
        return Resources.ResourceManager.GetString("ConfirmRemoval", Resources.resourceCulture);
      }
    }

    public static string CopiesTheValueToAllConfigurationsInTheRecipe
    {
      get
      {
        return Resources.ResourceManager.GetString("CopiesTheValueToAllConfigurationsInTheRecipe", Resources.resourceCulture);
      }
    }

    public static string CopyingConfiguration
    {
      get
      {
        return Resources.ResourceManager.GetString("CopyingConfiguration", Resources.resourceCulture);
      }
    }

    public static string Count0
    {
      get
      {
        return Resources.ResourceManager.GetString("Count0", Resources.resourceCulture);
      }
    }

    public static string Description
    {
      get
      {
        return Resources.ResourceManager.GetString("Description", Resources.resourceCulture);
      }
    }

    public static string DownloadAllIntoConfiguration
    {
      get
      {
        return Resources.ResourceManager.GetString("DownloadAllIntoConfiguration", Resources.resourceCulture);
      }
    }

    public static string DownloadIntoConfiguration
    {
      get
      {
        return Resources.ResourceManager.GetString("DownloadIntoConfiguration", Resources.resourceCulture);
      }
    }

    public static string DownloadOrUploadTheValueOrContent
    {
      get
      {
        return Resources.ResourceManager.GetString("DownloadOrUploadTheValueOrContent", Resources.resourceCulture);
      }
    }

    public static string DoYouWantToCancelAllChangesAndContinue
    {
      get
      {
        return Resources.ResourceManager.GetString("DoYouWantToCancelAllChangesAndContinue", Resources.resourceCulture);
      }
    }

    public static string DoYouWantToIgnoreChangesAndCloseAnyway
    {
      get
      {
        return Resources.ResourceManager.GetString("DoYouWantToIgnoreChangesAndCloseAnyway", Resources.resourceCulture);
      }
    }

    public static string DuplicatesThisConfiguration
    {
      get
      {
        return Resources.ResourceManager.GetString("DuplicatesThisConfiguration", Resources.resourceCulture);
      }
    }

    public static string Edit
    {
      get
      {
        return Resources.ResourceManager.GetString("Edit", Resources.resourceCulture);
      }
    }

    public static string EditTheSelectedIngredientForThisConfiguration
    {
      get
      {
        return Resources.ResourceManager.GetString("EditTheSelectedIngredientForThisConfiguration", Resources.resourceCulture);
      }
    }

    public static string Error
    {
      get
      {
        return Resources.ResourceManager.GetString("Error", Resources.resourceCulture);
      }
    }

    public static string ErrorRenamingRecipe
    {
      get
      {
        return Resources.ResourceManager.GetString("ErrorRenamingRecipe", Resources.resourceCulture);
      }
    }

    public static string ErrorWhileRenamingTheRecipe
    {
      get
      {
        return Resources.ResourceManager.GetString("ErrorWhileRenamingTheRecipe", Resources.resourceCulture);
      }
    }

    public static string FailedToApplyChangesToTheConfiguration
    {
      get
      {
        return Resources.ResourceManager.GetString("FailedToApplyChangesToTheConfiguration", Resources.resourceCulture);
      }
    }

    public static string FailedToCancelChangesToTheConfiguration
    {
      get
      {
        return Resources.ResourceManager.GetString("FailedToCancelChangesToTheConfiguration", Resources.resourceCulture);
      }
    }

    public static string FailedToCopyConfiguration
    {
      get
      {
        return Resources.ResourceManager.GetString("FailedToCopyConfiguration", Resources.resourceCulture);
      }
    }

    public static string FailedToEditConfiguration
    {
      get
      {
        return Resources.ResourceManager.GetString("FailedToEditConfiguration", Resources.resourceCulture);
      }
    }

    public static string FailedToLoadConfiguration
    {
      get
      {
        return Resources.ResourceManager.GetString("FailedToLoadConfiguration", Resources.resourceCulture);
      }
    }

    public static string FailedToRemoveConfiguration
    {
      get
      {
        return Resources.ResourceManager.GetString("FailedToRemoveConfiguration", Resources.resourceCulture);
      }
    }

    public static string FailedToRenameTheRecipeTo
    {
      get
      {
        return Resources.ResourceManager.GetString("FailedToRenameTheRecipeTo", Resources.resourceCulture);
      }
    }

    public static string GoBackToTheRecipesOverviewPage
    {
      get
      {
        return Resources.ResourceManager.GetString("GoBackToTheRecipesOverviewPage", Resources.resourceCulture);
      }
    }

    public static string HeaderInformationIsMissingFromTheConfiguration0
    {
      get
      {
        return Resources.ResourceManager.GetString("HeaderInformationIsMissingFromTheConfiguration0", Resources.resourceCulture);
      }
    }

    public static string InvalidIngredient01ExistsInTheConfiguration2
    {
      get
      {
        return Resources.ResourceManager.GetString("InvalidIngredient01ExistsInTheConfiguration2", Resources.resourceCulture);
      }
    }

    public static string InvalidIngredient0InTheRecipe12
    {
      get
      {
        return Resources.ResourceManager.GetString("InvalidIngredient0InTheRecipe12", Resources.resourceCulture);
      }
    }

    public static string LoadingRecipeConfiguration
    {
      get
      {
        return Resources.ResourceManager.GetString("LoadingRecipeConfiguration", Resources.resourceCulture);
      }
    }

    public static string LoadsTheConfigurationIntoTheSystem
    {
      get
      {
        return Resources.ResourceManager.GetString("LoadsTheConfigurationIntoTheSystem", Resources.resourceCulture);
      }
    }

    public static string MismatchBetweenConfigurationsType0AndThe
    {
      get
      {
        return Resources.ResourceManager.GetString("MismatchBetweenConfigurationsType0AndThe", Resources.resourceCulture);
      }
    }

    public static string Name
    {
      get
      {
        return Resources.ResourceManager.GetString("Name", Resources.resourceCulture);
      }
    }

    public static string NavigateToSeparateEditor
    {
      get
      {
        return Resources.ResourceManager.GetString("NavigateToSeparateEditor", Resources.resourceCulture);
      }
    }

    public static string NewConfigurationName
    {
      get
      {
        return Resources.ResourceManager.GetString("NewConfigurationName", Resources.resourceCulture);
      }
    }

    public static string NewRecipeName
    {
      get
      {
        return Resources.ResourceManager.GetString("NewRecipeName", Resources.resourceCulture);
      }
    }

    public static string NoInPlaceEditor
    {
      get
      {
        return Resources.ResourceManager.GetString("NoInPlaceEditor", Resources.resourceCulture);
      }
    }

    public static string NotLoaded
    {
      get
      {
        return Resources.ResourceManager.GetString("NotLoaded", Resources.resourceCulture);
      }
    }

    public static string OpenAndCloseItInTheEditorToUpdateIt
    {
      get
      {
        return Resources.ResourceManager.GetString("OpenAndCloseItInTheEditorToUpdateIt", Resources.resourceCulture);
      }
    }

    public static string OpenTheConfigurationEditorToResolveIssue
    {
      get
      {
        return Resources.ResourceManager.GetString("OpenTheConfigurationEditorToResolveIssue", Resources.resourceCulture);
      }
    }

    public static string OperationInProgress
    {
      get
      {
        return Resources.ResourceManager.GetString("OperationInProgress", Resources.resourceCulture);
      }
    }

    public static string PleaseEnterANameForTheNewConfiguration
    {
      get
      {
        return Resources.ResourceManager.GetString("PleaseEnterANameForTheNewConfiguration", Resources.resourceCulture);
      }
    }

    public static string PleaseEnterANameForTheNewRecipe
    {
      get
      {
        return Resources.ResourceManager.GetString("PleaseEnterANameForTheNewRecipe", Resources.resourceCulture);
      }
    }

    public static string PleaseEnterANewNameForTheConfiguration
    {
      get
      {
        return Resources.ResourceManager.GetString("PleaseEnterANewNameForTheConfiguration", Resources.resourceCulture);
      }
    }

    public static string PleaseWait
    {
      get
      {
        return Resources.ResourceManager.GetString("PleaseWait", Resources.resourceCulture);
      }
    }

    public static string Properties
    {
      get
      {
        return Resources.ResourceManager.GetString("Properties", Resources.resourceCulture);
      }
    }

    public static string RecipeConfigurationCannotBeRead
    {
      get
      {
        return Resources.ResourceManager.GetString("RecipeConfigurationCannotBeRead", Resources.resourceCulture);
      }
    }

    public static string RecipeError
    {
      get
      {
        return Resources.ResourceManager.GetString("RecipeError", Resources.resourceCulture);
      }
    }

    public static string Recipes
    {
      get
      {
        return Resources.ResourceManager.GetString("Recipes", Resources.resourceCulture);
      }
    }

    public static string RemovesTheConfiguration
    {
      get
      {
        return Resources.ResourceManager.GetString("RemovesTheConfiguration", Resources.resourceCulture);
      }
    }

    public static string RemoveTheSelectedIngredientOnAllConfigurationsFor
    {
      get
      {
        return Resources.ResourceManager.GetString("RemoveTheSelectedIngredientOnAllConfigurationsFor", Resources.resourceCulture);
      }
    }

    public static string RenameFailed
    {
      get
      {
        return Resources.ResourceManager.GetString("RenameFailed", Resources.resourceCulture);
      }
    }

    public static string SaveAllChanges
    {
      get
      {
        return Resources.ResourceManager.GetString("SaveAllChanges", Resources.resourceCulture);
      }
    }

    public static string SavingConfiguration
    {
      get
      {
        return Resources.ResourceManager.GetString("SavingConfiguration", Resources.resourceCulture);
      }
    }

    public static string SomeTextToDescribeThisConfiguration
    {
      get
      {
        return Resources.ResourceManager.GetString("SomeTextToDescribeThisConfiguration", Resources.resourceCulture);
      }
    }

    public static string StartUpMode
    {
      get
      {
        return Resources.ResourceManager.GetString("StartUpMode", Resources.resourceCulture);
      }
    }

    public static string TheFollowingErrorsExistInTheTable
    {
      get
      {
        return Resources.ResourceManager.GetString("TheFollowingErrorsExistInTheTable", Resources.resourceCulture);
      }
    }

    public static string TheIngredient01IsMissingFromTheConfiguration
    {
      get
      {
        return Resources.ResourceManager.GetString("TheIngredient01IsMissingFromTheConfiguration", Resources.resourceCulture);
      }
    }

    public static string TheIngredient2InTheConfiguration0ForRecipe1
    {
      get
      {
        return Resources.ResourceManager.GetString("TheIngredient2InTheConfiguration0ForRecipe1", Resources.resourceCulture);
      }
    }

    public static string TheRecipeWasNotLoadedCorrectlyPleaseReferToThe
    {
      get
      {
        return Resources.ResourceManager.GetString("TheRecipeWasNotLoadedCorrectlyPleaseReferToThe", Resources.resourceCulture);
      }
    }

    public static string UnableToSaveChanges
    {
      get
      {
        return Resources.ResourceManager.GetString("UnableToSaveChanges", Resources.resourceCulture);
      }
    }

    public static string UnableToValidate
    {
      get
      {
        return Resources.ResourceManager.GetString("UnableToValidate", Resources.resourceCulture);
      }
    }

    public static string UploadAllToTagOrSheet
    {
      get
      {
        return Resources.ResourceManager.GetString("UploadAllToTagOrSheet", Resources.resourceCulture);
      }
    }

    public static string UploadToTagOrSheet
    {
      get
      {
        return Resources.ResourceManager.GetString("UploadToTagOrSheet", Resources.resourceCulture);
      }
    }

    public static string ValidationError
    {
      get
      {
        return Resources.ResourceManager.GetString("ValidationError", Resources.resourceCulture);
      }
    }

    public static string Value
    {
      get
      {
        return Resources.ResourceManager.GetString("Value", Resources.resourceCulture);
      }
    }

    // The strings the recipe view model reads (their texts are in the part's resource table, which is not in the sources).
    public static string RECIPE_QUESTION_MOVE => Resources.ResourceManager.GetString("RECIPE_QUESTION_MOVE", Resources.resourceCulture);
    public static string RECIPE_QUESTION_MOVE_TITLE => Resources.ResourceManager.GetString("RECIPE_QUESTION_MOVE_TITLE", Resources.resourceCulture);
    public static string ERROR_DELETE_FILES => Resources.ResourceManager.GetString("ERROR_DELETE_FILES", Resources.resourceCulture);
    public static string ERROR_CREATE_FOLDER => Resources.ResourceManager.GetString("ERROR_CREATE_FOLDER", Resources.resourceCulture);
    public static string RECIPE_OVERWRITE_QUESTION => Resources.ResourceManager.GetString("RECIPE_OVERWRITE_QUESTION", Resources.resourceCulture);
    public static string RECIPE_OVERWRITE_QUESTION_TITLE => Resources.ResourceManager.GetString("RECIPE_OVERWRITE_QUESTION_TITLE", Resources.resourceCulture);
    public static string RECIPE_ERROR_EMPTY_FOLDER => Resources.ResourceManager.GetString("RECIPE_ERROR_EMPTY_FOLDER", Resources.resourceCulture);
    public static string RECIPE_COMPONENT_NAME_EMPTY => Resources.ResourceManager.GetString("RECIPE_COMPONENT_NAME_EMPTY", Resources.resourceCulture);
    public static string RECIPE_COMPONENT_NAME_DUPLICATE => Resources.ResourceManager.GetString("RECIPE_COMPONENT_NAME_DUPLICATE", Resources.resourceCulture);
    public static string RECIPE_COMPONENT_NAME_ALREADY_EXISTS => Resources.ResourceManager.GetString("RECIPE_COMPONENT_NAME_ALREADY_EXISTS", Resources.resourceCulture);
  }
}
