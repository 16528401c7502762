#region Using directives

using System;
using System.Diagnostics.CodeAnalysis;

#endregion

namespace Cognex.Telvaren.Serialization
{
	/// <summary>
	/// Attribute indicating a type is serializable
	/// </summary>
	[CoverageExclude]
	public sealed class TelvarenSerializableAttribute : Attribute
	{
		#region Public properties

		public ITelvarenSchema CustomSchema
		{
			get
			{
				// Built once, on first read, with the type's parameterless constructor; the type
				// must implement ITelvarenSchema. Null when no schema type was given.
				if (_schema == null && _customSchemaType != null)
				{
					_schema = (ITelvarenSchema)Activator.CreateInstance(_customSchemaType);
				}
				return _schema;
			}
		}

		/// <summary>
		/// 0 unless the int constructor set it.
		/// </summary>
		public int SchemaNodeId
		{
			get { return _schemaNodeId; }
		}

		#endregion

		#region Constructors
		public TelvarenSerializableAttribute()
			: base()
		{
		}

		public TelvarenSerializableAttribute(int schemaNodeId)
			: base()
		{
			_schemaNodeId = schemaNodeId;
		}

		public TelvarenSerializableAttribute(Type customSchemaType)
			: base()
		{
			_customSchemaType = customSchemaType;
		}

		#endregion

		#region Private members

		private readonly int _schemaNodeId;
		private readonly Type _customSchemaType;
		private ITelvarenSchema _schema;

		#endregion
	}
}
