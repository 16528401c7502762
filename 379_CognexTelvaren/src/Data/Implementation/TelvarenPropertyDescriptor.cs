/*
 * Abstract property descriptors that add a per-component dynamic value lookup to
 * PropertyDescriptor; the generic subclass reports its type argument as PropertyType.
 */
using System.ComponentModel;

namespace Cognex.Telvaren.Data.Implementation
{
	public abstract class TelvarenPropertyDescriptor : PropertyDescriptor
	{
		public abstract ITelvarenDynamicValue GetDynamicValue( object component );
		protected TelvarenPropertyDescriptor( string name ) : base( name, new System.Attribute[ 0 ] ) {}
		/// <summary>
		/// The hash comes from Name alone, so descriptors with equal names hash alike.
		/// </summary>
		public override int GetHashCode() { return Name.GetHashCode(); }
	}

	public abstract class TelvarenPropertyDescriptor< T > : TelvarenPropertyDescriptor
	{
		public override System.Type PropertyType { get { return typeof( T ); } }
		protected TelvarenPropertyDescriptor( string name ) : base( name ) {}
	}
}
