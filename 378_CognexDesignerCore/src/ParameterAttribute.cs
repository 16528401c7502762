using System;
using Cognex.Designer.Core.Internal;

namespace Cognex.Designer.Core
{
	/// <summary>
	/// Attribute used to identify a class as containing parameters for the related wrapper.
	/// </summary>
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public sealed class ParameterAttribute : Attribute
	{
		/// <summary>
		/// Constructor for the Parameter object. 
		/// </summary>
		/// <param name="index">The ordered index of the parameter.</param>
		/// <param name="id">The id to use when saving the parameter.</param>
		/// <param name="displayName">The name displayed to represent the parameter.</param>
		/// <param name="dataType">The type of data for the parameter.</param>
		/// <param name="defaultValue">The default value for the parameter.</param>
		public ParameterAttribute(float index, string id, string displayName, Type dataType, object defaultValue)
		{
			// Same fields as the Parameter constructor; EditorName and EditorOptions stay null. As
			// attribute arguments, defaultValue and dataType must be compile-time constants or
			// typeof expressions.
			this.parameter = new Parameter {
				Index = index,
				Id = id,
				DisplayName = displayName,
				DataType = dataType,
				DefaultValue = defaultValue
			};
		}

		/// <summary>
		/// Constructor for the Parameter object. 
		/// </summary>
		/// <param name="index">The ordered index of the parameter.</param>
		/// <param name="id">The id to use when saving the parameter.</param>
		/// <param name="displayName">The name displayed to represent the parameter.</param>
		/// <param name="dataType">The type of data for the parameter.</param>
		/// <param name="defaultValue">The default value for the parameter.</param>
		/// <param name="editorName">The name of the editor to use when displaying the parameter for editing.</param>
		/// <param name="editorOptions">The list of editors available for editing the parameter.</param>
		public ParameterAttribute(float index, string id, string displayName, Type dataType, object defaultValue, string editorName, params object[] editorOptions)
		{
			// With no trailing editor arguments, params gives an empty array rather than null. An
			// explicit null passes null through.
			this.parameter = new Parameter {
				Index = index,
				Id = id,
				DisplayName = displayName,
				DataType = dataType,
				DefaultValue = defaultValue,
				EditorName = editorName,
				EditorOptions = editorOptions
			};
		}

		/// <summary>
		/// Gets the parameter attribute.
		/// </summary> 
		/// <summary>The display name is the string that <paramref name="resourceType"/> holds under <paramref name="displayNameKey"/> (the key where it holds none).</summary>
		public ParameterAttribute(Type resourceType, float index, string id, string displayNameKey, Type dataType, object defaultValue)
			: this(index, id, ResourceString(resourceType, displayNameKey), dataType, defaultValue)
		{
		}

		public ParameterAttribute(Type resourceType, float index, string id, string displayNameKey, Type dataType, object defaultValue, string editorName, params object[] editorOptions)
			: this(index, id, ResourceString(resourceType, displayNameKey), dataType, defaultValue, editorName, editorOptions)
		{
		}

		private static string ResourceString(Type resourceType, string key)
		{
			var property = resourceType?.GetProperty(key, System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
			return property?.GetValue(null, null) as string ?? key;
		}

		public Parameter Parameter
		{
			// Returns the same instance on every read, so setting its properties changes what
			// later reads of this attribute see. Reflection builds a new attribute instance for
			// each lookup.
			get { return this.parameter; }
		}

		/// <summary>
		/// AllowMultiple lets one target carry several parameters, each attribute holding exactly
		/// one.
		/// </summary>
		private readonly Parameter parameter;
	}

	/// <summary>
	/// Attribute used to identify a class as containing parameters for the related wrapper.
	/// </summary>
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public sealed class ParameterLinkAttribute : Attribute
	{
		/// <summary>
		/// Constructor for the ParameterLinkAttribute.
		/// </summary>
		/// <param name="childParameter">The id of the parameter which is controlled by a parent.</param>
		/// <param name="parentParameter">The id of the parameter which is the parent.</param>
		public ParameterLinkAttribute(string childParameter, string parentParameter)
		{
			// Arguments pass through in child-then-parent order. Reversing them at a declaration
			// inverts which parameter controls which.
			this.link = new ParameterLink(childParameter, parentParameter);
		}

		/// <summary>
		/// Gets the parameter attribute.
		/// </summary> 
		public ParameterLink Link
		{
			get { return this.link; }
		}

		private readonly ParameterLink link;
	}
}
