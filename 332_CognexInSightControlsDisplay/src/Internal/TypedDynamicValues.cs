/*
 * Array comparison helpers, plus typed DynamicValue bases that each hold one value and raise
 * Changed from the setter only when the new value differs by !=. These bases store values directly
 * and take no inputs. When one is an input of a computed value, each effective set marks that
 * value for recompute.
 */
using System.Drawing;

namespace Cognex.InSight.Controls.Display.Internal
{
	/// <summary>
	/// Abstract with only static members, so it is used without an instance. Each comparer returns
	/// true for the same reference, including both null. It returns false when only one array is
	/// null or the lengths differ, and otherwise compares element by element. For example, two
	/// distinct arrays {1,2} are equal.
	/// </summary>
	internal abstract class ArrayComparer
	{
		public static bool ArraysAreEqual( int[] a, int[] b )
		{
			if( a == b )
				return true;

			if( a == null || b == null || a.Length != b.Length )
				return false;

			for( int i = 0; i < a.Length; i++ )
			{
				if( a[ i ] != b[ i ] )
					return false;
			}

			return true;
		}

		/// <summary>
		/// Elements are compared with !=, which for class types is reference equality unless the
		/// type overloads the operator.
		/// </summary>
		public static bool ArraysAreEqual( Cognex.InSight.Graphic.SolmetorGraphic[] a, Cognex.InSight.Graphic.SolmetorGraphic[] b )
		{
			if( a == b )
				return true;

			if( a == null || b == null || a.Length != b.Length )
				return false;

			for( int i = 0; i < a.Length; i++ )
			{
				if( a[ i ] != b[ i ] )
					return false;
			}

			return true;
		}

		public static bool ArraysAreEqual( SolmetorDisplayableGraphic[] a, SolmetorDisplayableGraphic[] b )
		{
			if( a == b )
				return true;

			if( a == null || b == null || a.Length != b.Length )
				return false;

			for( int i = 0; i < a.Length; i++ )
			{
				if( a[ i ] != b[ i ] )
					return false;
			}

			return true;
		}

		/// <summary>
		/// Compares elements with Equals rather than !=, so two ranges count as equivalent under
		/// that type's own equality.
		/// </summary>
		public static bool ArraysAreEquivalent( Cognex.InSight.SolmetorReferenceRange[] a, Cognex.InSight.SolmetorReferenceRange[] b )
		{
			if( a == b )
				return true;

			if( a == null || b == null || a.Length != b.Length )
				return false;

			for( int i = 0; i < a.Length; i++ )
			{
				if( !a[ i ].Equals( b[ i ] ) )
					return false;
			}

			return true;
		}

	}

	/// <summary>
	/// Value starts false when built with the parameterless constructor.
	/// </summary>
	abstract class DynamicValueBoolean : DynamicValue
	{
		private bool mValue;
		public DynamicValueBoolean( )
		{ 
		}

		public DynamicValueBoolean( bool value )
		{
			mValue = value;
		}

		public bool Value
		{
			get { return mValue; }

			set
			{
				if( mValue != value )
				{
					mValue = value;
					OnChanged( );
				}
			}
		}
	}

	abstract class DynamicValueInt32 : DynamicValue
	{
		private int mValue;
		public DynamicValueInt32( )
		{ 
		}
		public DynamicValueInt32( int value )
		{
			mValue = value;
		}

		public int Value
		{
			get { return mValue; }

			set
			{
				if( mValue != value )
				{
					mValue = value;
					OnChanged( );
				}
			}
		}
	}

	abstract class DynamicValueDouble : DynamicValue
	{
		private double mValue;
		protected DynamicValueDouble( double value )
		{
			mValue = value;
		}

		/// <summary>
		/// Virtual so derived classes can change reads or writes. Because NaN != NaN is true,
		/// setting NaN again raises Changed every time.
		/// </summary>
		public virtual double Value
		{
			get { return mValue; }

			set
			{
				if( mValue != value )
				{
					mValue = value;
					OnChanged( );
				}
			}
		}
	}

	abstract class DynamicValueSolmetorDisplayZoom : DynamicValue
	{
		private SolmetorDisplayZoom mValue;
		public SolmetorDisplayZoom Value
		{
			get { return mValue; }

			set
			{
				if( mValue != value )
				{
					mValue = value;
					OnChanged( );
				}
			}
		}

		protected DynamicValueSolmetorDisplayZoom( )
		{
		}
	}

	abstract class DynamicValueSolmetorCellLocation : DynamicValue
	{
		private SolmetorCellLocation mValue;
		public virtual SolmetorCellLocation Value
		{
			get { return mValue; }

			set
			{
				if( mValue != value )
				{
					mValue = value;
					OnChanged( );
				}
			}
		}

		protected DynamicValueSolmetorCellLocation( )
		{
		}
	}

	abstract class DynamicValueRectangle : DynamicValue
	{
		private Rectangle mValue;
		public Rectangle Value
		{
			get { return mValue; }

			set
			{
				if( mValue != value )
				{
					mValue = value;
					OnChanged( );
				}
			}
		}

		protected DynamicValueRectangle( )
		{
		}
	}

	abstract class DynamicValueSize : DynamicValue
	{
		private Size mValue;
		public Size Value
		{
			get { return mValue; }

			set
			{
				if( mValue != value )
				{
					mValue = value;
					OnChanged( );
				}
			}
		}

		protected DynamicValueSize( )
		{
		}
	}

	abstract class DynamicValueSolmetorCellRange : DynamicValue
	{
		private SolmetorCellRange mValue;
		public SolmetorCellRange Value
		{
			get { return mValue; }

			set
			{
				if( mValue != value )
				{
					mValue = value;
					OnChanged( );
				}
			}
		}

		protected DynamicValueSolmetorCellRange( )
		{
		}
	}

	abstract class DynamicValueSolmetorResultSet : DynamicValue
	{
		/// <summary>
		/// Starts as a new empty result set rather than null, although the setter accepts null.
		/// </summary>
		private SolmetorResultSet mValue = new SolmetorResultSet( );

		public SolmetorResultSet Value
		{
			get { return mValue; }

			set
			{
				if( mValue != value )
				{
					mValue = value;
					OnChanged( );
				}
			}
		}

		/// <summary>
		/// True for null, or for a result set with no cells, no image and no graphics.
		/// </summary>
		public bool IsEmpty
		{
			get { return mValue == null || ( mValue.Cells.Count == 0 && mValue.Image == null && mValue.Graphics.Count == 0 ); }
		}

		protected DynamicValueSolmetorResultSet( )
		{
		}
	}
}
