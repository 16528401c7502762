using System;
using System.Collections;
using System.Reflection;

namespace Cognex.InSight.WaferID.WaferIDControl.Utility
{
	/// <summary>
	/// One value of a sensor setting that takes a fixed set of values: the number the sensor uses,
	/// the name shown to the user and the type number of the class that lists the values. The
	/// classes under UI.EnumValues hold the items as static fields; GetItems gathers them.
	/// </summary>
	public sealed class EnumerationItem
	{
		private static int nextType;

		/// <summary>
		/// The item that stands for no valid value; it belongs to no list.
		/// </summary>
		public static readonly EnumerationItem Invalid = new EnumerationItem( -1, string.Empty, -1 );

		private readonly int value;
		private readonly string humanReadableName;
		private readonly int type;

		public EnumerationItem( int value, string humanReadableName, int type )
		{
			this.value = value;
			this.humanReadableName = humanReadableName;
			this.type = type;
		}

		/// <summary>
		/// A new type number each time it is read, so every list class gets its own.
		/// </summary>
		public static int NextType
		{
			get { return System.Threading.Interlocked.Increment( ref nextType ); }
		}

		public int Value
		{
			get { return value; }
		}

		public string HumanReadableName
		{
			get { return humanReadableName; }
		}

		public int Type
		{
			get { return type; }
		}

		/// <summary>
		/// The public static EnumerationItem fields of the given class, in the order they are
		/// declared, leaving out those marked with EnumerationItemExcludeAttribute.
		/// </summary>
		public static ROEnumerationItemCollection GetItems( Type enumerationClass )
		{
			ArrayList items = new ArrayList();
			FieldInfo[] fields = enumerationClass.GetFields( BindingFlags.Public | BindingFlags.Static );
			Array.Sort( fields, ( a, b ) => a.MetadataToken.CompareTo( b.MetadataToken ) );
			foreach ( FieldInfo field in fields )
			{
				if ( field.FieldType != typeof( EnumerationItem ) || field.IsDefined( typeof( EnumerationItemExcludeAttribute ), false ) )
				{
					continue;
				}
				EnumerationItem item = (EnumerationItem)field.GetValue( null );
				if ( item != null && !items.Contains( item ) )
				{
					items.Add( item );
				}
			}
			return new ROEnumerationItemCollection( items );
		}

		public override string ToString()
		{
			return humanReadableName;
		}
	}
}
