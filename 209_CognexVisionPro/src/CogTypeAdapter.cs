using System;
using System.ComponentModel;

namespace Cognex.VisionPro
{
	/// <summary>
	/// Attribute used to specify property's type adapter
	/// </summary>
	[AttributeUsage(AttributeTargets.Property)]
	public class CogPropertyTypeAdapterAttribute : CogTypeAdapterAttribute
	{
		/// <summary>
		/// Creates an instance of the CogPropertyTypeAttrbute class that adapts
		/// to an object of the specified type
		/// </summary>
		/// <param name="destType">Destination type of the adapter</param>
		/// <exception cref="ArgumentNullException">Thrown if method parameter destType is null</exception>
		public CogPropertyTypeAdapterAttribute(Type destType)
			: base(destType)
		{
		}
	}

	/// <summary>
	/// Attribute used to specify function return type adapter
	/// </summary>
	[AttributeUsage(AttributeTargets.ReturnValue)]
	public class CogReturnTypeAdapterAttribute : CogTypeAdapterAttribute
	{
		/// <summary>
		/// Creates an instance of the CogReturnTypeAttrbute class that adapts
		/// to an object of the specified type
		/// </summary>
		/// <param name="destType">Destination type of the adapter</param>
		/// <exception cref="ArgumentNullException">Thrown if method parameter destType is null</exception>
		public CogReturnTypeAdapterAttribute(Type destType)
			: base(destType)
		{
		}
	}

	/// <summary>
	/// Attribute used to specify function parameter type adapter
	/// </summary>
	[AttributeUsage(AttributeTargets.Parameter)]
	public class CogParameterTypeAdapterAttribute : CogTypeAdapterAttribute
	{
		/// <summary>
		/// Creates an instance of the CogParameterTypeAttrbute class that adapts
		/// to an object of the specified type
		/// </summary>
		/// <param name="destType">Destination type of the adapter</param>
		/// <exception cref="ArgumentNullException">Thrown if method parameter destType is null</exception>
		public CogParameterTypeAdapterAttribute(Type destType)
			: base(destType)
		{
		}
	}

	/// <summary>
	/// Used to specify the type of a class or one of its entities that can
	/// be adapted to conform to the destination type. You can indicate the destination
	/// of the class itself or the class' properties, overloaded methods, indexers,
	/// or extended elements.
	/// </summary>
	/// <seealso cref="CogPropertyTypeAdapterAttribute"/>
	/// <seealso cref="CogParameterTypeAdapterAttribute"/>
	/// <seealso cref="CogReturnTypeAdapterAttribute"/>
	/// <seealso cref="ICogReturnAdapted"/>
	/// <seealso cref="ICogCommandAdapted"/>
	/// <seealso cref="ICogControlAdapted"/>
	/// <seealso cref="ICogExtendedPropertiesAdapted"/>
	/// <seealso cref="ICogPropertiesAdapted"/>
	/// <seealso cref="ICogIndexerAdapted"/>
	/// <seealso cref="ICogEventAdapted"/>
	public abstract class CogTypeAdapterAttribute : Attribute
	{
		/// <summary>
		/// Both fields are readonly, so an attribute instance keeps one destination type and
		/// converter for its lifetime.
		/// </summary>
		private readonly Type _destType;
		private readonly TypeConverter _destTypeConverter;

		/// <summary>
		/// Initializes a new instance of a CogTypeAttribute class.
		/// </summary>
		/// <param name="destType">Destination type of the adapter</param>
		protected CogTypeAdapterAttribute(Type destType)
		{
			// Null is rejected before the converter lookup, which needs a type.
			if (destType == null)
				throw new ArgumentNullException("destType");

			// The converter is looked up once here and reused by every Adapt call on this
			// attribute.
			_destType = destType;
			// Cache TypeConverter. We won't know until runtime if it will be needed so we do it now.
			_destTypeConverter = TypeDescriptor.GetConverter(_destType);
		}

		/// <summary>
		/// Type of the adapter destination
		/// </summary>
		public Type DestinationType
		{
			get
			{
				return _destType;
			}
		}

		/// <summary>
		/// Adapts the given object into the adapter's destination type
		/// </summary>
		/// <param name="sourceObject">Object to be adapted</param>
		/// <returns>Adapted object</returns>
		public object Adapt(object sourceObject)
		{
			// Conversion is tried in two steps. The destination type's converter first tries
			// converting from the source type, then the source object's converter tries converting
			// to the destination type; if neither can, ArgumentException is thrown. For example,
			// with destination int and source "5", Int32Converter converts from string and returns
			// 5. A null source is rejected because its type is needed.
			if (sourceObject == null)
				throw new ArgumentNullException("sourceObject");

			// check the obvious stuff 
			if (_destTypeConverter != null && _destTypeConverter.CanConvertFrom(sourceObject.GetType()))
				return _destTypeConverter.ConvertFrom(sourceObject);

			// check if from-type that converts to the destination type
			TypeConverter fromSourceObjectTypeConverter = TypeDescriptor.GetConverter(sourceObject);

			// if can convert to the conversion/destintation type, then use the converter to convert
			if (fromSourceObjectTypeConverter == null || !fromSourceObjectTypeConverter.CanConvertTo(_destType))
				// can't convert
				throw new ArgumentException("object cannot be adapted", "sourceObject");

			// convert (sourceObject) to DestType...
			return fromSourceObjectTypeConverter.ConvertTo(sourceObject, _destType);
		}
	}
}
