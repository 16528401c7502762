namespace MivaNix.Color
{
using System;
using Cognex.Rbbt;
using Cognex.Rbbt.Interop;
using System.Runtime.InteropServices;
using MivaNix.Meta;

    public sealed class ColorMatchResult : MivaNix.ShareableBase, Cognex.Rbbt.IObject
    { 
        InteropHandle _interopHandle;
        public override IInteropHandle Handle { get { return _interopHandle; } }
        /// <summary>
        /// Internal so wrappers are made only by the factories registered in Registration_ or by
        /// code in this assembly, always around an existing native handle.
        /// </summary>
        internal ColorMatchResult(InteropHandle handle)
        {
            _interopHandle = handle;
        }
        
        #region class InteropSupport

        private class InteropSupport
        {
            /// <summary>
            /// Every native entry point returns an InstanceData carrying any native error and
            /// writes the value through the out parameter; callers must call ThrowIfError before
            /// using that value.
            /// </summary>
            [DllImport("MivaNix.Color.ffi.dll")] public static extern InstanceData MivaNix_Color_ColorMatchResult_Get_Color(IntPtr instance, out InstanceData _OutResult_);
            [DllImport("MivaNix.Color.ffi.dll")] public static extern InstanceData MivaNix_Color_ColorMatchResult_Get_MatchScore(IntPtr instance, out double _OutResult_);
            [DllImport("MivaNix.Color.ffi.dll")] public static extern InstanceData MivaNix_Color_ColorMatchResult_GetTypeMeta_const_(IntPtr instance, out InstanceData _OutResult_);
            /// <summary>
            /// The string comes back as a raw pointer and is turned into a managed string by
            /// Conversion.GetString.
            /// </summary>
            [DllImport("MivaNix.Color.ffi.dll")] public static extern InstanceData MivaNix_Color_ColorMatchResult_ToString_(IntPtr instance, out IntPtr _OutResult_);
        }
        #endregion class InteropSupport

        /// <summary>
        /// Gets a color that represents the object color.  Cannot be set.
        /// </summary>
        public SimpleColor Color { 
            get
            {
                // A null handle is treated as disposed; each member checks it before calling into
                // native code.
                if( _interopHandle == null ) throw new ObjectDisposedException("Handle");
                
                InstanceData _OutResult_;
                var exception_ = InteropSupport.MivaNix_Color_ColorMatchResult_Get_Color(Conversion.ToHandle(this), out _OutResult_);
                exception_.ThrowIfError();
                
                return Conversion.GetObject<SimpleColor>(_OutResult_);
            }
        }

        /// <summary>
        /// Gets the score for this result. Cannot be set.
        /// </summary>
        public double MatchScore { 
            get
            {
                if( _interopHandle == null ) throw new ObjectDisposedException("Handle");
                
                InstanceData exception_;
                double _OutResult_;
                exception_ = InteropSupport.MivaNix_Color_ColorMatchResult_Get_MatchScore(Conversion.ToHandle(this), out _OutResult_);
                exception_.ThrowIfError();
                
                return _OutResult_;
            }
        }

        public override MivaNix.Meta.TypeMeta GetTypeMeta()
        {
            if( _interopHandle == null ) throw new ObjectDisposedException("Handle");
            
            InstanceData _OutResult_;
            var exception_ = InteropSupport.MivaNix_Color_ColorMatchResult_GetTypeMeta_const_(Conversion.ToHandle(this), out _OutResult_);
            exception_.ThrowIfError();
            
            return Conversion.GetObject<MivaNix.Meta.TypeMeta>( _OutResult_);
        }

        /// <summary>
        ///  Retrieves a string representing this ColorMatchResult
        /// </summary>
        public override string ToString() {
            if( _interopHandle == null ) throw new ObjectDisposedException("Handle");
            
            InstanceData exception_;
            IntPtr _OutResult_;
            exception_ = InteropSupport.MivaNix_Color_ColorMatchResult_ToString_(Conversion.ToHandle(this), out _OutResult_);
            exception_.ThrowIfError();

            return Conversion.GetString( _OutResult_);
        }

        /// <summary>
        /// Returns a hash code for this <see cref="MivaNix.Color.ColorMatchResult"/> Instance
        /// </summary>
        public override int GetHashCode() { 
            // Hashes the native address, so two wrappers around the same native object get the
            // same hash code.
            if( Handle == null ) throw new System.ObjectDisposedException( "Handle" );
            return Handle.Address.GetHashCode();
        }
        
        /// <summary>
        /// Determines whether the specified <see cref="System.Object"/> is equal to this instance.
        /// </summary>
        public override bool Equals(object obj) {
            var other = obj as ColorMatchResult;
            if( (object)other == null ) return false;
            // Equality compares native addresses: two wrappers are equal only when both are
            // ColorMatchResult instances around the same native object.
            if( Handle == null || other.Handle == null ) throw new System.ObjectDisposedException( "Handle" );
            return Handle.Address.Equals(other.Handle.Address);
        }

        /// <summary>
        /// Determines whether the two the specified <see cref="MivaNix.Color.ColorMatchResult"/> Instances are the equal.
        /// </summary>
        public static bool operator ==(ColorMatchResult a, ColorMatchResult b) {
            // Casts to object so the null checks do not call this operator again and recurse.
            if( (object)a == null ) return (object)b == null;
            return a.Equals(b);
        }
        
        /// <summary>
        /// Determines whether the two the specified <see cref="MivaNix.Color.ColorMatchResult"/> Instances are not equal.
        /// </summary>        
        public static bool operator !=(ColorMatchResult a, ColorMatchResult b) {
            return !(a == b);
        }

}
}
