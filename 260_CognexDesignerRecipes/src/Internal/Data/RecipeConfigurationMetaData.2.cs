using Cognex.Designer.Core;
using Cognex.ServiceLocator;

using System;
using System.Collections.Generic;
using System.Linq;

using System.Runtime.Serialization;

namespace Cognex.Designer.Recipes.Internal.Data
{

    /// <summary>
    /// Contains general information about the Recipe Configuration.
    /// No configuration data is stored here.
    /// Only information about the version of the application.
    /// </summary>
    [DataContract(Name = "RecipeConfigurationMetaData")]
    public class RecipeConfigurationMetaData
    {

        #region Constructors

        /// <summary>
        /// For serializer
        /// </summary>
        public RecipeConfigurationMetaData() : base() { }

        /// <summary>
        /// Copy constructor. This is the deep copy of the Configuration, but not the reference to it.
        /// </summary>
        public RecipeConfigurationMetaData(RecipeConfigurationMetaData configurationMetaData)
        {
            // The two strings are copied as references; strings are immutable, so this is still a
            // full copy.
            ApplicationType = configurationMetaData.ApplicationType;
            ApplicationVersion = configurationMetaData.ApplicationVersion;
            
            // Each child is rebuilt through the RecipeValueMetaData copy constructor, so editing
            // the copy's children leaves the source untouched. A null ChildMetaDatas on the source
            // makes Select throw here.
            ChildMetaDatas = configurationMetaData.ChildMetaDatas
                                    .Select(x => new RecipeValueMetaData(x))
                                    .ToArray();
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// Type of the application.
        /// </summary>
        [DataMember(Order = 1)]
        public string ApplicationType { get; set; } 

        /// <summary>
        /// Version of the application.
        /// </summary>
        [DataMember(Order = 2)]
        public string ApplicationVersion { get; set; }
        
        /// <summary>
        /// List of metadata for recipe childs (Values). Each element contains information 
        /// about the type of the recipe value.
        /// </summary>
        [DataMember(Order = 5)]
        public RecipeValueMetaData[] ChildMetaDatas { get; set; }

        #endregion

        #region factory methods

        /// <summary>
        /// Creates default metadata from the current system information.
        /// </summary>
        public static RecipeConfigurationMetaData CreateDefault(RecipeValue[] values = null)
        {
            // ISystemInformation is resolved from the locator for each of the two properties, so a
            // missing registration fails here before any children are read.
            var result = new RecipeConfigurationMetaData()
            {
                ApplicationType = Locator.Current.GetInstance<ISystemInformation>().Name,
                ApplicationVersion = Locator.Current.GetInstance<ISystemInformation>().ApiVersion.ToString(),
            };
            // With no values, ChildMetaDatas stays null, and a later GetChildMetaAsIngredients
            // call on that result throws. Pass an empty array to get an empty child list instead.
            if (values != null)
                result.ChildMetaDatas = values.Select(RecipeValueMetaData.Create).ToArray();
            return result;
        }

        #endregion

        #region Helper methods

        public IEnumerable<RecipeIngredient> GetChildMetaAsIngredients()
        {
            // The query is deferred: ingredients are built on each enumeration from the array held
            // at that time, and one is yielded per child in the same order.
            return ChildMetaDatas.Select(m => new RecipeIngredient { TypeId = m.TypeId, Id = m.IngredientId });
        }
        #endregion
    }
}
