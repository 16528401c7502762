/*
 * Represents one named recipe within a RecipeGroup and links it to the group's stored data. The
 * constructor takes the description and last-loaded state from the group's matching configuration
 * entry, if there is one, and CreateRecipeConfiguration turns that state back into a descriptor.
 * FetchValues reads the stored configuration under the recipe's name and builds one value model
 * per group ingredient. It uses the stored value when one matches and the ingredient's current
 * value otherwise. SaveRecipeValues writes values back through the group under the same name.
 */
namespace Cognex.Designer.Recipes.Internal
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;

    using Cognex.Designer.Core.Internal.Serialization;
    using Cognex.Designer.Core.Project;
    using Cognex.Designer.Core.Project.Internal;
    using Cognex.Designer.Core.ObjectModel;
    using Cognex.Designer.Core.ObjectModel.Internal;

    public class RecipeConfigurationModel
    {
        private string description;

        private string name;

        private RecipeGroup parent;

        private bool isLastLoaded;


        
        public RecipeConfigurationModel(RecipeGroup parent, string recipeName)
        {
            if (parent == null)
            {
                throw new ArgumentNullException("parent");
            }

            if (recipeName == null)
            {
                throw new ArgumentNullException("recipeName");
            }

            // The lookup uses an exact, case-sensitive name, and the first match supplies the
            // description and the last-loaded flag. When no entry matches, the description is
            // empty and the flag is false.
            var model = parent.ConfigurationCollection.FirstOrDefault(r => r.Name == recipeName);
            this.Name = recipeName;
            this.Parent = parent;

            if (model == null)
            {
                this.Description = string.Empty;
                this.IsLastLoaded = false;
                return;
            }

            this.IsLastLoaded = model.IsLastLoaded;
            this.Description = model.Description;
        }
        
        public string Description
        {
            get
            {
                return this.description;
            }

            set
            {
                this.description = value;
            }
        }
        
        public string Name
        {
            get
            {
                return this.name;
            }

            set
            {
                this.name = value;
            }
        }

        public RecipeGroup Parent
        {
            get
            {
                return this.parent;
            }

            private set
            {
                this.parent = value;
            }
        }
        
        public bool IsLastLoaded
        {
            get
            {
                return this.isLastLoaded;
            }

            set
            {
                this.isLastLoaded = value;
            }
        }
        
        /// <summary>
        /// The descriptor carries only these three fields and no recipe values.
        /// </summary>
        public Data.RecipeConfigurationDescriptor CreateRecipeConfiguration()
        {
            return new Data.RecipeConfigurationDescriptor
            {
                Description = this.Description, 
                IsLastLoaded = this.IsLastLoaded, 
                Name = this.Name, 
            };
        }

        public List<RecipeValueModel> FetchValues(out Data.RecipeConfiguration configuration)
        {
            List<RecipeValueModel> values = new List<RecipeValueModel>();
            configuration = this.Parent.ReadConfiguration(this.Name);
            // A group with nothing stored under this name returns null, and an empty value array
            // is used instead so that every ingredient falls back to its current value below.
            if (configuration == null)
            {
                configuration = new Data.RecipeConfiguration();
                configuration.Values = new Data.RecipeValue[0];
            }
            // The output follows the group's ingredient order with one model per ingredient, and
            // stored values that match no ingredient are dropped.
            foreach (var recipeIngredient in this.Parent.Ingredients)
            {
                // A stored value matches by ingredient Id, or by address ignoring case when its Id
                // is Guid.Empty, and the first such value in array order wins. For example, a
                // value with an empty Id and the address "cam1.exposure" matches an ingredient at
                // "CAM1.Exposure".
                var item = configuration.Values.FirstOrDefault(rv => rv.IngredientId == recipeIngredient.Id || (rv.IngredientId == Guid.Empty && string.Equals(rv.Address, recipeIngredient.Address, StringComparison.OrdinalIgnoreCase)));

                RecipeValueModel value = new RecipeValueModel(this, recipeIngredient);
                if (item != null)
                {
                    value.Value = item.Value; 
                }
                else
                {
                    if (recipeIngredient.CurrentValue == null)
                    {
                        value.Value = null;
                    }
                    else
                    {
                        // When no stored value matches, the value comes from the ingredient's
                        // current value. Types the large-object converter handles are written to a
                        // memory stream and read back as the same runtime type.
                        var conv = LargeObjectConverters.DefaultConverter;
                        if (conv.CanConvert(recipeIngredient.CurrentValue.GetType()))
                        {
                            using (var stream = new MemoryStream())
                            {
                                conv.ToStream(recipeIngredient.CurrentValue, stream);
                                // Writing advances the stream position, so reading starts at the
                                // written data only after this reset.
                                stream.Position = 0;
                                value.Value = conv.ToObject(recipeIngredient.CurrentValue.GetType(), stream);
                            }
                        }
                        else
                        {
                            // Other types pass through DeepClone and are then converted to the
                            // type named by the ingredient's TypeId.
                            var sourceType = SystemTypeResolver.TypeFromName(recipeIngredient.TypeId);
                            value.Value = ObjectSerialization.DeepClone(recipeIngredient.CurrentValue).ChangeType(sourceType);
                        }
                    }
                    // This flags every value not taken from the stored configuration, including
                    // null ones.
                    value.IsNotFromDataService = true;
                }
                values.Add(value);
            }
            return values;
        }

        public void SaveRecipeValues(Data.RecipeValue[] values)
        {
            // The group stores the values keyed by this model's Name.
            this.Parent.SaveRecipeValues(this.Name, values);
        }
    }
}
