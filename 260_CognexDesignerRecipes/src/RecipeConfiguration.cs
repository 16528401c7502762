/*
 * Describes a recipe by name and description as a data contract serialized under the name Recipe;
 * the class and its properties are internal, and the DataMember attributes let the serializer
 * reach them anyway.
 */
using System;
using System.Linq; //System.Core.dll

using System.ComponentModel; //System.dll
using System.Collections; //mscorlib.dll
using System.Collections.Specialized; //System.dll
using System.Collections.Generic; //mscorlib.dll
using System.Diagnostics; //System.dll

using Cognex.Designer.Core; //Cognex.Designer.Core.dll
using Cognex.Designer.Database; //Cognex.Designer.Database.dll
using Cognex.Designer.Implementation; //Cognex.Designer.Implementation.dll

using Cognex.Designer.Serialization.Json; //Cognex.Designer.Serialization.Json.dll

using System.Runtime.Serialization; //System.Runtime.Serialization.dll
using System.CodeDom.Compiler; //System.dll

using System.Resources; //mscorlib.dll

namespace Cognex.Designer.Recipes {
    #region recipe configuration

    /// <summary>
    /// The contract name Recipe differs from the class name, so serialized data carries Recipe
    /// rather than RecipeConfiguration.
    /// </summary>
    [DataContract(Name = "Recipe")]
    class RecipeConfiguration {
        private String name;
        private String description;

        /// <summary>
        /// No Order is set on either member, so their sequence in the output is left to the
        /// serializer's default.
        /// </summary>
        [DataMember]
        internal String Name { get { return name; } set { name = value; } }
        [DataMember]
        internal String Description { get { return description; } set { description = value; } }
    }

    #endregion
}
