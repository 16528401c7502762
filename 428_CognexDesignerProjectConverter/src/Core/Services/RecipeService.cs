/*
 * Carries recipe state from the "Recipes" entry of the proto project file into the JSON project
 * file under the same name. ToSerializableObject wraps the service as "recipesList" content.
 */
namespace Cognex.Designer.ProjectConverter.Core.Services
{
   using Cognex.Designer.ProjectConverter.DataContracts.Core;
   using Cognex.Designer.ProjectConverter.DataContracts.Recipes;

   public class RecipeService : IApplicationService, ICustomSerializable
   {
      /// <summary>
      /// Stays null until Load runs; Recipes returns this same array.
      /// </summary>
      private RecipePersistedState[] m_recipes;

      public void Load(ProtoProjectFile file)
      {
         this.m_recipes = file.LoadObject<RecipePersistedState[]>("Recipes");
      }

      public void Save(JsonProjectFile file)
      {
         file.SaveObject(this, "Recipes");
      }

      [SubContent]
      public RecipePersistedState[] Recipes
      {
         get { return this.m_recipes; }
      }

      public object ToSerializableObject()
      {
         return new ProjectContent("Recipes", "recipesList", this);
      }
   }
}
