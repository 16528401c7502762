namespace Cognex.Designer.WebHMI.Controls.Internal
{
	using System;
	using System.Windows.Media;
	using Cognex.Designer.Core;
	using Cognex.Designer.Core.Project;
	using Cognex.Designer.Core.ObjectModel.Internal;

	/// <summary>
	/// Object that wraps the <see cref="IInitialization"/> for the WebHMI assembly.
	/// </summary>
	/// <seealso cref="Cognex.Designer.Core.IInitialization" />
	internal class Initialization : IInitialization
	{
		/// <summary>
		/// Called on from a single thread before the whole application is initialized.
		/// </summary>
		/// <returns>
		/// <c>false</c> if the application cannot run any further, <c>true</c> otherwise.
		/// </returns>
		public bool Initialize()
		{
			// Maps the name "Color" to the WPF media Color type so type-name lookups can resolve
			// it.
			SystemTypeResolver.Add("Color", typeof(Color));
			ProjectContentFactories.RegisterFactory(new WebElementFactory());

			// Always reports success, so startup continues.
			return true;
		}
	}
}
