using System;
using System.Xml.Serialization;
using System.Runtime.InteropServices;
using MivaNix;
using Cognex.Rbbt;
using Cognex.Rbbt.Interop;
using MivaNix.Meta;

namespace MivaNix.MiroDor
{
    public sealed class OCRAdvancedFielding : OCRFielding , IObject
    {
		/// <summary>
		/// A null handle is treated as disposed. Every member checks it and throws
		/// ObjectDisposedException before any native call.
		/// </summary>
		private InteropHandle _interopHandle;
        public override IInteropHandle Handle
		{
            get
            {
                return _interopHandle;
            }
        }
        /// <summary>
        /// Construct a new OCRAdvancedFielding.
        /// </summary>
        public OCRAdvancedFielding()
        {
            InstanceData exceptionData, instanceData;
            // Native calls report failure through the returned exception data instead of throwing
            // across the boundary.
            exceptionData = InteropSupport.MivaNix_MiroDor_OCRAdvancedFielding_Construct_(out instanceData);
            // Checked before the handle is wrapped, so a failed construction throws and leaves no
            // wrapper around invalid data.
            exceptionData.ThrowIfError();
            _interopHandle = new InteropHandle(instanceData);
			
        }

		/// <summary>
		/// Wraps an already-existing native object. No native construction happens here.
		/// </summary>
		internal OCRAdvancedFielding(InteropHandle handle) 
		{
			_interopHandle = handle;
		}
        /// <summary>
        /// This event is raised when the fielding changes in some way.
        /// </summary>
        public override event EventHandler<ChangedEventArgs> Changed
        {
           add
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                // Add and remove must pass the same id value, or the remove would not match the
                // subscription made here.
                EventManager.Subscribe<ChangedEventArgs,InteropSupport.ChangedEvent>(Handle, 0, value);
            }

