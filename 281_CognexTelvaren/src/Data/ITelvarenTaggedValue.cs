using System;

using Cognex.Telvaren.ComponentModel;

namespace Cognex.Telvaren.Data
{
	/// <summary>
	/// Describes the interface for an object whose value can be changed dynamically
	/// Tagged values can always be turned into strings.
	/// Tagged values can be serialized and deserialized to a string
	/// </summary>
	public interface ITelvarenTaggedValue: ITelvarenDynamicValue, ITelvarenNamedItem
	{
		/// <summary>
		/// The name of the value. Think of this as the name of a variable, 
		/// such as age, speed, color, etc. 
		/// </summary>
		string Tag{get;}
		
		/// <summary>
		/// A list of available options
		/// </summary>
		string[] Options{get;}

		/// <summary>
		/// Object Identifier, for Unique reference counting
		/// </summary>
		long Identity{get;}
	}
}
