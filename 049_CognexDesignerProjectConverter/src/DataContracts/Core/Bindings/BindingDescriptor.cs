using System;
using Cognex.Designer.ProjectConverter.DataContracts.Core.Expressions;
using System.Runtime.Serialization;
using Cognex.Designer.ProjectConverter.Core;
using Newtonsoft.Json;

namespace Cognex.Designer.ProjectConverter.DataContracts.Core.Bindings
{
    /// <summary>
    /// Serializable descriptor of a CommonDataStates binding to an expression.
    /// </summary>
    [DataContract()]
    public class BindingDescriptor
    {
        /// <summary>
        /// Private field that stores the bound property name.
        /// </summary>
        private string boundPropertyName;

        /// <summary>
        /// Gets or sets the name of the bound property.
        /// </summary>
        [DataMember(Order = 1)]
        public string BoundPropertyName
        {
            // The name of the property whose value the expression supplies.
            get { return boundPropertyName; }
            set { boundPropertyName = value; }
        }

        /// <summary>
        /// Private field that stores the expression data.
        /// </summary>
        private ExpressionData expression;

        /// <summary>
        /// Gets or sets the ExpressionData that defined this expression.
        /// </summary>
        [DataMember(Order = 2)]
        public ExpressionData Expression
        {
            // Serialized after the property name by data contract order; the expression's own
            // OnSerializing hook runs when it is written.
            get { return expression; }
            set { expression = value; }
        }
    }
}
