using System;
using Cognex.Designer.Core.ObjectModel.Internal;

namespace Cognex.Designer.Implementation
{
	/// <summary>
	/// Metadata describing an application service.
	/// </summary>
	public class ApplicationServiceMetadata
	{
		#region Properties

		/// <summary>
		/// Gets or sets the application layer of the service.
		/// </summary>
		public ApplicationLayer Layer { get; set; }

		/// <summary>
		/// Gets or sets the load order of the service.
		/// </summary>
		public double LoadOrder { get; set; }

		/// <summary>
		/// Gets or sets the type of the service.
		/// </summary>
		public Type ServiceType { get; set; }

		#endregion
	}
}
