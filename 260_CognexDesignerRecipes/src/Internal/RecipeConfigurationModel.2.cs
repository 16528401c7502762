/*
 * Represents one named recipe configuration inside a recipe group. The constructor seeds the
 * description and last-loaded flag from an entry with the same name in the group's collection.
 * FetchValues reads the stored configuration through the parent and builds one value model per
 * group ingredient. Each model takes the stored value when one matches, or else a value derived
 * from the ingredient's current value. SaveRecipeValues hands values back to the parent under the
 * current Name, so changing Name redirects later reads and saves.
 */
using Cognex.Designer.Recipes.Internal.Data;
using System;
using System.Linq;
using Cognex.Designer.Core.Internal.Serialization;
using System.Collections.Generic;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Core.Project.Internal;
using System.IO;

namespace Cognex.Designer.Recipes.Internal
{
    /// <summary>
    /// Intentionally not sealed for mocking.
    /// </summary>
    public class RecipeConfigurationModel
    {
        private string description;
        private string name;
        private RecipeGroup parentGroup;
        private bool isLastLoaded;

        public RecipeConfigurationModel(RecipeGroup parent, string recipeName)
        {
            if (parent == null) throw new ArgumentNullException(nameof(parent));
            if (recipeName == null) throw new ArgumentNullException(nameof(recipeName));

            // Lookup is by exact, case-sensitive name. When nothing matches, the new model gets an
            // empty description and is not marked last loaded.
            RecipeConfigurationModel configuration = parent.ConfigurationCollection.FirstOrDefault((RecipeConfigurationModel r) => r.Name == recipeName);
            Parent = parent;
            Name = recipeName;
            if (configuration == null)
            {
                Description = string.Empty;
                IsLastLoaded = false;
                return;
            }
            Description = configuration.Description;
            IsLastLoaded = configuration.IsLastLoaded;
        }

        public string Description
        {
            get => description;
            set => description = value;
        }

        public string Name { get => name; set => name = value; }

        public RecipeGroup Parent
        {
            get => parentGroup;
            private set => parentGroup = value;
        }

        public bool IsLastLoaded
        {
            get => isLastLoaded;
            set => isLastLoaded = value;
        }

        /// <summary>
        /// Snapshots the current name, description and flag into a descriptor; later changes to
        /// this model do not touch it.
        /// </summary>
        public RecipeConfigurationDescriptor CreateRecipeConfiguration()
        {
            return new RecipeConfigurationDescriptor
            {
                Description = Description,
                IsLastLoaded = IsLastLoaded,
                Name = Name
            };
        }

        public List<RecipeValueModel> FetchValues(out Data.RecipeConfiguration configuration)
        {
            // Fetch values from source
            List<RecipeValueModel> valueModels = new List<RecipeValueModel>();
            configuration = Parent.ReadConfiguration(Name);
            // A missing configuration becomes an empty value array, so the loop below treats every
            // ingredient as unmatched instead of failing on null.
            if (configuration == null)
            {
                configuration = new Data.RecipeConfiguration();
                configuration.Values = new Data.RecipeValue[0];
            }
            foreach (RecipeIngredient ii in Parent.Ingredients)
            {
                // The first value wins, matched by ingredient id, or by case-insensitive address
                // when the stored id is Guid.Empty. For example, a value with an empty id and
                // address "Cam1.Exposure" matches an ingredient with address "cam1.exposure".
                RecipeValue rv = configuration.Values.FirstOrDefault(v => v.IngredientId == ii.Id ||
                    (v.IngredientId == Guid.Empty && string.Equals(v.Address, ii.Address, StringComparison.OrdinalIgnoreCase)));
                RecipeValueModel rvm = new RecipeValueModel(this, ii, null);
                if (rv != null)
                {
                    rvm.Value = rv.Value;
                }
                else
                {
                    // With no stored value, the ingredient's current value is round-tripped
                    // through the converter's stream when the converter supports its type.
                    // Otherwise it goes through DeepClone, so the model does not hold the
                    // ingredient's own reference.
                    ILargeObjectConverter converter = LargeObjectConverters.DefaultConverter;
                    if (ii.CurrentValue == null)
                    {
                        rvm.Value = null;
                    }
                    else if (converter.CanConvert(ii.CurrentValue.GetType()))
                    {
                        using (MemoryStream stream = new MemoryStream())
                        {
                            converter.ToStream(ii.CurrentValue, stream);
                            // Rewind after writing so ToObject reads the stream from its start.
                            stream.Position = 0;
                            rvm.Value = converter.ToObject(ii.CurrentValue.GetType(), stream);
                        }
                    }
                    else
                    {
                        rvm.Value = ObjectSerialization.DeepClone<object>(ii.CurrentValue);
                    }
                    // Flags the value as coming from the ingredient's current value rather than
                    // from the stored configuration.
                    rvm.IsNotFromDataService = true;
                }
                valueModels.Add(rvm);
            }
            return valueModels;
        }

        public void SaveRecipeValues(RecipeValue[] values)
        {
            Parent.SaveRecipeValues(Name, values);
        }
    }
}
