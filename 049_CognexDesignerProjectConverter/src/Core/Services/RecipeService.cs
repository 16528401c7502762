/*
 * Loads recipe persisted states and saves the service under the same recipe manager settings name
 * it read from. ToSerializableObject wraps the service with that name and the recipe content type.
 * Recipes stays null until Load has run.
 */
using Cognex.Designer.ProjectConverter.Core;
using Cognex.Designer.ProjectConverter.Core.Mapping;
using Cognex.Designer.ProjectConverter.DataContracts.Core;
using Cognex.Designer.ProjectConverter.DataContracts.Recipes;

namespace Cognex.Designer.ProjectConverter.Core.Services
{
    public class RecipeService : IApplicationService, ICustomSerializable
    {
        private RecipePersistedState[] _recipes;


        public void Load(ProtoProjectFile file)
        {
            this._recipes = file.LoadObject<RecipePersistedState[]>(Constants.Files.RecipeManagerSettings);
        }

        public void Save(JsonProjectFile file)
        {
            file.SaveObject((object)this, Constants.Files.RecipeManagerSettings);
        }

        [SubContent]
        public RecipePersistedState[] Recipes
        {
            get
            {
                return this._recipes;
            }
        }

        public object ToSerializableObject()
        {
            return (object)new ProjectContent(Constants.Files.RecipeManagerSettings, Constants.ProjectContentTypes.RecipeManagerSettings, (object)this);
        }
    }
}
