/*
 * Wraps a native collection of input lines and exposes it as an ICollection. GetCom lazily
 * attaches a factory-made native object unless one is already attached, and throws after disposal.
 * CopyTo reads elements one at a time through Count and the indexer. Native events are accepted
 * but ignored, and disposal follows the same Destructor and Finalizer route as the single-line
 * wrapper.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Serialization;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro.Display.Internal;
using Cognex.VisionPro.Exceptions;
using EXH = Cognex.VisionPro.Exceptions.Internal;

namespace Cognex.VisionPro
{
	/// <summary>
	/// 	<para>Collection of input lines.</para>
	/// </summary>
	/// <remarks>
	/// 	<include file='CognexCore.merged.xml' path='//interface[@name="ICogInputLines"]/CONTENT'/>
	/// </remarks>
	[CogDocSummary("Collection of input lines.")]
	[CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogInputLines\"]/CONTENT' />")]
	public partial class CogInputLines : CogObjectBase, IDaltaVanInternal, IDisposable, ICollection
	{
		#region Local Functions
		/// <summary>
		/// With no attached pointer, the first call creates one from the static factory; later
		/// calls return the cached pointer.
		/// </summary>
		[CogDocNone()]
		internal virtual unsafe ICogInputLines_Disp *GetCom()
		{
            if (__disposed) // AppDomain is shutting down?
            {
                throw new ObjectDisposedException("CogInputLines");
            }
            else if (ComPointer == null)
			{
				attachCom((ICogInputLines_Disp *)__factory.CreateInstance());
			}
			return(ComPointer);
		}
		#endregion
		#region Creators and Destructors
		[CogDocSummary("Constructs a new instance of this class.")]
		public CogInputLines()
		{
		}

		[CogDocSummary("Constructs a new instance of this class using com pointer.")]
		public CogInputLines(IntPtr impl)
		{
			SetImpl(impl);
		}

		/// <summary>
		/// Calls GetCom, so requesting the implementation can create the native collection.
		/// </summary>
		[CogDocNone()]
		IntPtr IDaltaVanInternal.GetImpl()
		{
			unsafe
			{
            	IntPtr i = new IntPtr(GetCom());
	            return (i);
			}
		}

		/// <summary>
		/// Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.
		/// </summary>
		[CogDocSummary("Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.")]
		private void Destructor()
		{
			Finalizer();
		}

		#endregion
		#region ICollection members
		/// <summary>
		/// Reports false even though SyncRoot returns the instance, so callers who need thread
		/// safety must lock SyncRoot themselves.
		/// </summary>
		[CogDocSummary("Gets a value indicating whether access to this collection is synchronized (thread-safe).")]
        public virtual bool IsSynchronized
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return(false);
			}
		}
		[CogDocSummary("Gets an object that can be used to synchronize access to this collection.")]
        public virtual object SyncRoot
		{
			get
			{
				return(this);
			}
		}
		/// <summary>
		/// Checks run in order: a null array, then a negative index, then a multi-dimensional array
		/// or too little room. For example, with 3 items and index 2, an array of length 4 fails
		/// because 5 &gt; 4, while length 5 fills slots 2 to 4.
		/// </summary>
		[CogDocSummary("Copies the contents of this collection to an array.")]
		[CogDocParam("array", "The array into which to copy.")]
		[CogDocParam("index", "The index from which to start copying.")]
		public virtual void CopyTo(Array array, int index)
		{
			if (null == array)
			{
				throw new ArgumentNullException();
			}
			if (index < 0)
			{
				throw new ArgumentOutOfRangeException();
			}
			int i;
			// Count is read once, so the loop copies exactly the number that was bounds-checked.
			int count = this.Count;
                
			if ((array.Rank > 1) || (count+index > array.GetLength(0)))
			{
				throw new ArgumentException();
			}
                
			for (i=0;i<count;i++)
			{
				array.SetValue(_getObjectItem(i), i + index);
			}
		}
		/// <summary>
		/// Boxes each element through the indexer so Array.SetValue can store it in an array of any
		/// element type.
		/// </summary>
		private Object _getObjectItem(int index)
		{
			return this[index];
		}
		#endregion
		#region Other Functions
		/// <summary>
		/// Events from the native collection are received and discarded.
		/// </summary>
		[CogDocNone()]
		void IDaltaVanInternal.OnEvent(IntPtr pviid, int dispID, int numArgs, IntPtr pvArgs)
		{
		}

		/// <summary>
		/// Both branches reach Finalizer; the disposing one goes through Destructor.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)]bool disposing)
		{
			if (disposing)
			{
				Destructor();
			}
			else
			{
				Finalizer();
			}
		}
		/// <summary>
		/// Suppressing finalization after disposal stops the runtime from finalizing the object
		/// again.
		/// </summary>
		public sealed override void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		#endregion
		[CogDocNone()]
		protected class CreatorClass : ICogComanagedCreator
		{
			#region Other Functions
			/// <summary>
			/// Returns a GCHandle to a new wrapper around the native pointer, and that handle keeps
			/// the wrapper alive until it is freed.
			/// </summary>
			public virtual IntPtr CreateInstance(IntPtr impl) {
				return (IntPtr)GCHandle.Alloc(new CogInputLines(impl));
			}
			#endregion
		}
		#region Fields
        /// <summary>
        /// Shared factory that GetCom uses to create the native collection.
        /// </summary>
        [CogDocNone()]
		protected unsafe static ccComFactory __factory;
		/// <summary>
		/// Disposed status of the COM pointer.
		/// </summary>
		[CogDocNone()]
		protected bool __disposed;
		/// <summary>
		/// Creator for interface ICogInputLines.
		/// </summary>
		[CogDocNone()]
		protected static ICogComanagedCreator Creator = new CreatorClass();
		/// <summary>
		/// Cached native pointer that GetCom reuses. Serialization skips it.
		/// </summary>
		[NonSerialized()]
		[CogDocNone()]
		protected unsafe ICogInputLines_Disp *ComPointer;
		#endregion
	}
}
