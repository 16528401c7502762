/*
 * Holds one recipe entry as a serializable pair of a string address and a value of any type,
 * stored in private fields behind plain get/set properties with no checks, so null or empty input
 * is kept as given.
 */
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

namespace Cognex.Designer.Recipes.Data {
    #region recipe value

    /// <summary>
    /// The contract name is fixed to RecipeValue, so renaming the class leaves the serialized type
    /// name unchanged.
    /// </summary>
    [System.Runtime.Serialization.DataContract(Name = "RecipeValue")]
    public class RecipeValue {
        private string address;
        private object value;

        /// <summary>
        /// Order 1 and 2 make Address serialize before Value.
        /// </summary>
        [DataMember(Order = 1)]
        public string Address { get { return address; } set { address = value; } }

        [DataMember(Order = 2)]
        public object Value { get { return value; } set { this.value = value; } }
    }

    #endregion
}
