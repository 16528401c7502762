namespace MivaNix
{
        #region 'TransformChangeEventArgs' Summary
        /// <summary>
        /// Provides event data for a <see cref="CoordinateMap.TransformChanged"/> event.
        /// </summary>
        #endregion 'TransformChangeEventArgs' Summary
        public sealed class TransformChangeEventArgs: System.EventArgs, Cognex.Rbbt.IObject
        {
            #region Fields
      
            /// <summary>
            /// Every member except Handle and the equality operators goes through this handle, so a
            /// null value makes them throw ObjectDisposedException.
            /// </summary>
            private Cognex.Rbbt.Interop.InteropHandle _interopHandle;

			#endregion

            #region Construction
            /// <summary>
            /// Creates a <see cref="TransformChangeEventArgs"/> object.
            /// </summary>
            /// <param name="spaceName">space name</param>
            public TransformChangeEventArgs(System.String spaceName)
            {
                Cognex.Rbbt.Interop.InstanceData id_ ;
                Cognex.Rbbt.Interop.InstanceData result_ ;

                // The name is marshalled as a UTF-8 string, and the native side builds the object
                // and returns it in result_.
                id_ = InteropSupport.MivaNix_TransformChangeEventArgs_Construct_0_const_std_string_ref_(
                                            spaceName,
                                            out result_);

                // The status is checked before result_ is wrapped, so a failed native call throws
                // here and never leaves a half-built object with a handle.
                id_.ThrowIfError();
                _interopHandle = new Cognex.Rbbt.Interop.InteropHandle(result_);
            }
      
            /// <summary>
            /// This adopts an existing native object without copying it, so events raised from
            /// native code can share one instance with the caller.
            /// </summary>
            internal TransformChangeEventArgs(Cognex.Rbbt.Interop.InteropHandle handle)
            {
                _interopHandle = handle;
            }

            #endregion
      
            #region Properties
            /// <summary>
            /// Gets the interop handle.
            /// </summary>
            public Cognex.Rbbt.Interop.IInteropHandle Handle
            {
                get
                {
                    return _interopHandle;
                }
            }
            /// <summary>
            /// Get the space name
            /// </summary>  
            public System.String SpaceName
            {
                get
                {
                    // The null check runs first so that no native call is ever made with an empty
                    // handle.
                    if (_interopHandle == null)
                    {
                        throw new System.ObjectDisposedException("Handle");
                    }
                    Cognex.Rbbt.Interop.InstanceData id_ ;
                    System.IntPtr _; 
        
                    id_ = InteropSupport.MivaNix_TransformChangeEventArgs_Get_SpaceName(
                        Cognex.Rbbt.Interop.Conversion.ToHandle(this),out _);
                    id_.ThrowIfError();
                    return Cognex.Rbbt.Interop.Conversion.GetString(_);
                }
            } 
    
            #endregion

            #region Methods
      
            /// <summary>
            /// Returns a <see cref="System.String"/> that represents the current <see cref="System.Object"/>.
            /// <returns>A <see cref="System.String"/> that represents the current object.
            /// </returns>
            /// </summary>
            public override System.String ToString()
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData id_ ;
                System.IntPtr _; 
    
                // The text comes from the native object, so ToString can throw when the handle is
                // null or when the native call fails.
                id_ = InteropSupport.MivaNix_TransformChangeEventArgs_ToString_(
                    Cognex.Rbbt.Interop.Conversion.ToHandle(this),out _);
                id_.ThrowIfError();
                return Cognex.Rbbt.Interop.Conversion.GetString(_);
            }
            /// <summary>
            /// Serves as a hash function for a particular type.
            /// <returns>A hash code for the current <see cref="Object"/>.</returns>
            /// </summary>
            public override int GetHashCode()
            {
                // The hash is the native address, so two wrappers around the same native object
                // hash alike, while equal names in separate objects do not.
                if (Handle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                return Handle.Address.GetHashCode(); 
            } 
            /// <summary>
            /// Determines whether the specified <see cref="Object"/> is equal to the current <see cref="Object"/>.
            /// </summary>
            ///  <param name="obj">The <see cref="Object"/> to compare with the current <see cref="Object"/>.</param>
            /// <returns><c>true</c> if the specified <see cref="Object"/> is equal to the current <see cref="Object"/>; otherwise,  <c>false</c>.</returns>
            public override bool Equals(object obj)
            {
                if (!(obj is TransformChangeEventArgs other))
                {
                    return false;
                }
                // Equality compares native addresses, so an object of any other type is
                // unequal, and a disposed operand throws instead of returning false.
                return other.GetHashCode() == this.GetHashCode() && other.Handle.Address.Equals(this.Handle.Address); 
            } 
            /// <summary>
            /// Equality operator
            /// </summary>
            /// <param name="a">The instance to left of equal sign.</param>
            /// <param name="b">The instance to right of equal sign.</param>
            /// <returns>True if they are equals, false otherwise.</returns>
            public static bool operator==(TransformChangeEventArgs a, TransformChangeEventArgs b)
            {
                // The cast to object avoids calling this operator again, and two nulls compare as
                // equal.
                if ((object)a == null)
                {
                    return (object)b == null;
                }
                return a.Equals(b); 
            }
            /// <summary>
            /// Inequality operator
            /// </summary>
            /// <param name="a">The instance to left of not equal sign.</param>
            /// <param name="b">The instance to right of not equal sign.</param>
            /// <returns>True if they are not equal, false otherwise.</returns>
            public static bool operator!=(TransformChangeEventArgs a, TransformChangeEventArgs b)
            {
                // This is defined through == so the two operators can never disagree.
                return (a == b) == false; 
            }
#endregion

            #region InteropSupport
            private class InteropSupport
            {
                [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
                public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_TransformChangeEventArgs_Construct_0_const_std_string_ref_(
            		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] System.String spaceName,   
            		out Cognex.Rbbt.Interop.InstanceData _OutResult_);
                [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
                public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_TransformChangeEventArgs_Get_SpaceName(
            		System.IntPtr instance, out System.IntPtr _OutResult_);
                [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll")]
                public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_TransformChangeEventArgs_ToString_(
            		System.IntPtr instance, out System.IntPtr _OutResult_);
            }
            #endregion
    }
}
