using Cognex.Designer.Core.Bindings;
using Cognex.Designer.Core.Expressions;

namespace Cognex.Designer.WebHMI.Controls
{
    /// <summary>
    /// Represents an <see cref="IWebElement"/>-to-<see cref="IValueComponent"/> property binding.
    /// </summary>
    internal class WebElementBinding : IBinding
    {
        /// <summary>
        /// Keeps the values exactly as given and never validates them. A null bindingData would
        /// only fail later, when Connected is read.
        /// </summary>
        public WebElementBinding(object destination, string destinationPath, ExpressionData bindingData)
        {
            ExpressionData = bindingData;
            Destination = destination;
            DestinationPath = destinationPath;
        }

        /// <inheritdoc cref="IBinding.Connected" />
        public bool Connected
        {
            // Connection state is read live from the expression data on every call, not stored
            // when the binding is created.
            get { return ExpressionData.IsConnected; }
        }

        /// <inheritdoc cref="IBinding.Enabled" />
        public bool Enabled
        {
            // Always reports disabled, and assignments are ignored, so callers can never enable
            // this binding.
            get { return false; }
            set { }
        }

        /// <summary>
        /// Gets the source IOTag data for the original IOtag value.
        /// </summary>
        public ExpressionData ExpressionData { get; }

        /// <inheritdoc cref="IBinding.DestinationPath" />
        public string DestinationPath { get; }

        /// <summary>
        /// Gets the destination object in which the binding is applied to.
        /// </summary>
        public object Destination { get; }

        /// <inheritdoc cref="IBinding.Source" />
        ExpressionData IBinding.Source => ExpressionData;
    }
}
