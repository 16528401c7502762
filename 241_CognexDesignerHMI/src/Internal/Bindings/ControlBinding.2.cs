/*
 * Links an expression, as the data source, to a property on a destination object.
 * InitializeBinding wraps the property path in a PropertyTag proxy and wraps the expression's
 * proxy in a UIUpdateProxy. It then joins them with a TagConnection, with the expression side as
 * parent and the property as child, using low-priority change events. Both the UIUpdateProxy and
 * the connection start disabled, so no value flows until Enabled is set true. That setter switches
 * both of them, and enabling the connection pushes the current value at once.
 */
using Cognex.Designer.Core.Bindings;
using Cognex.Designer.Core.Expressions;
using Cognex.Designer.Core.Tags;
using Cognex.Designer.Core.Tags.Internal;
using System;

namespace Cognex.Designer.HMI.Internal.Bindings
{
    /// <summary>
    /// Represents a connection between an expression (data source) and a property (data destination)
    /// </summary>
    internal class ControlBinding : IBinding
    {
        private ITagProxy _source;
        private TagConnection _connection;
        private ITagProxy _destination;
        private UIUpdateProxy _expressionProxy;
        private readonly object _dataDestination;
        private readonly string _destinationPath;
        private readonly ExpressionData _expressionData;

        public ControlBinding(object destination, string destinationPath, ExpressionData bindingData)
        {
            _expressionData = bindingData;
            _dataDestination = destination;
            _destinationPath = destinationPath;
            InitializeBinding(false);
        }

        public ControlBinding(object destination, string destinationPath, ExpressionData bindingData, object defaultValue)
        {
            _expressionData = bindingData;
            _dataDestination = destination;
            _destinationPath = destinationPath;
            InitializeBinding(false);
        }

        private void InitializeBinding(bool enabled)
        {
            // Null on the first call from a constructor; otherwise the old connection is detached
            // before a new one replaces it.
            _connection?.Disconnect();

            PropertyTag destinationPropertyTag = new PropertyTag(Destination, DestinationPath);
            _destination = destinationPropertyTag.CreateProxy();

            _source = ExpressionData.GetProxy();
            _expressionProxy = new UIUpdateProxy(_source, -1, ExpressionData.Expression) { Enabled = enabled };

            string name = null;
            // A null Destination makes GetType throw here, so the connection gets a fallback name
            // instead of failing construction.
            try
            {
                name = string.Format("FromExpression: {0} -> {1}.{2}", ExpressionData.Expression, Destination.GetType().Name, DestinationPath);
            }
            catch (NullReferenceException)
            {
                name = "FromExpression: error - Destination not found";
            }

            // The false argument selects low-priority events, and passing enabled as false means
            // the constructor does no initial sync.
            _connection = new TagConnection(name, _expressionProxy, _destination, false, enabled);
        }

        /// <summary>
        /// Reports false when no connection has been built.
        /// </summary>
        public bool Connected => _connection?.Connected ?? false;

        public object Destination => _dataDestination;

        public string DestinationPath => _destinationPath;

        public bool Enabled
        {
            get => _connection?.Enabled ?? false;
            set
            {
                // Before a connection exists, the setter does nothing and Enabled keeps reading
                // false.
                if (_connection != null)
                {
                    // The proxy is switched before the connection, because the connection's setter
                    // immediately pushes values when it turns true.
                    _expressionProxy.Enabled = value;
                    _connection.Enabled = value;
                }
            }
        }

        #region IBinding Implementation

        ExpressionData IBinding.Source
        {
            get
            {
                return ExpressionData;
            }
        }
        public ExpressionData ExpressionData => _expressionData;

        #endregion
    }
}