            remove
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                EventManager.Unsubscribe(Handle, 0, value);
            }
        }
        /// <summary>
        /// The patterns collection.
        /// </summary>
        public OCRFieldingPatternDictionary Patterns 
		{ 
            get 
			{ 
				if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }							
				InstanceData exceptionData, instanceData;
				exceptionData = InteropSupport.MivaNix_MiroDor_OCRAdvancedFielding_Get_Patterns(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out instanceData);
				// The out value is read only after the error check passes.
				exceptionData.ThrowIfError();
				return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.MiroDor.OCRFieldingPatternDictionary>(instanceData);
            }  
        } 

        /// <summary>
        /// This integer is incremented when the Changed event is suspended, 
        /// and decremented when the Changed event is resumed.  The Changed
        /// event is only triggered when this counter is zero.
        /// </summary>
        public override int ChangedEventSuspended 
		{ 
            get 
			{ 
				if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }							
				InstanceData exceptionData;
				int _OutResult_;
				exceptionData = InteropSupport.MivaNix_MiroDor_OCRAdvancedFielding_Get_ChangedEventSuspended(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
				// Zero means Changed is raised. Any positive count means it is suspended.
				exceptionData.ThrowIfError();
				return _OutResult_;
            }  
        } 
        /// <summary>
        /// Clears, or resets, the changed event count and raises the event if the count is drops from a nonzero value 
        /// to zero.  The event will still be triggered when SuspendChangedEvent() is called again (if no changes are 
        /// made in between the calls).
        /// </summary>
        public override void ResumeAndRaiseChangedEvent()
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            // Returns the count to zero and raises Changed if it dropped from a nonzero value. For
            // example, after two suspend calls, one call here resumes fully.
            InteropSupport.MivaNix_MiroDor_OCRAdvancedFielding_ResumeAndRaiseChangedEvent_(Cognex.Rbbt.Interop.Conversion.ToHandle(this)).ThrowIfError();
        }

        /// <summary>
        /// Increments the changed event count.  If the count is nonzero, the Changed event will not be raised
        /// in response to changes to this tool.  The next increment of the count from zero to one will clear the
        /// event count (see ResumeAndRaiseChangedEvent for more information).
        /// </summary>
        public override void SuspendChangedEvent()
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            // Calls nest: each suspend adds one to ChangedEventSuspended.
            InteropSupport.MivaNix_MiroDor_OCRAdvancedFielding_SuspendChangedEvent_(Cognex.Rbbt.Interop.Conversion.ToHandle(this)).ThrowIfError();
        }
        /// <summary>
        /// Returns type meta for for this instance
        /// </summary>
        public override TypeMeta GetTypeMeta()
        {
			if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }						
			InstanceData exceptionData, instanceData;
			exceptionData = InteropSupport.MivaNix_MiroDor_OCRAdvancedFielding_GetTypeMeta_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out instanceData);
			exceptionData.ThrowIfError();
			return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Meta.TypeMeta>(instanceData);
        }
		
        /// <summary>
        /// Returns a string representation for diagnostics and debugging.
        /// </summary>
        public override String ToString()
        {
			if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }						
			InstanceData exceptionData;
			IntPtr _OutResult_;
			exceptionData = InteropSupport.MivaNix_MiroDor_OCRAdvancedFielding_ToString_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
			exceptionData.ThrowIfError();
			// Converts the native string pointer returned through the out parameter into a managed
			// string.
			return Cognex.Rbbt.Interop.Conversion.GetString(_OutResult_);
        }
		

        /// <summary>
        /// Returns an integer that represents the address of the native object
        /// in memory.
        /// 
        /// For reference equality, equality operators are explicitly implemented
        /// to use address comparison instead of value comparison.
        /// </summary>
        public override int GetHashCode()
        {
            if (Handle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            // The same native address always yields the same hash, whichever managed wrapper holds
            // it.
            return Handle.Address.GetHashCode();
        }

        /// <summary>
        /// Returns true if the obj is of type V921/MiroDor/OCRAdvancedFielding and if its
        /// a reference to the same exact object as this.
        /// 
        /// For reference equality, equality operators are explicitly implemented
        /// to use address comparison instead of value comparison.
        /// </summary>
        public override bool Equals(object obj)
        {
            // A null argument returns false before any hash is taken, so it never throws for null
            // input.
            if (!(obj is OCRAdvancedFielding other))
            {
                return false;
            }

            // Equality rests on the native address. Two
            // wrappers around the same native object therefore compare equal. If this instance has
            // a null handle, the GetHashCode call here throws.
            return (other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address));
        }

        /// <summary>
        /// Returns true if a and b are references to the same exact object,
        /// or, if a and b are both null.
        /// 
        /// For reference equality, equality operators are explicitly implemented
        /// to use address comparison instead of value comparison.
        /// </summary>
        public static bool operator ==(OCRAdvancedFielding a, OCRAdvancedFielding b)
        {
            // The cast to object is needed to avoid calling this operator recursively. Two nulls
            // are equal, and a null on one side only is unequal.
            if ((object)a == null)
            {
                return (object)b == null;
            }
            return a.Equals(b);
        }

        /// <summary>
        /// Returns false if a and b are references to the same exact object,
        /// or, if a and b are both null.
        /// 
        /// For reference equality, equality operators are explicitly implemented
        /// to use address comparison instead of value comparison.
        /// </summary>
        public static bool operator !=(OCRAdvancedFielding a, OCRAdvancedFielding b)
        {
            // Defined through == so that the two operators can never disagree.
            return !(a == b);
        }


        class InteropSupport
        {
            [DllImport("MivaNix.DraraRex.ffi.dll")]
            public static extern InstanceData MivaNix_MiroDor_OCRAdvancedFielding_Construct_(out InstanceData _OutResult_);

            [DllImport("MivaNix.DraraRex.ffi.dll")]
            public static extern InstanceData MivaNix_MiroDor_OCRAdvancedFielding_Get_Patterns(IntPtr instance, out InstanceData _OutResult_);

            [DllImport("MivaNix.DraraRex.ffi.dll")]
            public static extern InstanceData MivaNix_MiroDor_OCRAdvancedFielding_Get_ChangedEventSuspended(IntPtr instance, out Int32 _OutResult_);

            [DllImport("MivaNix.DraraRex.ffi.dll")]
            public static extern InstanceData MivaNix_MiroDor_OCRAdvancedFielding_ResumeAndRaiseChangedEvent_(IntPtr instance);

            [DllImport("MivaNix.DraraRex.ffi.dll")]
            public static extern InstanceData MivaNix_MiroDor_OCRAdvancedFielding_SuspendChangedEvent_(IntPtr instance);

            [DllImport("MivaNix.DraraRex.ffi.dll")]
            public static extern InstanceData MivaNix_MiroDor_OCRAdvancedFielding_GetTypeMeta_const_(IntPtr instance, out InstanceData _OutResult_);

            [DllImport("MivaNix.DraraRex.ffi.dll")]
            public static extern InstanceData MivaNix_MiroDor_OCRAdvancedFielding_ToString_(IntPtr instance, out IntPtr _OutResult_);

			/// <summary>
			/// Native code invokes this for each change. The sender and arguments arrive as native
			/// instance data and are converted before being raised.
			/// </summary>
			public delegate void OCRAdvancedFieldingChangedEventCallback (InstanceData sender, [Out]InstanceData arg0);
            [DllImport("MivaNix.DraraRex.ffi.dll")]
            public static extern InstanceData MivaNix_MiroDor_OCRAdvancedFielding_ChangedEvent_Subscribe(IntPtr instance, long subscriberId, OCRAdvancedFieldingChangedEventCallback callback, IntPtr releaseGCHandle);

            [DllImport("MivaNix.DraraRex.ffi.dll")]
            public static extern InstanceData MivaNix_MiroDor_OCRAdvancedFielding_ChangedEvent_Unsubscribe(IntPtr instance, long subscriberId);

            public class ChangedEvent : InteropEventHandler<ChangedEventArgs>
            {
                OCRAdvancedFieldingChangedEventCallback callback;
                public ChangedEvent()
                {
                    // Held in a field so the delegate marshaled to native code stays reachable as
                    // long as this handler does. A delegate passed as a temporary could be
                    // collected while native code still calls it.
                    callback = (sender, arg0) =>
                    {
                        Raise(Conversion.GetObject<Object>(sender), Conversion.GetObject<ChangedEventArgs>(arg0));
                    };
                }

                protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
                {
                    // The release function pointer is passed through unchanged, so native code can
                    // release the managed handle it was given.
                    MivaNix_MiroDor_OCRAdvancedFielding_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }

                protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
                {
                    MivaNix_MiroDor_OCRAdvancedFielding_ChangedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }

        }
    }
}
