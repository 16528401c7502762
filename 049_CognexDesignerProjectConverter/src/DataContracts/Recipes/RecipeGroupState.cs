/*
 * Models a recipe group and its ingredient entries for serialization. Converting a group forces
 * its storage path to Config/RecipeGroups/ followed by the group name, logging a warning when the
 * stored value differs. It then wraps the group itself in a ProjectContent tagged Recipe. Each
 * ingredient serializes its tag name as Address for JSON and renames its type ID when the ID is
 * assigned.
 */
using System;
using System.Runtime.Serialization;
using Cognex.Designer.ProjectConverter.Core;
using Cognex.Designer.ProjectConverter.DataContracts.Core;
using Cognex.Designer.ProjectConverter.DataContracts.Implementation.Tags;
using Newtonsoft.Json;
using NLog;

namespace Cognex.Designer.ProjectConverter.DataContracts.Recipes
{
	[DataContract(Name = "RecipeGroup")]
    public class RecipePersistedState : ICustomSerializable
    {
        private static readonly Logger log = LogManager.GetCurrentClassLogger();

        public RecipePersistedState()
        {
            // Items start as an empty array, so a group built in code with no ingredients is not
            // null.
            this.Items = new RecipeTagItem[0];
        }

        [DataMember(Order = 1)]
        public string Name { get; set; }

        [DataMember(Order = 2)]
        public int StorageMode { get; set; }

        [DataMember(Order = 3)]
        public string StoragePath { get; set; }

        [DataMember(Order = 4)]
        [Content("Ingredients")]
        public RecipeTagItem[] Items { get; set; }

        public object ToSerializableObject()
        {
            var recipePath = @"Config/RecipeGroups/" + Name;
            // The comparison ignores case, so for a group named A a stored path of
            // config/recipegroups/a is kept as spelled. A null StoragePath always differs and is
            // replaced.
            if (!string.Equals(StoragePath, recipePath, StringComparison.OrdinalIgnoreCase))
            {
                log.Warn("Overriding storage path for recipe '{0}' because legacy value was '{1}'.", Name, StoragePath);

                StoragePath = recipePath;
            }

            // StoragePath has been rewritten on this instance, so the wrapped group carries the
            // corrected path.
            return new ProjectContent(Name, "Recipe", this);
        }
    }

    [DataContract(Name = "RecipeIngredient")]
    public class RecipeTagItem
    {
        private string typeId;

        [DataMember(Order = 1)]
        [JsonProperty("Address")]
        public string TagName { get; set; }

        [DataMember(Order = 2)]
        public string TypeID
        {
            get
            {
                return typeId;
            }
            set
            {
                // The stored value is whatever SystemTypeResolver.GetNewName returns, so reading
                // TypeID back may differ from what was assigned.
                typeId = SystemTypeResolver.GetNewName(value);
            }
        }
    }
}
