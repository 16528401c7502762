/*
 * Holds a fixed link between an expression and a named path on a destination object, exposing it
 * through IBinding with the expression as Source.
 */
using Cognex.Designer.Core.Expressions;

namespace Cognex.Designer.WebHMI.Controls
{
	internal class WebElementBinding : Cognex.Designer.Core.Bindings.IBinding
	{
		public WebElementBinding(object destination, string destinationPath, ExpressionData bindingData)
		{
			this.destination = destination;
			this.destinationPath = destinationPath;
			expressionData = bindingData;
		}

		/// <summary>
		/// Connection state comes from the expression itself, not from anything stored here.
		/// </summary>
		public bool Connected => ExpressionData.IsConnected;

		/// <summary>
		/// Always reads false and ignores writes, so this binding cannot be switched on.
		/// </summary>
		public bool Enabled
		{
			get => false;
			set { }
		}

		public ExpressionData ExpressionData => expressionData;
		public string DestinationPath => destinationPath;
		public object Destination => destination;
		ExpressionData Cognex.Designer.Core.Bindings.IBinding.Source => ExpressionData;

		private readonly ExpressionData expressionData;
		private readonly object destination;
		private readonly string destinationPath;
	}
}
