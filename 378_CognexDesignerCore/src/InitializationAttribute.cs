using System;

namespace Cognex.Designer.Core
{
	/// <summary>
	/// An attribute that specifies code that must be executed before any other code in the assembly is executed.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Assembly)]
	public sealed class InitializationAttribute : Attribute
	{
		/// <summary>
		/// Only a reference to the type is stored; this attribute neither creates an instance of it
		/// nor runs any of its code.
		/// </summary>
		private readonly Type type;

		/// <summary>
		/// Initializes a new instance of the <see cref="InitializationAttribute"/> class.
		/// </summary>
		/// <param name="type">The type that specifies the initialization logic.</param>
		public InitializationAttribute(Type type)
		{
			// A null type is accepted here without a check and is returned unchanged by the Type
			// property.
			this.type = type;
		}

		/// <summary>
		/// Gets the type that specifies the initialization logic.
		/// </summary>
		public Type Type
		{
			get
			{
				return this.type;
			}
		}
	}
}
