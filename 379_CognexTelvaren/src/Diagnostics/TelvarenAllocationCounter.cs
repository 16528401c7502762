using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;

namespace Cognex.Telvaren.Diagnostics
{
	/// <summary>Machinery to count allocations and deallocations. This can be useful for debugging,
	/// because it gives you a way to focus on how many objects are being retained between allocation
	/// checkpoints.</summary>
	public struct TelvarenAllocationCounter
	{
		/// <summary>The number of allocations counted.</summary>
		public int Allocated
		{
			get
			{
				return _allocated;
			}
		}
		int _allocated;

		/// <summary>The number of deallocations counted.</summary>
		public int Freed
		{
			get
			{
				return _freed;
			}
		}
		int _freed;

		/// <summary>The difference between the number of allocations and deallocations counted.</summary>
		public int InUse
		{
			get
			{
				// Goes negative when more frees than allocations were reported, which is also what
				// a difference of two snapshots can produce.
				return _allocated - _freed;
			}
		}

		/// <summary>
		/// Adds both counts field by field, so combining per-area counters gives a total whose
		/// InUse is the sum of their InUse values.
		/// </summary>
		public static TelvarenAllocationCounter operator +(TelvarenAllocationCounter a, TelvarenAllocationCounter b)
		{
			TelvarenAllocationCounter result = new TelvarenAllocationCounter();
			result._allocated = a._allocated + b._allocated;
			result._freed = a._freed + b._freed;
			return result;
		}

		/// <summary>
		/// Subtracting an earlier snapshot from a later one gives the activity between two
		/// checkpoints; for example Allocated=10 Freed=4 minus Allocated=6 Freed=3 gives
		/// Allocated=4 Freed=1 InUse=3.
		/// </summary>
		public static TelvarenAllocationCounter operator -(TelvarenAllocationCounter a, TelvarenAllocationCounter b)
		{
			TelvarenAllocationCounter result = new TelvarenAllocationCounter();
			result._allocated = a._allocated - b._allocated;
			result._freed = a._freed - b._freed;
			return result;
		}

		/// <summary>Returns a string indicating the number of times TelvarenAllocationCounter's OnAllocated has been
		/// called, the number of times TelvarenAllocationCounter's OnFreed has been called, and the difference.</summary>
		public override string ToString()
		{
			return "Allocated=" + Allocated + " Freed=" + Freed + " InUse=" + InUse;
		}

		/// <summary>Increments the count of allocations. This is typically called when constructing a managed object
		/// that uses native resources that must be freed when the object is no longer needed.</summary>
		/// <remarks>The counter is incremented only if DEBUG is defined when compiling the TelvarenAllocationCounter
		/// code.</remarks>
		[Conditional("DEBUG")]
		public void OnAllocated()
		{
			// The lock is taken on the type, so every counter instance shares one lock. Because
			// this is a struct, the increment only reaches the caller's copy when the method is
			// called on a field or variable, not on a returned value.
			lock( typeof( TelvarenAllocationCounter ) )
			{
				_allocated++;
			}
		}

		/// <summary>Increments the count of allocations by the specified amount. This is typically called when constructing a
		/// managed object that uses native resources that must be freed when the object is no longer needed.
		/// The counter will be incremented by <paramref name="count"/>.</summary>
		/// <remarks>The counter is incremented only if DEBUG is defined when compiling the TelvarenAllocationCounter
		/// code.</remarks>
		[Conditional("DEBUG")]
		public void OnAllocated( int count )
		{
			lock( typeof( TelvarenAllocationCounter ) )
			{
				// A negative count lowers the total; nothing here rejects it.
				_allocated += count;
			}
		}

		/// <summary>Increments the count of allocations if the object was allocated.</summary>
		/// <remarks>If the object was not allocated, then the counter will not be incremented.</remarks>
		[Conditional( "DEBUG" )]
		public void OnAllocated( IntPtr objHandle )
		{
			// A zero handle means nothing was allocated, so it is not counted; this keeps the
			// matching OnFreed call balanced.
			if( objHandle != IntPtr.Zero )
			{
				lock( typeof( TelvarenAllocationCounter ) )
				{
					_allocated++;
				}
			}
		}

		/// <summary>Increments the count of deallocations. This is typically called when disposing of a
		/// managed object that uses native resources that must be freed when the object is no longer needed.</summary>
		/// <remarks>The counter is incremented only if DEBUG is defined when compiling the TelvarenAllocationCounter
		/// code.</remarks>
		[Conditional("DEBUG")]
		public void OnFreed()
		{
			lock( typeof( TelvarenAllocationCounter ) )
			{
				_freed++;
			}
		}

		/// <summary>Increments the count of deallocations by the specified amount. This is typically called when
		/// disposing of managed objects that use native resources that must be freed when the objects are no longer
		/// needed. The counter will be incremented by <paramref name="count"/>.</summary>
		/// <remarks>The counter is incremented only if DEBUG is defined when compiling the TelvarenAllocationCounter
		/// code.</remarks>
		[Conditional("DEBUG")]
		public void OnFreed( int count )
		{
			lock( typeof( TelvarenAllocationCounter ) )
			{
				_freed += count;
			}
		}

		/// <summary>Increments the count of deallocations if the object was allocated.</summary>
		/// <remarks>If the object was not allocated, then the counter will not be incremented.</remarks>
		[Conditional( "DEBUG" )]
		public void OnFreed( IntPtr objHandle )
		{
			// Mirrors the zero-handle check in OnAllocated so a failed allocation leaves InUse
			// unchanged.
			if( objHandle != IntPtr.Zero )
			{
				lock( typeof( TelvarenAllocationCounter ) )
				{
					_freed++;
				}
			}
		}
	}
}
