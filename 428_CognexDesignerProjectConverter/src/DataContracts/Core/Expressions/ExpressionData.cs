using Cognex.Designer.ProjectConverter.DataContracts.Core.ObjectModel;
using Cognex.Designer.ProjectConverter.DataContracts.Core.ObjectModel.Internal;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Cognex.Designer.ProjectConverter.Core;
using Cognex.Designer.ProjectConverter.Core.Expressions;
using Newtonsoft.Json;

namespace Cognex.Designer.ProjectConverter.DataContracts.Core.Expressions
{
    /// <summary>
    ///     This class defines the data of an expression
    /// </summary>
    [DataContract(Name = "Expression")]
    public class ExpressionData
    {
        /// <summary>
        ///     The expression
        /// </summary>
        [DataMember(Order = 1)]
        public string Expression;

        /// <summary>
        ///     This proeprty contains all key data states
        /// </summary>
        [JsonIgnore]
        [DataMember(Order = 2)]
        public KeyDataState[] AssociationStates { get; set; }

        /// <summary>
        ///     The expected return type of the expression
        /// </summary>
        [JsonProperty]
        public string ExpectedReturnType { get; set; }

        /// <summary>
        ///     The type name of the expression
        /// </summary>
        [JsonProperty]
        public string ExpressionType { get; set; }

        /// <summary>
        ///     This property holds the the associations
        /// </summary>
        [JsonProperty]
        public Tuple<string, object>[] Associations { get; set; }

        /// <summary>
        ///     This method is called by the serialization process
        ///     and updates the object.
        /// </summary>
        /// <param name="context">The streaming context</param>
        [OnSerializing]
        public void OnSerializing(StreamingContext context)
        {
            // This is set on every serialization, overwriting any value assigned earlier.
            ExpressionType = typeof(object).FullName;

            // With no association states, the associations and return type are reset on every
            // serialization, even if a return type was set before.
            if (AssociationStates == null)
            {
                // if the association key states are null, we can't do
                // anything, so we reset the associations and return
                Associations = null;
                ExpectedReturnType = typeof(object).FullName;
                return;
            }

            // if we already have an expected return type, there is
            // nothing left to do
            if (ExpectedReturnType != null)
            {
                // A preset return type skips building Associations, so Associations keeps whatever
                // value it had before.
                return;
            }
            // The return type is worked out from the TypeIDs and passed through
            // SystemTypeResolver. An empty array gives System.Object. For
            // example, TypeIDs {A, A} resolve from A, while {A, B} give System.Object.
            Associations = AssociationStates.NullToEmpty().Select(state => state.ToTuple()).ToArray();

            // if all states share the same type, this is the return type;
            // otherwise we just set it to object
            ExpectedReturnType = AssociationStates.Length > 0 && AssociationStates.All(state => string.Equals(state.TypeID, AssociationStates.First().TypeID))
                ? SystemTypeResolver.GetNewName(AssociationStates.First().TypeID)
                : typeof(object).FullName;
        }

        /// <summary>
        /// This method merges all types to the common base type
        /// </summary>
        /// <param name="types">An <see cref="IEnumerable{T}"/> of <see cref="Type"/> to merge</param>
        /// <returns>The resulting <see cref="Type"/></returns>
        private static Type MergeToCommonBaseType(IEnumerable<Type> types)
        {
            // the first element
            Type first = null;
            // for each type in the enumeration
            foreach (var type in types)
            {
                // if the first if null, we just take the current
                if (first == null)
                {
                    // A leading null type is also taken here, so a later non-null type replaces
                    // it. Nulls after the first non-null are skipped.
                    first = type;
                    continue;
                }

                // if the current is null, we can safely ignore it
                if (type == null)
                {
                    continue;
                }

                // if the first is not assignable from the current
                // we have a base type
                if (!first.IsAssignableFrom(type))
                {
                    // if the current is assignable to the first
                    // we have found one element of the type chain
                    if (type.IsAssignableFrom(first))
                    {
                        first = type;
                        continue;
                    }

                    // if no side assignment is possible, we found
                    // no resulting type and just proceed with
                    // the object type
                    return typeof(object);
                }
            }

            // if we found a valid type, we return it here
            return first;
        }
    }
}
