using System;

namespace Cognex.Designer.Core
{
	/// <summary>
	/// Attribute used to define the order in which to display items, particularly in the property manager or
	/// any collection display.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field)]
	public sealed class OrderAttribute : Attribute
	{
		/// <summary>
		/// Constructor for the OrderAttribute object.
		/// </summary>
		/// <param name="orderNumber">The number to use when ordering a collection or property.</param>
		public OrderAttribute(int orderNumber)
		{
			// Stored as given; negative and duplicate numbers are accepted, and ties are left to
			// whatever sorts by it.
			this.OrderNumber = orderNumber;
		}

		/// <summary> 
		/// The number to use when ordering a collection or property. 
		/// </summary> 
		public int OrderNumber { get; }
	}
}
