using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Cognex.Designer.ProjectConverter.Core;
using Cognex.Designer.ProjectConverter.DataContracts.Core.ObjectModel;
using Cognex.Designer.ProjectConverter.DataContracts.Core.ObjectModel.Internal;

namespace Cognex.Designer.ProjectConverter.DataContracts.Core.Expressions
{
    /// <summary>
    /// Private data contract that represents a
    /// serializable format for an expression.
    /// </summary>
    [DataContract(Name = "Expression")]
    public class ExpressionData
    {
        #region Properties

        /// <summary>
        /// The actual expression text. For example:
        /// SendTriggerEvent.IsTriggerReady
        /// </summary>
        [DataMember(Order = 1)]
        public string Expression;

        /// <summary>
        /// Private field that stores the association states
        /// of this expression.
        /// </summary>
        /// <remarks>
        /// Association states are an optional way to record value
        /// associations between the ExpressedValues and IValueObjects
        /// in this expression.
        /// </remarks>
        private KeyDataState[] associationStates;

        /// <summary>
        /// Gets the association states of this expression.
        /// </summary>
        /// <remarks>
        /// Association states are an optional way to record value
        /// associations between the ExpressedValues and IValueObjects
        /// in this expression.
        /// </remarks>
        [DataMember(Order = 2)]
        [Newtonsoft.Json.JsonIgnore()]
        public KeyDataState[] AssociationStates
        {
            get { return associationStates; }
            set { associationStates = value; }
        }

        /// <summary>
        /// Private field that stores the expected return type.
        /// </summary>
        private string expectedReturnType;

        /// <summary>
        /// Gets or sets the expected return type of
        /// this expression.
        /// </summary>
        [Newtonsoft.Json.JsonProperty()]
        public string ExpectedReturnType
        {
            get { return expectedReturnType; }
            set { expectedReturnType = value; }
        }

        /// <summary>
        /// Private field that stores the expression type.
        /// </summary>
        private string expressionType;

        /// <summary>
        /// Gets or sets the expression type.
        /// </summary>
        [Newtonsoft.Json.JsonProperty()]
        public string ExpressionType
        {
            get { return expressionType; }
            set { expressionType = value; }
        }

        /// <summary>
        /// Private field that stores the associations tuple set.
        /// </summary>
        private Tuple<string, object>[] associations;

        /// <summary>
        /// Gets or sets the associations tuple set.
        /// </summary>
        [Newtonsoft.Json.JsonProperty()]
        public Tuple<string, object>[] Associations
        {
            get { return associations; }
            set { associations = value; }
        }

        #endregion

        #region Methods, Protected

        /// <summary>
        /// Method that is called on serialization by the framework.
        /// </summary>
        [OnSerializing()]
        public void OnSerializing(StreamingContext context)
        {
            // The type name is always overwritten before serializing, so whatever was read in is
            // replaced by this fixed identifier.
            ExpressionType = "Cognex.Designer.ProjectConverter.DataContracts.Core.Expression";
            // With no association states the associations are cleared and the return type falls
            // back to System.Object, even if a return type was already set.
            if (AssociationStates == null)
            {
                Associations = null;
                ExpectedReturnType = "System.Object";
                return;
            }
            // A return type set earlier is kept as is, and in that case Associations is also left
            // untouched rather than rebuilt from the states.
            if (ExpectedReturnType != null)
            {
                return;
            }
            // One tuple per association state, in the same order; an empty states array gives an
            // empty, not null, Associations array.
            Associations = (from value in AssociationStates.NullToEmpty()
                            select value.ToTuple()).ToArray<Tuple<string, object>>();
            // The states share a return type only when every TypeID equals the first one; an empty
            // array skips this test, so First() is never reached on it.
            if (AssociationStates.Length > 0 && AssociationStates.All((value) => string.Equals(value.TypeID, AssociationStates.First().TypeID)))
            {
                // The shared TypeID is passed through SystemTypeResolver to obtain the name
                // written out for the expected return type.
                ExpectedReturnType = SystemTypeResolver.GetNewName((string)AssociationStates.First().TypeID);
                return;
            }
            // Mixed TypeIDs fall back to System.Object.
            ExpectedReturnType = "System.Object";
        }

        #endregion

        #region Methods, Helpers

        /// <summary>
        /// Private method that determines the most derived common type
        /// of all of the types.
        /// </summary>
        /// <param name="types">The System.Type[] to find the most derived common type.</param>
        /// <returns>The most derived common type.</returns>
        private static Type GetMostDerivedCommonType(IEnumerable<Type> types)
        {
            Type type = null;
            foreach (Type type2 in types)
            {
                // The first type seen becomes the starting candidate, even if it is null.
                if (type == null)
                {
                    type = type2;
                }
                else if (!(type2 == null) && !type.IsAssignableFrom(type2))
                {
                    // If the new type is a base of the candidate, the candidate widens to it; for
                    // example String followed by Object gives Object.
                    if (type2.IsAssignableFrom(type))
                    {
                        type = type2;
                    }
                    else
                    {
                        // Two types where neither derives from the other have no common type here
                        // other than Object, so the scan stops early.
                        return typeof(object);
                    }
                }
            }
            // Null when the sequence is empty.
            return type;
        }

        #endregion
    }
}
